/*
 * Edits one VVAULT server's connection settings: ID, address, password, time machine reference
 * drive, names, path, status and its list of SharePoint settings. setParams copies a VVAULTServer
 * into the properties and calls ResetDiscardCommand last, and Clear empties only the SharePoint
 * list. Several read-only flags are derived, so each setter announces the flags that depend on it.
 * IsShowSPList depends on Id and IsLoadingSPList, IsCanTest on Address_IP, Password_view and
 * TimeMachineRef, and SelectReferenceDriveString on TimeMachineRef.
 */
using AdminConsole.ServiceReference.TMSAdmin;
using AdminConsole.UI.Commands;
using Common.IO;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace AdminConsole.UI.Models
{
    /// <summary>
    /// VVAULTサーバー一つ分の情報
    /// </summary>
    public class ServerSettingModel : ModelBase
    {
        private int timeMachineRef;
        private int status;
        private bool isLoadingSPList;

        #region event

        /// <summary>
        /// Invoked directly by the Password_view setter, so a handler must be attached before any
        /// password is assigned, including through setParams.
        /// </summary>
        public event EventHandler HiddenPassUpdate;

        #endregion


        public string Id {
            get
            {
                return id;
            }
            set
            {
                id = value;
                OnPropertyChanged("Id");
                // IsShowSPList depends on Id through IsNotConnect.
                OnPropertyChanged("IsShowSPList");
            }
        }

        /// <summary>
        /// Starts as "" rather than null, so IsNotConnect is false until null is assigned.
        /// </summary>
        private string id = "";

        private ObservableCollection<SharePointSetting> spSettingList = new ObservableCollection<SharePointSetting>();

        public ObservableCollection<SharePointSetting> SPSettingList
        {
            get { return spSettingList; }
            set
            {
                spSettingList = value;
                OnPropertyChanged("SPSettingList");
            }
        }

        private string address = "";
        public string Address
        {
            get { return address; }
            set
            {
                address = value;
                if (value != null)
                {
                    this.Address_IP = value.Replace("https://", "");
                }
                else
                {
                    Address_IP = "";
                }

                OnPropertyChanged("Address");
            }
        }

        private string address_IP = "";

        [DiscardChanges]
        [XmlIgnore]
        public string Address_IP
        {
            get { return address_IP; }
            set
            {
                address_IP = value;
                OnPropertyChanged("Address_IP");
                // IsCanTest requires a non-empty Address_IP, so it is announced here.
                OnPropertyChanged("IsCanTest");
            }
        }

        /// <summary>
        /// タイムマシン機能の参照先ドライブ
        /// </summary>
        [DiscardChanges]
        public int TimeMachineRef
        {
            get { return timeMachineRef; }
            set
            {
                timeMachineRef = value;
                OnPropertyChanged("TimeMachineRef");
                OnPropertyChanged("SelectReferenceDriveString");
                OnPropertyChanged("IsCanTest");
            }
        }
        public string SelectReferenceDriveString
        {
            get
            {
                // Only 0, 1 and 2 are keys in ReferenceDriveDisplayName; any other TimeMachineRef
                // makes this lookup throw KeyNotFoundException.
                return ReferenceDriveDisplayName[TimeMachineRef];
            }
        }

        public Dictionary<int, string> ReferenceDriveDisplayName = new Dictionary<int, string>()
        {
            { 0, "選択してください" },
            { 1, "ローカルバックアップ" },
            { 2, "レプリケーション" }
        };

        private string password_view = "";

        /// <summary>
        /// サーバー用パスワード
        /// </summary>
        [DiscardChanges]
        public string Password_view
        {
            get
            {
                return password_view;
            }
            set
            {
                password_view = value;
                // The event is raised before the property notifications. IsCanTest also depends on
                // the password, so it is announced as well.
                HiddenPassUpdate(this, EventArgs.Empty);//表示ラベルに通知
                OnPropertyChanged("Password_view");
                OnPropertyChanged("IsCanTest");
            }
        }

        private string nickName = "";
        /// <summary>
        /// 表示名
        /// </summary>
        public string DisplayName
        {
            get
            {
                return nickName;
            }
            set
            {
                nickName = value;
                OnPropertyChanged("DisplayName");
            }
        }

        private string serverName = "";
        /// <summary>
        /// サーバー名
        /// </summary>
        public string ServerName
        {
            get
            {
                return serverName;
            }
            set
            {
                serverName = value;
                OnPropertyChanged("ServerName");
            }
        }

        private string serverPath = "";
        /// <summary>
        /// サーバーパス
        /// </summary>
        public string ServerPath
        {
            get
            {
                return serverPath;
            }
            set
            {
                serverPath = value;
                OnPropertyChanged("ServerPath");
            }
        }

        /// <summary>
        /// サーバーステータス
        /// </summary>
        public int Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
                OnPropertyChanged("Status");
            }
        }

        /// <summary>
        ///SPリスト表示する必要がある
        ///VVAULTServerに未接続、またはSP接続情報を取得中の場合はfalse
        /// </summary>
        public bool IsShowSPList
        {
            get
            {
                // False while not connected (Id is null) or while SharePoint settings are loading.
                return !IsNotConnect && !IsLoadingSPList;
            }
        }

        /// <summary>
        /// VVAULTServerに接続していない
        /// </summary>
        public bool IsNotConnect
        {
            get { return Id == null; }
        }

        /// <summary>
        /// SP接続情報を取得中
        /// </summary>
        public bool IsLoadingSPList
        {
            get
            {
                return isLoadingSPList;
            }
            set
            {
                isLoadingSPList = value;
                OnPropertyChanged("IsLoadingSPList");
                OnPropertyChanged("IsShowSPList");
            }
        }

        /// <summary>
        /// 接続テストできるかどうか
        /// </summary>
        public bool IsCanTest
        {
            get { return !string.IsNullOrEmpty(Address_IP) && !string.IsNullOrEmpty(Password_view) && TimeMachineRef!=0; }
        }
        /// <summary>
        /// データのセット
        /// </summary>
        /// <param name="server"></param>
        public void setParams(VVAULTServer server)
        {
            this.Id = server.Id;
            this.Address = server.Address;
            this.Password_view = server.Password;
            this.TimeMachineRef = server.TimeMachineRef;
            this.DisplayName = server.DisplayName;
            this.ServerName = server.ServerName;
            // Builds a UNC-style path from the server name, so "SRV01" becomes \\SRV01. ServerName
            // must be set first, as it is on the line above.
            this.ServerPath = @"\\" + this.ServerName;
            this.Status = server.Status;
            // Called after every value is assigned, including the derived ServerPath.
            ResetDiscardCommand();
        }

        /// <summary>
        /// データの削除
        /// </summary>
        public void Clear()
        {
            // Only the SharePoint list is emptied; ID, address, password and the other values keep
            // their current contents.
            spSettingList.Clear();
        }
    }
}
