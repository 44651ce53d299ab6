/*
 * Asks for a licence code and a place to save the file. It then fetches the licence request stream
 * on a session task and hands that task to a download progress window. The model supplies the
 * code, the session id and the CAL-or-TMS choice. These are copied into locals before the task is
 * built, and the task body uses the copies rather than the model. The only error handling shown is
 * a task error handler, which converts, logs and shows the first error.
 */
using System;
using System.IO;

using System.Windows;
using System.Windows.Controls;

using Common;
using Common.UI.Utility;

using AdminConsole.UI.Models;
using AdminConsole.UI.SubWindow;
using AdminConsole.ServiceReference;
using AdminConsole.ServiceReference.TMSAdmin;

namespace AdminConsole.UI.License
{
    /// <summary>
    /// OfflineRegisterPage_2_Download.xaml の相互作用ロジック
    /// </summary>
    public partial class OfflineRegisterPage_2_Download : LicensePage
    {
        /// <summary>
        /// Casts DataContext on every read. A non-null DataContext of another type makes the cast
        /// throw.
        /// </summary>
        private LicenseRegisterModel Model
        {
            get { return (LicenseRegisterModel)DataContext; }
        }

        public OfflineRegisterPage_2_Download(LicenseRegisterModel vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }

        private static ILogger logger = LogManager.GetLogger();

        /// <summary>
        /// Saves the licence request file for the entered code, using the CAL call or the TMS call
        /// according to the model.
        /// </summary>
        private void DownloadLicenseRequestFile(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(Model.LicenseCode)) //ライセンスコードが入っているか
            {
                CautionMessages.ShowMessageBox(CautionMessages.LicenseCodeNotInput);
                return;
            }

            //初期ディレクトリー
            string InitDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            // The suggested file name is the licence code itself, with no extension added. A null
            // path ends the handler with nothing downloaded.
            string sPath = PathUtility.GetSaveFilePath(Model.LicenseCode, "", "すべてのファイル (*.*)|*.*", InitDir);
            if (sPath == null)
            {
                return;
            }

            // Only the folder goes into the model here, and the file name is set inside the task.
            // For example, "D:\req\ABC" gives the folder "D:\req" and the name "ABC".
            FileDownloadModel fdm = new FileDownloadModel() { DownloadFolderPath = Path.GetDirectoryName(sPath) };
            FileDownloadProgressWindow DlWindow = new FileDownloadProgressWindow(fdm);

            string RequestFileName = Path.GetFileName(sPath);
            string licenseCode = Model.LicenseCode;
            string sessionId = Model.SessionId;
            bool isCal = Model.IsCalRegister;

            // The delegate fills the model and stores the stream in the task container, where the
            // download window can take it.
            var RequestLoadTask = SessionManager.getInstance().getSession(sessionId).CreateClientTask<LicenseSettingServiceClient>((tsk, clt) => {
                Stream RequestStream = null;
                fdm.DownloadFileName = RequestFileName;
                if (isCal)
                {
                    // The value returned by the request call becomes TotalCount. The same applies
                    // to the TMS call below.
                    fdm.TotalCount = clt.GetCALRequest(licenseCode, sessionId, out RequestStream);
                }
                else
                {
                    fdm.TotalCount = clt.GetTMSLicenseRequest(licenseCode, sessionId, out RequestStream);
                }
                // The stream is handed to the download window through the task container.
                tsk.Container = RequestStream;
            });

            RequestLoadTask.OnError += (tsk, client, errors) => {
                // Only the first error in the list is converted, logged and shown.
                ClientException cex = ClientException.Convert(errors[0]);
                logger.Error("ライセンス要求ファイルのダウンロードに失敗しました", cex);
                cex.ShowMessage();
            };
            // The progress window gets the task along with the window that hosts this page as its
            // owner.
            DlWindow.Start(RequestLoadTask, Window.GetWindow(this));
        }
    }
}
