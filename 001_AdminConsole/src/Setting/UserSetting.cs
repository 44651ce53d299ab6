using Common;
using AdminConsole.UI.Models;
using System.Windows;
using System.Xml.Serialization;


namespace AdminConsole.Setting
{
    /// <summary>
    /// Per-user settings (USER_SETTING_FILE_PATH). The logon and console windows share one saved
    /// window position and size.
    /// </summary>
    public class UserSetting : IManagedSetting, XMLFile
    {
        /// <summary>
        /// Access point and user name; the model keeps the password out of the file.
        /// </summary>
        public LogonWindowModel LoginConnection { get; set; }

        /// <summary>
        /// Download folder.
        /// </summary>
        public FileDownloadSelectModel Download { get; set; }

        /// <summary>
        /// Base URL that the licence pages put in front of their links.
        /// </summary>
        public string WebSiteUrl { get; set; }

        /// <summary>
        /// A negative Left or Top means nothing saved yet: the window keeps its XAML position and size.
        /// </summary>
        public double WindowLeft { get; set; }
        public double WindowTop { get; set; }
        public double WindowWidth { get; set; }
        public double WindowHeight { get; set; }

        /// <summary>
        /// Held as an int and written through WindowStateValue: a field of the WPF enum type would keep
        /// this class from loading where WPF is absent.
        /// </summary>
        private int windowState;

        [XmlIgnore]
        public WindowState WindowState
        {
            get { return (WindowState)windowState; }
            set { windowState = (int)value; }
        }

        [XmlElement("WindowState")]
        public int WindowStateValue
        {
            get { return windowState; }
            set { windowState = value; }
        }

        public UserSetting()
        {
            LoginConnection = new LogonWindowModel();
            Download = new FileDownloadSelectModel();
            WebSiteUrl = "";
            WindowLeft = -1;
            WindowTop = -1;
        }

        public object copyObj()
        {
            var copy = (UserSetting)MemberwiseClone();
            copy.LoginConnection = (LogonWindowModel)LoginConnection.copyObj();
            copy.Download = (FileDownloadSelectModel)Download.copyObj();
            return copy;
        }
    }
}
