namespace Configuration
{
    /// <summary>
    /// 機能
    /// </summary>
    public enum EnumFeature
    {
        /// <summary>
        /// TMS
        /// </summary>
        TMS,

        /// <summary>
        /// サーバー
        /// </summary>
        SERVER,
        /// <summary>
        /// コンソール
        /// </summary>
        CONSOLE,

        /// <summary>
        /// クライアント
        /// </summary>
        CLIENT
    }

    /// <summary>
    /// 設置エラー
    /// </summary>
    public enum EnumError
    {

        /// <summary>
        /// エラー無
        /// </summary>
        None,

        /// <summary>
        /// 設定ファイル読込エラー
        /// </summary>
        ReadSettings,

        /// <summary>
        /// サービス起動エラー
        /// </summary>
        StartServiceDB,

        /// <summary>
        /// サービス停止エラー
        /// </summary>
        StopServiceDB,

        /// <summary>
        /// サービス停止タイムアウト
        /// </summary>
        StopServiceTimeOut,

        /// <summary>
        /// ポート取得エラー
        /// </summary>
        GetFreePorts,

        /// <summary>
        /// データベースディレクトリエラー
        /// </summary>
        DbDir,

        /// <summary>
        /// データベース初期化エラー
        /// </summary>
        DbInit,

        /// <summary>
        /// データベースデータエラー
        /// </summary>
        DbData,

        /// <summary>
        /// データベーステーブルエラー
        /// </summary>
        DbTable,

        /// <summary>
        /// DBパスワードエラー
        /// </summary>
        DbPass,

        /// <summary>
        /// エージェント設定保存エラー
        /// </summary>
        SaveAgentSettings,

        /// <summary>
        /// ビューワ設定保存エラー
        /// </summary>
        SaveViewerSettings,

        /// <summary>
        /// アクセス權限ファイル設定エラー
        /// </summary>
        SetAccessAuthority,

        /// <summary>
        /// 破棄エラー
        /// </summary>
        Dispose,

        /// <summary>
        /// エージェントサービスエラー
        /// </summary>
        AgentService,

        /// <summary>
        /// PGroongaSetting
        /// </summary>
        PGroongaSetting,

        /// <summary>
        /// DB 更新バックアップ（テーブル）
        /// </summary>
        DBUpBackUpTable,
        /// <summary>
        /// DB 更新リストア（テーブル）
        /// </summary>
        DBUpRestoreTable,
        /// <summary>
        /// DB 更新バックアップ（フォルダ）
        /// </summary>
        DBUpBackUpFolder,
    }
}
