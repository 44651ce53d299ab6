/*
 * Second step of license-code registration. It sends the entered license code, together with the
 * login kept in the shared model, to the license service. The returned update information is
 * stored on the model for the confirmation page.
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
    /// <summary>
    /// CordRegisterPage_2.xaml の相互作用ロジック
    /// </summary>
    public partial class CordRegisterPage_2 : LicensePage
    {
        private LicenseRegisterModel Model
        {
            get { return (LicenseRegisterModel)DataContext; }
        }
        
        public CordRegisterPage_2(LicenseRegisterModel vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }

        internal static ILogger logger = LogManager.GetLogger();

        private void TryLicenseCodeAuthentication(object sender, RoutedEventArgs e)
        {
            // An empty or null code never reaches the service; the user gets the not-entered
            // caution and stays on this page.
            if (!String.IsNullOrEmpty(Model.LicenseCode)) //ライセンスコードが入っているか
            {
                try
                {
                    LicenseSettingServiceClient licenseServiceClient = (LicenseSettingServiceClient)SessionManager.getInstance().getSession(Model.SessionId).CreateClient<LicenseSettingServiceClient>();
                    // The model's IsCalRegister flag decides whether the code is looked up as a
                    // CAL or as a TMS license. Both calls take the same arguments.
                    if (Model.IsCalRegister)
                    {
                        Model.LicenseUpdateInfo = licenseServiceClient.GetCALMode(Model.SessionId, Model.LoginID, Model.Password, Model.LicenseCode, null);
                    }
                    else
                    {
                        Model.LicenseUpdateInfo = licenseServiceClient.GetTMSLicenseMode(Model.SessionId, Model.LoginID, Model.Password, Model.LicenseCode, null);
                    }
                    // Navigation sits inside the try. A failure from either lookup, or from
                    // building the next page, shows the converted error and leaves the user here.
                    NavigationService.Navigate(new CordRegisterPage_3(Model));
                }
                catch (Exception ex)
                {
                    ClientException cex = ClientException.Convert(ex);
                    cex.ShowMessage();
                    logger.Error("ライセンス情報の取得に失敗しました", cex);
                    return;
                }
            }
            else
            {
                CautionMessages.ShowMessageBox(CautionMessages.LicenseCodeNotInput);
            }
        }
    }
}
