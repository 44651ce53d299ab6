/*
 * Remembers the folder chosen for downloads and can make shallow copies of itself. An empty or
 * whitespace-only path reads back as the current user's desktop folder.
 */
using Common;
using Common.IO;
using System;

namespace AdminConsole.UI.Models
{
    public class FileDownloadSelectModel : ModelBase, IManagedSetting, XMLFile
    {

        private string path = "";
        public string Path
        {
            get
            {
                // The field itself stays empty, so the desktop fallback is recomputed on each
                // read.
                if (string.IsNullOrWhiteSpace(path))
                {
                    return Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                }
                return path;
            }
            set
            {
                path = value;
                OnPropertyChanged("Path");
            }
        }

        public object copyObj()
        {
            return this.MemberwiseClone();
        }
    }
}
