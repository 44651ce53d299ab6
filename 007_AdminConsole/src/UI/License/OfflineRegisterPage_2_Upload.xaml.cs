/*
 * Lets the user choose a licence file and sends it through the session's licence service client.
 * The model decides whether the CAL call or the TMS call is used. The file is opened read-only
 * with shared read and sent together with its length. Any exception is converted, shown and
 * logged, and the page stays. On success the page moves on to CompleteRegistPage.
 */
using System;
using System.IO;

using System.Windows;
using System.Windows.Controls;

using Common;
using Common.IO;
using Common.UI.Utility;

using AdminConsole.UI.Models;
using AdminConsole.ServiceReference;
using AdminConsole.ServiceReference.TMSAdmin;

namespace AdminConsole.UI.License
{
    /// <summary>
    /// OfflineRegisterPage_2_Upload.xaml の相互作用ロジック
    /// </summary>
    public partial class OfflineRegisterPage_2_Upload : LicensePage
    {
        /// <summary>
        /// The buffer size in bytes passed to FileStreamW when opening the licence file.
        /// </summary>
        private const int bufSize = 4096;

        private LicenseRegisterModel Model
        {
            get { return (LicenseRegisterModel)DataContext; }
        }

        public OfflineRegisterPage_2_Upload(LicenseRegisterModel vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }

        private static ILogger logger = LogManager.GetLogger();

        private void SelectLicenseFile(object sender, RoutedEventArgs e)
        {
            // A cancelled dialog returns null and keeps the file chosen before.
            string path = PathUtility.GetOpenFilePath("", "", "すべてのファイル (*.*)|*.*");
            if (path != null)
            {
                Model.LicenseFilePath = path;
            }
        }

        /// <summary>
        /// Sends the chosen licence file, using the CAL call or the TMS call according to the
        /// model. The button is disabled until a file is chosen.
        /// </summary>
        private void RegisterLicenseFile(object sender, RoutedEventArgs e)
        {
            try
            {
                // The client is created inside the try, so a session failure is handled the same
                // way as a file error.
                LicenseSettingServiceClient licenseServiceClient = (LicenseSettingServiceClient)SessionManager.getInstance().getSession(Model.SessionId).CreateClient<LicenseSettingServiceClient>();
                // The using block closes the stream whether the register call returns or throws.
                using (Stream LicenseStream = new FileStreamW(Model.LicenseFilePath, FileMode.Open, FileAccess.Read, FileShare.Read, bufSize))
                {
                    if (Model.IsCalRegister)
                    {
                        // The length is read from the open stream, so the service receives the
                        // file's full size, for example 2048 for a 2 KB file.
                        licenseServiceClient.RegisterCALFile(Model.SessionId, LicenseStream.Length, LicenseStream);
                    }
                    else
                    {
                        licenseServiceClient.RegisterTMSLicenseFile(Model.SessionId, LicenseStream.Length, LicenseStream);
                    }
                }
            }
            catch (Exception ex)
            {
                ClientException cex = ClientException.Convert(ex);
                cex.ShowMessage();
                logger.Error("ライセンスファイルの登録に失敗しました", cex);
                // Returning here leaves the user on this page to pick another file or retry.
                return;
            }
            // Reached only when the register call returned without throwing.
            NavigationService.Navigate(new CompleteRegistPage());
        }
    }
}
