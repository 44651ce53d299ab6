/*
 * Carries the Active Directory authentication form's values: a use flag, an account ID and a
 * password text, each raising change notification through ModelBase. It also keeps a link back to
 * the SystemSettingModel it belongs to.
 */
using AdminConsole.ServiceReference.TMSAdmin;
using System;

namespace AdminConsole.UI.Models
{
    public class ActiveDirectoryAuthenticationSettingWindowModel : ModelBase
    {
        public SystemSettingModel SystemSetModel;

        private string accountID = "";
        private string passwordView = "";
        private bool isUse;

        #region event

        public event EventHandler HiddenPassUpdate;

        #endregion

        public bool IsUse
        {
            get { return isUse; }
            set
            {
                isUse = value;
                OnPropertyChanged("IsUse");
            }
        }

        public string AccountID
        {
            get { return accountID; }
            set
            {
                accountID = value;
                OnPropertyChanged("AccountID");
            }
        }

        public string PasswordView
        {
            get { return passwordView; }
            set
            {
                passwordView = value;
                OnPropertyChanged("PasswordView");
                // Raised after the property notification, so a handler reading PasswordView
                // already sees the new value. The event is invoked directly, so a handler must be
                // attached before the first assignment.
                HiddenPassUpdate(this, EventArgs.Empty);
            }
        }
    }
}
