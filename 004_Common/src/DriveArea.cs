namespace Common
{
	/// <summary>
	/// 格納領域明細を表す構造体
	/// </summary>
	public struct DriveArea
	{
		/// <summary>
		/// 格納媒体総容量(userAreaと異なる場合がある)
		/// </summary>
		public long totalSize;

		/// <summary>
		/// 使用量	
		/// </summary>
		public long usedSize;

		/// <summary>
		/// 空き容量
		/// </summary>
		public long freeSize;

		/// <summary>
		/// 他の利用者が使用している容量
		/// </summary>
		public long otherUsedSize;

		/// <summary>
		/// 緩衝領域の容量
		/// </summary>
		public long bufferSize;

		/// <summary>
		/// TMの利用量
		/// </summary>
		public long tmUsedSize;

		/// <summary>
		/// 引数のあるコンストラクタ
		/// </summary>
		/// <param name="totalSize"></param>
		/// <param name="usedSize"></param>
		/// <param name="freeSize"></param>
		/// <param name="otherUsedSize"></param>
		/// <param name="bufferSize"></param>
		/// <param name="tmUsedSize"></param>
		public DriveArea(long totalSize, long usedSize, long freeSize, long otherUsedSize, long bufferSize, long tmUsedSize)
		{
			// Each size is stored exactly as given; the constructor does not check that used plus
			// free adds up to the total.
			this.totalSize = totalSize;
			this.freeSize = freeSize;
			this.usedSize = usedSize;
			this.otherUsedSize = otherUsedSize;
			this.bufferSize = bufferSize;
			this.tmUsedSize = tmUsedSize;
		}
	}
}
