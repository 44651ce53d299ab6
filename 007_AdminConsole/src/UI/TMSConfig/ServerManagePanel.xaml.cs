/*
 * Keeps a server list in ServerManageModel in step with the child ServerSettingPanel, which edits
 * one server at a time. reload fetches every server through the session's
 * AdministrationSettingServiceClient, rebuilds the list, keeps the previous selection when that
 * server still exists and otherwise picks the first one, then loads that server into the child
 * panel. Selecting a row asks before discarding unsaved edits in the child panel. The child
 * panel's add and delete events move the selection. An UnknownServer entry takes the place of an
 * empty list.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Common;
using Common.UI.Utility;
using AdminConsole.UI.TMSConfig;
using AdminConsole.UI.Models;
using AdminConsole.UI.SubWindow;
using AdminConsole.ServiceReference;
using AdminConsole.ServiceReference.TMSAdmin;

namespace AdminConsole.UI.TMSConfig {
	/// <summary>
	/// サーバー管理パネル
	/// </summary>
	public partial class ServerManagePanel : UserControl, IMainWindowPanel {

		#region ロガー --

		private static ILogger logger = LogManager.GetLogger();

		#endregion

		#region プロパティ --

		/// <summary>設定画面モデル </summary>
		internal ServerManageModel Model {
			// The model is simply the DataContext, so setting it rebinds the whole panel.
			get { return (ServerManageModel)DataContext ; }
			set { DataContext = value ; }
		}

		/// <summary>セッションID</summary>
		string SessionId { get; set; }

		#endregion

		#region コンストラクタ --
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="sessionId">セッションID</param>
		public ServerManagePanel(string sessionId) {

			SessionId = sessionId;

			InitializeComponent(); // コンポーネント初期化

			ServerSettingPanel.SetSessionId(sessionId);

			// Dispatcher.Invoke runs the selection change on this control's thread, whichever
			// thread raises the event.
			this.ServerSettingPanel.OnServerAdded += (id) => {
				this.Dispatcher.Invoke(() => {
					this.Model.SelectedServerId = id;
				});
			};
			this.ServerSettingPanel.OnServerDeleted += RemoveServer;

		}

		#endregion

		#region コントロールイベント --

		/// <summary>
		/// [ + ] ボタンイベント ： サーバー追加
		/// </summary>
		private void AddServerBtn_Click(object sender, RoutedEventArgs e) {

			// At most one unregistered entry, one with a null or empty id, can exist, so a second
			// click adds nothing.
			if (Model.ServerList.Any(server => string.IsNullOrEmpty(server.Id))) {
				return; //すでに未登録のサーバーがあるなら何もしない
			}
			Model.ServerList.Add(ServerManageModel.UnknownServer);
			Model.SelectedServerId = ServerManageModel.UnknownServer.Id;

		}

		#endregion

		#region イベント処理 --

		private void SvrList_Select(object sender, SelectedCellsChangedEventArgs e) {

			if (this.ServerSettingPanel == null)
				return;

			// befId is the server the child panel is showing. Returning when it equals the new
			// selection also ends the extra call that reverting the selection below can raise.
			var befId = this.ServerSettingPanel.Model.Id;
			var selectid = this.Model.SelectedServerId;

			if (befId == selectid || selectid == null)
				return;
			

			if (isChangedItemExist() && ConfirmMessages.ConfirmUnsaveData() == MessageBoxResult.No) {
				this.Model.SelectedServerId = befId;
				return;
			}

			// If no list entry has the selected id, the child panel keeps its previous values but
			// is still reloaded.
			if (selectid != null) {
				var sv = this.Model.ServerList.FirstOrDefault(x => x.Id == selectid);
				if (sv != null)
				this.ServerSettingPanel.Model.setParams(sv);
			}
			ServerSettingPanel.reload();
		}

		private void RemoveServer(object sender, EventArgs e) {

			// With more than one entry, the first entry whose id differs from the current
			// selection becomes selected. With one or none, a placeholder is added and the child
			// panel gets an empty VVAULTServer.
			if (this.Model.ServerList.Count() > 1) {
				var sv = this.Model.ServerList.FirstOrDefault(sv2 => sv2.Id != Model.SelectedServerId);
				if (sv != null) {
					Model.SelectedServerId = sv.Id;
				}
			} else {
				Model.ServerList.Add(ServerManageModel.UnknownServer);
				Model.SelectedServerId = ServerManageModel.UnknownServer.Id;
				this.ServerSettingPanel.Model.setParams(new VVAULTServer());
			}
		}

		#endregion

		#region public メソッド --
		public void reload() {
			try {
				var svList = SessionManager.getInstance().getSession(SessionId)
						.CreateClient<AdministrationSettingServiceClient>().GetAllVVAULTServers(SessionId);

				// Clearing the list drops the grid's selection, and its two-way SelectedValue binding
				// then writes null into SelectedServerId; the id is put back so the loop below finds it.
				var selectedId = this.Model.SelectedServerId;
				this.Model.ServerList.Clear();
				this.Model.SelectedServerId = selectedId;
				this.ServerSettingPanel.Model.Clear();

				VVAULTServer Server = null;
				// An empty result still leaves one selectable placeholder row and a blank server
				// in the child panel.
				if (svList.Count() == 0) {
					this.Model.ServerList.Add(ServerManageModel.UnknownServer);
					this.Model.SelectedServerId = ServerManageModel.UnknownServer.Id;
					Server = new VVAULTServer();
				} else {
					foreach(var sv in svList) {
						this.Model.ServerList.Add(sv);
						// With a previous selection "B" and servers A, B, C, B is chosen. With no
						// selection, A is taken, and later servers no longer match. A previous id
						// that is missing leaves Server null for the fallback below.
						if (String.IsNullOrEmpty(this.Model.SelectedServerId) || sv.Id.Equals(this.Model.SelectedServerId)){
							this.Model.SelectedServerId = sv.Id;
							Server = sv;
						}
					}
					if(Server==null) {
						Server = svList[0];
						this.Model.SelectedServerId = Server.Id;
					}
				}
				this.ServerSettingPanel.Model.setParams(Server);

			}catch(Exception ex) {
				// On failure the message is shown and logged, and the list may stay cleared.
				ClientException clientException =  ClientException.Convert( ex) ;
				clientException.ShowMessage();
				logger.Error("サーバ一覧の取得に失敗しました。" , clientException);
			}
			// The child panel reloads whether or not the fetch succeeded.
			ServerSettingPanel.reload();
		}

		/// <summary>
		/// 変更を反映するデータがあるかどうか
		/// </summary>
		/// <return>変更を反映するデータがあるかどうか</return>
		public bool isChangedItemExist() {
			return ServerSettingPanel.isChangedItemExist();
		}
		#endregion
	}
}
