/*
 * Adapts a log4net core logger to ILogger. Every overload funnels into log, which hands the level,
 * message and exception to log4net with this type as the call-site boundary. Overloads taking a
 * privacyMessage append it only while LogManager.IsPrivacyMode is on, and the Format variants
 * check the level before formatting.
 */
using System;
using log4net.Core;

namespace Common
{
	/// <summary>
	/// log4net.Core.ILoggerを包むILoggerの実装。LogManager.GetLogger()が作る
	/// </summary>
	internal class Logger : ILogger
	{
		// log4netが呼び出し元を探すときの境界
		private static readonly Type declaringType = typeof(Logger);

		private readonly log4net.Core.ILogger logger;

		internal Logger(log4net.Core.ILogger logger)
		{
			this.logger = logger;
		}

		private void log(Level level, object message, Exception exception)
		{
			// Passing declaringType lets log4net skip this wrapper's frames, so location info in
			// the layout names the code that called Debug, Info and the rest, not Logger.
			logger.Log(declaringType, level, message, exception);
		}

		// プライバシーモードの時だけプライバシー情報を付ける
		private object privacy(object message, object privacyMessage)
		{
			// For example, "login failed" with privacyMessage "id=42" logs "login failed id=42" in
			// privacy mode and just "login failed" otherwise. The flag is read on every call, so
			// changing it takes effect at once.
			return IsPrivacyMode ? message + " " + privacyMessage : message;
		}

		/// <summary>
		/// The plain overloads leave the level test to log4net, which drops the entry when the
		/// level is disabled.
		/// </summary>
		public void Debug(object message) { log(Level.Debug, message, null); }
		public void Debug(object message, Exception exception) { log(Level.Debug, message, exception); }
		/// <summary>
		/// The combined privacy string is built before log4net checks the level, so concatenation
		/// happens even when the level is off.
		/// </summary>
		public void Debug(object message, object privacyMessage) { log(Level.Debug, privacy(message, privacyMessage), null); }
		public void Debug(object message, object privacyMessage, Exception exception) { log(Level.Debug, privacy(message, privacyMessage), exception); }
		/// <summary>
		/// Checking IsEnabledFor first means string.Format, and any ToString on args, runs only
		/// when the entry will actually be written.
		/// </summary>
		public void DebugFormat(string format, params object[] args) { if (logger.IsEnabledFor(Level.Debug)) log(Level.Debug, string.Format(format, args), null); }
		public bool IsDebugEnabled { get { return logger.IsEnabledFor(Level.Debug); } }

		/// <summary>
		/// Info, Error, Fatal and Warn repeat the Debug pattern, each with its own Level.
		/// </summary>
		public void Info(object message) { log(Level.Info, message, null); }
		public void Info(object message, Exception exception) { log(Level.Info, message, exception); }
		public void Info(object message, object privacyMessage) { log(Level.Info, privacy(message, privacyMessage), null); }
		public void Info(object message, object privacyMessage, Exception exception) { log(Level.Info, privacy(message, privacyMessage), exception); }
		public void InfoFormat(string format, params object[] args) { if (logger.IsEnabledFor(Level.Info)) log(Level.Info, string.Format(format, args), null); }
		public bool IsInfoEnabled { get { return logger.IsEnabledFor(Level.Info); } }

		public void Error(object message) { log(Level.Error, message, null); }
		public void Error(object message, Exception exception) { log(Level.Error, message, exception); }
		public void Error(object message, object privacyMessage) { log(Level.Error, privacy(message, privacyMessage), null); }
		public void Error(object message, object privacyMessage, Exception exception) { log(Level.Error, privacy(message, privacyMessage), exception); }
		public void ErrorFormat(string format, params object[] args) { if (logger.IsEnabledFor(Level.Error)) log(Level.Error, string.Format(format, args), null); }
		public bool IsErrorEnabled { get { return logger.IsEnabledFor(Level.Error); } }

		public void Fatal(object message) { log(Level.Fatal, message, null); }
		public void Fatal(object message, Exception exception) { log(Level.Fatal, message, exception); }
		public void Fatal(object message, object privacyMessage) { log(Level.Fatal, privacy(message, privacyMessage), null); }
		public void Fatal(object message, object privacyMessage, Exception exception) { log(Level.Fatal, privacy(message, privacyMessage), exception); }
		public void FatalFormat(string format, params object[] args) { if (logger.IsEnabledFor(Level.Fatal)) log(Level.Fatal, string.Format(format, args), null); }
		public bool IsFatalEnabled { get { return logger.IsEnabledFor(Level.Fatal); } }

		public void Warn(object message) { log(Level.Warn, message, null); }
		public void Warn(object message, Exception exception) { log(Level.Warn, message, exception); }
		public void Warn(object message, object privacyMessage) { log(Level.Warn, privacy(message, privacyMessage), null); }
		public void Warn(object message, object privacyMessage, Exception exception) { log(Level.Warn, privacy(message, privacyMessage), exception); }
		public void WarnFormat(string format, params object[] args) { if (logger.IsEnabledFor(Level.Warn)) log(Level.Warn, string.Format(format, args), null); }
		public bool IsWarnEnabled { get { return logger.IsEnabledFor(Level.Warn); } }

		/// <summary>
		/// Reads the shared LogManager flag, so every Logger instance reports the same value.
		/// </summary>
		public bool IsPrivacyMode { get { return LogManager.IsPrivacyMode; } }
	}
}
