/*
 * View model for the system settings screen. SetData fills it from a TMSConfig object and a
 * privacy flag. Each setter raises change notifications, including for derived properties:
 * DomainOrServerLabel follows IsDomain, DomainName and ServerName, and IsOverCALClients follows
 * the two CAL counts. Several properties carry the DiscardChanges attribute, and SetData calls
 * ResetDiscardCommand once all values are in.
 */
using System.Security.Cryptography.X509Certificates;

using Common;

using AdminConsole.ServiceReference.TMSAdmin;
using AdminConsole.UI.Commands;

namespace AdminConsole.UI.Models
{
    public class SystemSettingModel : ModelBase
    {
        //--------------------- 詳細初期値 ------------------

        //ドメイン名
        private string domainName = "";
        public string DomainName
        {
            get { return domainName; }
            set
            {
                domainName = value;
                OnPropertyChanged("DomainName");
                // DomainOrServerLabel is computed from this value, so bindings to it are told to
                // refresh too.
                OnPropertyChanged("DomainOrServerLabel");
            }
        }

        //サーバ名
        private string serverName = "";
        public string ServerName
        {
            get { return serverName; }
            set
            {
                serverName = value;
                OnPropertyChanged("ServerName");
                OnPropertyChanged("DomainOrServerLabel");
            }
        }

        //isDomain
        private bool isDomain;
        [DiscardChanges]
        public bool IsDomain
        {
            get { return isDomain; }
            set
            {
                isDomain = value;
                OnPropertyChanged("IsDomain");
                // Switching the flag changes which name the label shows, even when neither name
                // changes.
                OnPropertyChanged("DomainOrServerLabel");
            }
        }

        //サーバ名/ドメイン名
        public string DomainOrServerLabel
        {
            get
            {
                // With IsDomain true the label is DomainName, otherwise ServerName. A domain name
                // held while IsDomain is false stays hidden until the flag flips.
                if (IsDomain) { return DomainName; } else { return ServerName; };
            }
        }

        //ドメインユーザ名
        private string domainUserName = "";
        [DiscardChanges]
        public string DomainUserName
        {
            get { return domainUserName; }
            set
            {
                domainUserName = value;
                OnPropertyChanged("DomainUserName");
            }

        }

        //ドメインユーザパスワード
        private string domainUserPassword = "";
        [DiscardChanges]
        public string DomainUserPassword
        {
            get { return domainUserPassword; }
            set
            {
                domainUserPassword = value;
                OnPropertyChanged("DomainUserPassword");
            }
        }

        //Explorer待ち受けポート
        private string explorerListenPort = "";
        [DiscardChanges]
        public string ExplorerListenPort
        {
            get { return explorerListenPort; }
            set
            {
                explorerListenPort = value;
                OnPropertyChanged("ExplorerListenPort");
            }
        }

        //CALメンバーの人数
        private int numberOfCALGroupMembers=0;
        public int NumberOfCALGroupMembers
        {
            get { return numberOfCALGroupMembers; }
            set
            {
                numberOfCALGroupMembers = value;
                OnPropertyChanged("NumberOfCALGroupMembers");
                // Either count can change the over-limit result, so both count setters notify
                // IsOverCALClients.
                OnPropertyChanged("IsOverCALClients");
            }
        }

        //所持CALライセンス数
        private int numberOfClientsWithCAL=0;
        public int NumberOfClientsWithCAL
        {
            get { return numberOfClientsWithCAL; }
            set
            {
                numberOfClientsWithCAL = value;
                OnPropertyChanged("NumberOfClientsWithCAL");
                OnPropertyChanged("IsOverCALClients");
            }
        }

        //コンフィグからの取得値
        public void SetData(AdminConsole.ServiceReference.TMSAdmin.TMSConfig config, bool PrivMode)
        {
            // Assigning through the properties rather than the fields raises every change
            // notification while loading.
            DomainName = config.DomainName;
            ServerName = config.ComputerName;
            IsDomain = config.CALGroupBelongsToDomainGroup;
            DomainUserName = config.DomainUserName;
            DomainUserPassword = config.DomainUserPassword;
            // The port is held as text, so a config value of 8080 becomes "8080" here.
            ExplorerListenPort = config.ExplorerListenPort.ToString();
            CALGroupName = config.CALGroupName;
            NumberOfCALGroupMembers= config.NumberOfCALGroupMembers;
            NumberOfClientsWithCAL = config.NumberOfClientsWithCAL;
            PrivacyMode = PrivMode;   //外部からもらう
            // ResetDiscardCommand comes last, after all ten values above have been assigned and
            // notified.
            ResetDiscardCommand();
        }

        public bool IsOverCALClients
        {
            // True only when members strictly exceed licenses: 12 members with 10 licenses gives
            // true, while 10 with 10 gives false.
            get { return NumberOfCALGroupMembers > NumberOfClientsWithCAL; }
        }

        //CALグループ
        private string calGroupName="";
        [DiscardChanges]
        public string CALGroupName
        {
            get { return calGroupName; }
            set
            {
                calGroupName = value;
                OnPropertyChanged("CALGroupName");
            }
        }

        //プライバシーモード
        private bool privacyMode = true;
        /// <summary>
        /// Starts true until SetData supplies the caller's flag.
        /// </summary>
        [DiscardChanges]
        public bool PrivacyMode
        {
            get { return privacyMode; }
            set
            {
                privacyMode = value;
                OnPropertyChanged("PrivacyMode");
            }
        }

        //サーバ証明書
        private ServerCertificateInfo serverCertificate = new ServerCertificateInfo();
        /// <summary>
        /// SetData leaves this untouched; it holds an empty ServerCertificateInfo until assigned
        /// directly.
        /// </summary>
        public ServerCertificateInfo ServerCertificate
        {
            get { return serverCertificate; }
            set
            {
                serverCertificate = value;
                OnPropertyChanged("ServerCertificate");
            }
        }


    }
}
