/*
 * Base page for every license-registration page. It opens links against a configured site address,
 * closes the host window, and checks locally that a login ID and password were entered.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Common;
using AdminConsole.Setting;
using AdminConsole.UI.Models;

namespace AdminConsole.UI.License
{
    public class LicensePage : Page
    {
        //公式サイトのURL
        private static String WebSiteUrl;

        public LicensePage()
        {
            // The static address is reread from user settings each time any page is built, so all
            // pages share the latest value.
            WebSiteUrl = SettingManager.getInstance().getSetting<UserSetting>().WebSiteUrl;
        }

        protected void OpenHyperlinkWithBrowser(object sender, System.Windows.Navigation.RequestNavigateEventArgs requestNavigateEvent)
        {
            //公式サイトのページをブラウザで開く
            System.Diagnostics.Process.Start(
                new System.Diagnostics.ProcessStartInfo(WebSiteUrl + requestNavigateEvent.Uri.OriginalString));
            // The browser gets the base address with the link text appended. Marking the event
            // handled stops the hosting frame from also navigating to the relative link itself.
            requestNavigateEvent.Handled = true;
        }

        //閉じるボタンを押した時用
        protected void CloseLicenseRegisterWindow(object sender, RoutedEventArgs routedEvent)
        {
            Window.GetWindow(this).Close();
        }

        protected bool VerifyCSLogin(LicenseRegisterModel model)
        {
            // Both missing-field messages are concatenated, so an empty ID and password show one
            // box with both cautions. The method returns true only when neither is missing.
            string sendMessage = "";
            if (String.IsNullOrEmpty(model.LoginID))
            {
                sendMessage += CautionMessages.LoginIdNotInput;
            }
            if (String.IsNullOrEmpty(model.Password))
            {
                sendMessage += CautionMessages.PasswordNotInput;
            }
            if (String.IsNullOrEmpty(sendMessage))
            {
                return true;
            }
            CautionMessages.ShowMessageBox(sendMessage);
            return false;
        }
    }
}
