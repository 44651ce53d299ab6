/*
 * Keeps the process-wide map from session ID to Session, with every access locked on the
 * dictionary. CreateOpenTask logs in, reads the server version, registers the session and stores
 * the ID in the task's Container. getSession and isOpen look IDs up, and Close removes one and
 * then logs out on the server.
 */
using System;
using System.Collections.Generic;
using AdminConsole.ServiceReference.TMSAdmin;
using AdminConsole.ServiceReference.TMSAdminSys;
using Common;

namespace AdminConsole.ServiceReference
{
    /// <summary>
    /// ログインしたセッションを、セッションIDで管理する
    /// </summary>
    public class SessionManager
    {
        private static ILogger logger = LogManager.GetLogger();

        private static SessionManager instance = new SessionManager();

        private Dictionary<string, Session> sessions = new Dictionary<string, Session>();

        private SessionManager()
        {
        }

        public static SessionManager getInstance()
        {
            return instance;
        }

        /// <summary>
        /// ログインするタスクを作る。
        /// コンソールのバージョンでログインし、サーバのバージョンを取得してセッションを登録する。
        /// タスクのContainerにはセッションIDが入る。
        /// ログインが受け付けられた後でキャンセルされたら、OnCompleteは呼ばれないのでセッションを閉じる。
        /// </summary>
        public CancellableTask<AdministrationLoginServiceClient> CreateOpenTask(IServiceSetting setting, string user, string password)
        {
            // Each task gets a new Session, which is registered only after Login and GetVersion
            // succeed; a failed login leaves the map untouched.
            var session = new Session(setting.AccessPoint);
            return session.CreateClientTask<AdministrationLoginServiceClient>((task, client) =>
            {
                // コンソールのバージョン(a.b.c)。画面に表示するバージョン(AssemblyInfoUtility)と同じ値
                Version ver = typeof(SessionManager).Assembly.GetName().Version;
                string id = client.Login(user, password, new int[] { ver.Major, ver.Minor, ver.Build });

                // A separate settings client is used here and closed in finally. The login client
                // itself is closed by the task after OnEnd.
                var settingClient = session.CreateClient<AdministrationSettingServiceClient>();
                try
                {
                    session.ServerVersion = settingClient.GetVersion(id);
                }
                finally
                {
                    Session.CloseClient(settingClient);
                }

                lock (sessions)
                {
                    // Indexing rather than Add replaces any entry that already has the same ID.
                    sessions[id] = session;
                }
                task.Container = id;
                // Cancellation is checked only after registration. Close then removes the session
                // and logs out, and OnComplete is skipped because the flag is already set.
                if (task.IsCancellationRequested)
                {
                    Close(id);
                }
            });
        }

        /// <summary>
        /// セッションを取得する。ログインしていないIDはClientException。
        /// </summary>
        public Session getSession(string id)
        {
            lock (sessions)
            {
                Session session;
                // A null ID throws here instead of reaching TryGetValue, which rejects null keys.
                if (id == null || !sessions.TryGetValue(id, out session))
                {
                    throw new ClientException(ErrorCode.USR_SessionNotFound, null, new string[] { id });
                }
                return session;
            }
        }

        /// <summary>
        /// セッションが開いているか。Close(強制ログアウトを含む)の後はfalse
        /// </summary>
        public bool isOpen(string id)
        {
            lock (sessions)
            {
                return id != null && sessions.ContainsKey(id);
            }
        }

        /// <summary>
        /// ログアウトしてセッションを破棄する。メッセージは表示しない。
        /// サーバのLogoutが失敗しても(強制ログアウトで接続が切れている時など)ログに残すだけで例外にはしない。
        /// </summary>
        public void Close(string id)
        {
            // An unknown or already closed ID throws ClientException here, before any server call.
            Session session = getSession(id);
            lock (sessions)
            {
                // The entry is removed before Logout, so isOpen already returns false while the
                // server call runs and after it fails.
                sessions.Remove(id);
            }

            var client = session.CreateClient<AdministrationLoginServiceClient>();
            try
            {
                client.Logout(id);
            }
            catch (Exception ex)
            {
                // Convert only gives the warning a readable code and message; nothing is rethrown.
                logger.Warn("サーバのログアウトに失敗しました", ClientException.Convert(ex));
            }
            finally
            {
                Session.CloseClient(client);
            }
        }
    }
}
