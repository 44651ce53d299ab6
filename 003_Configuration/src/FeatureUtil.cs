/*
 * Maps a feature value string, parsed as EnumFeature, to its display name; null or empty input
 * returns an empty string.
 */
using System;

namespace Configuration
{
    public class FeatureUtil
	{
		/// <summary>
		/// FEATURE種別から対応する名前を取得する
		/// </summary>
		/// <param name="type">FEATURE値</param>
		/// <returns>名前</returns>
		public static String GetName(String type)
		{
			String name = "";
			if (type == null || type.Equals(""))
			{
				return name;
			}
			// A name that matches no EnumFeature member throws here; a parsed value outside the
			// four cases below keeps the empty name.
			EnumFeature edt = (EnumFeature)Enum.Parse(Type.GetType("Configuration.EnumFeature"), type);
			switch (edt)
			{
				case EnumFeature.TMS:
					name = "VVAULT TMS"; break;
				case EnumFeature.SERVER:
					name = "SERVER"; break;
				case EnumFeature.CONSOLE:
					name = "CONSOLE"; break;
				case EnumFeature.CLIENT:
					name = "CLIENT"; break;
			}
			return name;
		}
	}
}
