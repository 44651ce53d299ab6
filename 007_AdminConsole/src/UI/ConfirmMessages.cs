/*
 * Holds completion texts and three helpers that show a fixed title and message through
 * WindowUtility. The two confirm helpers return the MessageBoxResult for the caller to test.
 */
using System.Windows;
using Common.UI.Utility;

namespace AdminConsole.UI
{
    /// <summary>
    /// 確認・完了メッセージ
    /// </summary>
    public static class ConfirmMessages
    {
        public static readonly string CheckConnectSuccess = "接続に成功しました。";
        public static readonly string TestMailSent = "テストメールを送信しました。";

        /// <summary>
        /// 未保存の変更を破棄してよいか確認する（はいで破棄）
        /// </summary>
        public static MessageBoxResult ConfirmUnsaveData()
        {
            return WindowUtility.ShowMessageBox("確認", "保存されていない変更があります。変更を破棄してよろしいですか？");
        }

        /// <summary>
        /// 入力中のプロキシ設定で接続テストを行うか確認する
        /// </summary>
        public static MessageBoxResult CheckConnectionTest()
        {
            return WindowUtility.ShowMessageBox("確認", "入力中の設定で接続テストを行います。よろしいですか？");
        }

        /// <summary>
        /// 完了メッセージを表示する
        /// </summary>
        public static void ShowInfoMessageBox(string message)
        {
            // The title is always "情報", and nothing is returned.
            WindowUtility.ShowInfoBox("情報", message);
        }
    }
}
