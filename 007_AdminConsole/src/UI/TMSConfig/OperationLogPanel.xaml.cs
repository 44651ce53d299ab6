/*
 * Provides the panel that lists the server's operation logs and lets the user download a log or
 * start or stop its logging. The list is held in an OperationLogModel reached through DataContext,
 * and reload replaces it with a fresh fetch. Each row's buttons read the row's OperationLog from
 * their DataContext. Start and stop each make one service call and then reload. A download fetches
 * the server file name, size and stream, asks for a local path, and hands the stream to a progress
 * window owned by the console window. The panel never reports unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using AdminConsole.UI.Models;
using AdminConsole.ServiceReference.TMSAdmin;
using Common;
using AdminConsole.ServiceReference;
using Common.UI.Utility;
using System.IO;
using AdminConsole.UI.SubWindow;

namespace AdminConsole.UI.TMSConfig
{
    /// <summary>
    /// OperationLogPanel.xaml の相互作用ロジック
    /// </summary>
    public partial class OperationLogPanel : UserControl, IMainWindowPanel
    {
        /// <summary>
        /// Logs failed list fetches, downloads and logging toggles for all instances.
        /// </summary>
        private static ILogger logger = LogManager.GetLogger();

        /// <summary>
        /// DataContext用プロパティ
        /// </summary>
        internal OperationLogModel Model
        {
            // Both accessors go through DataContext, so the model is whatever the XAML or caller
            // assigned there.
            get { return (OperationLogModel)DataContext; }
            set { DataContext = value; }
        }

        /// <summary>
        /// セッションID
        /// </summary>
        private string SessionId { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OperationLogPanel(string sessionId)
        {
            // Stored before InitializeComponent; every service call in this panel passes this
            // session ID.
            SessionId = sessionId;
            InitializeComponent();
        }

        /// <summary>
        /// 表示項目が変更されているか否かを判断する
        /// </summary>
        /// <returns>対象の表示項目が変更されているか否か</returns>
        public bool isChangedItemExist()
        {
            // Always false, so the console's mode switch never asks about unsaved data for this
            // panel.
            return false;
        }

        /// <summary>
        /// ログ情報の再読み込み処理
        /// </summary>
        public void reload()
        {
            // The list is cleared before the fetch, so a failed fetch leaves the panel empty
            // rather than showing stale rows.
            try
            {
                //ログ一覧を取得。
                Model.LogList.Clear();
                OperationLogServiceClient client = SessionManager.getInstance().getSession(SessionId).CreateClient<OperationLogServiceClient>();
                // A new list is assigned rather than filled in place; the service result is copied
                // into it.
                Model.LogList = new List<OperationLog>(client.GetOperationLogs(SessionId));
            }
            catch(Exception err)
            {
                // Failures are both shown to the user and logged, and the method returns normally.
                ClientException relateException = ClientException.Convert(err);
                relateException.ShowMessage();
                logger.Error("ログ一覧の取得に失敗しました。", relateException);
            }
        }

        /// <summary>
        /// ダウンロードボタンのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">引数</param>
        private void DownloadOperationLog_Click(object sender, RoutedEventArgs e)
        {
            // The button sits inside a row, so its DataContext is the row's OperationLog, whose
            // Type selects the log on the server.
            OperationLog selected = (OperationLog)((FrameworkElement)sender).DataContext;

            Stream fileStream = null;
            // Stays -1 if the call fails, but the method returns in that case before the value is
            // used.
            long fileSize = -1;
            Session session = null;
            string ret = null;
            try
            {
                session = SessionManager.getInstance().getSession(SessionId);
                // The file metadata and stream are fetched before the save dialog. If the user
                // cancels, the fetched stream is closed, which frees its connection.
                ret = session.CreateClient<OperationLogServiceClient>().GetOperationLogData(SessionId, selected.Type, out fileSize, out fileStream);
            }
            catch(Exception err)
            {
                ClientException relateException = ClientException.Convert(err);
                relateException.ShowMessage();
                logger.Error("ログのダウンロードに失敗しました", relateException);
                // No dialog is shown after a failed fetch.
                return;
            }

            // The desktop is the starting folder of the save dialog.
            string strInitialDirectry = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);    //初期表示フォルダ(デスクトップ)
            //保存パスを取得する。
            string fullPath = PathUtility.GetSaveFilePath(
                                                        System.IO.Path.GetFileName(ret),
                                                        System.IO.Path.GetExtension(ret),
                                                        "すべてのファイル (*.*)|*.*",
                                                        strInitialDirectry);

            // An empty path means the dialog was cancelled.
            if (!string.IsNullOrEmpty(fullPath))
            {
                var dlaPath = System.IO.Path.GetDirectoryName(fullPath);
                var dlaFileName = System.IO.Path.GetFileName(fullPath);

                var fdm = new FileDownloadModel()
                {
                    DownloadFolderPath = dlaPath,
                };
                var fdw = new FileDownloadProgressWindow(fdm);

                // The task body does not copy data itself; it sets the file name and total size
                // for the progress model and passes the already-open stream through the task's
                // Container.
                var downloadTask = session.CreateClientTask((CancellableTask<OperationLogServiceClient> tsk, OperationLogServiceClient clt) =>
                {
                    fdm.DownloadFileName = dlaFileName;
                    fdm.TotalCount = fileSize;
                    tsk.Container = fileStream;
                });
                downloadTask.OnError += (tsk, client, errors) =>
                {
                    ClientException ex = ClientException.Convert(errors[0]);
                    logger.Error("ログのダウンロードに失敗しました", ex);
                    ex.ShowMessage();
                };

                // The progress window is parented to the enclosing ConsoleWindow and runs the
                // task.
                fdw.Start<OperationLogServiceClient>(downloadTask, WindowUtility.getWindow<ConsoleWindow>(this));
            }
            else if (fileStream != null)
            {
                fileStream.Close();
            }
        }

        /// <summary>
        /// ロガー起動ボタンのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">引数</param>
        private void Logger_On_Click(object sender, RoutedEventArgs e)
        {

            OperationLog selected = (OperationLog)((FrameworkElement)sender).DataContext;
            try
            {
                // True starts logging for the selected type; the stop handler sends false for the
                // same type.
                SessionManager.getInstance().getSession(SessionId).CreateClient<OperationLogServiceClient>().UpdateOperationLogging(SessionId, selected.Type, true);
            }
            catch(Exception err)
            {
                ClientException relateException = ClientException.Convert(err);
                relateException.ShowMessage();
                logger.Error("ログの取得開始に失敗しました。", relateException);
            }
            // Reload runs even after a failure, so the list shows the server's current state.
            reload();
        }

        /// <summary>
        /// ロガー終了ボタンのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">引数</param>
        private void Logger_Off_Click(object sender, RoutedEventArgs e)
        {
            OperationLog selected = (OperationLog)((FrameworkElement)sender).DataContext;
            try
            {
                SessionManager.getInstance().getSession(SessionId).CreateClient<OperationLogServiceClient>().UpdateOperationLogging(SessionId, selected.Type, false);
            }
            catch(Exception err)
            {
                ClientException relateException = ClientException.Convert(err);
                relateException.ShowMessage();
                logger.Error("ログの取得終了に失敗しました。", relateException);
            }
            // As with start, the list is refetched whether or not the call succeeded.
            reload();
        }
    }
}
