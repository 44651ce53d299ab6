/*
 * Signs an administrator in to the server and then hands over to the console window. The bound
 * model comes from the stored user setting. A click validates the server address, copies the
 * password into the model and builds a cancellable open-session task. That task runs inside a
 * progress window, so both result handlers must be attached before it starts. On success the model
 * and window geometry are saved back, the console window is opened and this window closes. Window
 * position and state are restored on load and saved again whenever the window closes.
 */
using AdminConsole.Setting;
using System;
using System.Windows;
using System.Windows.Controls;
using AdminConsole.UI.Models;
using System.Windows.Shell;
using Common;
using Common.UI.Utility;
using AdminConsole.ServiceReference;
using AdminConsole.ServiceReference.TMSAdminSys;
using AdminConsole.UI.TMSConfig;
using System.Linq;
using System.ComponentModel;
using System.Windows.Input;
using System.Xml.Serialization;

namespace AdminConsole.UI.Logon
{
    /// <summary>
    /// LoginWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class LogonWindow : WindowBase
    {
        #region フィールド

        private static ILogger logger = LogManager.GetLogger();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LogonWindow()
        {
            // ログイン画面のウインドウの初期化
            InitializeComponent();

            // タイトルの設定
            Title = AssemblyInfoUtility.GetVvaultTMSVersionInfo();

            // 一時設定情報の読込
            var up = SettingManager.getInstance().getSetting<UserSetting>();

            // 設定した情報をModelに設定する
            this.DataContext = up.LoginConnection;

            //バージョン情報設定
            setVersion();
        }

        #endregion

        #region        public メソッド

        /// <summary>
        /// バージョン情報設定
        /// </summary>
        public void setVersion()
        {
            ((LogonWindowModel)this.DataContext).VersionInfo = AssemblyInfoUtility.GetVersionInfo();
        }

        /// <summary>
        /// ウィンドウを表示した際のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GetLoaded(object sender, RoutedEventArgs e)
        {
            // Geometry is restored at Loaded rather than in the constructor, reading the same
            // stored user setting that supplied the data context.
            LoadWindowSize();
        }

        /// <summary>
        /// ログインボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void LogonButton_Click(object sender, RoutedEventArgs e)
        {
            // クライアント例外出力の初期化
            ClientException.Init();

            // データバインディング済みモデルの設定を反映
            UpdateSourceAll();

            // ログインパラメータの確認
            if (!VerifyLogonSetting())
            {
                // VerifyLogonSetting has already shown its message box, so the server is never
                // contacted with an address it rejected.
                return;
            }

            // TMSサーバのURIを検証してから、ハブシリアルナンバーを取得する
            var model = (LogonWindowModel)this.DataContext;
            // The password box is not among the bindings flushed by UpdateSourceAll, so its text
            // is copied into the model here, before the task is created with it.
            model.AccessPass = AccessPass.Password;
            // Creating the task does not start it; it runs only at the ExecProcess call below,
            // after OnComplete and OnError are attached.
            var cts = SessionManager.getInstance().CreateOpenTask(
                model, model.AccessUser, model.AccessPass);
            cts.OnComplete += (_sender, param) =>
            {
                // The completion handler touches windows and settings, so its work is marshalled
                // onto this window's dispatcher.
                this.Dispatcher.Invoke(() =>
                {
                    // 設定保存
                    try
                    {
                        var settings = SettingManager.getInstance();
                        var st = settings.getSetting<UserSetting>();
                        // The whole bound model replaces the stored connection, so the next launch
                        // opens with the values used for this successful login.
                        st.LoginConnection = model;
                        // Geometry is captured here because Close follows right after, and
                        // OnClosing saves it again.
                        GetWindowSize(st);  // ログイン画面のウインドウサイズ
                        settings.saveSettingFile(st);
                    }
                    catch (Exception ex)
                    {
                        // A failed save is only logged; the login still proceeds to the console
                        // window.
                        logger.Warn("ログイン設定の保存に失敗しました", ex);
                    }

                    // 共通部分画面表示
                    string id = (string)_sender.Container;
                    var b_win = new ConsoleWindow(id);
                    // Each later ClientException message runs this handler on the console window's
                    // dispatcher, where it may force a logout.
                    ClientException.ExecAfterShowMessage += (code) => b_win.Dispatcher.Invoke(
                        () =>
                        {
                            // メール配信設定編集などで、接続断が発生すると、Code:0x0902 "ユーザ認証に失敗しました"のエラーが発生。
                            // 強制切断する。
                            if (b_win.IsActive)
                            {
                                // A code beginning with the connection-error prefix, or exactly
                                // the user-authentication-failure code, logs out; any other code
                                // leaves the session open, as does an inactive window.
                                if (code.StartsWith(ErrorCode.ERROR_CODE_CONNECTION) || code.Equals(ErrorCode.USR_AuthenticationFailure.Code))
                                {
                                    logger.DebugFormat("Code:{0} のエラーにより強制ログアウトします", code);
                                    b_win.Logout();
                                }
                            }
                        });

                    // ログイン成功なら次へ行く
                    b_win.Show();

                    // すぐにログイン画面を閉じる
                    Close();
                });
            };
            cts.OnError += (_sender, param, ex) =>
            {
                // Only the first exception passed to the handler is converted, logged and shown.
                ClientException c = ClientException.Convert(ex[0]);
                logger.Error("ログイン失敗", c);

                // ログイン失敗
                c.ShowMessage();
                // Selecting the whole password lets the user retype it at once; focus changes must
                // run on the UI thread.
                this.Dispatcher.Invoke(() =>
                {
                    // パスワード欄を選択状態にする
                    AccessPass.Focus();
                    AccessPass.SelectAll();
                });
            };

            // CancellableTaskをProgressWindowで実行する
            var dlg = new Common.UI.Windows.ProgressWindow();
            // This window is passed to ExecProcess together with the task, which runs here and
            // then fires OnComplete or OnError.
            dlg.ExecProcess<AdministrationLoginServiceClient>(cts, this);
        }
        /// <summary>
        /// ローグイン設定値検証
        /// </summary>
        /// <returns></returns>
        bool VerifyLogonSetting()
        {
            // 入力の検証
            string msg = "";
            // Messages are appended into msg so that every problem found is shown together in one
            // box.
            var m = (LogonWindowModel)this.DataContext;
            // サーバアドレス
            if (String.IsNullOrEmpty(m.AccessPoint_IP))
            {
                msg += CautionMessages.DestinationServerNotInput;
            }
            else
            {
                var ss = m.AccessPoint_IP.Replace("https://", "").Split(':');
                int p;
                if (ss.Count() != 2 ||
                    !Int32.TryParse(ss[1], out p) ||
                    m.AccessPoint_IP.IndexOf(" ") != -1 ||
                    m.AccessPoint_IP.IndexOf("　") != -1)
                {
                    msg += CautionMessages.WrongDescriptionOfServerAddr;
                }
            }

            // エラー表示
            if (!String.IsNullOrEmpty(msg))
            {
                CautionMessages.ShowMessageBox(msg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 更新項目
        /// </summary>
        void UpdateSourceAll()
        {
            // Pushes the current text into the bound model, so validation and login read what is
            // typed even if a binding has not yet updated its source.
            AP_Textbox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            User_Textbox.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        /// <summary>
        /// ウィンドウが抜ける際のイベント
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // This also runs on the Close after a successful login. A save error is only logged,
            // so closing is never blocked.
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

        #endregion

        #region privat メソッド

        /// <summary>
        /// ウィンドウの座標を内部設定
        /// </summary>
        void LoadWindowSize()
        {
            // 保存した位置、サイズをもとに戻す
            var up = SettingManager.getInstance().getSetting<UserSetting>();
            // A negative stored left or top keeps the default placement, and the stored size is
            // then ignored too.
            if (up.WindowLeft >= 0 && up.WindowTop >= 0)
            {
                Left = up.WindowLeft;
                Top = up.WindowTop;
                Width = up.WindowWidth;
                Height = up.WindowHeight;
            }

            // ウィンドウの表示状態はMinimizedにはしない
            if (up.WindowState != WindowState.Minimized)
            {
                WindowState = up.WindowState;
            }
            else
            {
                // A saved Minimized state opens as Normal, so the window is never restored out of
                // sight.
                WindowState = WindowState.Normal;
            }
        }

        /// <summary>
        /// ウィンドウの座標をUserSettingに設定
        /// </summary>
        /// <param name="us"></param>
        void GetWindowSize(UserSetting us)
        {
            // Only copies values into the given setting; each caller writes the file itself.
            us.WindowLeft = Left;
            us.WindowTop = Top;
            us.WindowWidth = Width;
            us.WindowHeight = Height;
            us.WindowState = WindowState;
        }

        /// <summary>
        /// ウィンドウを抜ける場合、ウィンドウの位置、サイズ、状態を保存しておく
        /// </summary>
        void SaveWindowSize()
        {
            var sm = SettingManager.getInstance();
            var up = sm.getSetting<UserSetting>();
            GetWindowSize(up);
            sm.saveSettingFile<UserSetting>(up);
        }

        #endregion

        #region WindowChrome

        /// <summary>
        /// ウィンドウをMinimizeするボタンのアクションを記載する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void WindowMinimize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        /// <summary>
        /// ウィンドウ元に戻すボタンのアクションを記載する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void WindowRestore(object sender, RoutedEventArgs e)
        {
            SystemCommands.RestoreWindow(this);
        }


        /// <summary>
        /// ウィンドウが最大表示するアクションを記載する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void WindowMaximize(object sender, RoutedEventArgs e)
        {
            SystemCommands.MaximizeWindow(this);
        }

        /// <summary>
        /// ウィンドウが閉じるアクションを記載する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void WindowClose(object sender, RoutedEventArgs e)
        {
            SystemCommands.CloseWindow(this);
        }

        /// <summary>
        /// ウィンドウのメニューを表示するアクションを記載する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ShowMenu(object sender, ExecutedRoutedEventArgs e)
        {
            WindowChrome w = WindowChrome.GetWindowChrome(this);
            // The system menu opens at the window's left edge just below the caption. For example,
            // Top 100 with CaptionHeight 30 gives y 130.
            SystemCommands.ShowSystemMenu(this, new Point(Left, Top + w.CaptionHeight));
        }

        #endregion
    }
}
