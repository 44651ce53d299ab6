namespace Common {
    /// <summary>
    /// SettingManagerで管理する設定ファイル
    /// </summary>
    public interface IManagedSetting : XMLFile {
        /// <summary>
        /// キャッシュと切り離したコピーを返す
        /// </summary>
        object copyObj();
    }
}
