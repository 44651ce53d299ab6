/*
 * Picks the target machine for WMI, directory and account-management calls, and builds the
 * matching connection objects for subclasses. A static constructor queries Win32_ComputerSystem
 * once and caches two flags: whether this computer is a domain member and whether it is a domain
 * controller. Instance constructors choose the address: the logon server when USERDNSDOMAIN is
 * set, otherwise the local machine name, unless a caller passes one. getMngScope,
 * getDirectoryEntry and getPrincipalContext all connect to that address; the last two switch
 * between domain and local-machine forms using the environment and the cached flag.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Management;
using System.Text;

namespace Common
{
    /// <summary>
    /// Active Directoryドメイン／Windowsドメイン で処理を切り分けするためのマネージメントオブジェクト用アダプタ
    /// </summary>
    public abstract class AbstScope
    {
        /// <summary>
        /// ログオンサーバアドレス　/LANの場合は、ホスト名が戻る
        /// </summary>
        protected string LogonServerAddress
        {
            // LOGONSERVER holds the server name after a leading double backslash, so Substring(2)
            // drops those two characters: \\SRV01 becomes SRV01.
            get { return System.Environment.GetEnvironmentVariable("LOGONSERVER").Substring(2); }
        }

        /// <summary>
        /// ドメインのドメインコントローラアドレス　/LAN,WORKGROUPはnull
        /// </summary>
        protected string DomainServerAddress
        {
            get { return System.Environment.GetEnvironmentVariable("USERDNSDOMAIN"); }
        }

        /// <summary>
        /// このパソコンはドメイン参加しているか /LAN,WORKGROUPはfalse
        /// </summary>
        protected bool IsDomain
        {
            get
            {
                // Based on the user's environment, not on WMI; an unset or an empty variable both
                // count as not in a domain.
                return (DomainServerAddress != null && !"".Equals(DomainServerAddress));
            }
        }

        /// <summary>
        /// このパソコンはドメイン参加しているか /LAN,WORKGROUPはfalse
        /// </summary>
        public static bool IsDomainMember
        {
            get
            {
                Dictionary<String, bool> computerSystem = AbstScope.ComputerSystem;
                // Reads a copy of the cache the static constructor filled once, so repeated calls
                // run no WMI query.
                return computerSystem["partofdomain"];
            }
        }

        /// <summary>
        /// このパソコンはドメインコントローラか
        /// </summary>
        public static bool IsDomainController
        {
            get
            {
                Dictionary<String, bool> computerSystem = AbstScope.ComputerSystem;
                // The entry holds an already reduced bool, true only for DomainRole 4 or 5, not
                // the raw role number.
                return computerSystem["DomainRole"];

            }
        }

        /// <summary>
        /// Cache keyed by DomainRole and partofdomain; it is written only in the static constructor
        /// and handed out only as copies.
        /// </summary>
        private static Dictionary<string, bool> _ComputerSystem = null;
        static AbstScope()
        {
            string selectQuery = "SELECT * FROM Win32_ComputerSystem";

            using (ManagementObjectSearcher sysSearcher = new ManagementObjectSearcher(selectQuery))
            using (ManagementObjectCollection sysCollection = sysSearcher.Get())
            {
                _ComputerSystem = new Dictionary<String, bool>();
                foreach (System.Management.ManagementObject mo in sysCollection)
                {
                    try
                    {
                        bool isDC = false;
                        ushort PRIMARY_DOMAIN_CONTROLLER = 4;
                        ushort BACKUP_DOMAIN_CONTROLLER = 5;
                        // DomainRole comes boxed from WMI, and CompareTo on the ushort constants
                        // compares it as a number, so role 4 or 5 sets isDC while 0 to 3 leave it
                        // false.
                        if ((PRIMARY_DOMAIN_CONTROLLER.CompareTo(mo["DomainRole"]) == 0)
                            || (BACKUP_DOMAIN_CONTROLLER.CompareTo(mo["DomainRole"]) == 0))
                        {
                            isDC = true;
                        }
                        _ComputerSystem.Add("DomainRole", isDC);
                        _ComputerSystem.Add("partofdomain", (bool)mo["partofdomain"]);
                    }
                    finally
                    {
                        // Each WMI object is released even when a cast or Add throws.
                        mo.Dispose();
                    }
                }
            }
        }

        protected static Dictionary<string, bool> ComputerSystem
        {
            // Builds a new dictionary on every call, so callers cannot change the shared cache.
            get { return new Dictionary<String, bool>(_ComputerSystem); }
        }

        /// <summary>
        /// ログオンサーバアドレス /LANの場合は、ホスト名、　ドメインの場合は、ドメインコントローラが入る
        /// </summary>
        private string adress;

        /// <summary>
        /// AbstScopeのコンストラクタ
        /// </summary>
        public AbstScope()
        {
            // Domain members address the logon server and others the local machine; the other
            // constructor may override this afterwards.
            adress = this.IsDomain ? LogonServerAddress : System.Environment.MachineName;
        }

        /// <summary>
        /// AbstScopeのコンストラクタ
        /// </summary>
        public AbstScope(string adress) : this()
        {
            // this() has already set the default, so a null argument keeps it instead of clearing
            // the address.
            if (adress == null)
            {
                return;
            }
            this.adress = adress;
        }

        /// <summary>
        /// ManagementScopeを取得する
        /// </summary>
        protected ManagementScope getMngScope()
        {
            return this.getMngScope(new ConnectionOptions());
        }

        /// <summary>
        /// ManagementScopeを取得する
        /// </summary>
        protected ManagementScope getMngScope(ConnectionOptions option)
        {
            // Every WMI class used through this scope, such as Win32_Share, is looked up in
            // root\CIMV2 on the chosen server.
            return new ManagementScope(new ManagementPath() { Server = adress, NamespacePath = @"root\CIMV2" }, option);
        }

        /// <summary>
        /// ネットワークパスに変換
        /// </summary>
        private static string ConcatenateNetworkPath(string serverName, string namespacePath)
        {
            if (serverName.EndsWith(@"\"))
            {
                if (namespacePath.StartsWith(@"\"))
                {
                    namespacePath = namespacePath.TrimStart('\\');
                }
            }
            else
            {
                if (!namespacePath.StartsWith(@"\"))
                {
                    return serverName + @"\" + namespacePath;
                }
            }
            return serverName + namespacePath;
        }

        /// <summary>
        /// Directoryエントリを取得する
        /// </summary>
        protected virtual DirectoryEntry getDirectoryEntry()
        {
            // Binds anonymously with no user name or password.
            return this.getDirectoryEntry(null, null, AuthenticationTypes.Anonymous);
        }

        /// <summary>
        /// DirectoryEntryを取得する
        /// </summary>
        protected virtual DirectoryEntry getDirectoryEntry(string username, string passwd, AuthenticationTypes auth)
        {
            string entryPath = null;
            // Domain members that are not domain controllers use LDAP against the domain;
            // workgroup machines and domain controllers use the WinNT provider on the address.
            if (this.IsDomain && !AbstScope.IsDomainController)
            {
                //ドメインパス作成
                StringBuilder path = new StringBuilder();
                foreach (string part in this.DomainServerAddress.Split('.'))
                {
                    path.Append("DC=").Append(part).Append(",");
                }
                path.Remove(path.Length - 1, 1);

                //アクティブディレクトリまたは、クライアントPCへ接続するユーザー
                entryPath = "LDAP://" + adress + "/" + path.ToString();
            }
            else
            {
                //ワークグループまたはドメインコントローラへの接続用
                entryPath = "WinNT://" + adress;
            }
            return new DirectoryEntry(entryPath, username, passwd, auth);
        }

        protected virtual PrincipalContext getPrincipalContext()
        {
            PrincipalContext pc = null;
            try
            {
                // Uses a domain context when the user has a DNS domain, otherwise the local
                // accounts of the machine at the address.
                ContextType type = this.IsDomain ? ContextType.Domain : ContextType.Machine;

                //System.Runtime.InteropServices COMException
                pc = new PrincipalContext(type, adress);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // COM failures while connecting are rethrown as InvalidOperationException, with
                // the original kept as the inner exception.
                throw new InvalidOperationException("PrincipalContext取得失敗", e);
            }

            return pc;
        }
    }
}
