/*
 * Window that hosts the license-registration page flow for either a CAL or a TMS license. For CAL
 * mode only, the constructor asks the license service whether registration is allowed. It then
 * builds the shared LicenseRegisterModel with the session ID, titles the window by mode, and shows
 * the route-choice page in the frame.
 */
using System;
using System.Text;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Common;
using AdminConsole.UI.Models;
using AdminConsole.ServiceReference;
using AdminConsole.ServiceReference.TMSAdmin;

namespace AdminConsole.UI.License
{
    /// <summary>
    /// LicenseRegisterWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class LicenseRegisterWindow : WindowBase
    {
        private static ILogger logger = LogManager.GetLogger();

        public LicenseRegisterWindow(bool iscal, string sessinid) : base(sessinid)
        {
            InitializeComponent();
            // A failed permission query counts as not allowed, because CheckCanCalReg returns
            // false after any exception.
            if(iscal && !CheckCanCalReg())
            {
                CautionMessages.ShowMessageBox(CautionMessages.CannotCalRegister);
                // The window is still built and then closed, since WPF already counts it among the
                // application's windows; the caller must check IsCanOpen before showing it.
                IsCanOpen = false;
            }

            var model = new LicenseRegisterModel(iscal);
            this.DataContext = model;
            // The model carries the window's SessionID so every page can create its service client
            // from it.
            model.SessionId = this.SessionID;
            if (model.IsCalRegister)
            {
                this.Title = "Explorer CAL登録";
            }
            else
            {
                this.Title = "TMSライセンス登録";
            }
	        LicenseRegisterFrame.Navigate(new ChoiceHowToRegisterPage(model));
            if (!IsCanOpen)
            {
                Close();
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so this starts true and only the CAL
        /// check can set it false.
        /// </summary>
        public bool IsCanOpen = true;

        /// <summary>
        /// Returns the service's answer, or false when the call throws, after the converted error
        /// has been shown and logged.
        /// </summary>
        private bool CheckCanCalReg()
        {
            bool res = false; //falseにしておく
            try
            {
                res = SessionManager.getInstance().getSession(SessionID).
                    CreateClient<LicenseSettingServiceClient>().CanRegisterCAL(SessionID);
            }
            catch (Exception ex)
            {
                ClientException cex = ClientException.Convert(ex);
                cex.ShowMessage();
                logger.Error("CAL登録可否情報の取得に失敗しました。", cex);
            }
            return res;
        }


        //最小化/最大/復元/閉じる
        private void WindowMinimize(Object sender, RoutedEventArgs e)
        {
            // ウィンドウを最小化します
            SystemCommands.MinimizeWindow(this);
        }

        private void WindowRestore(Object sender, RoutedEventArgs e)
        {
            // ウィンドウを通常状態に戻します
            SystemCommands.RestoreWindow(this);
        }

        private void WindowMaximize(Object sender, RoutedEventArgs e)
        {
            // ウィンドウを最大化します
            SystemCommands.MaximizeWindow(this);
        }

        private void WindowClose(Object sender, RoutedEventArgs e)
        {
            // ウィンドウを閉じます
            SystemCommands.CloseWindow(this);
        }

        //メニュー
        private void ShowMenu(Object sender, ExecutedRoutedEventArgs e)
        {
        }
    }
}
