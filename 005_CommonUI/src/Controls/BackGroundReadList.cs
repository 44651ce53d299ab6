/*
 * Runs a caller-supplied loading delegate repeatedly on its own STA thread, passing it an
 * ObservableCollection that WPF bindings may read while the worker fills it. The loop ends when
 * the delegate returns false, or after a pass once Abort has set the cancel flag. Application
 * exit, and an element's Unloaded event through setUnload, both abort and clear the list.
 * StartRead launches the thread.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Threading;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using Common.UI.Utility;

namespace Common.UI.Controls
{
    public class BackGroundReadList<T>
    {
        public object Lock { get; private set; }

        public ObservableCollection<T> List { get; private set; }

        public delegate bool Exec(ObservableCollection<T> contentControlList);

        private event Exec userBKjob;

        private Thread th;

        private bool isCancel;

        public int RowCount
        {
            get
            {
                return List.Count();
            }
        }

        public BackGroundReadList(Exec bkRead)
        {
            List = new ObservableCollection<T>();

            Lock = new Object();
            // Lets bound views read List on the UI thread while the worker adds items, provided
            // writers take Lock.
            BindingOperations.EnableCollectionSynchronization(List, Lock);

            userBKjob = bkRead;
            th = new Thread(this.run);

            //スレッドを起動する場合はSTAに変更する必要があるらしい。
            th.SetApartmentState(ApartmentState.STA);

            ApplicationUtility.AddExitEvent((object sender, EventArgs e ) => {
                OnExit();
            });
        }

        public void setUnload(FrameworkElement elm)
        {
            elm.Unloaded += new RoutedEventHandler((object sender, RoutedEventArgs e) => {
                OnExit();
            });
        }

        private void OnExit()
        {
            // Abort only sets a flag; it does not wait for the worker, so the list is cleared under
            // Lock like the worker's writes.
            Abort();
            lock (Lock)
            {
                List.Clear();
            }
        }

        /// <summary>
        /// A Thread can be started only once, so a second call throws ThreadStateException.
        /// </summary>
        public void StartRead()
        {
            //スレッドをスタートさせる
            th.Start(List);
        }

        private void run(object param)
        {
            try
            {
                // Cancellation is checked only after each delegate call returns, so a call in
                // progress runs to its end.
                while (userBKjob((ObservableCollection<T>)param))
                {
                    if (isCancel)
                    {
                        break;
                    }
                }
            }
            catch (System.Threading.Tasks.TaskCanceledException )
            { }

            //スレッドが終了しない問題へ
            Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.SystemIdle);
            // Runs this thread's dispatcher with a shutdown already queued at idle priority, so
            // Run returns and the thread can end.
            Dispatcher.Run();
        }

        public bool isReading()
        {
            return th.IsAlive;
        }

        public void Abort()
        {
            isCancel = true;
        }
    }
}
