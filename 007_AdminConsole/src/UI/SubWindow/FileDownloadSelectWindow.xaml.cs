/*
 * Shows a dialog for choosing the download folder, bound to a FileDownloadSelectModel whose Path
 * is exposed through SelectedPath. The folder button opens a folder browser that starts at the
 * current path. Submit creates the folder, stores the whole model as the Download entry of the
 * user settings, saves the settings file, and then sets DialogResult to true. Cancel sets
 * DialogResult to false and saves nothing.
 */
using System.Windows;
using System.Windows.Controls;
using AdminConsole.UI.Models;
using Common;
using Common.IO;
using Common.UI.Utility;


namespace AdminConsole.UI.SubWindow
{
    /// <summary>
    /// FileDownloadSelectWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class FileDownloadSelectWindow : Window
    {
        private static ILogger logger = LogManager.GetLogger();

        /// <summary>
        /// 選択したDLパスを返すメソッド
        /// </summary>
        /// <value>選択したパス</value>
        public string SelectedPath
        {
            // Reads the model directly, so after Cancel it still returns whatever path was last
            // picked in the browser.
            get { return ((FileDownloadSelectModel)this.DataContext).Path; }
        }

        public FileDownloadSelectWindow()
        {
            InitializeComponent();
            this.Title = "ダウンロード設定 - " + AssemblyInfoUtility.GetVvaultTMSVersionInfo();
        }

        private void WindowMinimize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        private void WindowRestore(object sender, RoutedEventArgs e)
        {
            SystemCommands.RestoreWindow(this);
        }

        private void WindowMaximize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MaximizeWindow(this);
        }

        private void WindowClose(object sender, RoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }

        /// <summary>
        /// A failure to create the folder is reported, and the dialog stays open with nothing saved.
        /// </summary>
        private void SubmitBtn_Click(object sender, RoutedEventArgs e)
        {
            var datacontext = (FileDownloadSelectModel)this.DataContext;
            try
            {
                // The folder is created before anything is saved, so a path that cannot be created
                // is never written to the settings.
                DirectoryW.CreateDirectory(datacontext.Path);
            }
            catch (System.Exception ex)
            {
                var cex = new ClientException(ErrorCode.USR_FSCreateFailure, ex, new string[] { datacontext.Path });
                logger.Error("ダウンロード先フォルダ作成失敗", cex);
                cex.ShowMessage();
                return;
            }

            // The model object itself becomes the Download setting, and the settings file is
            // written straight away.
            var manager = SettingManager.getInstance();
            var setting = manager.getSetting<AdminConsole.Setting.UserSetting>();
            setting.Download = datacontext;
            manager.saveSettingFile<AdminConsole.Setting.UserSetting>(setting);

            // DialogResult is true only after the folder exists and the settings file was saved.
            this.DialogResult = true;
            this.Close();
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void DirBtn_Click(object sender, RoutedEventArgs e)
        {
            var datacontext = (FileDownloadSelectModel)this.DataContext;
            using (var dest = new System.Windows.Forms.FolderBrowserDialog())
            {
                dest.SelectedPath = datacontext.Path;
                dest.ShowNewFolderButton = true;
                // Cancelling the folder browser leaves the current path unchanged.
                if (dest.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    datacontext.Path = dest.SelectedPath;
                }

            }
        }
    }
}
