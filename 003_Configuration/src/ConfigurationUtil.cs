using System;

namespace Configuration
{
	public static class ConfigurationUtil
	{
		/// <summary>
		/// 文字列をダブルクォートで囲む
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static String quartStr(String str)
		{
			return "\"" + str + "\"";
		}
	}
}
