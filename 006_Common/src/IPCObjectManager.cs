using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using System.Reflection;

namespace Common {
    /// <summary>
    /// Keeps one manager per port name in a static map. The single client instance is stored under
    /// CLIENT_PORT_NAME. Every instance registers its channel on creation and unregisters it in
    /// Dispose.
    /// </summary>
    public class IPCObjectManager : IDisposable {
        private const String CLIENT_PORT_NAME = "";
        private IChannel channel;
        private String portName;

        private static Dictionary<String, IPCObjectManager> managers
                                = new Dictionary<String, IPCObjectManager>();

        /// <summary>
        /// サーバとして初期化
        /// </summary>
        /// <param name="portName"></param>
        /// <returns></returns>
        public static IPCObjectManager getServerInstance(String portName) {
            if (string.IsNullOrEmpty(portName)) {
                throw new ArgumentNullException("portName");
            }
            IPCObjectManager ret = null;
            try {
                // Reuses the manager for this port, so repeated calls do not register a second
                // channel.
                ret = managers[portName];
            } catch (KeyNotFoundException) {
                ret = new IPCObjectManager(portName);
                managers.Add(ret.portName, ret);
            }

            return ret;
        }

        /// <summary>
        /// サーバとして初期化 ポートにプロセス名を利用する
        /// </summary>
        /// <returns></returns>
        public static IPCObjectManager getServerInstance() {
            // The port is the entry assembly's file name without extension. Example: Tool.exe
            // gives "Tool".
            return getServerInstance(System.IO.Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location));
        }

        /// <summary>
        /// クライアントとして初期化
        /// </summary>
        /// <returns></returns>
        public static IPCObjectManager getClientInstance() {

            IPCObjectManager ret = null;
            try {
                ret=managers[CLIENT_PORT_NAME];
            } catch (KeyNotFoundException) {
                ret = new IPCObjectManager();
                managers.Add(CLIENT_PORT_NAME, ret);
            }
            return ret;
        }

        /// <summary>
        /// 利用しているIPCチャネル・リソースを開放する。
        /// </summary>
        public static void ClearAll() {
            // Copies the keys first, because Dispose removes entries from managers. Removing
            // entries while enumerating the dictionary itself would throw
            // InvalidOperationException.
            foreach (var name in new List<String>(managers.Keys)) {
                managers[name].Dispose();
            }
        }
        private Boolean isClient { get { return CLIENT_PORT_NAME.Equals(portName); } }

        private Dictionary<String, MarshalByRefObject> ipcObjects = new Dictionary<String, MarshalByRefObject>();

        /// <summary>
        /// サーバとして初期化
        /// </summary>
        /// <param name="portName"></param>
        private IPCObjectManager(String portName) {
            this.channel = new IpcServerChannel(portName);
            // The second argument asks the channel to require security, so clients and servers
            // have to use matching settings.
            ChannelServices.RegisterChannel(this.channel, true);
            this.portName = portName;
        }

        /// <summary>
        /// クライアントとして初期化
        /// </summary>
        private IPCObjectManager() {
            this.channel = new IpcClientChannel();
            ChannelServices.RegisterChannel(this.channel, true);
            this.portName = CLIENT_PORT_NAME;
        }

        /// <summary>
        /// 共有オブジェクトを設定する。
        /// 名前が一致する場合は既存のオブジェクトを優先する。
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public Uri setObject(String objName, MarshalByRefObject obj) {
            if (isClient) {
                throw new InvalidOperationException("クライアントでオブジェクトのセットは出来ません");
            }
            if (objName == null) {
                throw new ArgumentNullException("objName");
            }

            // An existing name wins. A second object under the same name is not marshaled, and the
            // returned URI reaches the first one.
            if (!ipcObjects.ContainsKey(objName)) {
                RemotingServices.Marshal(obj, objName, obj.GetType());
                ipcObjects.Add(objName, obj);
            }

            return new Uri(new Uri((this.channel as IpcServerChannel).GetChannelUri()), objName);
        }

        /// <summary>
        /// クラス名をオブジェクト名にして共有オブジェクトを設定する。
        /// 名前が一致する場合は既存のオブジェクトを優先する。
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public Uri setObject(MarshalByRefObject obj) {
            // The key is the short type name without its namespace. getObject<T>() uses the same
            // key, so same-named types from different namespaces collide.
            return setObject(obj.GetType().Name, obj);
        }

        /// <summary>
        /// 登録済みのオブジェクトを取得する。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="objName"></param>
        /// <returns></returns>
        public T getObject<T>(String objName) where T : MarshalByRefObject {
            try {
                // A name registered with a different type throws InvalidCastException, which is
                // not caught here.
                return (T)ipcObjects[objName];
            } catch (KeyNotFoundException) {
                if (isClient) {
                    throw new InvalidOperationException("getObject(Uri)が実行されていません");
                } else {
                    throw new InvalidOperationException("setObjectが実行されていません");
                }
            }
        }

        /// <summary>
        /// 登録済みのオブジェクトを取得する。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T getObject<T>() where T : MarshalByRefObject {
            return getObject<T>(typeof(T).Name);
        }

        /// <summary>
        /// サーバー側で登録された共有オブジェクトを取得する。
        /// オブジェクト内のメソッドを利用する際は、メソッド側でも
        /// [MethodImpl(MethodImplOptions.Synchronized)]を付与して下さい。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="ipcUri"></param>
        /// <returns></returns>
        public T getObject<T>(Uri ipcUri) where T : MarshalByRefObject {
            try {
                // Expects a URI shaped like setObject's result, with the object name as the only
                // path segment. Proxies obtained here are cached by the whole URI, so servers on
                // other ports stay apart, and by that name for getObject<T>(objName), which gives
                // the one fetched last.
                return (T)ipcObjects[isClient ? ipcUri.OriginalString : ipcUri.Segments[1]];
            } catch (KeyNotFoundException) {
                if (isClient) {
                    try {
                        var ret=(T)Activator.GetObject(typeof(T), ipcUri.OriginalString);
                        ipcObjects.Add(ipcUri.OriginalString, ret);
                        ipcObjects[ipcUri.Segments[1]] = ret;
                        return ret;
                    } catch (RemotingException e) {
                        throw new InvalidOperationException("サーバ側の登録処理が実行されていません：" + ipcUri.OriginalString, e);
                    }
                } else {
                    throw new InvalidOperationException("setObjectが実行されていません");
                }
            }

        }


        /// <summary>
        /// IPCで利用するリソースを破棄する
        /// </summary>
        public void Dispose() {
            // Disconnecting the server's objects frees their names for a later setObject.
            // Unregistering first and then dropping the map entry lets the next get*Instance call
            // for this name build a fresh channel.
            if (!isClient) {
                foreach (var obj in ipcObjects.Values) {
                    RemotingServices.Disconnect(obj);
                }
            }
            ChannelServices.UnregisterChannel(channel); //これ入れとか無いと後続の処理に影響が出る可能性大
            managers.Remove(portName);
        }
    }
}
