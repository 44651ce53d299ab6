/*
 * Code-behind for a topmost, modal progress dialog. ExecProcess subscribes to the task's end,
 * starts the task and then shows this window modally; when the task ends, the window is closed on
 * its own thread and ExecProcess returns. LoadedProcess adds a hook that swallows context-menu and
 * Alt+F4 close requests. The cancel button only asks the task to cancel, so closing is left to
 * code: the task's end or the chrome button handlers.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Shell;
using Common.UI.Utility;

namespace Common.UI.Windows
{
    /// <summary>
    /// ProgressWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ProgressWindow : Window
    {
        /// <summary>
        /// 実行中のタスク
        /// </summary>
        private ICancellable task;

        #region コンストラクタ

        public ProgressWindow()
        {
            this.InitializeComponent();
            this.Topmost = true;
        }

        #endregion

        #region イベントリスナ

        /// <summary>
        /// 閉じるボタンを非表示にする
        /// </summary>
        private void HideCloseButton()
        {
            IntPtr handle = new WindowInteropHelper(this).Handle;
            int trueValue = WindowAttributeWin32.GetWindowLong(handle, WindowAttributeWin32.GWL_STYLE);

            // Clearing the WS_SYSMENU style bit removes the system menu and its caption buttons
            // while every other style bit is kept.
            WindowAttributeWin32.SetWindowLong(handle, WindowAttributeWin32.GWL_STYLE, trueValue & ~WindowAttributeWin32.WS_SYSMENU);
        }

        /// <summary>
        /// 閉じるボタンが押されたらフックして握りつぶす。
        /// 閉じるが無効になっても、
        /// アイコンが表示されているためコンテキストメニュで閉じるができてしまう。
        /// 全部無効にしてプログラム側から閉じる以外全部無効化。
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <param name="handled"></param>
        /// <returns></returns>
        private static IntPtr DisableCloseProcess(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                //コンテキストメニュの×を握りつぶす
                case  WindowSystemKeyWin32.WM_CONTEXTMENU:
                    // Setting handled tells WPF the message was processed, so it is not passed on.
                    handled = true;                    
                    break;

                //ALT + FのキーイベントをSYSKEYDOWNメッセージで拾ってALT + F4キーを握りつぶす
                case WindowSystemKeyWin32.WM_SYSKEYDOWN:
                    // For WM_SYSKEYDOWN, wParam holds the virtual-key code, so only Alt+F4 is
                    // blocked and other Alt combinations pass.
                    if (wParam.ToInt32() == WindowSystemKeyWin32.VK_F4)
                    {
                        handled = true;
                    }
                    break;
            }

            // Zero is returned for every message; only the handled flag decides whether it goes
            // further.
            return IntPtr.Zero;
        }

        //閉じる操作を無効化するフックを登録する
        private void LoadedProcess(object sender, RoutedEventArgs routedEvent)
        {
            // The window handle exists by the time Loaded fires, so the hook can be attached to
            // its HwndSource here.
            HwndSource source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            source.AddHook(DisableCloseProcess);
        }

        /// <summary>
        /// プログレスウィンドウに対応する処理を呼び出す
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="task"></param>
        /// <param name="parent"></param>
        public T ExecProcess<T>(CancellableTask<T> task, Window parent) 
            where T : class
        {
            // A null param makes ExecProcess call the task's single-argument Start.
            return ExecProcess<T>(task, (T)null, parent);
        }

        public T ExecProcess<T>(CancellableTask<T> task, T param) 
            where T : class
        {
            return ExecProcess<T>(task, param, null);
        }

        public T ExecProcess<T>(CancellableTask<T> task, T param, Window parent) 
            where T : class
        {
            // Subscribed before Start, so an end raised right away is still caught; Invoke moves
            // Close onto this window's thread whichever thread raises OnEnd.
            task.OnEnd += (CancellableTask<T> sender, T p) =>
            {
                // InvalidOperationException from Invoke or Close is swallowed, so the end handler
                // does not throw back into the task.
                try
                {
                    this.Dispatcher.Invoke(new Action(() => {
                        this.Close();
                    }));
                }
                catch (InvalidOperationException)
                {
                }
            };

            this.task = task;

            if (param != null)
            {
                task.Start(param, true);
            }
            else
            {
                task.Start(true);
            }

            if (parent != null)
            {
                WindowUtility.ShowSubWindow(parent, this);
            }
            else
            {
                // ShowDialog blocks until the window closes, so ExecProcess waits for it.
                this.ShowDialog();
            }

            // Returns the same param reference that was passed in, which is null for the
            // parent-only overload.
            return param;
        }

        /// <summary>
        /// キャンセルボタンを押したときにタスクにキャンセル要求を出す。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="routedEvent"></param>
        private void CancelProcess(object sender, RoutedEventArgs routedEvent)
        {
            // The check sends the request only once, even if the button is pressed again.
            if (this.task.IsCancellationRequested == false)
            {
                this.task.Cancell();
            }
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

        private void ShowMenu(object sender, ExecutedRoutedEventArgs e)
        {
            WindowChrome chrome = WindowChrome.GetWindowChrome(this);
            // Opens the system menu just below the caption at the window's left edge: with Top 200
            // and CaptionHeight 30 it opens at y 230.
            SystemCommands.ShowSystemMenu(this, new System.Windows.Point(this.Left, this.Top + chrome.CaptionHeight));
        }

        #endregion

    }
}
