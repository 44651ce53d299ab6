/*
 * View model for the warnings and errors view. It holds the failure lists, a filter index with its
 * display text, and an all-clear flag, raising change notifications when any of them is replaced.
 */
using System.Collections.Generic;

using AdminConsole.ServiceReference.TMSAdmin;

namespace AdminConsole.UI.Models
{
    public class WarnAndErrorModel : ModelBase
    {
        private int cbIndex;
        private List<int> indexListForPopUp = new List<int>();

        private List<WarnFailure> warnErrList = new List<WarnFailure>();
        private List<DummyWarnFailure> dummyWarnErrList = new List<DummyWarnFailure>();
        /// <summary>
        /// Maps filter index 0 to 2 to its display label. SelectIndexString looks CBIndex up here,
        /// so an index outside 0 to 2 throws KeyNotFoundException.
        /// </summary>
        public Dictionary<int, string> CBIndexDisplayName = new Dictionary<int, string>() { { 0, "全て表示" }, { 1, "発生中の警告・障害のみ表示" }, { 2, "履歴のみ表示" } };

        public WarnAndErrorModel()
        {
            setWarnAndErrorIndexList();
        }

        /// <summary>
        /// Appends rather than replaces. The constructor's single call gives [0, 1, 2], and each
        /// further call adds another copy of the three indexes.
        /// </summary>
        public void setWarnAndErrorIndexList()
        {
            IndexListForPopUp.Add(0);
            IndexListForPopUp.Add(1);
            IndexListForPopUp.Add(2);
        }

        public int CBIndex
        {
            get { return cbIndex; }
            set
            {
                cbIndex = value;
                OnPropertyChanged("CBIndex");
                // SelectIndexString depends on this index, so its binding is refreshed together
                // with CBIndex.
                OnPropertyChanged("SelectIndexString");
            }
        }

        public List<int> IndexListForPopUp
        {
            get { return indexListForPopUp; }
            set
            {
                indexListForPopUp = value;
                OnPropertyChanged("IndexListForPopUp");
            }
        }

        /// <summary>
        /// Only replacing the list raises a notification; adding to the existing List does not.
        /// </summary>
        public List<WarnFailure> WarnErrList
        {
            get { return warnErrList; }
            set
            {
                warnErrList = value;
                OnPropertyChanged("WarnErrList");
            }
        }


        public List<DummyWarnFailure> DummyWarnErrList
        {
            get { return dummyWarnErrList; }
            set
            {
                dummyWarnErrList = value;
                OnPropertyChanged("DummyWarnErrList");
            }
        }

        public string SelectIndexString
        {
            get { return CBIndexDisplayName[CBIndex]; }
        }

        private bool isAllClear = true;
        public bool IsAllClear
        {
            get { return isAllClear; }
            set
            {
                isAllClear = value;
                OnPropertyChanged("IsAllClear");
            }
        }
    }
}
