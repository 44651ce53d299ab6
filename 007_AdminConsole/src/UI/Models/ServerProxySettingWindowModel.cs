/*
 * Edits the server's proxy settings: whether to use a proxy, the address, the port as text,
 * whether to send credentials, the user name and the password. SetData fills the fields from a
 * service Proxy, and GetData builds a new Proxy from them, converting the port between int and
 * text on the way. Setting the password raises HiddenPassUpdate before the property notification.
 */
using AdminConsole.ServiceReference.TMSAdmin;
using Common.IO;
using System;

namespace AdminConsole.UI.Models
{
    class ServerProxySettingWindowModel : ModelBase
    {
        private bool _isUseProxy;
        private bool _isUseUserInfo;

        /// <summary>
        /// Lower-case property names are also the names passed to OnPropertyChanged, so bindings
        /// must use them exactly as written.
        /// </summary>
        public bool isUseProxy
        {
            get { return _isUseProxy; }
            set
            {
                _isUseProxy = value;
                OnPropertyChanged("isUseProxy");
            }
        }

        public string serverAddress
        {
            get { return _serverAddress; }
            set
            {
                _serverAddress = value;
                OnPropertyChanged("serverAddress");
            }
        }

        public string serverPort
        {
            get { return _serverPort; }
            set
            {
                _serverPort = value;
                OnPropertyChanged("serverPort");
            }
        }

        public bool isUseUserInfo
        {
            get { return _isUseUserInfo; }
            set
            {
                _isUseUserInfo = value;
                OnPropertyChanged("isUseUserInfo");
            }
        }

        public string userName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                OnPropertyChanged("userName");
            }
        }

        private string _serverAddress = "";

        private string _serverPort = "";

        private string _userName = "";

        private string password_view = "";

        /// <summary>
        /// Password_viewが変更された時に発行されるイベント
        /// </summary>
        public event EventHandler HiddenPassUpdate;

        [System.Xml.Serialization.XmlIgnore]
        public string Password_view
        {
            get
            {
                return password_view;
            }
            set
            {
                password_view = value;
                // Invoked directly, so a handler must be attached before SetData or any other
                // assignment.
                HiddenPassUpdate(this, EventArgs.Empty);//表示ラベルに通知
                OnPropertyChanged("Password_view");
            }
        }

        public void SetData(Proxy bean)
        {
            // A null Proxy leaves every field as it was.
            if (bean != null)
            {
                isUseProxy = bean.UseProxy;
                serverAddress = bean.Address;
                // A port of 0 is shown as an empty box rather than "0".
                if (bean.Port == 0)
                {
                    serverPort = "";
                }
                else
                {
                    serverPort = bean.Port.ToString();
                }
                isUseUserInfo = bean.UseAuthentication;
                userName = bean.UserName;
                Password_view = bean.Password;
            }
        }

        public Proxy GetData()
        {
            Proxy bean = new Proxy();

            bean.UseProxy = isUseProxy;
            bean.Address = serverAddress;
            int num;
            // Empty or non-numeric text leaves Port as the new Proxy has it. So a port of 0 passed
            // through SetData becomes "", and GetData then parses nothing back.
            if (int.TryParse(serverPort, out num))
            {
                bean.Port = num;
            }
            bean.UseAuthentication = isUseUserInfo;
            bean.UserName = userName;
            bean.Password = Password_view;

            return bean;
        }
    }
}
