/*
 * Lets the user pick one of three registration routes with radio buttons, then moves the frame to
 * that route's first page. Every next page gets the same LicenseRegisterModel, so the entries
 * collected along the way stay together.
 */
using System.Windows;
using System.Windows.Controls;

using AdminConsole.UI.Models;

namespace AdminConsole.UI.License
{
    /// <summary>
    /// ChoiceHowToRegisterPage.xaml の相互作用ロジック
    /// </summary>
    public partial class ChoiceHowToRegisterPage : LicensePage
    {
        private LicenseRegisterModel Model
        {
            get { return (LicenseRegisterModel)DataContext; }
        }

        public ChoiceHowToRegisterPage(LicenseRegisterModel vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }

        private void MoveChoiceRegisterPage(object sender, RoutedEventArgs e)
        {
            object nextPage = null;
            // IsChecked is a nullable bool, so comparing with true treats an unset button as not
            // chosen. The first checked button in this order wins.
            if (ChooseLicenseCode.IsChecked == true)
            {
                nextPage = new CordRegisterPage_1(Model);
            }
            else if (ChooseOnline.IsChecked == true)
            {
                nextPage = new OnlineRegisterPage_1(Model);
            }
            else if (ChooseOffline.IsChecked == true)
            {
                nextPage = new OfflineRegisterPage_1(Model);
            }
            NavigationService.Navigate(nextPage);
        }
    }
}
