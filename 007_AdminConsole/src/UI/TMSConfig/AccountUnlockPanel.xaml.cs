/*
 * Lists locked authentication accounts for the session id the panel was built with, and unlocks
 * them one at a time. The model behind the list is the DataContext. reload clears its LockedList
 * and refills it from the settings service. An unlock asks for confirmation, deletes the lock for
 * the clicked entry's domain and account, then reloads. Service failures are converted, shown and
 * logged rather than thrown.
 */
using AdminConsole.ServiceReference;
using AdminConsole.ServiceReference.TMSAdmin;
using AdminConsole.UI.Models;
using Common;
using System;
using System.Windows;
using System.Windows.Controls;

namespace AdminConsole.UI.TMSConfig
{
    /// <summary>
    /// AccountUnlockPanel.xaml の相互作用ロジック
    /// </summary>
    public partial class AccountUnlockPanel : UserControl, IMainWindowPanel
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static ILogger logger = LogManager.GetLogger();

        internal AccountUnlockModel Model
        {
            get { return (AccountUnlockModel)DataContext; }
            set { DataContext = value; }
        }

        /// <summary>
        /// セッションID保持
        /// </summary>
        private String SessionId { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sessionId"></param>
        public AccountUnlockPanel(String sessionId)
        {
            // The id is used both to look up the session and as the first argument of every
            // service call the panel makes.
            SessionId = sessionId;

            InitializeComponent();
        }

        #region メソッド

        /// <summary>
        /// インタフェースで定義するメソッド実装　設定変更しているか
        /// </summary>
        /// <returns>変更しているか</returns>
        public bool isChangedItemExist()
        {
            // Always false, because the panel holds no pending edits: each unlock is sent
            // immediately.
            return false;
        }

        /// <summary>
        /// リロードメソッド
        /// </summary>
        public void reload()
        {
            try
            {
                // The list is cleared before the call, so a failed fetch leaves it empty rather
                // than stale.
                Model.LockedList.Clear();
                foreach (LockedAuthenticationInfo sa in
                    SessionManager.getInstance().getSession(SessionId).CreateClient<AdministrationSettingServiceClient>().GetLockedAuthenticationInfo(SessionId))
                {
                    Model.LockedList.Add(sa);
                }
            }
            catch (Exception e)
            {
                // 例外発生時処理
                var ex = ClientException.Convert(e);
                ex.ShowMessage();
                logger.Error("認証ロックアカウント一覧の取得に失敗しました。", ex);
            }
        }

        /// <summary>
        /// ロック解除クリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Unlock_Click(object sender, RoutedEventArgs e)
        {
            // The reload after this block runs whether the user answered No, the unlock succeeded
            // or it failed.
            if (CautionMessages.ShowYesNoMessageBox(CautionMessages.UnLockMessage) == MessageBoxResult.Yes)
            {
                try
                {
                    // The clicked element's DataContext is taken as the locked entry whose domain
                    // name and account id identify the lock.
                    LockedAuthenticationInfo lai = (LockedAuthenticationInfo)((FrameworkElement)sender).DataContext;
                    SessionManager.getInstance().getSession(SessionId).CreateClient<AdministrationSettingServiceClient>().DeletetLockedAuthentication(SessionId, lai.DomainName, lai.AccountId);
                }
                catch (Exception x)
                {
                    ClientException ex = ClientException.Convert(x);
                    ex.ShowMessage();
                    logger.Error("ロックアカウントの解除に失敗しました。", ex);
                }
            }
            // リロード
            reload();
        }

        #endregion
    }
}
