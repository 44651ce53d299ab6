/*
 * Holds the input and results of license registration: license code, activation ID, login
 * credentials, license file path, the list of activated licenses and update information. Each
 * property setter raises its own name through OnPropertyChanged, while SessionId is a plain field
 * and raises nothing. The constructor chosen fixes whether the model is for CAL registration,
 * since IsCalRegister has a private setter.
 */
using AdminConsole.ServiceReference.TMSAdmin;
using System.Collections.ObjectModel;

namespace AdminConsole.UI.Models
{
    public class LicenseRegisterModel : ModelBase
    {
        /// <summary>
        /// Plain public field: assigning it raises no change notification, unlike the properties
        /// below.
        /// </summary>
        public string SessionId;

        private ObservableCollection<ActivatedLicense> activatedLicenseList = new ObservableCollection<ActivatedLicense>();

        private LicenseMode licenseUpdateInfo;

        private string licenseCode = "";
        private string activationId = "";
        private string loginID = "";
        private string password = "";

        private string licenseFilePath = "";


        /// <summary>
        /// Passing true marks the model as a CAL registration; outside the class, this is the only
        /// way to set IsCalRegister.
        /// </summary>
        public LicenseRegisterModel(bool iscal)
        {
            this.IsCalRegister = iscal;
        }
        /// <summary>
        /// Leaves IsCalRegister at false.
        /// </summary>
        public LicenseRegisterModel()
        {

        }
        public bool IsCalRegister { get; private set; }

        public string LicenseCode
        {
            get { return licenseCode; }
            set
            {
                licenseCode = value;
                OnPropertyChanged("LicenseCode");
            }
        }

        public string ActivationId
        {
            get { return activationId; }
            set
            {
                activationId = value;
                OnPropertyChanged("ActivationId");
            }
        }

        public string LoginID
        {
            get { return loginID; }
            set
            {
                loginID = value;
                OnPropertyChanged("LoginID");
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                password = value;
                OnPropertyChanged("Password");
            }
        }

        /// <summary>
        /// Replacing the whole collection raises ActivatedLicenseList. Adding or removing items is
        /// reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<ActivatedLicense> ActivatedLicenseList
        {
            get { return activatedLicenseList; }
            set
            {
                activatedLicenseList = value;
                OnPropertyChanged("ActivatedLicenseList");
            }
        }

        /// <summary>
        /// ライセンスアップデート情報
        /// </summary>
        public LicenseMode LicenseUpdateInfo
        {
            get { return licenseUpdateInfo; }
            set
            {
                licenseUpdateInfo = value;
                OnPropertyChanged("LicenseUpdateInfo");
            }
        }

        /// <summary>
        /// ライセンスファイルのパス
        /// </summary>
        public string LicenseFilePath
        {
            get { return licenseFilePath; }
            set
            {
                licenseFilePath = value;
                OnPropertyChanged("LicenseFilePath");
            }
        }

    }
}
