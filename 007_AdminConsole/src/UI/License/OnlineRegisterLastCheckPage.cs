/*
 * Base for confirmation pages that perform the final registration. It sends the login, license
 * code and activation ID from the shared model to the service, and moves to the completion page on
 * success.
 */
using System;
using System.Text;

using System.Windows;
using System.Windows.Controls;

using Common;

using AdminConsole.UI.Models;
using AdminConsole.ServiceReference;
using AdminConsole.ServiceReference.TMSAdmin;

namespace AdminConsole.UI.License
{
    public class OnlineRegisterLastCheckPage : LicensePage
    {
        //登録モードに応じたRegister関数を使用する
        //CordRegisterPage_3
        protected void RegisterSpecifiedActivationData(Object sender, RoutedEventArgs routedEvent)
        {
            // The model comes from DataContext, so a derived page must set DataContext to a
            // LicenseRegisterModel before this handler runs.
            var Model = (LicenseRegisterModel)DataContext;
            ILogger logger = LogManager.GetLogger();
            try
            {
                LicenseSettingServiceClient licenseServiceClient =
                        (LicenseSettingServiceClient)SessionManager.getInstance().getSession(Model.SessionId).CreateClient<LicenseSettingServiceClient>();
                if (Model.IsCalRegister)
                {
                    licenseServiceClient.RegisterActivatedCAL(Model.SessionId, Model.LoginID, Model.Password, Model.LicenseCode, Model.ActivationId);
                }
                else
                {
                    licenseServiceClient.RegisterActivatedTMSLicense(Model.SessionId, Model.LoginID, Model.Password, Model.LicenseCode, Model.ActivationId);
                }
            }
            catch (Exception ex)
            {
                ClientException cex = ClientException.Convert(ex);
                cex.ShowMessage();
                logger.Error("ライセンスの登録に失敗しました", cex);
                return;
            }
            // Reached only when registration did not throw; on failure the error is shown and
            // logged and the user stays on this page.
            NavigationService.Navigate(new CompleteRegistPage());
        }
    }
}
