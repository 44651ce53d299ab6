/*
 * Holds the list of VVAULT servers and the selected server ID. The list starts with a placeholder
 * entry for an unset server, so a new model's list has one item.
 */
using AdminConsole.ServiceReference.TMSAdmin;
using Common.IO;
using System.Collections.ObjectModel;

namespace AdminConsole.UI.Models
{
    /// <summary>
    /// VVAULTサーバーの情報
    /// </summary>
    public class ServerManageModel : ModelBase
    {
        private ObservableCollection<VVAULTServer> serverList = new ObservableCollection<VVAULTServer>();

        public ObservableCollection<VVAULTServer> ServerList
        {
            get
            {
                return serverList;
            }
            set
            {
                this.serverList = value;
                OnPropertyChanged("ServerList");
            }
        }

        public ServerManageModel()
        {
            // Add appends, so the placeholder sits at index 0 ahead of any servers added later.
            serverList.Add(UnknownServer);
        }

        /// <summary>
        /// Builds a new object on each read, so two reads never return the same reference. The
        /// placeholder has an empty Id and instance number -1.
        /// </summary>
        public static VVAULTServer UnknownServer
        {
            get
            {
                return new VVAULTServer
                {
                    ServerName = "未設定のサーバー",
                    DisplayName = "",
                    Id = "",
                    InstanceNumber= -1
                };
            }
        }

        private string selectedServerId;
        public string SelectedServerId
        {
            get
            {
                return selectedServerId;
            }
            set
            {
                selectedServerId = value;
                OnPropertyChanged("SelectedServerId");
            }
        }
    }
}
