namespace Common
{
	/// <summary>
	/// 起動したプロセスの出力を受け取るイベントハンドラ
	/// </summary>
	/// <param name="proc">出力元のプロセス</param>
	/// <param name="message">出力された文字列</param>
	/// <param name="isError">エラー出力か</param>
	public delegate void ConsoleReadEventHandler(ApplicationLauncher proc, string message, bool isError);
}
