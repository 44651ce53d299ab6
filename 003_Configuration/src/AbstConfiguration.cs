using System;
using System.IO;
using Common;

namespace Configuration
{
	/// <summary>
	/// 設定処理（アップデート・アンインストール）の基底クラス
	/// </summary>
	public abstract class AbstConfiguration
	{
		/// <summary>
		/// 現在のバージョン（"a.b.c"の形式）
		/// </summary>
		public String CurrentVersion { get; set; }

		/// <summary>
		/// エラー設定に基づいて、エラーモードを設定する
		/// </summary>
		/// <param name="errNames"></param>
		protected abstract void setErrorMode(String errNames);

		/// <summary>
		/// 設定処理名を取得する
		/// </summary>
		/// <returns></returns>
		protected abstract string getConfigName();

		/// <summary>
		/// 現在のバージョン番号を取得する
		/// </summary>
		/// <returns>{メジャー, マイナー, ビルド}</returns>
		public int[] getCurrentVersionNum()
		{
			return Utility.convStrToVer(CurrentVersion);
		}

		/// <summary>
		/// スタートメニューのショートカットフォルダを取得する
		/// </summary>
		/// <returns></returns>
		public DirectoryInfo getShortcutDir()
		{
			return new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms), FeatureUtil.GetName(EnumFeature.TMS.ToString())));
		}
	}
}
