/*
 * Holds the fixed Japanese texts that the console shows in caution and confirmation boxes, plus
 * two helpers that pass a text to WindowUtility with a fixed title. The input-check texts end in a
 * newline so that a caller can join several failures into one box. The operation texts have no
 * newline. ShowYesNoMessageBox returns WindowUtility's MessageBoxResult, and the caller decides
 * what to do with it.
 */
using System.Windows;
using Common.UI.Utility;

namespace AdminConsole.UI
{
    /// <summary>
    /// 注意・警告メッセージ
    /// 入力チェックのメッセージはつなげて一つのボックスに表示するため、改行で終わる
    /// </summary>
    public static class CautionMessages
    {
        #region 入力チェック

        /// <summary>
        /// Joining works by plain concatenation. DestinationServerNotInput + PasswordNotInput gives
        /// two lines in one box, with a trailing newline after the second.
        /// </summary>
        public static readonly string DestinationServerNotInput = "サーバアドレスを入力してください。\n";
        public static readonly string WrongDescriptionOfServerAddr = "サーバアドレスは「ホスト名:ポート番号」の形式で、空白を含めずに入力してください。\n";
        public static readonly string PasswordNotInput = "パスワードを入力してください。\n";
        public static readonly string UserNameNotInput = "ユーザ名を入力してください。\n";
        public static readonly string PortNumberNotInput = "ポート番号を入力してください。\n";
        public static readonly string ServerNameNotInput = "サーバ名を入力してください。\n";
        public static readonly string TimeMachineRefNotInput = "参照先ドライブを選択してください。\n";
        public static readonly string MailToAddressNotInput = "送信先メールアドレスを入力してください。\n";
        public static readonly string MailFromAddressNotSpecifyMoreThanOne = "送信元メールアドレスは一つだけ指定してください。\n";
        public static readonly string SMTPServerNameNotInput = "SMTPサーバ名を入力してください。\n";
        public static readonly string GroupNameNotInput = "CALグループ名を入力してください。\n";
        public static readonly string AccountIdNotInput = "アカウントIDを入力してください。\n";
        public static readonly string LoginIdNotInput = "ログインIDを入力してください。\n";
        /// <summary>
        /// The licence request download shows this one alone when the model's code is null or
        /// empty, so its trailing newline only adds a blank end.
        /// </summary>
        public static readonly string LicenseCodeNotInput = "ライセンスコードを入力してください。\n";

        #endregion

        #region 操作の確認・通知

        /// <summary>
        /// Unlike the input-check texts above, these end without a newline.
        /// </summary>
        public static readonly string CannotCalRegister = "現在、CALを登録することはできません。";
        public static readonly string DeleteMessage = "削除します。よろしいですか？";
        public static readonly string ClearMessage = "この履歴をクリアします。よろしいですか？";
        public static readonly string AllClearMeassage = "すべての履歴をクリアします。よろしいですか？";
        public static readonly string UnLockMessage = "アカウントのロックを解除します。よろしいですか？";
        public static readonly string WCFOffMessage = "Explorerの起動を停止します。接続中のExplorerは使用できなくなります。よろしいですか？";
        public static readonly string LogoutMessage = "ログアウトします。よろしいですか？";
        public static readonly string NeedLogout = "ポート番号の変更を反映するため、保存後にログアウトします。よろしいですか？";

        #endregion

        /// <summary>
        /// 注意メッセージを表示する
        /// </summary>
        public static void ShowMessageBox(string message)
        {
            // The title is always "警告". The message goes through as given, so joined input texts
            // appear one per line.
            WindowUtility.ShowCautionMessageBox("警告", message);
        }

        /// <summary>
        /// はい／いいえで確認する
        /// </summary>
        public static MessageBoxResult ShowYesNoMessageBox(string message)
        {
            // The title is always "確認". The result is passed back unchanged for the caller to
            // compare.
            return WindowUtility.ShowMessageBox("確認", message);
        }
    }
}
