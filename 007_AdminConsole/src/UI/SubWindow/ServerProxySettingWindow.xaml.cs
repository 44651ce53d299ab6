/*
 * Shows a dialog for editing the proxy that the server uses to reach the CS. It is loaded from a
 * Proxy object and written back through the administration setting service under the given session
 * ID. The model holds the input fields, and GetData turns them into a Proxy. Save sends that Proxy
 * with SetCSProxy; the connection test sends it with ConnectToCS after the user confirms. Both
 * paths validate first. A service failure is converted, shown and logged, and the window stays
 * open. The PasswordBox and the model's visible password string are kept in step, with focus
 * deciding which side writes the other.
 */
using AdminConsole.ServiceReference;
using AdminConsole.ServiceReference.TMSAdmin;
using AdminConsole.UI.Models;
using System;
using System.Windows;
using System.Windows.Shell;
using System.Windows.Input;
using Common;
using Common.UI.Utility;


namespace AdminConsole.UI.SubWindow
{
    public partial class ServerProxySettingWindow : Window
    {
        private static ILogger logger = LogManager.GetLogger();
        /// <summary>
        /// Used both to look up the session that creates the service client and as the first
        /// argument of every service call.
        /// </summary>
        private String SessionID;

        /// <summary>
        /// サーバー間プロキシ設定ウインドウのコードビハインドのコンストラクタ
        /// </summary>
        /// <param name="Current">サーバー間接続プロキシのパラメーターが入るProxy型オブジェクト</param>
        public ServerProxySettingWindow(Proxy Current, String sessid)
        {
            InitializeComponent();
            this.Title = "プロキシサーバー設定 - " + AssemblyInfoUtility.GetVvaultTMSVersionInfo();
            ((ServerProxySettingWindowModel)this.DataContext).HiddenPassUpdate += HiddenPassUpdateExec;
            this.SessionID = sessid;
            this.Model.SetData(Current);
        }

        internal ServerProxySettingWindowModel Model
        {
            get { return (ServerProxySettingWindowModel)this.DataContext; }
            set
            {
                this.DataContext = value;
            }
        }

        /// <summary>
        /// パスワードの再表示リクエスト受信時メソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HiddenPassUpdateExec(object sender, EventArgs e)
        {
            // Writes the box only while it is unfocused, so text the user is typing is not
            // replaced by the model's copy.
            if (!UserPassword.IsFocused)
            {
                UserPassword.Password = this.Model.Password_view;
            }
        }

        /// <summary>
        /// PasswordBoxで入力したパスワードを可視化文字列に代入するメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewPassUpdateExec(object sender, RoutedEventArgs e)
        {
            // Only typing in the focused box updates the model, which keeps the two update paths
            // from triggering each other.
            if (UserPassword.IsFocused)
            {
                Model.Password_view = UserPassword.Password;
            }
        }

        /// <summary>
        /// ユーザー情報削除時メソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteUserInfo(object sender, RoutedEventArgs e)
        {
            // Clears the user name and both password copies; the PasswordBox is cleared directly
            // instead of waiting for a model event.
            this.Model.userName = "";
            this.Model.Password_view = "";
            UserPassword.Password = "";
        }

        /// <summary>
        /// キャンセルボタン押下時メソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelLogonSetting(object sender, RoutedEventArgs e)
        {
            // Closes without sending anything to the server.
            this.Close();
        }

        /// <summary>
        /// 保存ボタン押下時メソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaveLogonSetting(object sender, RoutedEventArgs e)
        {
            // The Proxy is built before validation, but validation reads the model fields, not
            // this object.
            Proxy sendData = this.Model.GetData();

            // Passing false means the field checks apply only when proxy use is switched on.
            if (VerifyProxyAuthSetting(false))
            {
                try
                {
                    //サーバーにプロキシ情報保存リクエスト
                    var settingService = SessionManager.getInstance().getSession(this.SessionID).CreateClient<AdministrationSettingServiceClient>();
                    settingService.SetCSProxy(this.SessionID, sendData);
                    // The window closes only after SetCSProxy returns without an exception.
                    this.Close();
                }
                catch (Exception ex)
                {
                    var c = ClientException.Convert(ex);
                    c.ShowMessage();
                    logger.Error("CS接続用プロキシの設定に失敗しました。", c);
                }
            }
        }

        /// <summary>
        /// 接続テストボタン押下時メソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TestConnection(object sender, RoutedEventArgs e)
        {
            // Answering anything but Yes to the confirmation leaves the dialog as it is.
            if (ConfirmMessages.CheckConnectionTest() == MessageBoxResult.Yes)
            {
                Proxy sendData = this.Model.GetData();

                // Passing true forces the field checks even when proxy use is switched off,
                // because a test always needs an address and a port.
                if (VerifyProxyAuthSetting(true))
                {

                    try
                    {
                        
                        //サーバーにプロキシ経由の接続テストをリクエスト
                        var settingService = SessionManager.getInstance().getSession(this.SessionID).CreateClient<AdministrationSettingServiceClient>();
                        settingService.ConnectToCS(this.SessionID, sendData);
                        // The success message appears only if ConnectToCS returns without
                        // throwing.
                        ConfirmMessages.ShowInfoMessageBox(ConfirmMessages.CheckConnectSuccess);
                    }
                    catch (Exception ex)
                    {
                        var c = ClientException.Convert(ex);
                        c.ShowMessage();
                        logger.Error("CSへの接続テストに失敗しました。", c);
                    }
                }
            }
        }

        /// <summary>
        /// CS接続プロキシ設定の入力チェック
        /// </summary>
        /// <param name="isTest">接続テストかどうかのbool値</param>
        /// <returns></returns>
        private bool VerifyProxyAuthSetting(Boolean isTest)
        {
            String errMessages = "";

            // The non-short-circuit | gives the same result as ||; for example, with proxy use off
            // and no test, no field is checked and the method returns true even with empty fields.
            if (this.Model.isUseProxy | isTest)
            {
                if (String.IsNullOrEmpty(Model.serverAddress))
                {
                    errMessages += CautionMessages.ServerNameNotInput;
                }

                if (String.IsNullOrEmpty(Model.serverPort))
                {
                    errMessages += CautionMessages.PortNumberNotInput;
                }

                // The user name and password must be given together or both left empty; a user
                // name with an empty password adds PasswordNotInput, and the reverse adds
                // UserNameNotInput.
                if (!String.IsNullOrEmpty(Model.Password_view) && String.IsNullOrEmpty(Model.userName))
                {
                    errMessages += CautionMessages.UserNameNotInput;
                }

                if (!String.IsNullOrEmpty(Model.userName) && String.IsNullOrEmpty(Model.Password_view))
                {
                    errMessages += CautionMessages.PasswordNotInput;
                }
            }

            // All messages collected above are joined into one string and shown in a single box.
            if (String.IsNullOrEmpty(errMessages))
            {
                return true;
            }

            CautionMessages.ShowMessageBox(errMessages);
            return false;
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
            // Opens the system menu at the window's left edge, just below the caption height from
            // WindowChrome.
            SystemCommands.ShowSystemMenu(this, new Point(this.Left, this.Top+wc.CaptionHeight));
        }
    }
}
