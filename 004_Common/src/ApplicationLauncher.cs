/*
 * Runs an external program with no window and blocks until it exits. A non-zero exit code becomes
 * a Win32Exception carrying that code. When IsConsoleRead is set, stdout and stderr are
 * redirected, and each line goes through received to ConsoleMessageReceived, tagged as error
 * output or not.
 */
using System.ComponentModel;
using System.Diagnostics;

namespace Common
{
	/// <summary>
	/// 外部プログラムを起動して終了を待つ。終了コードが0以外ならWin32Exception
	/// <para>引数にはパスワードが入ることがあるのでログに出さない</para>
	/// </summary>
	public class ApplicationLauncher
	{
		private static readonly ILogger logger = LogManager.GetLogger();

		private string fileName;
		private string args;

		/// <summary>
		/// 標準出力・標準エラーを一行ずつConsoleMessageReceivedに渡すか
		/// </summary>
		public bool IsConsoleRead { get; set; }

		/// <summary>
		/// 出力一行ごとに呼ばれる。execが戻る前に全て呼ばれる
		/// </summary>
		public event ConsoleReadEventHandler ConsoleMessageReceived;

		public ApplicationLauncher(string fileName, string args)
		{
			this.fileName = fileName;
			this.args = args;
		}

		/// <summary>
		/// コンストラクタの引数で実行する
		/// </summary>
		public void exec()
		{
			exec(this.args);
		}

		/// <summary>
		/// 指定の引数で実行する
		/// </summary>
		public void exec(string args)
		{
			// Redirection requires UseShellExecute to be false. It follows IsConsoleRead, so no
			// pipes are opened when nobody reads them.
			ProcessStartInfo info = new ProcessStartInfo(fileName, args)
			{
				UseShellExecute = false,
				CreateNoWindow = true,
				RedirectStandardOutput = IsConsoleRead,
				RedirectStandardError = IsConsoleRead
			};
			logger.Debug("起動：" + fileName);
			using (Process proc = new Process() { StartInfo = info })
			{
				if (IsConsoleRead)
				{
					proc.OutputDataReceived += (sender, e) => received(e.Data, false);
					proc.ErrorDataReceived += (sender, e) => received(e.Data, true);
				}
				proc.Start();
				// The asynchronous reads can only begin after Start. The handlers are attached
				// before Start so that no line is missed.
				if (IsConsoleRead)
				{
					proc.BeginOutputReadLine();
					proc.BeginErrorReadLine();
				}
				// 引数なしのWaitForExitは非同期読み込みの終わりまで待つ
				proc.WaitForExit();
				logger.Debug("終了：" + fileName + " ExitCode=" + proc.ExitCode);
				if (proc.ExitCode != 0)
				{
					// For example, exit code 2 throws with NativeErrorCode 2 and the message
					// "<fileName> ExitCode=2".
					throw new Win32Exception(proc.ExitCode, fileName + " ExitCode=" + proc.ExitCode);
				}
			}
		}

		private void received(string message, bool isError)
		{
			// 出力の終わりはnullで通知される
			if (message == null)
			{
				return;
			}
			// 標準出力と標準エラーは別スレッドから来るので一つずつ渡す
			lock (this)
			{
				// Copying the handler to a local keeps a concurrent unsubscribe from leaving null
				// between the check and the call.
				var handler = ConsoleMessageReceived;
				if (handler != null)
				{
					handler(this, message, isError);
				}
			}
		}
	}
}
