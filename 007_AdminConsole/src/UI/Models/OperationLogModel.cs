/*
 * Holds the operation log entries for display. Because this is a plain List, only replacing
 * LogList raises a change notification; adding items does not.
 */
using AdminConsole.ServiceReference.TMSAdmin;
using System.Collections.Generic;

namespace AdminConsole.UI.Models
{
    public class OperationLogModel : ModelBase
    {

        private List<OperationLog> logList = new List<OperationLog>();

        public List<OperationLog> LogList
        {
            get { return logList; }
            set
            {
                logList = value;
                OnPropertyChanged("LogList");
            }
        }
    }
}
