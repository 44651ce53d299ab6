/*
 * Tracks one download's target folder, file name and progress as a total and a current count. The
 * full target path is combined from folder and name on each read, and the two counts raise change
 * notifications for progress bindings.
 */
using Common;
using Common.IO;

namespace AdminConsole.UI.Models
{
    public class FileDownloadModel : ModelBase
    {

        private string dlDir = "";
        private string dlFname = "";
        private long tCount;
        private long cCount;

        public string DownloadFolderPath {
            get
            {
                return dlDir;
            }
            set
            {
                dlDir = value;
            }
        }

        public string DownloadFileName {
            get
            {
                return dlFname;
            }
            set
            {
                dlFname = value;

                OnPropertyChanged("DownloadFileName");
            }
        }


        public string DownloadFilePath
        {
            get
            {
                // Computed through PathW.Combine on every read from the current folder and file
                // name, so reading it directly always reflects both.
                return PathW.Combine(DownloadFolderPath, DownloadFileName);
            }
        }

        public long TotalCount
        {
            get
            {
                return tCount;
            }
            set
            {
                tCount = value;
                OnPropertyChanged("TotalCount");
            }
        }

        public long CurrentCount
        {
            get
            {
                return cCount;
            }
            set
            {
                cCount = value;
                OnPropertyChanged("CurrentCount");
            }
        }

    }
}
