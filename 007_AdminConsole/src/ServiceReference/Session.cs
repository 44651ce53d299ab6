/*
 * Represents one logged-in server connection by its access point and server version, and builds
 * WCF clients for it on demand. CreateClient makes a fresh client on each call. CreateClientTask
 * hands CreateClient and CloseClient to a CancellableTask, so the client is opened inside the task
 * and closed after OnEnd.
 */
using System;
using System.ServiceModel;
using Common;

namespace AdminConsole.ServiceReference
{
    /// <summary>
    /// ログイン中のサーバとのセッション。サーバのサービスのクライアントを作る。
    /// </summary>
    public class Session
    {
        /// <summary>
        /// アクセスポイント（https://host:port）
        /// </summary>
        private string accessPoint;

        /// <summary>
        /// ログイン時に取得したサーバのバージョン
        /// </summary>
        public int[] ServerVersion { get; internal set; }

        internal Session(string accessPoint)
        {
            this.accessPoint = accessPoint;
        }

        /// <summary>
        /// 設定ファイル(App.config)のバインディング名
        /// </summary>
        private const string BINDING_NAME = "TMSAdminBinding";

        /// <summary>
        /// サービスのクライアントを作る。
        /// バインディングは設定ファイルのBINDING_NAME、アドレスは アクセスポイント/サービス名 になる。
        /// </summary>
        public T CreateClient<T>() where T : class
        {
            Type contract = typeof(T).BaseType.GetGenericArguments()[0];
            // BasicHttpBinding(string) reads the binding with that name from the application
            // configuration.
            return (T)Activator.CreateInstance(typeof(T), new BasicHttpBinding(BINDING_NAME),
                new EndpointAddress(accessPoint + "/" + contract.Name));
        }

        /// <summary>
        /// クライアントを開いてbodyを実行し、OnEndの後に閉じるタスクを作る
        /// </summary>
        public CancellableTask<T> CreateClientTask<T>(Action<CancellableTask<T>, T> body) where T : class
        {
            return new CancellableTask<T>(body, CreateClient<T>, CloseClient<T>);
        }

        /// <summary>
        /// クライアントを閉じる。閉じられない（Faulted等）ときは破棄する。
        /// </summary>
        internal static void CloseClient<T>(T client) where T : class
        {
            var co = (ICommunicationObject)client;
            try
            {
                co.Close();
            }
            catch (Exception)
            {
                // Close throws on a faulted channel. Abort drops the channel without the closing
                // handshake, so this method never throws from Close.
                co.Abort();
            }
        }
    }
}
