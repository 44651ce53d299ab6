/*
 * Shows a progress dialog that copies a stream produced by a cancellable task into a file while
 * counting the bytes written. Start attaches two handlers. On completion, the task's Container
 * must be a Stream, which is read in blocks into the path held by the FileDownloadModel, and each
 * block's size is added to CurrentCount on the UI thread. On end, the stream is closed and the
 * window is closed. The task is started before the window is shown, and the Cancel button asks the
 * task to stop; the copy loop checks for this before each read.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using AdminConsole.UI.Models;
using Common;
using Common.IO;
using Common.UI.Utility;

namespace AdminConsole.UI.SubWindow
{
    /// <summary>
    /// FileDownloadProgressWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class FileDownloadProgressWindow : Window
    {
        private ILogger logger = LogManager.GetLogger();
        /// <summary>
        /// 102,400 bytes, used both as the file stream's buffer size and as the size of each read.
        /// </summary>
        private const int bufSize = 1024 * 100;

        private ICancellable task;

        public FileDownloadProgressWindow(FileDownloadModel fdm)
        {
            this.InitializeComponent();
            this.DataContext = fdm;
        }

        public void SetTotalCount(long num)
        {
            // Marshalled through the Dispatcher so a worker thread can set the total without
            // touching the UI directly.
            this.Dispatcher.Invoke(new Action(() =>
            {
                (this.DataContext as FileDownloadModel).TotalCount = num;
            }));
        }

        public void Start<T>(CancellableTask<T> task) where T : class
        {
            this.Start(task, null);
        }

        public void Start<T>(CancellableTask<T> task, Window parent) where T : class
        {
            task.OnComplete += (tsk, client) =>
            {
                FileDownloadModel fdm = null;
                string writePath = null;

                // The model and its path are read on the UI thread; the copy itself runs outside
                // it.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    fdm = (this.DataContext as FileDownloadModel);
                    writePath = fdm.DownloadFilePath;
                }));

                var stream = task.Container as Stream;
                if (stream == null)
                {
                    throw new InvalidOperationException("Containerに読み込みストリームがセットされていません");
                }

                using (var fileStream = new FileStreamW(writePath, FileMode.Create, FileAccess.Write, FileShare.None, bufSize))
                {
                    byte[] buf = new byte[bufSize];
                    int readNum = 0;
                    // The loop ends when Read returns 0; that last pass writes zero bytes and adds
                    // zero to the count.
                    do
                    {
                        // A cancellation stops copying between blocks, leaving whatever was
                        // already written in the file.
                        if (task.IsCancellationRequested)
                        {
                            break;
                        }

                        readNum = stream.Read(buf, 0, bufSize);
                        fileStream.Write(buf, 0, readNum);

                        // Invoke waits until the UI thread has run the update, so the captured
                        // readNum still holds this block's size when it is added.
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            fdm.CurrentCount += readNum;
                        }));

                    } while (readNum > 0);

                    fileStream.Flush();
                }
            };

            task.OnEnd += (tsk, client) =>
            {
                var stream = tsk.Container as Stream;
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                this.Dispatcher.Invoke(new Action(() =>
                {
                    this.Close();
                }));
            };
            this.task = task;

            // The task is started first because ShowDialog and the sub-window display may not
            // return until the window closes.
            task.Start(true);
            if (parent != null)
            {
                WindowUtility.ShowSubWindow(parent, this);
            }
            else
            {
                this.ShowDialog();
            }
        }

        private void CancelProcess(object sender, RoutedEventArgs e)
        {
            // Requests cancellation at most once; repeated clicks do nothing.
            if (!task.IsCancellationRequested)
            {
                task.Cancell();
            }
        }
    }
}
