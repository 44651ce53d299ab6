using Common;
using AdminConsole.UI.Models;
using System.Windows;
using System.Xml.Serialization;


namespace AdminConsole.Setting
{
    /// <summary>
    /// ユーザーごとの設定（USER_SETTING_FILE_PATH）
    /// ログイン画面と管理画面のウィンドウ位置・サイズは共通の値を使う
    /// </summary>
    public class UserSetting : IManagedSetting, XMLFile
    {
        /// <summary>
        /// 接続先とユーザ名（パスワードは保存しない）
        /// </summary>
        public LogonWindowModel LoginConnection { get; set; }

        /// <summary>
        /// ダウンロード先
        /// </summary>
        public FileDownloadSelectModel Download { get; set; }

        /// <summary>
        /// 公式サイトのURL
        /// </summary>
        public string WebSiteUrl { get; set; }

        /// <summary>
        /// 負の値は未保存（XAMLの位置・サイズのまま開く）
        /// </summary>
        public double WindowLeft { get; set; }
        public double WindowTop { get; set; }
        public double WindowWidth { get; set; }
        public double WindowHeight { get; set; }

        /// <summary>
        /// WPFの列挙型を持つフィールドはWPFの無い環境でクラスを読めなくするため、int で保持し WindowStateValue で保存する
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
