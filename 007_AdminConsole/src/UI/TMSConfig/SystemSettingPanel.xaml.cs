/*
 * Edits the system-wide settings held in SystemSettingModel: listen port, domain credentials, CAL
 * group, domain-or-server mode and log privacy mode. reload reads the config, certificate info and
 * privacy mode from the service and remembers the loaded port. On servers newer than 1.0.0, a
 * reusable background task fetches the CAL group member count. Saving validates the input and asks
 * for logout consent when the port changed. It then sends the privacy mode and the other settings
 * in a background task and raises Logout when the service returns 1. A download button writes the
 * CAL group's users to a chosen CSV file through a progress window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.IO;

using Common;
using Common.UI.Utility;
using AdminConsole.ServiceReference;
using AdminConsole.ServiceReference.TMSAdmin;
using AdminConsole.UI.Models;
using AdminConsole.UI.SubWindow;

namespace AdminConsole.UI.TMSConfig {
	/// <summary>
	/// システム設定パネル
	/// </summary>
	public partial class SystemSettingPanel : UserControl,IMainWindowPanel{
		private static ILogger logger = LogManager.GetLogger();

		/// <summary>
		/// [BackgroundTask]ユーザ数取得処理
		/// </summary>
		private CancellableTask<AdministrationSettingServiceClient> UserCountTask = null;

		/// <summary>
		/// 変更前のポート番号
		/// </summary>
		private string BackupPortStr = "";

		/// <summary>設定画面モデル </summary>
		SystemSettingModel Model => (SystemSettingModel)DataContext;

		/// <summary>セッションID</summary>
		string SessionId { get; set; }

		/// <summary>ログアウトを要求する</summary>
		public event EventHandler Logout;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="sessionId">セッションID</param>
		public SystemSettingPanel(string sessionId) {

			SessionId = sessionId;

			InitializeComponent(); // コンポーネント初期化
		}

		/// <summary>
		/// Keeps the IsNotPrivacyMode button checked as the inverse of PrivacyMode. The null check
		/// covers calls made before that named control has been assigned.
		/// </summary>
		private void RadioButtonChanged(object sender, RoutedEventArgs e) {
			if (IsNotPrivacyMode != null) {
				IsNotPrivacyMode.IsChecked = !Model.PrivacyMode;
			}
		}

		/// <summary>
		/// CALグループユーザー定義ファイルのダウンロードボタン
		/// </summary>
		private void CalGroupUserButton_Click(object sender, RoutedEventArgs e) {

			if (String.IsNullOrEmpty(Model.CALGroupName)) {
				CautionMessages.ShowMessageBox(CautionMessages.GroupNameNotInput);
				return;
			}

			//ファイル名初期値 
			string SaveFileName = DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + Model.CALGroupName;

			//初期ディレクトリー
			string InitDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

			//保存パス　フィルター形式
			string sPath = PathUtility.GetSaveFilePath (SaveFileName, ".csv", "すべてのファイル (*.*)|*.*",InitDir);

			// When GetSaveFilePath returns null, no download starts.
			if (sPath != null) {
				string dir = Path.GetDirectoryName(sPath);
				string CsvFileName = Path.GetFileName(sPath);

				FileDownloadModel fdm = new FileDownloadModel() { DownloadFolderPath = dir };
				FileDownloadProgressWindow DlWindow = new FileDownloadProgressWindow(fdm);

				Session ss = SessionManager.getInstance().getSession(SessionId);

				// The model values are copied into locals so the task body reads no model
				// properties.
				string gname = Model.CALGroupName;
				string duname = Model.DomainUserName;
				string dupass = Model.DomainUserPassword;
				bool isDomain = Model.IsDomain;

				var UserGrupLoadTask = ss.CreateClientTask<AdministrationSettingServiceClient>( (tsk, clt) => {
					Stream CsvStream = null;
					fdm.DownloadFileName = CsvFileName;
					// GetGroupUserInfo returns the row count for the progress display and hands
					// back the CSV through an out stream, which is passed on in tsk.Container.
					fdm.TotalCount = clt.GetGroupUserInfo(
						duname,
						dupass,
						gname,
						SessionId,
						isDomain,
						out CsvStream
					);
					tsk.Container = CsvStream;
				} );

				// Only the first reported error is converted, logged and shown.
				UserGrupLoadTask.OnError += ( tsk, client, errors ) => {
					ClientException cex = ClientException.Convert (errors[ 0 ]);
					logger.Error ("グループ一覧のダウンロードに失敗しました" , cex);
					cex.ShowMessage();
				};
				DlWindow.Start( UserGrupLoadTask,
					WindowUtility.getWindow<ConsoleWindow>(this));
			}
		}

		/// <summary>
		/// TMS設定を保存する時のイベント処理
		/// </summary>
		private void SaveTMSSetting(object sender, RoutedEventArgs e) {

			// Validation comes first, so the logout question is only asked for input that would be
			// sent.
			if (!VerifySystemSetting())
				return;

			if (!CheckLogoutAgree())
				return;

			CancellableTask<AdministrationSettingServiceClient> SaveTask =
				SessionManager.getInstance().getSession(SessionId).CreateClientTask<AdministrationSettingServiceClient>(
				(tsk, adclt) => {

				// The container starts at 0 so that the int cast in OnComplete works and no logout
				// is requested unless SetTMSConfig ran and returned 1.
				tsk.Container =  0;

				string DUserName = "";
				string DUserPass = "";
				string Group = "";
				int Port = 0;
				bool IsDomain = false;
				bool Logmode = false;
				// The model is read on the UI thread. int.Parse throws for port text that is not a
				// number, because validation only checks that it is not empty.
				this.Dispatcher.Invoke(
					() => {
						DUserName = Model.DomainUserName;
						DUserPass = Model.DomainUserPassword;
						Group = Model.CALGroupName;
						Port = int.Parse(Model.ExplorerListenPort);
						IsDomain = Model.IsDomain;
						Logmode = Model.PrivacyMode;
					});


					try {
						adclt.SetSystemLogPrivacyMode(SessionId, Logmode);
					} catch (Exception ex) {
						ClientException cex = ClientException.Convert(ex);
						cex.ShowMessage();
						logger.Error("サーバ設定(ログレベル)の保存に失敗しました。" , cex);
						// A connection failure stops the save before SetTMSConfig and cancels the
						// task, so OnComplete does not mark it saved; other privacy-mode errors are
						// shown and logged and the remaining settings are still saved.
						if (cex.Code.StartsWith(ErrorCode.ERROR_CODE_CONNECTION)) {
							tsk.Cancell();
							return;
						}
					}

						// The service result decides the logout: a result of 1 raises Logout in
						// OnComplete.
						tsk.Container =
					 adclt.SetTMSConfig(
						SessionId,
						DUserName,
						DUserPass,
						Port,
						Group,
						IsDomain
					);
				});

			SaveTask.OnComplete += (tsk, adclt) => {
				this.Dispatcher.Invoke(() => {
					Model.ResetDiscardCommand();
					// Logout is raised only when the result is 1 and a handler is attached.
					if ((int)tsk.Container == 1 && Logout != null)
					{
						Logout(this, EventArgs.Empty);
					}
				});
			};

			SaveTask.OnError += (tsk, client, errors) => {
					ClientException cex = ClientException.Convert(errors[0]);
					logger.Error("サーバ設定の保存に失敗しました。" , cex);
					cex.ShowMessage();
				};
			var dlg = new Common.UI.Windows.ProgressWindow();
			dlg.ExecProcess(SaveTask , WindowUtility.getWindow<ConsoleWindow>(this));
		}

		/// <summary>
		/// TMSシステム設定の入力チェック
		/// </summary>
		/// <returns></returns>
		bool VerifySystemSetting() {

			// All failed checks are joined into one message box. A password without a user name is
			// rejected, while a user name alone or both fields empty pass.
			String ErrorMessage = "";

			if (String.IsNullOrEmpty(Model.ExplorerListenPort)) {
				ErrorMessage += CautionMessages.PortNumberNotInput;
			}

			if (String.IsNullOrEmpty(Model.DomainUserName) && !String.IsNullOrEmpty(Model.DomainUserPassword)) {
				ErrorMessage += CautionMessages.UserNameNotInput;
			}
			
			if (String.IsNullOrEmpty(Model.CALGroupName)) {
				ErrorMessage += CautionMessages.GroupNameNotInput;
			}
			
			if (String.IsNullOrEmpty(ErrorMessage)) {
				return true;
			}else {
				CautionMessages.ShowMessageBox(ErrorMessage);
				return false;
			}
		}

		private bool CheckLogoutAgree() {
			bool needLogout = false;
			bool IsAgree = false;

			// The comparison is on the text, so changing "80" to "080" also counts as a port
			// change. The method returns true when the port is unchanged or the user answers Yes.
			if (Model.ExplorerListenPort != BackupPortStr) {
				needLogout = true;
			}

			//ポート番号が変わったらLogoutの確認
			if (needLogout) {
				IsAgree = CautionMessages.ShowYesNoMessageBox(CautionMessages.NeedLogout) == MessageBoxResult.Yes;
			}

			return !needLogout || IsAgree;
		}

		/// <summary>
		/// ログ出力ボタン[Click]
		/// </summary>
		private void LogDownloadButton_Click(object sender, RoutedEventArgs e) {
			WindowUtility.ShowMessageBox("使用不可", "インストールフォルダ内のログ収集ツールを使用して下さい。");
		}

		/// <summary>
		/// Active Directory ユーザー情報設定
		/// </summary>
		private void CallADAuthenticationButton_Click(object sender, RoutedEventArgs e) {
			var adw = new ActiveDirectoryAuthenticationSettingWindow( Model );
			WindowUtility.ShowSubWindow(WindowUtility.getParentComponent<WindowBase>( this),
					adw);

			// The dialog gives the values it was opened with unless Save replaced them, so closing
			// it any other way keeps the current user name and password.
			Model.DomainUserName = adw.AccountID;
			Model.DomainUserPassword = adw.Password;

		}
		#region public メソッド --
		/// <summary>
		/// 初期表示
		/// </summary>
		public void reload() {
			try {
				var session = SessionManager.getInstance().getSession(SessionId);

				AdminConsole.ServiceReference.TMSAdmin.TMSConfig tMSConfig;
				AdministrationSettingServiceClient svr = session.CreateClient<AdministrationSettingServiceClient>();
				// Newer servers send the config without the member count. -1 marks the count as
				// not yet known until the background task fills it in. Older servers include the
				// count in GetTMSConfig.
				if( Utility.Compare( session.ServerVersion ,1 ,0 ,0) > 0 ) {
					tMSConfig = svr.GetTMSConfigWithoutCALGroupUsersCount ( SessionId );
					tMSConfig.NumberOfCALGroupMembers = -1; // ユーザー数未取得状態を明示
					StartGroupUsersCount(); // バックグラウンドでユーザー数を取得開始
				} else {
					tMSConfig = svr.GetTMSConfig ( SessionId );
				}
				ServerCertificateInfo cert = svr.GetServerCertificateInfo(SessionId);
				bool loglevelprivacymode = svr.GetSystemLogPrivacyMode(SessionId);
				Model.SetData( tMSConfig, loglevelprivacymode );
				Model.ServerCertificate = cert;
				// Called after SetData so the inverse radio button matches the loaded privacy
				// mode, before the port is remembered for CheckLogoutAgree.
				RadioButtonChanged(null, null);
				
				//ログアウト確認用に取得時のポート番号を保持
				BackupPortStr = Model.ExplorerListenPort;

			} catch( Exception ex ) {
				// A failure leaves BackupPortStr at its previous value.
				ClientException clientException = ClientException.Convert ( ex );
				clientException.ShowMessage ();
				logger.Error( "サーバ設定の取得に失敗しました。" , clientException );
			}
		}

		/// <summary>
		///[BackgoundTask]CALグループユーザー数を取得する。 
		/// </summary>
		public void StartGroupUsersCount() {
			// The task and its OnError handler are set up only once, so repeated reloads do not
			// stack handlers.
			if( UserCountTask == null ) {
				Session session = SessionManager.getInstance().getSession(SessionId);

				UserCountTask = session.CreateClientTask<AdministrationSettingServiceClient>(( tsk , adclt ) => {
					//CALグループユーザー数を表示する
					int usernum = adclt.GetNumberOfCALGroupUsers ( SessionId );
					// The count is written to the model on the UI thread.
					this.Dispatcher.Invoke(() => {
						Model.NumberOfCALGroupMembers = usernum;
					});
				});
				UserCountTask.OnError += ( tsk , client , errors ) => {
					ClientException clientException = ClientException.Convert ( errors[ 0 ] );
					logger.Error ("CALグループユーザー数の取得に失敗しました。" , clientException);
					clientException.ShowMessage();
				};
			}

			// A task that is still running is left alone. It is restarted only when it has
			// finished or has no current task.
			if( UserCountTask.IsCompleted || UserCountTask.CurrentTask == null ) { // 停止中？
				UserCountTask.Start(true); // 開始
			}
		}

		/// <summary>
		/// 変更を反映するデータがあるかどうか
		/// </summary>
		/// <return>変更を反映するデータがあるかどうか</return>
		public bool isChangedItemExist() {
			return Model.CanDiscardExecute;
		}
		#endregion

		#region ドメインユーザー・サーバー 問合せ
		private void DomainOrServerButton_Click(object sender,
											RoutedEventArgs e) {

											this.DomainOrServerPopup.IsOpen = true;
										}


		private void DomainOrServer_Click(object sender, RoutedEventArgs e) {

												this.DomainOrServerPopup.IsOpen = false;

												var sysModel = (SystemSettingModel)DataContext;

		                                        // Tag "0" selects domain mode and "1" selects server
		                                        // mode. Any other number leaves IsDomain unchanged,
		                                        // and non-numeric text makes int.Parse throw.
		                                        int p = int.Parse((string)((Button)sender).Tag);

												if (p == 0) {

													sysModel.IsDomain = true;
		                                        }
		                                        else if (p == 1) {

													sysModel.IsDomain = false;
		                                        }
		}
		
		#endregion
	}
}
