namespace Common
{
	/// <summary>
	/// キャンセル可能な処理
	/// </summary>
	public interface ICancellable
	{
		/// <summary>
		/// キャンセルが要求されたか
		/// </summary>
		bool IsCancellationRequested { get; }

		/// <summary>
		/// キャンセルを要求する
		/// </summary>
		void Cancell();
	}
}
