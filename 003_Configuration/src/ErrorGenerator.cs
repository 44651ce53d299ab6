/*
 * Holds one process-wide set of error modes. setErrorMode turns a comma-separated list of
 * EnumError names into that set, replacing whatever was held before.
 */
using System;
using System.Collections.Generic;

namespace Configuration
{
	/// <summary>
	/// 設置エラーを発生させるモードの保持（シングルトン）
	/// </summary>
	public class ErrorGenerator
	{
		private static readonly ErrorGenerator instance = new ErrorGenerator();

		private HashSet<EnumError> errors = new HashSet<EnumError>();

		private ErrorGenerator() { }

		public static ErrorGenerator GetInstance()
		{
			return instance;
		}

		/// <summary>
		/// エラーモードを設定する
		/// </summary>
		/// <param name="errNames">EnumErrorの名前（カンマ区切り）。該当しない名前は無視する</param>
		public void setErrorMode(String errNames)
		{
			// Clearing first makes each call a full replacement, not an addition to earlier modes.
			errors.Clear();
			foreach (String name in errNames.Split(','))
			{
				EnumError err;
				// Each name is trimmed first, so "A, B" yields both A and B.
				if (Enum.TryParse(name.Trim(), out err))
				{
					errors.Add(err);
				}
			}
		}
	}
}
