/*
 * Uninstall step that, for each profile folder under the system drive's Users directory,
 * recursively deletes a fixed per-user AppData settings directory when it exists; any failure is
 * logged and rethrown wrapped, ending the loop.
 */
using Common;
using System;
using System.IO;

namespace Configuration
{
	public class UnInstaller : AbstConfiguration
	{
		private static ILogger logger = LogManager.GetLogger();

		protected override void setErrorMode(String errNames)
		{
			// Removes every "D_" occurrence from the error names before passing them to the shared
			// ErrorGenerator.
			ErrorGenerator.GetInstance().setErrorMode(errNames.Replace("D_", ""));
		}

		protected override string getConfigName()
		{
			return "アンインストール";
		}

		/**
		 *  ユーザ毎の配下のファイル削除
		 * */
		public  void deleteAppdata()
		{
			// The trailing backslash makes Path.Combine give a rooted path such as C:\Users
			// instead of the drive-relative C:Users.
			String envDriv = Environment.GetEnvironmentVariable("SystemDrive") + @"\";
			String usersPath = Path.Combine(envDriv , "Users");
			logger.Info("ユーザ毎の設定ファイル保存先ディレクトリを削除します");
			try
			{
				foreach (String userPath in Directory.GetDirectories(usersPath))
				{
					String appveyFvPath = Path.Combine(userPath, @"AppData\Roaming\BRAVOLIA\VVAULT TMS_Administration");
					if (Directory.Exists(appveyFvPath)) {
						logger.Info(appveyFvPath + "を削除します");
						Directory.Delete(appveyFvPath, true);
					}

				}

			}
			catch (Exception e)
			{
				logger.Error("ユーザー毎の設定ファイル保存ディレクトリの削除に失敗しました。",e);
				throw new Exception("ユーザー毎の設定ファイル保存ディレクトリの削除に失敗しました。", e);
			}
		}
	}
}
