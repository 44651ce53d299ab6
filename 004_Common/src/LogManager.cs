/*
 * Hands out ILogger wrappers around log4net loggers named after the calling class. It also holds
 * the process-wide IsPrivacyMode flag that every wrapper reads.
 */
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using log4net.Config;

namespace Common
{
	/// <summary>
	/// log4netのロガーをILoggerで包んで渡す
	/// </summary>
	public static class LogManager
	{
		/// <summary>
		/// プライバシーの高い情報もログに出すか（log4netの設定とは別）
		/// </summary>
		public static bool IsPrivacyMode { get; set; }

		/// <summary>
		/// 呼び出し元クラスの名前のロガーを返す
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ILogger GetLogger()
		{
			// Frame 1 is the method that called GetLogger, and NoInlining keeps that frame exact.
			// When GetLogger runs from a static field initializer, that method is the static
			// constructor, so its declaring type is the owning class.
			var caller = new StackFrame(1, false).GetMethod().DeclaringType;
			return new Logger(log4net.LogManager.GetLogger(caller).Logger);
		}

		/// <summary>
		/// log4netの設定ファイルを読み込む
		/// </summary>
		public static void Configure(string configFilePath)
		{
			XmlConfigurator.Configure(new FileInfo(configFilePath));
		}
	}
}
