/*
 * Confirmation page of license-code registration. It only binds the shared model; its register
 * action comes from OnlineRegisterLastCheckPage, which reads that model through DataContext.
 */
using System.Windows;
using System.Windows.Controls;

using Common;

using AdminConsole.UI.Models;
using AdminConsole.ServiceReference;
using AdminConsole.ServiceReference.TMSAdmin;

namespace AdminConsole.UI.License
{
    /// <summary>
    /// CordRegisterPage_3.xaml の相互作用ロジック
    /// </summary>
    public partial class CordRegisterPage_3 : OnlineRegisterLastCheckPage
    {
        private LicenseRegisterModel Model
        {
            get { return (LicenseRegisterModel)DataContext; }
        }

        public CordRegisterPage_3(LicenseRegisterModel vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
