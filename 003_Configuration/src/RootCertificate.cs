/*
 * Adds a root CA certificate file to the machine's root store, or removes it by thumbprint, by
 * running certutil through ApplicationLauncher. Install needs RootPath set to the folder holding
 * the fixed-name file; UnInstall needs no setup.
 */
using System;
using Common;
using System.IO;

namespace Configuration
{
	public class RootCertificate
	{

		private const String fileName = "VVAULTAUDITRootCA.cer";
		private const String thumbmark = "91a0f91037ef0a275cdd548046adad50e3b8eaea";
		private static ILogger logger = LogManager.GetLogger();

		public String RootPath { get; set; }

		public void Install()
		{
			if (RootPath == null || RootPath.Equals(""))
			{
				throw new ArgumentException("ルート証明書があるフォルダのパスが設定されていません。");
			}

			String certFilePath = System.IO.Path.Combine(RootPath, fileName);
			if (!File.Exists(certFilePath))
			{
				logger.ErrorFormat("ルート証明書ファイルが存在しません。パス：{0}", certFilePath);
				throw new FileNotFoundException("ルート証明書ファイルが存在しません。");
			}

			ApplicationLauncher al = new ApplicationLauncher("certutil", "-addstore root " + ConfigurationUtil.quartStr(certFilePath));
			al.exec();
		}

		public void UnInstall()
		{

			// Removal matches the thumbprint constant, not the file, so it does not depend on
			// RootPath.
			ApplicationLauncher al = new ApplicationLauncher("certutil", "-delstore root " + thumbmark);
			al.exec();
		}


	}
}
