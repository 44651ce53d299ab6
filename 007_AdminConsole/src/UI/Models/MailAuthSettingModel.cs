/*
 * Holds the mail authentication form's user name and password text, with a link back to the
 * MailSettingModel it edits. Changing the password raises HiddenPassUpdate so the window can copy
 * it into its password box.
 */
using System;

namespace AdminConsole.UI.Models
{
    public class MailAuthSettingModel : ModelBase
    {
        public MailSettingModel MailSetting;

        private string userName = "";
        private string passwordView = "";

        #region event

        public event EventHandler HiddenPassUpdate;

        #endregion

        public string UserName
        {
            get { return userName; }
            set
            {
                userName = value;
                OnPropertyChanged("UserName");
            }
        }

        public string PasswordView
        {
            get { return passwordView; }
            set
            {
                passwordView = value;
                OnPropertyChanged("PasswordView");
                HiddenPassUpdate(this, EventArgs.Empty);
            }
        }
    }
}
