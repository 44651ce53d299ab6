namespace Common
{
	/// <summary>
	/// ドメイン設定
	/// </summary>
	public interface IDomainSetting
	{
		/// <summary>
		/// ログインドメインか
		/// <para>ログインしているドメインにinterfaceの実装クラスを継承させるとtrue、ログインしてないドメインを設定する時はfalse</para>
		/// </summary>
		bool IsLoginDomain { get; set;}
		
		/// <summary>
		/// ユーザー名
		/// </summary>
		string UserName { get; set;}

		/// <summary>
		/// ユーザーのパスワード
		/// </summary>
		string UserPass { get; set;}
	}
}
