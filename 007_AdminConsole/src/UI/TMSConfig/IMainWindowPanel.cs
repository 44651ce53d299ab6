namespace AdminConsole.UI.TMSConfig
{
    /// <summary>
    /// コンソール画面に表示するパネル
    /// </summary>
    public interface IMainWindowPanel
    {
        /// <summary>
        /// 表示内容をサーバから再取得する
        /// </summary>
        void reload();

        /// <summary>
        /// 未保存の変更があるかどうか
        /// </summary>
        bool isChangedItemExist();
    }
}
