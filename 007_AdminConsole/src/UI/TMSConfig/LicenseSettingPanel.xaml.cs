/*
 * Shows the registered TMS license, the registered CAL list and the proxy setting through a
 * LicenseSettingModel bound as the DataContext. Each button opens a modal sub window and then
 * calls reload, which fetches all three values again through the session's service clients and
 * replaces the model's properties. Errors from the services are shown to the user and logged
 * rather than rethrown. The panel keeps no editable state of its own, so it never reports unsaved
 * changes.
 */
using AdminConsole.UI.Models;
using Common.UI.Utility;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using AdminConsole.UI.TMSConfig;
using Common;
using AdminConsole.ServiceReference.TMSAdmin;
using AdminConsole.ServiceReference;

namespace AdminConsole.UI.TMSConfig
{
    /// <summary>
    /// LicenseSettingPanel.xaml の相互作用ロジック
    /// </summary>
    public partial class LicenseSettingPanel : UserControl, IMainWindowPanel
    {
        private static ILogger logger = LogManager.GetLogger();

        private String SessionID;

        /// <summary>
        /// This is a plain cast of DataContext. A DataContext of another type throws
        /// InvalidCastException. A null DataContext makes reload fail inside its try block, where
        /// the error is shown and logged.
        /// </summary>
        private LicenseSettingModel Model
        {
            get { return (LicenseSettingModel)this.DataContext; }
        }

        public LicenseSettingPanel(String SessId)
        {
            InitializeComponent();
            SessionID = SessId;
        }

        private void ServerProxySettingWindow(object sender, RoutedEventArgs e)
        {

            Window s = new AdminConsole.UI.SubWindow.ServerProxySettingWindow(Model.ProxySetting, SessionID);
            WindowUtility.ShowSubWindow(WindowUtility.getParentComponent<WindowBase>(this), s);
            reload();
        }

        private void TMSLicenseReg_Click(object sender, RoutedEventArgs e)
        {

            Window s = new AdminConsole.UI.License.LicenseRegisterWindow(false, SessionID);
            WindowUtility.ShowSubWindow(WindowUtility.getParentComponent<WindowBase>(this), s);
            reload();
        }

        private void CALLicenseReg_Click(object sender, RoutedEventArgs e)
        {

            AdminConsole.UI.License.LicenseRegisterWindow s = new AdminConsole.UI.License.LicenseRegisterWindow(true, SessionID);
            // The dialog is shown only when it reports that it can open. reload runs either way,
            // and it returns early if the session has been closed meanwhile.
            if (s.IsCanOpen)
            {
                WindowUtility.ShowSubWindow(WindowUtility.getParentComponent<WindowBase>(this), s);
            }
            reload();
        }

        public void reload()
        {
            // CAL登録可否のエラー表示で強制ログアウトした後は取得しない
            if (!SessionManager.getInstance().isOpen(SessionID))
            {
                return;
            }
            // The license and CAL calls both complete before either is assigned, so a failure in
            // either leaves the model's old license data in place. The proxy is fetched
            // afterwards, so a proxy failure still leaves the new license data assigned.
            Session session = AdminConsole.ServiceReference.SessionManager.getInstance().getSession(SessionID);
            try
            {
                LicenseSettingServiceClient tmssc = (LicenseSettingServiceClient)session.CreateClient<LicenseSettingServiceClient>();
                TMSLicense tmslicense = tmssc.GetRegisteredTMSLicense(SessionID);
                CAL[] callicense = tmssc.GetRegisteredCALs(SessionID);
                Model.TmsLicense = tmslicense;            
                Model.CalLicenseList = new System.Collections.ObjectModel.ObservableCollection<CAL>(callicense.ToList());
                
                ServiceReference.TMSAdmin.AdministrationSettingServiceClient adsc = (AdministrationSettingServiceClient)session.CreateClient<AdministrationSettingServiceClient>();
                Proxy proxy = adsc.GetCSProxyConfig(SessionID);
                Model.ProxySetting = proxy;                
            }
            catch (Exception ex)
            {
                ClientException clientException = ClientException.Convert(ex);
                clientException.ShowMessage();
                logger.Error("ライセンス設定の取得に失敗しました。", clientException);
            }
        }

        public bool isChangedItemExist()
        {
            // This always returns false, so the main window never sees pending edits on this
            // panel.
            return false;
        }
    }
}
