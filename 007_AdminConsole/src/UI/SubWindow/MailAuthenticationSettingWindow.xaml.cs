/*
 * Dialog for entering the SMTP user name and password. The constructor fills the model from a
 * MailSettingModel, and the results are published through the UserName and Password properties. OK
 * copies them from the model after validation, while Cancel restores the original values. The
 * password box and the model are kept in step by two handlers that copy in opposite directions,
 * each only in one focus state, so a copy never triggers the other.
 */
using AdminConsole.UI.Models;
using AdminConsole.UI.TMSConfig;
using Common.UI.Utility;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shell;

namespace AdminConsole.UI.SubWindow
{
    // MailAuthenticationSettingWindow.xaml の相互作用ロジック
    public partial class MailAuthenticationSettingWindow : Window
    {
        internal MailAuthSettingModel Model { get { return (MailAuthSettingModel)DataContext; } }
        public string UserName { get; private set; }
        public string Password { get; private set; }

        public MailAuthenticationSettingWindow(MailSettingModel MailSetModel)
        {
            InitializeComponent();
            Title = "認証設定 - " + AssemblyInfoUtility.GetVvaultTMSVersionInfo();
            // Subscribing comes before the PasswordView assignments below, because the model
            // invokes HiddenPassUpdate directly on every password change.
            Model.HiddenPassUpdate += HiddenPassUpdate;
            // With no saved user name, the checkbox stays as initialized and the fields start
            // empty.
            if (!string.IsNullOrEmpty(MailSetModel.SmtpUserName))
            {
                IsUseUserInfoCB.IsChecked = true;
                Model.UserName = MailSetModel.SmtpUserName;
                Model.PasswordView = MailSetModel.SmtpPassword;
            }
            Model.MailSetting = MailSetModel;
            // Until OK replaces it, the result is what Cancel gives, so closing with × keeps them too.
            UserName = MailSetModel.SmtpUserName;
            Password = MailSetModel.SmtpPassword;
        }

        // パスワード入力欄にフォーカスがないときにモデルのパスワードが変更された場合の対応
        private void HiddenPassUpdate(object sender, EventArgs e)
        {
            // Copies from the model to the box only when the box is not focused, so a change that
            // came from ViewPassUpdate is not written back while the user types.
            if (!UserPassword.IsFocused)
            {
                UserPassword.Password = Model.PasswordView;
            }
        }

        // ﾃﾟｽﾜｰﾄﾞの非表示文字がﾓﾃﾞﾙに影響しない様にするから。
        private void ViewPassUpdate(object sender, RoutedEventArgs e)
        {
            // Copies from the box to the model only while the box has focus, so setting the box
            // from HiddenPassUpdate does not echo back into the model.
            if (UserPassword.IsFocused)
            {
                Model.PasswordView = UserPassword.Password;
            }
        }

        private void DeleteUserInfo(object sender, RoutedEventArgs e)
        {
            // Clears the name and password in both the model and the box, and unchecks the
            // visibility toggle. Exceptions are swallowed, so a failure leaves whatever was
            // already cleared.
            try
            {
                Model.UserName = "";
                Model.PasswordView = "";
                UserPassword.Password = "";
                IsPasswordVisible.IsChecked = false;
            }
            catch (Exception) { }
        }

        private void CancelDetermineUserInfo(object sender, RoutedEventArgs e)
        {
            // Restores the values held before editing, so edits made in the model are not returned
            // to the caller.
            UserName = Model.MailSetting.SmtpUserName;
            Password = Model.MailSetting.SmtpPassword;
            Close();
        }

        private void DetermineUserInfo(object sender, RoutedEventArgs e)
        {
            // If validation fails, the window stays open after the message is shown.
            if (VerifyMailAuthSetting())
            {
                UserName = Model.UserName;
                Password = Model.PasswordView;
                Close();
            }
        }

        /// <summary>
        /// 認証設定にて入力不足がないか検証を行います。
        /// </summary>
        private bool VerifyMailAuthSetting()
        {
            string Warn = "";
            // Name and password are checked only when the use-credentials box is checked. Missing
            // messages are joined, so an empty name and an empty password give one box with both.
            if (IsUseUserInfoCB.IsChecked.Value)
            {
                if (string.IsNullOrEmpty(Model.UserName)) { Warn += CautionMessages.UserNameNotInput; }
                if (string.IsNullOrEmpty(Model.PasswordView)) { Warn += CautionMessages.PasswordNotInput; }
            }

            if (!string.IsNullOrEmpty(Warn))
            {
                CautionMessages.ShowMessageBox(Warn);
                return false;
            }
            else
            {
                return true;
            }
        }

        #region window event
        private void WindowMinimize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        private void WindowRestore(object sender, RoutedEventArgs e)
        {
            SystemCommands.RestoreWindow(this);
        }

        private void WindowMaximize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MaximizeWindow(this);
        }

        private void WindowClose(object sender, RoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }

        private void ShowMenu(object sender, ExecutedRoutedEventArgs e)
        {
            WindowChrome chrome = WindowChrome.GetWindowChrome(this);
            SystemCommands.ShowSystemMenu(this, new Point(this.Left, this.Top + chrome.CaptionHeight));
        }
        #endregion
    }
}
