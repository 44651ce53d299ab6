/*
 * Shows one server's connection settings, its nickname and its share points for editing, and sends
 * changes through AdministrationSettingServiceClient. The ServerSettingModel held in the
 * DataContext supplies every bound value, and SetSessionId must run before any service call or
 * reload. reload() clears the edit backups and the share point list, then fetches the list with a
 * cancellable task and fills it on the dispatcher. The nickname and one share point at a time are
 * edited inside expanders, and opening an expander takes a backup to compare against. Opening
 * another section while changes are unsaved asks for confirmation and restores the backups, and a
 * successful save or delete reloads the ConsoleWindow.
 */
using AdminConsole.ServiceReference.TMSAdmin;
using AdminConsole.ServiceReference;
using AdminConsole.UI.Models;
using Common;
using Common.UI;
using Common.UI.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace AdminConsole.UI.TMSConfig
{
    /// <summary>
    /// ServerSettingPanel.xaml の相互作用ロジック
    /// </summary>
    public partial class ServerSettingPanel : UserControl, IMainWindowPanel
    {
        /// <summary>
        /// Static, so every panel instance writes to the same logger.
        /// </summary>
        private static ILogger logger = LogManager.GetLogger();
        /// <summary>
        /// Every service call and reload() passes this value, so SetSessionId has to run before any
        /// of them.
        /// </summary>
        private string SessionId { get; set; }

        /// <summary>
        /// These commands are static, but each panel binds them in its own constructor. The SN pair
        /// acts on Model.DisplayName and the SP pair acts on CurrentSPSetting.
        /// </summary>
        public static RoutedCommand SNSetDefaultCommand = new RoutedCommand();
        public static RoutedCommand SNSaveCommand = new RoutedCommand();
        public static RoutedCommand SPSetDefaultCommand = new RoutedCommand();
        public static RoutedCommand SPSaveCommand = new RoutedCommand(); 

        public ServerSettingPanel()
        {
            InitializeComponent();
            // Model reads the DataContext, so a ServerSettingModel must already be assigned once
            // InitializeComponent returns. If it is not, Model is null and this subscription
            // throws.
            this.Model.HiddenPassUpdate += HiddenPassUpdateExec;

            //現在のサーバニックネームとバックアップを比較してサーバニックネームに変更があるかを確認するコマンド
            this.CommandBindings.Add(new CommandBinding(
                SNSetDefaultCommand,
                this.ExecSNSetDefaultCommand,
                this.CanExecSNSetDefaultCommand));
            // Only a CanExecute handler is bound, so this binding only enables or disables the
            // command's sources, by whether the nickname differs from its backup.
            this.CommandBindings.Add(new CommandBinding(
                SNSaveCommand,
                null,
                (s, e) => { e.CanExecute = isChangeSvrDispName(); }));

            //現在の共有ポイントとバックアップを比較して共有ポイントに変更があるかを確認するのコマンド
            this.CommandBindings.Add(new CommandBinding(
                SPSetDefaultCommand,
                this.ExecSPSetDefaultCommand,
                this.CanExecSPSetDefaultCommand));
            // Likewise, this only enables or disables the command's sources, by whether the open
            // share point differs from its backup.
            this.CommandBindings.Add(new CommandBinding(
                SPSaveCommand,
                null,
                (s, e) => { e.CanExecute = isChangeSPSetting(); }));
        }
        //*---------*
        //  変数
        //*---------*
        #region 変数
        internal ServerSettingModel Model
        {
            // The cast throws if the DataContext holds another type. A null DataContext yields
            // null, which reload() checks for.
            get { return (ServerSettingModel)this.DataContext; }
            set { DataContext = value; }
        }

        //バックアップ変数
        private string BackupDispName;
        /// <summary>
        /// This is the share point object passed in from the row's DataContext, so edits made in
        /// that row change it directly. BackupSPSetting holds a separate copy of only DisplayName
        /// and IsHidden.
        /// </summary>
        private SharePointSetting CurrentSPSetting;
        private SharePointSetting BackupSPSetting;
        #endregion

        //*------------*
        //イベント
        //*------------*
        #region イベント
        public event Action<string> OnServerAdded;
        /// <summary>
        /// Raised only after a successful delete. OnServerAdded is raised with the new id after a
        /// successful add.
        /// </summary>
        public event EventHandler OnServerDeleted;
        #endregion
        //*--------------------*
        //初期化用パブリックメソッド
        //*--------------------*
        #region 初期化用パブリックメソッド

        public void SetSessionId(string sessionId)
        {
            this.SessionId = sessionId;
        }
        #endregion
        //*---------------------*
        //リスナメソッド(WPF式)
        //*---------------------*
        #region リスナメソッド(WPF式)
        //パスワード表示を更新する箇所
        private void HiddenPassUpdateExec(object sender, EventArgs e)
        {
            // Copies the model's password into the PasswordBox only while the box has no focus, so
            // text the user is typing is never overwritten.
            if (!(this.UserPassword.IsFocused))
            {
                this.UserPassword.Password = this.Model.Password_view;
            }
        }
        //テキストを表示用のパスワードにセットする
        private void ViewPassUpdateExec(object sender, RoutedEventArgs e)
        {
            // The other half of the sync: typing pushes the PasswordBox value into the model. The
            // focus checks on both sides keep the two handlers from feeding each other.
            if (this.UserPassword.IsFocused)
            {
                //フォーカスが当たってる時だけ変更。
                //キャレットの移動等では反応しない。
                this.Model.Password_view = this.UserPassword.Password;
            }
        }
        //サーバー登録名をデフォルトに戻す
        private void ExecSNSetDefaultCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The default nickname is the server name.
            Model.DisplayName = Model.ServerName;
        }
        private void CanExecSNSetDefaultCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is disabled only when DisplayName is non-null and equals ServerName. For
            // example, "srv01" and "srv01" disable it, while a null DisplayName leaves it enabled.
            if (Model.DisplayName != null && Model.DisplayName == Model.ServerName) //初期化直後では発火しないように
            {
                e.CanExecute = false;
                return;
            }
            e.CanExecute = true;
        }

        //サーバ登録名が保存してある名称と異なるかどうか
        private bool isChangeSvrDispName()
        {
            // BackupDispName is null until the nickname expander is opened, and again after
            // ResetBackups. In those states this always reports no change.
            if (BackupDispName != null && Model.DisplayName != BackupDispName) //初期化直後では発火しないように
            {
                return true;
            }
            return false;
        }
        //保存してある名称をバックアップ
        private void SetBackupSvrDispName()
        {
            // Called when the nickname expander opens and after a successful save. The comparison
            // is therefore against the value at that moment.
            BackupDispName = Model.DisplayName;
        }
        //保存してある名称に戻す
        private void RestoreSvrDispName()
        {
            // Writes the backup back into the model. Until a backup exists, this sets DisplayName
            // to null.
            Model.DisplayName = BackupDispName;
        }

        //共有ポイントをデフォルトに戻す
        private void ExecSPSetDefaultCommand(object sender, ExecutedRoutedEventArgs e)
        {
            // The default share point nickname is its ShareName.
            CurrentSPSetting.DisplayName = CurrentSPSetting.ShareName;
        }
        private void CanExecSPSetDefaultCommand(object sender, CanExecuteRoutedEventArgs e)
        {
            if (CurrentSPSetting != null && CurrentSPSetting.DisplayName == CurrentSPSetting.ShareName) //初期化直後では発火しないように
            {
                e.CanExecute = false;
                return;
            }
            e.CanExecute = true;
        }

        //共有ポイントの設定が保存してある設定かどうか
        private bool isChangeSPSetting()
        {
            // SetBackupSPSetting sets CurrentSPSetting and BackupSPSetting together, and
            // ResetBackups clears both. A non-null CurrentSPSetting therefore implies a backup
            // exists.
            if (CurrentSPSetting != null)
            {
                // Only DisplayName and IsHidden are compared, because these are the only fields
                // the backup holds.
                if (CurrentSPSetting.DisplayName != BackupSPSetting.DisplayName)
                {
                    return true;
                }
                if (CurrentSPSetting.IsHidden != BackupSPSetting.IsHidden)
                {
                    return true;
                }
            }
            return false;
        }

        //保存してある名称をバックアップ
        private void SetBackupSPSetting(SharePointSetting setting)
        {
            this.CurrentSPSetting = setting;
            // Takes a separate copy, so later edits to the setting object do not change the
            // backup.
            this.BackupSPSetting = new SharePointSetting()
            {
                DisplayName = setting.DisplayName,
                IsHidden = setting.IsHidden,
            };
        }
        //保存してある名称に戻す
        private void RestoreSPSetting()
        {
            // Restores the values into the object the row shows, rather than replacing the object.
            CurrentSPSetting.DisplayName = BackupSPSetting.DisplayName;
            CurrentSPSetting.IsHidden = BackupSPSetting.IsHidden;
        }

        //バックアップ変数を解放
        private void ResetBackups()
        {
            // Called from reload() before the share point list is cleared, so no backup keeps a
            // reference to an item from the old list.
            BackupDispName = null;
            BackupSPSetting = null;
            CurrentSPSetting = null;
        }
        #endregion
        //*---------------------*
        //リスナメソッド
        //*---------------------*
        #region リスナメソッド

        private void SNExp_Expanded(object sender, RoutedEventArgs e)
        {
            // Opening the nickname section while the open share point has changes asks for
            // confirmation. Any answer other than Yes collapses this expander again and keeps the
            // changes. Yes restores the share point and closes its row.
            if (isChangeSPSetting())
            {
                if (ConfirmMessages.ConfirmUnsaveData()!=MessageBoxResult.Yes)
                {
                    SNExpander.IsExpanded = false;
                    return;
                }
                RestoreSPSetting();
                CloseSPExpander(null);
            }
            // Takes a new nickname backup every time the section opens, then collapses every share
            // point row.
            SetBackupSvrDispName();
            CloseSPExpander(null);
        }
        //共有ポイントをクリックして展開
        private void SPExp_Expanded(object sender, RoutedEventArgs e)
        {
            // The sender is a row's expander, and its DataContext is that row's share point.
            Expander exp = (Expander)sender;
            SharePointSetting item = (SharePointSetting)exp.DataContext;
            // The already-open item is selected again with no nickname change. Its backup is kept,
            // and only the nickname expander is collapsed.
            if (CurrentSPSetting!=null&&!isChangeSvrDispName()&&CurrentSPSetting.Equals(item))
            {
                //既に展開されているExpanderのものを選択
                SNExpander.IsExpanded = false;
                return;
            }
            // Switching sections with unsaved edits in either one asks once. If the user refuses,
            // the newly opened row collapses and the old edits stay.
            if (isChangeSPSetting()||isChangeSvrDispName())
            {
                if (ConfirmMessages.ConfirmUnsaveData() != MessageBoxResult.Yes)
                {
                    exp.IsExpanded = false;
                    return;
                }
                // Each side is checked separately, so only the side that actually changed is
                // restored.
                if (isChangeSPSetting())
                    RestoreSPSetting();
                if (isChangeSvrDispName())
                    RestoreSvrDispName();
            }
            // Takes a new backup for the chosen item and collapses every other row, which leaves
            // only this one open.
            SetBackupSPSetting(item);
            CloseSPExpander(item.Id);
            SNExpander.IsExpanded = false;//念のため
        }

        //共有ポイントのExpanderを閉じる。
        private void CloseSPExpander(string ExcludeId)
        {
            // Runs only against realized rows: ContainerFromIndex returns null for a row the
            // DataGrid has not generated, and such a row is skipped.
            for (int i = 0; i < SPDataGrid.Items.Count; i++)
            {
                // Returns null for a row the DataGrid has not generated, and the loop skips that
                // row.
                DataGridRow row = (DataGridRow)SPDataGrid.ItemContainerGenerator.ContainerFromIndex(i);
                if (row == null)
                    continue;
                // Finds the expander by looking in the first cell of each row.
                DataGridCell cell = (DataGridCell)WindowUtility.getChildComponent<DataGridCellsPresenter>(row).ItemContainerGenerator.ContainerFromIndex(0);
                Expander exp = WindowUtility.getChildComponent<Expander>(cell);
                SharePointSetting item = (SharePointSetting)exp.DataContext;
                // A null or empty ExcludeId collapses every realized row. Otherwise the row whose
                // item Id equals ExcludeId stays as it is.
                if (String.IsNullOrEmpty(ExcludeId) || !item.Id.Equals(ExcludeId))
                    exp.IsExpanded = false;
            }
        }
        //サーバニックネーム部分のExpanderを閉じる。
        private void CloseSNExpander()
        {
            SNExpander.IsExpanded = false;
        }

        //共有ポイントのニックネーム保存 - 共有ポイント単位で動作(XAMLで使用)
        private void SaveSharePointName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button's DataContext is the share point of its own row.
                SharePointSetting sp = ((SharePointSetting)((FrameworkElement)sender).DataContext);
                // The backup is refreshed only after the update call returns. After a failure, the
                // edit still counts as unsaved.
                SessionManager.getInstance().getSession(SessionId).CreateClient<AdministrationSettingServiceClient>().UpdateSharePoint(SessionId, sp.Id, sp.DisplayName, sp.IsHidden);
                SetBackupSPSetting(sp);
            }
            catch (Exception ce)
            {
                // Every failure handler here converts the exception to a ClientException, logs it
                // and shows it.
                ClientException ex = ClientException.Convert(ce);
                logger.Error("共有ポイント保存失敗", ex);
                ex.ShowMessage();
            }
        }
        //共有ポイントのニックネーム復旧 - 設定単位で動作(XAMLで使用)
        private void CancelSharePointName_Click(object sender, RoutedEventArgs e)
        {
            // Restores the values and collapses every row, but CurrentSPSetting stays set. Later
            // comparisons against it therefore report no change.
            RestoreSPSetting();
            CloseSPExpander(null);
        }

        //サーバの疎通確認ボタン押下
        private void ConnectionTest_Click(object sender, RoutedEventArgs e)
        {
            // VerifyServerSetting shows its own message box when the input is invalid.
            if (VerifyServerSetting())
            {
                string addr = SetAddressHeader(this.Model.Address_IP);
                try
                {
                    SessionManager.getInstance().getSession(SessionId).CreateClient<AdministrationSettingServiceClient>()
                        .TestVVAULTServerConnection(SessionId, addr, Model.Password_view, Model.TimeMachineRef);
                    ConfirmMessages.ShowInfoMessageBox(ConfirmMessages.CheckConnectSuccess);
                }
                catch (Exception ce)
                {
                    ClientException ex = ClientException.Convert(ce);
                    ex.ShowMessage();
                    logger.Error("サーバの接続に失敗しました。" + Model.Id, ex);
                }
            }
        }
        //新規サーバの登録/サーバの更新
        private void SaveServerSetting_Click(object sender, RoutedEventArgs e)
        {
            if (VerifyServerSetting())
            {
                // Model.Address is written before the service call, so it keeps the prefixed value
                // even if the save fails.
                Model.Address = SetAddressHeader(this.Model.Address_IP);
                try
                {
                    AdministrationSettingServiceClient client = SessionManager.getInstance().getSession(SessionId).CreateClient<AdministrationSettingServiceClient>();
                    // An empty Id means the server is not registered yet, so it is added and the
                    // service returns the new id.
                    if (String.IsNullOrEmpty(Model.Id))
                    {
                        string createdId = client.AddVVAULTServer(SessionId, Model.Address, Model.Password_view, Model.TimeMachineRef);
                        logger.Debug("サーバ登録完了：" + createdId);
                        this.Model.CanDiscardExecute = false;
                        if (OnServerAdded != null)
                            OnServerAdded(createdId);
                    }
                    else
                    {
                        client.UpdateVVAULTServer(SessionId, Model.Id, Model.Address, Model.Password_view, Model.TimeMachineRef);
                        logger.Debug("サーバ更新完了：" + Model.Id);
                    }
                    // Clearing this flag removes the main source of isChangedItemExist. The window
                    // reload below runs only on success, because it is inside the try block.
                    Model.CanDiscardExecute = false;
                    WindowUtility.getWindow<ConsoleWindow>(this).Reload();
                }
                catch (Exception ce)
                {
                    ClientException ex = ClientException.Convert(ce);
                    ex.ShowMessage();
                    logger.Error("サーバ情報の保存に失敗しました。" + Model.Id, ex);
                }
            }
        }
        //サーバ情報の削除
        private void DeleteServerSetting_Click(object sender, RoutedEventArgs e)
        {
            if (CautionMessages.ShowYesNoMessageBox(CautionMessages.DeleteMessage) == MessageBoxResult.Yes)
            {
                try
                {
                    AdministrationSettingServiceClient client = SessionManager.getInstance().getSession(SessionId).CreateClient<AdministrationSettingServiceClient>();
                    // With no Id, nothing is deleted, and only the unsaved flag is cleared.
                    if (String.IsNullOrEmpty(Model.Id))
                    {
                        logger.Warn("サーバが選択されていない状態で削除が実行された");
                        Model.CanDiscardExecute = false;
                    }
                    else
                    {
                        client.DeleteVVAULTServer(SessionId, Model.Id);
                        logger.Debug("サーバ削除完了：" + Model.Id);
                        this.Model.CanDiscardExecute = false;
                        if (OnServerDeleted != null)
                            OnServerDeleted(this, EventArgs.Empty);
                    }
                }
                catch (Exception ce)
                {
                    ClientException ex = ClientException.Convert(ce);
                    ex.ShowMessage();
                    logger.Error("サーバ情報の削除に失敗しました。" + Model.Id, ex);
                }
                // This runs after both success and failure, because it is outside the try block.
                WindowUtility.getWindow<ConsoleWindow>(this).Reload();
            }
        }
        #endregion
        //*---------------------*
        //独自メソッド
        //*---------------------*
        #region 独自メソッド

        //テキストの中身のチェック（簡素なバリデーション）
        private bool VerifyServerSetting()
        {
            // Messages are collected, so every problem appears together in one message box.
            string MessageString = "";
            if (String.IsNullOrEmpty(Model.Address_IP))
            {
                MessageString += CautionMessages.DestinationServerNotInput;
            }
            else
            {
                //ポートチェック
                //アドレスの".."や".a"などのチェックはバリデーションをかけない（入力補助）
                //スペースのみをバリデーションで阻止
                //ポートが数値で入力されていない場合または文字列にスペースが含まれる場合
                const int port = 1;
                string[] strs = Model.Address_IP.Replace("https://", "").Split(':');
                int tmp;
                if (strs.Count() != 2 || !int.TryParse(strs[port], out tmp)
                    || Model.Address_IP.IndexOf(" ") != -1 || Model.Address_IP.IndexOf("　") != -1)
                {
                    MessageString += CautionMessages.WrongDescriptionOfServerAddr;
                }
            }
            if (String.IsNullOrEmpty(Model.Password_view))
            {
                MessageString += CautionMessages.PasswordNotInput;
            }
            // Only the values 1 and 2 are accepted.
            if (Model.TimeMachineRef != 1 && Model.TimeMachineRef != 2)
            {
                MessageString += CautionMessages.TimeMachineRefNotInput;
            }
            if (String.IsNullOrEmpty(MessageString))
            {
                return true;
            }
            else
            {
                CautionMessages.ShowMessageBox(MessageString);
                return false;
            }
        }

        //サーバニックネーム保存 - 設定単位で動作(XAMLで使用)
        private void SaveDisplayNameButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                AdministrationSettingServiceClient client = SessionManager.getInstance().getSession(SessionId).CreateClient<AdministrationSettingServiceClient>();
                // With no Id, this only logs a warning, and the backup stays as it was.
                if (String.IsNullOrEmpty(Model.Id))
                {
                    logger.Warn("サーバが選択されていない状態でニックネームの変更が実行された");
                }
                else
                {
                    client.UpdateVVAULTServerDisplayName(SessionId, Model.Id, Model.DisplayName);
                    // The new nickname becomes the backup, so the save command disables again.
                    SetBackupSvrDispName();
                    logger.Debug("サーバニックネームの変更完了：" + Model.Id);
                    WindowUtility.getWindow<ConsoleWindow>(this).Reload();
                }
            }
            catch (Exception ce)
            {
                ClientException ex = ClientException.Convert(ce);
                ex.ShowMessage();
                logger.Error("サーバニックネームの変更に失敗しました。" + Model.Id, ex);
            }
        }
        //サーバニックネーム復旧 - 共有ポイント単位で動作(XAMLで使用)
        private void CancelServerNameButton_Click(object sender, RoutedEventArgs e)
        {
            // Restores the nickname from its backup and collapses the section.
            RestoreSvrDispName();
            SNExpander.IsExpanded = false;
        }

        //再生参照ドライブボタン押下
        private void ReferenceDriveButton_Click(object sender, RoutedEventArgs e)
        {
            ReferenceDrivePopup.IsOpen = true;
        }
        //再生参照ドライブ選択
        private void ReferenceDrive_Click(object sender, RoutedEventArgs e)
        {
            ReferenceDrivePopup.IsOpen = false;
            ServerSettingModel model = (ServerSettingModel)this.DataContext;
            Button btn = (Button)sender;
            // The button's Tag must be a numeric string. Otherwise the cast or int.Parse throws.
            model.TimeMachineRef = int.Parse((string)btn.Tag);
        }

        //https://をアドレスに追加する
        private string SetAddressHeader(string addr)
        {
            string RetAddr;
            if (addr.IndexOf("https://") != 0)
            {
                RetAddr = "https://" + addr;
            }
            else
            {
                RetAddr = addr;
            }
            return RetAddr;
        }

        //共有ポイントごとの削除 - 共有ポイント単位で動作(XAMLで使用)
        private void SharePointDelete_Click(object sender, RoutedEventArgs e)
        {
            if (CautionMessages.ShowYesNoMessageBox(CautionMessages.DeleteMessage) == MessageBoxResult.Yes)
            {
                try
                {
                    SharePointSetting sp = ((SharePointSetting)((FrameworkElement)sender).DataContext);
                    // Deletes by the Id of the clicked row's item.
                    SessionManager.getInstance().getSession(SessionId).CreateClient<AdministrationSettingServiceClient>().DeleteSharePoint(SessionId, sp.Id);
                    logger.Debug("共有ポイント削除完了：" + sp.Id);
                }
                catch (Exception ce)
                {
                    ClientException ex = ClientException.Convert(ce);
                    ex.ShowMessage();
                    logger.Error("共有ポイントの削除に失敗しました。" + Model.Id, ex);
                }
                // Reloads the window after both success and failure.
                WindowUtility.getWindow<ConsoleWindow>(this).Reload();
            }
        }
        #endregion
        //*--------------------*
        //画面更新用パブリックメソッド
        //*--------------------*
        #region 画面更新用パブリックメソッド
        /// <summary>
        /// パネルを更新する。<br/>
        /// Modelが設定されていない状態で画面を更新しようとする場合は例外を発生する。
        /// </summary>
        public void reload()
        {
            // A missing model is an error here, not a silent return.
            if (this.Model == null) throw new System.InvalidOperationException("表示するサーバの情報がセットされていない状態で画面を更新することは出来ません。");

            // The backups are reset before the list is cleared, so no comparison runs against a
            // removed item.
            ResetBackups();
            CloseSNExpander();
            // The list is cleared before the early returns, so a server without an Id, or a closed
            // session, ends with an empty list.
            this.Model.SPSettingList.Clear();
            if (String.IsNullOrEmpty(Model.Id)) return;
            // 一覧のエラー表示で強制ログアウトした後(ServerManagePanel.reloadの続き)は取得しない
            if (!SessionManager.getInstance().isOpen(SessionId)) return;
            // Every path that starts the task sets this back to false, in OnComplete on success or
            // in OnError on failure.
            this.Model.IsLoadingSPList = true;
            Session session = SessionManager.getInstance().getSession(SessionId);
            // A Status other than 1 first asks the service to reload the share points. A failure
            // there is shown, but the fetch below still runs.
            if (Model.Status != 1)
            {
                //接続できていない状態なら再度接続するリクエストを出す
                try
                {
                    session.CreateClient<AdministrationSettingServiceClient>().ReloadSharePoints(SessionId, Model.Id);
                }
                catch (Exception ce)
                {
                    ClientException ex = ClientException.Convert(ce);
                    logger.Error("共有ポイント一覧の更新要求に失敗", ex);
                    ex.ShowMessage();
                }
            }
            // The task body runs GetSharePoints through Dispatcher.Invoke, so the call itself runs
            // on the UI thread. Its result is passed to OnComplete through task.Container.
            CancellableTask<AdministrationSettingServiceClient> loadTask = session.CreateClientTask<AdministrationSettingServiceClient>(delegate(CancellableTask<AdministrationSettingServiceClient> task, AdministrationSettingServiceClient client)
            {
                this.Dispatcher.Invoke(new Action(delegate
                {
                    task.Container = client.GetSharePoints(SessionId, Model.Id);
                }));
            });
            loadTask.OnComplete += delegate(CancellableTask<AdministrationSettingServiceClient> task, AdministrationSettingServiceClient client)
            {
                // The container must hold a SharePointSetting array, or this cast throws.
                SharePointSetting[] splist = (SharePointSetting[])task.Container;
                this.Dispatcher.Invoke(new Action(delegate
                {
                    // Clearing again here removes any items added since reload() cleared the list.
                    Model.SPSettingList.Clear();
                    foreach (SharePointSetting sp in splist)
                    {
                        Model.SPSettingList.Add(sp);
                    }
                    Model.IsLoadingSPList = false;
                }));
            };
            loadTask.OnError += delegate (CancellableTask<AdministrationSettingServiceClient> task, AdministrationSettingServiceClient client, IList<Exception> ex)
            {
                // Only the first exception is reported, and the loading state ends as on success.
                ClientException cx = ClientException.Convert(ex[0]);
                logger.Error("共有ポイント一覧の取得に失敗", cx);
                this.Dispatcher.Invoke(new Action(delegate
                {
                    Model.IsLoadingSPList = false;
                }));
                cx.ShowMessage();
            };
            loadTask.Start(true);
        }

        #region IMainWindowPanel メンバー

        public bool isChangedItemExist()
        {
            // Reports unsaved state to the main window when the model flag is set or either backup
            // comparison reports a change.
            return Model.CanDiscardExecute ||isChangeSPSetting() || isChangeSvrDispName();
        }

        #endregion
        #endregion
    }
}
