/*
 * Hosts the main admin console: it builds seven settings panels on one session, swaps which one is
 * shown, and keeps a header with the Explorer launch status, warning count and license or CAL
 * flags. ChangeContentMode is the single path for every switch or refresh. It checks the session
 * is still open and asks about unsaved edits. It then starts two background fetches for the
 * header, picks the panel and reloads it. Logout can come from the header button or from the
 * system settings panel's event. Both routes close the session, open the logon window and close
 * this one. Window position and size are restored on load and saved on close.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Windows.Shell;
using AdminConsole.ServiceReference;
using Common;
using AdminConsole.ServiceReference.TMSAdmin;
using AdminConsole.UI.Models;
using AdminConsole.UI.License;
using Common.UI.Utility;
using AdminConsole.Setting;
using AdminConsole.UI.Logon;

namespace AdminConsole.UI.TMSConfig
{
    /// <summary>
    /// ConsoleWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ConsoleWindow : WindowBase
    {
        /// <summary>
        /// Shared by every instance; used to log failed header fetches, version lookups, logout and
        /// window-setting saves.
        /// </summary>
        private static ILogger logger = LogManager.GetLogger();

        /// <summary>
        /// 有効期限通知を出力するライセンスが無効になったエラーメッセージ
        /// </summary>
        private static string EXPIRED_MSG = "TMSライセンスの有効期限超過により、ライセンスが失効しました。";

        /// <summary>
        /// 有効期限通知を出力するCAL数超過エラーメッセージ
        /// </summary>
        private static string CALOVER_MSG = "Explorer CAL Groupのユーザー数がCAL数を超えているため、ライセンス違反となりました。";

        /// <summary>
        /// window の DataContext 用プロパティ
        /// </summary>
        private ConsoleModel Model
        {
            // Casts DataContext on every access, so the window's DataContext must already be a
            // ConsoleModel when InitConsoleWindow runs.
            get { return (ConsoleModel)DataContext; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sessionId">セッションID</param>
        public ConsoleWindow(string sessionId)
            : base(sessionId)
        {
            // The title below is built after InitConsoleWindow, so the first server-panel load has
            // already been attempted when the version is read from the session.
            InitializeComponent();

            //初期化処理を行う。
            InitConsoleWindow();

            //TMSアドレスとTMSのバージョンをタイトルに表示する。
            Title = string.Format("接続先：{0} ({1}) - {2}", GetTMSAddress(),
                                                      GetTMSVersion(),
                                                      AssemblyInfoUtility.GetVvaultTMSVersionInfo());
        }

        /// <summary>
        /// メイン管理画面の初期化を行う処理
        /// </summary>
        public void InitConsoleWindow()
        {
            //各画面をサブウィンドウから作成する。
            Model.ServerManage = new ServerManagePanel(SessionID);
            // Each panel is created once here and reused by every later mode switch, so a panel
            // keeps its state between visits; all share this window's session ID.
            Model.License = new LicenseSettingPanel(SessionID);
            Model.SystemSetting = new SystemSettingPanel(SessionID);
            Model.MailSetting = new MailSettingPanel(SessionID);
            Model.WarnAndErr = new WarnAndErrorPanel(SessionID);
            Model.ControlLog = new OperationLogPanel(SessionID);
            Model.AccountUnlock = new AccountUnlockPanel(SessionID);

            //ログアウト処理をシステム設定から呼べるようにする。
            Model.SystemSetting.Logout += CallLogoutFromPanel;

            // Shows the server panel first; this also runs the header fetches and the panel's
            // first reload.
            ChangeContentMode(ConsoleModel.Mode.SERVER);
        }

        /// <summary>
        /// ウィンドウの位置・サイズを復元する処理
        /// </summary>
        /// <param name="sender">呼出し元</param>
        /// <param name="e">引数</param>
        private void GetLoaded(object sender, RoutedEventArgs e)
        {
            // Hooked to the Loaded event, so saved bounds are applied after the XAML layout has
            // set its defaults.
            LoadWindowSize();
        }

        /// <summary>
        /// サーバの表示状態を変更する
        /// </summary>
        /// <param name="target">変更モード</param>
        public void ChangeContentMode(ConsoleModel.Mode target)
        {
            //強制ログアウトでセッションが閉じた後(パネルのエラー表示の続きからの再表示など)は何もしない
            if (!SessionManager.getInstance().isOpen(SessionID))
            {
                // Returning here leaves the current panel and SelectMode untouched.
                return;
            }

            //現在のカレントコンテンツが存在しているときに未保存かの確認を行う
            if (Model.CurrentContent != null && Model.CurrentContent.isChangedItemExist())
            {
                // Answering No cancels the whole switch, including the header refresh below.
                if (ConfirmMessages.ConfirmUnsaveData() == MessageBoxResult.No)
                {
                    return;
                }
            }

            SessionManager sm = SessionManager.getInstance();
            Session session = sm.getSession(SessionID);
            // The callback sets the model through Dispatcher.Invoke so that bound properties
            // change on the UI thread.
            var tsk = session.CreateClientTask<AdministrationSettingServiceClient>((task, client) =>
            {
                bool wcfIsOn = client.GetExplorerLaunchStatus(SessionID);
                Dispatcher.Invoke(new Action(() =>
                {
                    Model.WCFIsOn = wcfIsOn;
                }));
            });

            // On failure only the first error is converted and logged; the header keeps its
            // previous launch status.
            tsk.OnError += (task, client, ex) =>
            {
                ClientException relateException = ClientException.Convert(ex[0]);
                logger.Error("TMS稼働状態の取得に失敗", relateException);
            };
            tsk.Start(true);

            var task2 = session.CreateClientTask<WarnFailureServiceClient>((task, client) =>
            {
                long count = client.CountOccuredWarnFailures(SessionID);
                OccuredWarnFailure[] wfs = client.GetOccurringWarnFailures(SessionID);
                // Any occurring warning with the expiry text sets the flag; an empty array leaves
                // both flags false.
                bool expire = wfs.Any(wf => wf.Message.Trim() == EXPIRED_MSG);
                bool calover = wfs.Any(wf => wf.Message.Trim() == CALOVER_MSG);
                Dispatcher.Invoke(new Action(() =>
                {
                    // The server count is a long and is narrowed to int for the header.
                    Model.WarnCount = (int)count;
                    Model.IsLicenseExpired = expire;
                    Model.IsCalLimitOver = calover;
                }));
            });
            task2.OnError += (task, client, ex) =>
            {
                ClientException relateException = ClientException.Convert(ex[0]);
                logger.Error("ヘッダ部の警告・障害情報の取得に失敗", relateException);
            };
            // Both header tasks are started before the panel reload below runs.
            task2.Start(true);

            //対象の画面ごとに処理を記載する
            switch (target)
            {
                // Switching in from another panel clears the server selection; pressing refresh
                // while already on it keeps the selection.
                case ConsoleModel.Mode.SERVER:
                    //サーバ画面で画面の更新を押したときは、左の一覧を再度取得しに行く。
                    if (!Model.ServerManage.Equals(Model.CurrentContent))
                    {
                        Model.ServerManage.Model.SelectedServerId = null;
                    }

                    Model.CurrentContent = Model.ServerManage;
                    break;
                // Each remaining mode maps one-to-one to a panel built in InitConsoleWindow.
                case ConsoleModel.Mode.LISENCE:
                    Model.CurrentContent = Model.License;
                    break;
                case ConsoleModel.Mode.SYSTEM:
                    Model.CurrentContent = Model.SystemSetting;
                    break;
                case ConsoleModel.Mode.MAIL:
                    Model.CurrentContent = Model.MailSetting;
                    break;
                case ConsoleModel.Mode.WARN_ERROR:
                    Model.CurrentContent = Model.WarnAndErr;
                    break;
                case ConsoleModel.Mode.LOG:
                    Model.CurrentContent = Model.ControlLog;
                    break;
                case ConsoleModel.Mode.UNLOCK:
                    Model.CurrentContent = Model.AccountUnlock;
                    break;
            }

            //リロード処理を走らせる。
            Model.CurrentContent.reload();

            // SelectMode is recorded last, so Reload repeats whatever mode was last shown in full.
            Model.SelectMode = target;
        }
        /// <summary>
        /// 現在の画面を更新する
        /// </summary>
        public void Reload()
        {
            // Re-enters the full switch, so a refresh also repeats the unsaved-changes prompt and
            // both header fetches.
            ChangeContentMode(Model.SelectMode);
        }

        /// <summary>
        /// ポップアップ開閉ボタンのクリックハンドラ
        /// </summary>
        /// <param name="sender">発生源オブジェクト</param>
        /// <param name="e">エベントデータ</param>
        private void MenuRootBtn_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the popup, so a second click on the root button closes it.
            MenuPopup.IsOpen = ! MenuPopup.IsOpen;
        }

        /// <summary>
        /// 各メニューボタンのクリックハンドラ
        /// </summary>
        /// <param name="sender">発生源オブジェクト</param>
        /// <param name="e">エベントデータ</param>
        private void MenuBtn_Click(object sender, RoutedEventArgs e)
        {
            //Tag に mode が指定されていて、そのモードに応じて表示を変更する
            ConsoleModel.Mode target = (ConsoleModel.Mode)int.Parse(((Button)sender).Tag.ToString());
            // The Tag holds the Mode's numeric value as text: for example, Tag "3" becomes the
            // Mode whose underlying value is 3.
            ChangeContentMode(target);
            // The popup is closed even when the switch was cancelled at the unsaved-data prompt.
            MenuPopup.IsOpen = false;
        }

        /// <summary>
        /// 警告・障害情報ボタンのクリックイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発生源オブジェクト</param>
        /// <param name="e">イベントデータ</param>
        private void CallWarnFail(object sender, RoutedEventArgs e)
        {
            // The header's warning button goes straight to the warning/error panel through the
            // same switch path, with the same checks.
            ChangeContentMode(ConsoleModel.Mode.WARN_ERROR);

        }

        /// <summary>
        /// サーバの状態を切り替えるボタンを押したときのハンドラ
        /// </summary>
        /// <param name="sender">発生源オブジェクト</param>
        /// <param name="e">エベントデータ</param>
        private void ChangeWCF(object sender, RoutedEventArgs e)
        {
            //サーバの変更の警告を発してどちらを選択するかで切り替えるかどうかを決める。
            bool is_change = true;
            // Confirmation is asked only when turning the launch status off; turning it on
            // proceeds without a prompt.
            if (Model.WCFIsOn && CautionMessages.ShowYesNoMessageBox(CautionMessages.WCFOffMessage) == MessageBoxResult.No)
            {
                is_change = false;
            }

            if (is_change)
            {
                try
                {
                    // The model is flipped before the call, and the call sends the new value. For
                    // example, on (true) becomes false, and false is sent to the server.
                    Model.WCFIsOn = !Model.WCFIsOn;
                    SessionManager.getInstance().getSession(SessionID).CreateClient<AdministrationSettingServiceClient>().ChangeExplorerLaunchStatus(SessionID, Model.WCFIsOn);

                }
                catch (Exception err)
                {

                    //変更した後に値を戻しておく。
                    Model.WCFIsOn = !Model.WCFIsOn;

                    // The flip above has already been undone, so the header again shows the value
                    // it had before the click.
                    ClientException relateException = ClientException.Convert(err);

                    //ユーザーにメッセージを表示する
                    relateException.ShowMessage();

                    //エラーログ出力
                    logger.Error("サーバの接続に失敗しました。", relateException);
                }
            }

        }

        /// <summary>
        /// サーバ状態更新処理を走らせる
        /// </summary>
        /// <param name="sender">発生源オブジェクト</param>
        /// <param name="e">エベントデータ</param>
        private void UpdateContents(object sender, RoutedEventArgs e)
        {
            //画面情報の再取得を実行する
            Reload();
        }

        /// <summary>
        /// ログアウトボタンを押したときのハンドラ
        /// </summary>
        /// <param name="sender">発生源オブジェクト</param>
        /// <param name="e">エベントデータ</param>
        private void CallLogoutWindow(object sender, RoutedEventArgs e)
        {
            // Saying No leaves the session and window untouched.
            if (CautionMessages.ShowYesNoMessageBox(CautionMessages.LogoutMessage) == MessageBoxResult.Yes)
            {
                try
                {
                    // A failed save is only logged, so logout still proceeds.
                    SaveWindowSize();
                }
                catch (Exception ex)
                {
                    logger.Warn("ウィンドウ設定の保存に失敗しました", ex);
                }
                Logout();
            }
        }

        /// <summary>
        /// システム設定パネルからログアウトの指示が来たときのハンドラ
        /// </summary>
        /// <param name="sender">発生源オブジェクト</param>
        /// <param name="e">エベントデータ</param>
        private void CallLogoutFromPanel(object sender, EventArgs e)
        {
            // Skips the confirmation and the explicit window-size save, but closing the window
            // below still saves through OnClosing.
            Logout();
        }

        /// <summary>
        /// ログアウト処理
        /// </summary>
        public void Logout()
        {
            // Any exception from closing the session or opening the logon window is logged as a
            // warning, and this window is closed regardless.
            try
            {
                //ここではClientExceptionを拾殺して、問題なく画面を閉じれることを優先する。
                SessionManager.getInstance().Close(SessionID);

                System.Windows.Threading.Dispatcher ui_dispatcher = Application.Current.Dispatcher;
                // The logon window is created on the application's UI dispatcher, called directly
                // when already on that thread and through Invoke otherwise.
                if (ui_dispatcher.CheckAccess())
                {
                    LogonWindow win = new LogonWindow();
                    win.Show();
                }
                else
                {
                    ui_dispatcher.Invoke(new Action(() =>
                    {
                        LogonWindow win = new LogonWindow();
                        win.Show();
                    }));
                }

            }
            catch (Exception err)
            {
                logger.Warn("ログアウトに失敗しました", err);
            }
            // Raises Closing, so OnClosing saves the window size again.
            this.Close();
        }

        /// <summary>
        /// ライセンス登録を押したときのボタンのハンドラ
        /// </summary>
        /// <param name="sender">発生源オブジェクト</param>
        /// <param name="e">エベントデータ</param>
        private void LicenseRegBtn_Click(object sender, RoutedEventArgs e)
        {
            // The first argument is false here and true for CAL registration; IsCanOpen decides
            // whether the sub-window is shown at all.
            LicenseRegisterWindow subWin = new LicenseRegisterWindow(false, SessionID);
            if (subWin.IsCanOpen)
            {

                WindowUtility.ShowSubWindow(this, subWin);
            }
            // Reload runs whether or not the sub-window was shown, refreshing the header flags and
            // the current panel.
            Reload();
        }

        /// <summary>
        /// CAL登録を押したときのボタンのハンドラ
        /// </summary>
        /// <param name="sender">発生源オブジェクト</param>
        /// <param name="e">エベントデータ</param>
        private void CalRegBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as license registration, with the first argument set to true.
            LicenseRegisterWindow subWin = new LicenseRegisterWindow(true, SessionID);
            if (subWin.IsCanOpen)
            {
                WindowUtility.ShowSubWindow(this, subWin);
            }

            Reload();
        }

        /// <summary>
        /// TMSのアドレス取得のヘルパー関数
        /// </summary>
        /// <returns>TMSのアドレス</returns>
        private string GetTMSAddress()
        {
            // Reads the access point of the saved login connection from the user setting.
            return SettingManager.getInstance().getSetting<UserSetting>().LoginConnection.AccessPoint;
        }

        /// <summary>
        /// TMSのバージョン取得のヘルパー関数
        /// </summary>
        /// <returns>TMSのバージョン</returns>
        private string GetTMSVersion()
        {
            string version_str = "";
            try
            {
                // Only the first three elements are used: {2, 1, 0} becomes "2.1.0".
                int[] version = SessionManager.getInstance().getSession(SessionID).ServerVersion;
                version_str = string.Format("{0}.{1}.{2}",
                                                version[0].ToString(),
                                                version[1].ToString(),
                                                version[2].ToString()
                                            );
            }
            catch (Exception err)
            {
                ClientException relateException = ClientException.Convert(err);
                logger.Error("バージョン情報の取得に失敗しました。", relateException);
            }

            // On any failure this is the empty string, so the title shows "()" after the address.
            return version_str;
        }

        /// <summary>
        /// ウィンドウを閉じる前に現在の位置・サイズを保存
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The base handler runs before saving; a failed save is only logged, so closing is
            // never blocked by it.
            base.OnClosing(e);

            try
            {
                SaveWindowSize();
            }
            catch (Exception ex)
            {
                logger.Warn("ウィンドウ設定の保存に失敗しました", ex);
            }
        }

        /// <summary>
        /// ウィンドウの位置・サイズを復元
        /// </summary>
        private void LoadWindowSize()
        {
            UserSetting userSetting = SettingManager.getInstance().getSetting<UserSetting>();
            // Position and size are applied only when both saved coordinates are zero or more; if
            // either is negative, the XAML defaults stay.
            if (userSetting.WindowLeft >= 0 && userSetting.WindowTop >= 0)
            {
                Left = userSetting.WindowLeft;
                Top = userSetting.WindowTop;
                Width = userSetting.WindowWidth;
                Height = userSetting.WindowHeight;
            }
            if (userSetting.WindowState == WindowState.Minimized)
            {
                // A window saved while minimized reopens as Normal rather than minimized.
                WindowState = WindowState.Normal;
            }
            else
            {
                WindowState = userSetting.WindowState;
            }
        }

        /// <summary>
        /// ウィンドウの位置・サイズを保存
        /// </summary>
        private void SaveWindowSize()
        {
            SettingManager settingManager = SettingManager.getInstance();
            UserSetting userSetting = settingManager.getSetting<UserSetting>();
            userSetting.WindowLeft = Left;
            userSetting.WindowTop = Top;
            userSetting.WindowWidth = Width;
            userSetting.WindowHeight = Height;
            userSetting.WindowState = WindowState;
            // All five values are written back through the shared setting manager, which also
            // supplies the access point used in the title.
            settingManager.saveSettingFile(userSetting);
        }


        #region システムメニュー

        /// <summary>
        /// ウィンドウを最小化する
        /// </summary>
        private void WindowMinimize(object sender, RoutedEventArgs e)
        {
            // These handlers serve the custom caption buttons that WindowChrome leaves to the
            // window.
            SystemCommands.MinimizeWindow(this);
        }

        /// <summary>
        /// ウィンドウを元に戻す
        /// </summary>
        private void WindowRestore(object sender, RoutedEventArgs e)
        {
            SystemCommands.RestoreWindow(this);
        }

        /// <summary>
        /// ウィンドウを最大化する
        /// </summary>
        private void WindowMaximize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MaximizeWindow(this);
        }

        /// <summary>
        /// ウィンドウを閉じる
        /// </summary>
        private void WindowClose(object sender, RoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }

        /// <summary>
        /// システムメニューを表示させます。
        /// </summary>
        private void ShowMenu(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            var windowChome = WindowChrome.GetWindowChrome(this);
            // The menu is placed at the window's left edge, one caption height below its top,
            // which is just under the title bar.
            SystemCommands.ShowSystemMenu(this, new Point(this.Left, this.Top + windowChome.CaptionHeight));
        }

        #endregion

    }
}
