/*
 * Holds the collection of locked authentication entries for binding. Replacing LockedList raises a
 * change notification, while adding or removing items is reported by the ObservableCollection
 * itself.
 */
using AdminConsole.ServiceReference.TMSAdmin;
using System.Collections.ObjectModel;

namespace AdminConsole.UI.Models
{
    public class AccountUnlockModel : ModelBase
    {
        private ObservableCollection<LockedAuthenticationInfo> lockedList = new ObservableCollection<LockedAuthenticationInfo>();
        public ObservableCollection<LockedAuthenticationInfo> LockedList
        {
            get { return lockedList; }
            set
            {
                lockedList = value;
                OnPropertyChanged("LockedList");
            }
        }
    }
}
