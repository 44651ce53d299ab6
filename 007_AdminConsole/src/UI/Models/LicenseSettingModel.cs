/*
 * Holds the license settings screen's data: the CAL license list, the product license and the
 * proxy settings. Each is replaced as a whole and announced through OnPropertyChanged.
 */
using AdminConsole.ServiceReference.TMSAdmin;
using Common;
using Common.IO;
using System.Collections.ObjectModel;

namespace AdminConsole.UI.Models
{
    public class LicenseSettingModel : ModelBase
    {
        /// <summary>
        /// Starts null, unlike the other two members, until a list is assigned.
        /// </summary>
        private ObservableCollection<CAL> calLicenseList;
        public ObservableCollection<CAL> CalLicenseList {
            get
            {
                return calLicenseList;
            }
            set
            {
                this.calLicenseList = value;
                OnPropertyChanged("CalLicenseList");
            }
        }

        private TMSLicense tmsLicense = new TMSLicense();

        public TMSLicense TmsLicense
        {
            get
            {
                return tmsLicense;
            }
            set
            {
                this.tmsLicense = value;
                OnPropertyChanged("TmsLicense");
            }
        }

        /// <summary>
        /// Starts as a fresh Proxy so bindings have an object before settings are loaded. Changes
        /// made inside it are not announced by this model; only replacement is.
        /// </summary>
        private Proxy proxySetting = new ServiceReference.TMSAdmin.Proxy();

        public Proxy ProxySetting
        {
            get
            {
                return proxySetting;
            }
            set
            {
                this.proxySetting = value;
                OnPropertyChanged("ProxySetting");
            }
        }


    }
}
