/*
 * Shows a dialog for editing a domain account name and password, and hands the chosen pair back
 * through AccountID and Password once the window closes. The constructor fills the model from a
 * SystemSettingModel and preloads both results with the stored values. Save accepts the model's
 * values only after the account ID check passes. Cancel puts the stored values back. The
 * PasswordBox and the model's visible password string are kept in step both ways: typing in the
 * focused box writes the model, and the model's HiddenPassUpdate event writes the box only while
 * it is not focused, so neither update triggers the other.
 */
using AdminConsole.ServiceReference.TMSAdmin;
using AdminConsole.UI.Models;
using Common.UI.Utility;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shell;
using System.Windows.Input;


namespace AdminConsole.UI.SubWindow
{
    public partial class ActiveDirectoryAuthenticationSettingWindow : Window
    {
        /// <summary>
        /// Result the caller reads after the dialog closes; only this window can assign it.
        /// </summary>
        public String AccountID
        {
            get;
            private set;
        }

        public String Password
        {
            get;
            private set;
        }

        public ActiveDirectoryAuthenticationSettingWindow(SystemSettingModel SystemSetModel)
        {
            InitializeComponent();
            this.Title = "AD認証設定 - " + AssemblyInfoUtility.GetVvaultTMSVersionInfo();
            // Subscribing before the model is filled lets any HiddenPassUpdate raised while
            // PasswordView is assigned below reach the PasswordBox.
            this.Model.HiddenPassUpdate += HiddenPassUpdate;

            // With no stored user name, the model keeps its defaults, and the stored password is
            // not copied either, even if one exists.
            if (!string.IsNullOrEmpty(SystemSetModel.DomainUserName))
            {
                this.Model.AccountID = SystemSetModel.DomainUserName;
                this.Model.PasswordView = SystemSetModel.DomainUserPassword;
            }
   
            this.Model.SystemSetModel = SystemSetModel;
            // Until Save replaces it, the result is what Cancel gives, so closing with × keeps them too.
            this.AccountID = SystemSetModel.DomainUserName;
            this.Password = SystemSetModel.DomainUserPassword;
        }

        /// <summary>
        /// The window's DataContext cast to its model type; every handler reads and writes the
        /// input through this object.
        /// </summary>
        internal ActiveDirectoryAuthenticationSettingWindowModel Model
        {
            get { return (ActiveDirectoryAuthenticationSettingWindowModel)this.DataContext; }
        }
        
        /// <summary>
        /// ログオン設定ボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveLogonSetting(object sender, RoutedEventArgs e)
        {
            // A failed check leaves the window open and both results unchanged.
            if (VerifyADAuthSetting())
            {
                AccountID = this.Model.AccountID;
                Password = this.Model.PasswordView;
                this.Close();
            }
  
        }

        /// <summary>
        /// キャンセルボタン押下時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelLogonSetting(object sender, RoutedEventArgs e)
        {
            // Discards any edit by resetting the results to the stored settings before closing.
            this.AccountID = this.Model.SystemSetModel.DomainUserName;
            this.Password = this.Model.SystemSetModel.DomainUserPassword;
            this.Close();
        }

        /// <summary>
        /// AD認証設定の入力チェック
        /// </summary>
        /// <returns></returns>
        private bool VerifyADAuthSetting()
        {
            String errMessages = "";

            // Only the account ID is required, so an empty password passes the check.
            if (String.IsNullOrEmpty(Model.AccountID))
            {
                errMessages += CautionMessages.AccountIdNotInput;
            }

            // Messages are appended into one string, so all missing items would be shown together
            // in a single box.
            if (String.IsNullOrEmpty(errMessages))
            {
                return true;
            }

            CautionMessages.ShowMessageBox(errMessages);
            return false;
        }

        /// <summary>
        /// ユーザー情報削除時メソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteUserInfo(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// パスワードの可視化リクエスト受信時メソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HiddenPassUpdate(object sender, EventArgs e)
        {
            // Skipped while the box has focus, so text the user is typing is not overwritten by
            // the model's copy of the same value.
            if (!UserPassword.IsFocused)
            {
                UserPassword.Password = Model.PasswordView;
            }
        }
        
        /// <summary>
        /// PasswordBoxで入力したパスワードを可視化文字列に代入するメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewPassUpdate(object sender, RoutedEventArgs e)
        {
            // Only input typed into the focused box updates the model; changes the code makes
            // while the box is unfocused do not echo back.
            if (UserPassword.IsFocused)
            {
                Model.PasswordView = UserPassword.Password;
            }
        }

        private void WindowMinimize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }
        
        /// <summary>
        /// ウィンドウを復元するメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowRestore(object sender, RoutedEventArgs e)
        {
            SystemCommands.RestoreWindow(this);
        }
        
        /// <summary>
        /// ウィンドウを最大化するメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowMaximize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MaximizeWindow(this);
        }
        
        /// <summary>
        /// ウィンドウをクローズするメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowClose(object sender, RoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }

        
        /// <summary>
        /// ウィンドウの左上にメニュー表示するメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowMenu(object sender, ExecutedRoutedEventArgs e)
        {
            WindowChrome wc = WindowChrome.GetWindowChrome(this);
            // Opens the system menu at the window's left edge just below the caption; with Top 100
            // and CaptionHeight 30 it appears at (Left, 130).
            SystemCommands.ShowSystemMenu(this, new Point(this.Left, this.Top+wc.CaptionHeight));
        }
    }
}
