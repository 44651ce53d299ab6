using System;
using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Controls;

using Common;

using AdminConsole.UI.Models;
using AdminConsole.ServiceReference;
using AdminConsole.ServiceReference.TMSAdmin;

namespace AdminConsole.UI.License
{
    /// <summary>
    /// OnlineRegisterPage_1.xaml の相互作用ロジック
    /// </summary>
    public partial class OnlineRegisterPage_1 : LicensePage
    {
        private LicenseRegisterModel Model
        {
            get { return (LicenseRegisterModel)DataContext; }
        }

        public OnlineRegisterPage_1(LicenseRegisterModel vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }

        private static ILogger logger = LogManager.GetLogger();

        /// <summary>
        /// Checks the login as CordRegisterPage_1 does, then lists the licences already activated
        /// for that account, using the CAL call or the TMS call according to the model.
        /// </summary>
        private void GetActivatedLicenses(object sender, RoutedEventArgs e)
        {
            // A PasswordBox cannot be bound, so its text is copied into the model by hand first.
            Model.Password = Password.Password;
            if (!VerifyCSLogin(Model))
            {
                return;
            }
            try
            {
                LicenseSettingServiceClient licenseServiceClient = (LicenseSettingServiceClient)SessionManager.getInstance().getSession(Model.SessionId).CreateClient<LicenseSettingServiceClient>();
                // A failed login surfaces as an exception, which leaves the list as it was.
                licenseServiceClient.CanLoginCS(Model.SessionId, Model.LoginID, Model.Password);
                ActivatedLicense[] activatedLicenses;
                if (Model.IsCalRegister)
                {
                    activatedLicenses = licenseServiceClient.GetActivatedCALs(Model.SessionId, Model.LoginID, Model.Password);
                }
                else
                {
                    activatedLicenses = licenseServiceClient.GetActivatedTMSLicenses(Model.SessionId, Model.LoginID, Model.Password);
                }
                Model.ActivatedLicenseList = new ObservableCollection<ActivatedLicense>(activatedLicenses);
            }
            catch (Exception ex)
            {
                ClientException cex = ClientException.Convert(ex);
                cex.ShowMessage();
                logger.Error("アクティベート済みライセンスの取得に失敗しました", cex);
            }
        }

        /// <summary>
        /// Fetches the licence details for the chosen activated licence and moves on to the
        /// confirmation page, which registers it. The button is disabled until one is chosen.
        /// </summary>
        private void TryActivatedLicenseAuthentication(object sender, RoutedEventArgs e)
        {
            ActivatedLicense selected = (ActivatedLicense)ActivatedLicenses.SelectedItem;
            Model.LicenseCode = selected.LicenseCode;
            Model.ActivationId = selected.ActivationId;
            try
            {
                LicenseSettingServiceClient licenseServiceClient = (LicenseSettingServiceClient)SessionManager.getInstance().getSession(Model.SessionId).CreateClient<LicenseSettingServiceClient>();
                if (Model.IsCalRegister)
                {
                    Model.LicenseUpdateInfo = licenseServiceClient.GetCALMode(Model.SessionId, Model.LoginID, Model.Password, Model.LicenseCode, Model.ActivationId);
                }
                else
                {
                    Model.LicenseUpdateInfo = licenseServiceClient.GetTMSLicenseMode(Model.SessionId, Model.LoginID, Model.Password, Model.LicenseCode, Model.ActivationId);
                }
                NavigationService.Navigate(new CordRegisterPage_3(Model));
            }
            catch (Exception ex)
            {
                ClientException cex = ClientException.Convert(ex);
                cex.ShowMessage();
                logger.Error("ライセンス情報の取得に失敗しました", cex);
            }
        }
    }
}
