/*
 * First page of offline registration. Radio buttons choose between downloading and uploading a
 * license file, and the frame moves to the matching page with the same shared model.
 */
using System.Windows;
using System.Windows.Controls;

using Common;

using AdminConsole.UI.Models;

namespace AdminConsole.UI.License
{
    /// <summary>
    /// OfflineRegisterPage_1.xaml の相互作用ロジック
    /// </summary>
    public partial class OfflineRegisterPage_1 : LicensePage
    {
        private LicenseRegisterModel Model
        {
            get { return (LicenseRegisterModel)DataContext; }
        }

        public OfflineRegisterPage_1(LicenseRegisterModel vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }

        private void MoveChoiceRunningPage(object sender, RoutedEventArgs e)
        {
            object nextPage = null;
            // Download is tested first, so it wins if both buttons report checked.
            if (ChooseLicenseFileDownload.IsChecked == true)
            {
                nextPage = new OfflineRegisterPage_2_Download(Model);
            }
            else if (ChooseLicenseFileUpload.IsChecked == true)
            {
                nextPage = new OfflineRegisterPage_2_Upload(Model);
            }
            NavigationService.Navigate(nextPage);
        }
    }
}
