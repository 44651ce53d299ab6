/*
 * First step of license-code registration. It collects a login ID and password and checks locally
 * that both were entered. It then asks the license service whether that login works before moving
 * to the code-entry page with the shared model.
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
    /// CordRegisterPage_1.xaml の相互作用ロジック
    /// </summary>
    public partial class CordRegisterPage_1 : LicensePage
    {
        private LicenseRegisterModel Model
        {
            get { return (LicenseRegisterModel)DataContext; }
        }

        public CordRegisterPage_1(LicenseRegisterModel vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    
        private static ILogger logger = LogManager.GetLogger();

        private void TryLoginAuthentication(object sender, RoutedEventArgs e)
        {
            // Copies the PasswordBox text into the model first, because VerifyCSLogin and the
            // service call both read Model.Password.
            SetPassToVM();
            if (VerifyCSLogin(Model)) {
                // ログイン認証に成功したら次の画面へ遷移
                LicenseSettingServiceClient licenseServiceClient = (LicenseSettingServiceClient)SessionManager.getInstance().getSession(Model.SessionId).CreateClient<LicenseSettingServiceClient>();
                try
                {
                    // Only an exception from this call keeps the user on this page. The exception
                    // is converted, shown and logged, and the method returns before navigating.
                    licenseServiceClient.CanLoginCS(Model.SessionId, Model.LoginID, Model.Password);
                }
                catch (Exception ex)
                {
                    ClientException cex = ClientException.Convert(ex);
                    cex.ShowMessage();
                    logger.Error("ログイン認証に失敗しました", cex);
                    return;
                }
                NavigationService.Navigate(new CordRegisterPage_2(Model));
            }
        }

        private void SetPassToVM()
        {
            Model.Password = Password.Password;
        }
    }
}
