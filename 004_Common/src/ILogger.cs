using System;
using log4net;
using log4net.Core;

namespace Common
{
	/// <summary>
	/// loggerを使う場合に"using log4net.Core"が必要だったけどメソッドを増やした方が良いしこの方が使いやすい<br/>
	/// for文を回す時とか重要な箇所は"if (log.IsDebugEnabled)"とか使ってチェックしようね
	/// 
	/// 
	///　<example>
	/// 最初にこう宣言する<br/>
	///private static ILogger logger = LogManager.GetLogger();
	///</example>
	///  <example>
	///logger.Debug("なんか出力")<br/>
	///logger.Info("なんか出力")<br/>
	///logger.Error("なんか出力")<br/>
	///logger.Fatal("致命的")<br/>
	///logger.Warn("警告")<br/>
	///</example> 
	/// </summary>
	public interface ILogger
	{
		#region Debug methods

		/// <summary>
		/// Debugレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		void Debug(object message);

		/// <summary>
		/// Debugレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="exception">例外</param>
		void Debug(object message, Exception exception);

		/// <summary>
		/// Debugレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="privacyMessage">プライバシーの高い情報を含めたメッセージ</param>
		void Debug(object message, object privacyMessage);

		/// <summary>
		/// Debugレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="privacyMessage">プライバシーの高い情報を含めたメッセージ</param>
		/// <param name="exception">例外</param>
		void Debug(object message, object privacyMessage, Exception exception);

		#endregion //Debug methods

		#region Info methods

		/// <summary>
		/// Infoレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		void Info(object message);

		/// <summary>
		/// Infoレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="exception">例外</param>
		void Info(object message, Exception exception);

		/// <summary>
		/// Infoレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="privacyMessage">プライバシーの高い情報を含めたメッセージ</param>
		void Info(object message, object privacyMessage);

		/// <summary>
		/// Infoレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="privacyMessage">プライバシーの高い情報を含めたメッセージ</param>
		/// <param name="exception">例外</param>
		void Info(object message, object privacyMessage, Exception exception);

		#endregion //Info methods

		#region Error methods

		/// <summary>
		/// Errorレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		void Error(object message);

		/// <summary>
		/// Errorレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="exception">例外</param>
		void Error(object message, Exception exception);

		/// <summary>
		/// Errorレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="privacyMessage">プライバシーの高い情報を含めたメッセージ</param>
		void Error(object message, object privacyMessage);

		/// <summary>
		/// Errorレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="privacyMessage">プライバシーの高い情報を含めたメッセージ</param>
		/// <param name="exception">例外</param>
		void Error(object message, object privacyMessage, Exception exception);

		#endregion //Error methods

		#region Fatal methods

		/// <summary>
		/// Fatalレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		void Fatal(object message);

		/// <summary>
		/// Fatalレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="exception">例外</param>
		void Fatal(object message, Exception exception);

		/// <summary>
		/// Fatalレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="privacyMessage">プライバシーの高い情報を含めたメッセージ</param>
		void Fatal(object message, object privacyMessage);

		/// <summary>
		/// Fatalレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="privacyMessage">プライバシーの高い情報を含めたメッセージ</param>
		/// <param name="exception">例外</param>
		void Fatal(object message, object privacyMessage, Exception exception);

		#endregion //Fatal methods

		#region Warn methods

		/// <summary>
		/// Warningレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		void Warn(object message);

		/// <summary>
		/// Warningレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="exception">例外</param>
		void Warn(object message, Exception exception);

		/// <summary>
		/// Warningレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="privacyMessage">プライバシーの高い情報を含めたメッセージ</param>
		void Warn(object message, object privacyMessage);

		/// <summary>
		/// Warningレベルログを出力
		/// </summary>
		/// <param name="message">メッセージ</param>
		/// <param name="privacyMessage">プライバシーの高い情報を含めたメッセージ</param>
		/// <param name="exception">例外</param>
		void Warn(object message, object privacyMessage, Exception exception);

		#endregion //Warn methods

		#region Format Methods

		/// <summary>
		///　指定されたフォーマットを使って文字列をフォーマットし、
		///　その結果がDebugログにログとして残ります。
		/// </summary>
		/// <param name="format"></param>
		/// <param name="args"></param>
		void DebugFormat(string format, params object[] args);

		/// <summary>
		///　指定されたフォーマットを使って文字列をフォーマットし、
		///　その結果がInfoログにログとして残ります。
		/// </summary>
		/// <param name="format"></param>
		/// <param name="args"></param>
		void InfoFormat(string format, params object[] args);

		/// <summary>
		///　指定されたフォーマットを使って文字列をフォーマットし、
		///　その結果がErrorログにログとして残ります。
		/// </summary>
		/// <param name="format"></param>
		/// <param name="args"></param>
		void ErrorFormat(string format, params object[] args);

		/// <summary>
		///　指定されたフォーマットを使って文字列をフォーマットし、
		///　その結果がFatalログにログとして残ります。
		/// </summary>
		/// <param name="format"></param>
		/// <param name="args"></param>
		void FatalFormat(string format, params object[] args);

		/// <summary>
		///　指定されたフォーマットを使って文字列をフォーマットし、
		///　その結果がWarnログにログとして残ります。
		/// </summary>
		/// <param name="format"></param>
		/// <param name="args"></param>
		void WarnFormat(string format, params object[] args);

		#endregion

		#region Properties

		/// <summary>
		/// Debugログが出力可能か
		/// </summary>
		bool IsDebugEnabled { get;}

		/// <summary>
		/// Infoログが出力可能か
		/// </summary>
		bool IsInfoEnabled { get;}

		/// <summary>
		/// Errorログが出力可能か
		/// </summary>
		bool IsErrorEnabled { get;}

		/// <summary>
		/// Fatalログが出力可能か
		/// </summary>
		bool IsFatalEnabled { get;}

		/// <summary>
		/// Warnログが出力可能か
		/// </summary>
		bool IsWarnEnabled { get;}

		/// <summary>
		///	メッセージ以外に存在するプライバシーの高い情報を出力するかどうか
		///	<para>
		///	log4net とは別の仕組みのため、有効にした際には影響範囲を必ず確認すること
		///	</para>
		/// </summary>
		bool IsPrivacyMode { get; }
		#endregion //Properties
	}
}
