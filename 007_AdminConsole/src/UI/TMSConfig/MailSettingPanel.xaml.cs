/*
 * Edits the SMTP mail notification settings held in a MailSettingModel that serves as the
 * DataContext. reload fetches the stored Mail configuration into the model. Save and test-mail
 * send the model's current values, converted by Model.Convert, to the administration service. Both
 * run VerifyMailSetting first, which may also fill in an empty sender address. After a successful
 * save the model's discard command is reset. isChangedItemExist reports that command's state, so
 * it tells the host whether unsaved edits exist.
 */
using AdminConsole.ServiceReference;
using AdminConsole.UI.Models;
using Common;
using Common.UI.Utility;
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using AdminConsole.ServiceReference.TMSAdmin;

namespace AdminConsole.UI.TMSConfig
{
    /// <summary>
    /// MailSettingPanel.xaml の相互作用ロジック
    /// </summary>
    public partial class MailSettingPanel : UserControl, IMainWindowPanel
    {
        private static ILogger logger = LogManager.GetLogger();

        internal MailSettingModel Model
        {
            get
            {
                return (MailSettingModel)this.DataContext;
            }
            set
            {
                this.DataContext = value;
            }
        }
        private String SessionId { get; set; }

        public MailSettingPanel(String sessionId)
        {
            SessionId = sessionId;
            InitializeComponent();

            // This runs right after InitializeComponent and reads Model.UseSSL. The DataContext
            // must therefore already hold a MailSettingModel by this point, or the constructor
            // throws.
            RadioButtonChanged(null, null);
        }

        private void CallMailAuthenticationSettingWindow(object sender, RoutedEventArgs e)
        {
            try
            {
                Window subWindow = new SubWindow.MailAuthenticationSettingWindow(Model);
                WindowUtility.ShowSubWindow(WindowUtility.getParentComponent<WindowBase>(this), subWindow);
                // The user name and password are copied back after the dialog closes; they are the
                // values it was opened with unless OK replaced them. Any exception while opening or
                // reading the dialog is swallowed.
                Model.SmtpUserName = ((SubWindow.MailAuthenticationSettingWindow)subWindow).UserName;
                Model.SmtpPassword = ((SubWindow.MailAuthenticationSettingWindow)subWindow).Password;
            }
            catch (Exception) { }
        }

        private void SaveMailSetting(object sender, RoutedEventArgs e)
        {
            // Validation applies only when mail sending is enabled, so incomplete settings can
            // still be saved while sending is off.
            if (Model.SendMail && !VerifyMailSetting())
            {
                return;
            }
            try
            {
                AdministrationSettingServiceClient asc = (AdministrationSettingServiceClient)AdminConsole.ServiceReference.SessionManager.getInstance().getSession(SessionId).CreateClient<AdministrationSettingServiceClient>();
                asc.SetMailConfig(SessionId, Model.Convert());
                // This is reached only after SetMailConfig returns, so a failed save leaves the
                // discard state and isChangedItemExist unchanged.
                this.Model.ResetDiscardCommand();
            }
            catch (Exception ex)
            {
                ClientException clientException = ClientException.Convert(ex);
                clientException.ShowMessage();
                logger.Error("メール設定の更新に失敗しました。", clientException);
            }
        }

        private void SendTestMail(object sender, RoutedEventArgs e)
        {
            // Unlike saving, the test always validates, whatever SendMail says. It sends the
            // current, possibly unsaved, values.
            if (VerifyMailSetting())
            {
                try
                {
                    AdministrationSettingServiceClient asc = (AdministrationSettingServiceClient)AdminConsole.ServiceReference.SessionManager.getInstance().getSession(SessionId).CreateClient<AdministrationSettingServiceClient>();
                    asc.SendTestMail(SessionId, Model.Convert());
                    ConfirmMessages.ShowInfoMessageBox(ConfirmMessages.TestMailSent);
                }
                catch (Exception ex)
                {
                    ClientException clientException = ClientException.Convert(ex);
                    clientException.ShowMessage();
                    logger.Error("メール送信テストに失敗しました。", clientException);
                }
            }
        }

        /// <summary>
        /// Each failed check appends its message to one string, and all problems are shown together
        /// in a single message box. The method returns true only when no message was added.
        /// </summary>
        private bool VerifyMailSetting()
        {
            String errStr = "";
            if (String.IsNullOrEmpty(Model.To))
            {
                errStr += CautionMessages.MailToAddressNotInput;
            }
            if (!String.IsNullOrEmpty(Model.From) && (Model.From.IndexOf(';') >= 0 || Model.From.IndexOf(',') >= 0))
            {
                errStr += CautionMessages.MailFromAddressNotSpecifyMoreThanOne;
            }
            if (String.IsNullOrEmpty(Model.SmtpServer))
            {
                errStr += CautionMessages.SMTPServerNameNotInput;
            }
            if (String.IsNullOrEmpty(Model.PortStr))
            {
                errStr += CautionMessages.PortNumberNotInput;
            }
            // The XOR flags only the case where exactly one of user name and password is set. Both
            // empty means no authentication and passes. For example, user "admin" with an empty
            // password adds PasswordNotInput.
            if (String.IsNullOrEmpty(Model.SmtpUserName) ^ String.IsNullOrEmpty(Model.SmtpPassword))
            {
                if (String.IsNullOrEmpty(Model.SmtpUserName))
                {
                    errStr += CautionMessages.UserNameNotInput;
                }
                else
                {
                    errStr += CautionMessages.PasswordNotInput;
                }
            }

            if (String.IsNullOrEmpty(errStr))
            {
                if (String.IsNullOrEmpty(Model.From))
                {
                    String[] mailTo = Model.To.Split(';', ',');
                    Model.From = mailTo[0];
                }
                return true;
            }
            else
            {
                CautionMessages.ShowMessageBox(errStr);
                return false;
            }
        }

        private void RadioButtonChanged(object sender, RoutedEventArgs e)
        {
            // The "not SSL" radio button is set to the inverse of UseSSL. It is re-synced after
            // reload because SetData may change UseSSL.
            NotUseSSL.IsChecked = !Model.UseSSL;
        }

        public void reload()
        {
            try
            {
                AdministrationSettingServiceClient asc = (AdministrationSettingServiceClient)AdminConsole.ServiceReference.SessionManager.getInstance().getSession(SessionId).CreateClient<AdministrationSettingServiceClient>();
                Mail mail = asc.GetMailConfig(SessionId);
                // A failure in GetMailConfig leaves the model unchanged and skips the radio button
                // sync.
                Model.SetData(mail);
                RadioButtonChanged(null, null);
            }
            catch (Exception ex)
            {
                ClientException clientException = ClientException.Convert(ex);
                clientException.ShowMessage();
                logger.Error("メール設定の取得に失敗しました。", clientException);
            }
        }

        public bool isChangedItemExist()
        {
            // This reports unsaved edits exactly when the model's discard command can execute.
            return this.Model.CanDiscardExecute;
        }
    }
}
