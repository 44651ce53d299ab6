/*
 * Shows a panel listing warnings and failures fetched from the WarnFailure service for one
 * session, filtered by the model's CBIndex. reload clears the list and asks for occurring entries,
 * resolved entries or both, depending on CBIndex. It stores the combined list and enables the
 * clear-all flag when that list has entries. The single-clear and clear-all buttons ask for
 * confirmation, call the service, and then reload whether or not the call succeeded. Picking a
 * different filter in the popup also reloads.
 */
using AdminConsole.ServiceReference;
using AdminConsole.ServiceReference.TMSAdmin;
using AdminConsole.UI.Models;
using Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace AdminConsole.UI.TMSConfig
{
    public partial class WarnAndErrorPanel : UserControl, IMainWindowPanel
    {
        private static ILogger logger = LogManager.GetLogger();
        internal WarnAndErrorModel Model
        { get { return (WarnAndErrorModel)this.DataContext; } set { this.DataContext = value; } }

        /// <summary>
        /// Session ID used both to create each service client and as the first argument of every
        /// call.
        /// </summary>
        private String SessionId
        {
            get;
            set;
        }

        public WarnAndErrorPanel(String sessionId)
        {
            this.SessionId = sessionId;
            InitializeComponent();
        }

        /// <summary>
        /// Always returns false, so this panel never reports unsaved changes.
        /// </summary>
        public bool isChangedItemExist()
        {
            return false;
        }

        public void reload()
        {
            try
            {

                // Cleared first, so if a service call below throws, the panel shows an empty list
                // rather than stale entries.
                this.Model.WarnErrList.Clear();
                var CBIndex = this.Model.CBIndex;
                var service = SessionManager.getInstance().getSession(SessionId).CreateClient<WarnFailureServiceClient>();
                var list = new List<WarnFailure>();
                // ALL fetches both kinds, occurring entries first and resolved history after them.
                // Occurring items pass through the WarnFailure constructor; resolved ones are
                // added as returned.
                if (CBIndex == (int)WarnModel.ALL || CBIndex == (int)WarnModel.OCCURING)
                {
                    var occured = service.GetOccurringWarnFailures(SessionId);
                    // The count is computed only when debug logging is on.
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("発生中 ：" + occured.Count());
                    }
                    foreach (var o in occured)
                    {
                        list.Add(new WarnFailure(o));
                    }
                }
                if (CBIndex == (int)WarnModel.ALL || CBIndex == (int)WarnModel.ERRORINFO)
                {
                    var resolved = service.GetResolvedWarnFailures(SessionId);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("履歴 ：" + resolved.Count());
                    }
                    list.AddRange(resolved);
                }
                // The model receives a new list instead of having the cleared one refilled.
                this.Model.WarnErrList = list;

                this.setAllClearButton(list);

                this.Model.DummyWarnErrList = DummyData.getDummyWarnFailureList();
            }
            catch (Exception ex)
            {
                var c = ClientException.Convert(ex);
                c.ShowMessage();
                logger.Error("警告・障害一覧の取得に失敗しました。", c);
            }
        }

        private void ClearBtn_Click(object sender, RoutedEventArgs e)
        {
            if (CautionMessages.ShowYesNoMessageBox(CautionMessages.ClearMessage) == MessageBoxResult.Yes)
            {
                try
                {
                    // The clicked button's DataContext is the row's WarnFailure, whose Id
                    // identifies the entry to clear.
                    WarnFailure f = (WarnFailure)((FrameworkElement)sender).DataContext;

                    var service = SessionManager.getInstance().getSession(SessionId).CreateClient<WarnFailureServiceClient>();
                    service.ClearResolvedWarnFailure(SessionId, f.Id);
                }
                catch (Exception ex)
                {
                    var c = ClientException.Convert(ex);
                    c.ShowMessage();
                    logger.Error("警告・障害履歴の一件クリアに失敗しました。", c);
                }
                // Reloads even after a failed call, so the list reflects what the server now
                // holds.
                this.reload();
            }

        }

        private void setAllClearButton(List<WarnFailure> list)
        {
            // IsAllClear ends up true exactly when the fetched list has at least one entry.
            if (list.Count == 0 || !list.Any() || list == null)
            {
                this.Model.IsAllClear = false;
                return;
            }
            this.Model.IsAllClear = true;
        }

        private void ClearAllBtn_Click(object sender, RoutedEventArgs e)
        {
            if (CautionMessages.ShowYesNoMessageBox(CautionMessages.AllClearMeassage) == MessageBoxResult.Yes)
            {
                try
                {
                    var service = SessionManager.getInstance().getSession(SessionId).CreateClient<WarnFailureServiceClient>();
                    service.ClearAllResolvedWarnFailures(SessionId);
                }
                catch (Exception ex)
                {
                    var c = ClientException.Convert(ex);
                    c.ShowMessage();
                    logger.Error("警告・障害履歴の全件クリアに失敗しました。", c);
                }
                this.reload();
            }
        }

        private void WarnAndErrorIndexButton_Click(object sender, RoutedEventArgs e)
        {
            this.WarnAndErrorIndexPopup.IsOpen = true;
        }

        private void WarnAndErrorIndex_Click(object sender, RoutedEventArgs e)
        {
            this.WarnAndErrorIndexPopup.IsOpen = false;
            var Model = (WarnAndErrorModel)this.DataContext;
            // The button's Tag must be a string holding an integer. For example, Tag "1" while
            // CBIndex is already 1 closes the popup without reloading.
            var index = int.Parse((String)((Button)sender).Tag);
            if (index != Model.CBIndex)
            {
                Model.CBIndex = index;
                this.reload();
            }
        }
    }
}
