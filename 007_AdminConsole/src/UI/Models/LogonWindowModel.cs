/*
 * Holds the logon form: server access point, user name, password and version text. It can copy
 * itself shallowly or take the access point from another service setting. For XmlSerializer,
 * XmlIgnore keeps the password, version text, IP view and CanLogon out of the output.
 * AccessPoint_IP is a view of AccessPoint without the https scheme, and writing it adds the scheme
 * back.
 */
using Common;
using Common.IO;
using System;

namespace AdminConsole.UI.Models
{
    public class LogonWindowModel : ModelBase, IManagedSetting, XMLFile, ServiceReference.IServiceSetting
    {

        private string accessPoint = "";
        public string AccessPoint
        {
            get { return accessPoint; }
            set
            {
                accessPoint = value;
                OnPropertyChanged("AccessPoint");
                // AccessPoint_IP is derived from this value, so it is announced too.
                OnPropertyChanged("AccessPoint_IP");
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public string AccessPoint_IP
        {
            get
            {
                if (AccessPoint == null)
                {
                    return "";
                }
                return AccessPoint.Replace("https://", "");
            }
            set
            {
                if (value.IndexOf("https://") != 0)
                {
                    this.AccessPoint = "https://" + value;
                }
                else
                {
                    this.AccessPoint = value;
                }
            }
        }

        private string accessUser = "";
        public string AccessUser
        {
            get { return accessUser; }
            set
            {
                accessUser = value;
                OnPropertyChanged("AccessUser");
            }
        }

        private string accessPass = "";
        [System.Xml.Serialization.XmlIgnore]
        public string AccessPass
        {
            get { return accessPass; }
            set
            {
                accessPass = value;
                OnPropertyChanged("AccessPass");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        private string versionInfo = "";
        [System.Xml.Serialization.XmlIgnore]
        public string VersionInfo
        {
            get { return versionInfo; }
            set
            {
                versionInfo = value;
                OnPropertyChanged("VersionInfo");
            }
        }

        public object copyObj()
        {
            return this.MemberwiseClone();
        }

        public bool IsCommonSettingNotFound()
        {
            // Whitespace-only counts as not found here, whereas CanLogon only checks for null or
            // empty. As a result, an access point of "  " gives true from both.
            return string.IsNullOrWhiteSpace(this.AccessPoint);
        }

        public void setCommonSetting(ServiceReference.IServiceSetting setting)
        {
            this.AccessPoint = setting.AccessPoint;
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool CanLogon
        {
            get
            {
                return !string.IsNullOrEmpty(AccessPoint);
            }
        }
    }
}
