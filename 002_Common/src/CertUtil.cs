/*
 * Manages server certificates on Windows by running external command-line tools and by reading the
 * LocalMachine certificate store. Port bindings go through getCertCommand, which picks the HTTP
 * configuration tool from the OS version; each operation then builds its argument string and runs
 * it through ApplicationLauncher. Certificates are imported into and deleted from stores with
 * certutil, with paths and passwords escaped by quoteArgument. uninstallServerCertificate ties
 * these together: it asks getPortCertInf whether the port's binding mentions the application id,
 * removes that binding, then deletes the certificate from the My and Root stores. getCertificate
 * turns a stored certificate into a Certificate by parsing its subject and issuer names.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Common
{
    public class CertUtil
    {
        /// <summary>
        /// Each tool name serves both as the command to run and as the value that getCertCommand's
        /// result is compared with to choose the argument syntax.
        /// </summary>
        private static string netcmdOld = "httpcfg";
        private static string netcmdNew = "netsh";
        private static string certcmd = "certutil";

        private static readonly ILogger logger = LogManager.GetLogger();


        public static void setPortCert(string appId, int port, string certThumbprint)
        {
            // On an unsupported OS this throws InvalidProgramException before any tool is started.
            string command = getCertCommand();
            StringBuilder argsBuild = new StringBuilder();
            if (command.Equals(netcmdNew))
            {
                argsBuild.AppendFormat("http add sslcert ipport=0.0.0.0:{0} certhash={1} appid={{{2}}}", port, certThumbprint, appId);
            }
            else
            {
                argsBuild.AppendFormat("set ssl -i 0.0.0.0:{0} -h {1}", port, certThumbprint);
            }

            // No exception is caught here, unlike in removePortCert, so a failed bind reaches the
            // caller.
            new ApplicationLauncher(command, argsBuild.ToString())
                .exec();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="port"></param>
        public static void removePortCert(int port)
        {
            string command = getCertCommand();
            StringBuilder argsBuild = new StringBuilder();
            // The netsh and httpcfg syntaxes differ, so the argument string follows whichever tool
            // getCertCommand chose.
            if (command.Equals(netcmdNew))
            {
                argsBuild.AppendFormat("http delete sslcert ipport=0.0.0.0:{0}", port);
            }
            else
            {
                argsBuild.AppendFormat("delete ssl -i 0.0.0.0:{0}", port);
            }
            try
            {
                new ApplicationLauncher(command, argsBuild.ToString())
                    .exec();
            }catch (System.ComponentModel.Win32Exception) 
            {
                //　バインドが見つからない場合はEXITコード１になるので。
            }

        }

        /// <summary>
        /// A port counts as bound for this application only when the tool's output for that port
        /// contains appId as a substring; no output or a failed query gives false.
        /// </summary>
        public static bool isBindedPort(string appId, int port)
        {
            string portInfo = getPortCertInf(port);
            if (portInfo == null)
            {
                return false;
            }
            bool isContainsAppId = portInfo.Contains(appId);
            return isContainsAppId;
        }
        /// <summary>
        /// 指定portの証明書情報を取得する。
        /// </summary>
        /// <returns></returns>
        public static string getPortCertInf(int port)
        {
            string command = getCertCommand();
            StringBuilder argsBuild = new StringBuilder();
            argsBuild.AppendFormat("http show sslcert ipport=0.0.0.0:{0}", port);
            // This starts as null so that a query producing no output returns null; once the first
            // line arrives, string concatenation treats the null as empty.
            string show_sslcert = null;
            try
            {
                ApplicationLauncher launcher = new ApplicationLauncher(command, argsBuild.ToString())
                {
                    IsConsoleRead = true
                };
                // Each console line is trimmed and appended with no separator, so the result is
                // one run-together string, suited to substring checks such as the one in
                // isBindedPort.
                launcher.ConsoleMessageReceived += delegate (ApplicationLauncher proc, string message, bool isError)
                {
                    show_sslcert += message.Trim();
                    logger.Debug(message);
                };
                launcher.exec();
            }
            catch (System.ComponentModel.Win32Exception)
            {
                //　バインドが見つからない場合はEXITコード１になるので。
                return null;
            }
            return show_sslcert;
        }

        public static string setCert(string certPath, string passwd)
        {
            // The file is loaded only to compute the thumbprint returned to the caller; certutil
            // below does the import itself. A wrong password or an unreadable file throws here,
            // before certutil runs.
            X509Certificate2 cert = new X509Certificate2
                                (certPath, passwd, X509KeyStorageFlags.PersistKeySet);
            string thumbprint = cert.Thumbprint;

            // The password and path go through quoteArgument so that spaces, quotes and trailing
            // backslashes reach certutil intact.
            new ApplicationLauncher(certcmd, "")
             .exec(string.Format("-importPFX -p {0} {1}", quoteArgument(passwd), quoteArgument(certPath)));
            return thumbprint;
        }
        /// <summary>
        /// Deletes the certificate with the given thumbprint from the named store via certutil
        /// -delstore. A Win32Exception from the launch is swallowed, so a failed deletion does not
        /// stop the caller.
        /// </summary>
        public static void removeCert(string store, string certThumbprint)
        {
            var certRemover = new ApplicationLauncher(certcmd, "");
            try
            {
                certRemover.exec(string.Format("-delstore {0} {1}", quoteArgument(store), quoteArgument(certThumbprint)));
            }
            catch (System.ComponentModel.Win32Exception)
            {

            }
        }

        /// <summary>
        /// Wraps a value in double quotes using the Windows command-line escaping rules, where
        /// backslashes are literal unless they precede a quote. A run of n backslashes before a
        /// quote becomes 2n+1, and before the closing quote it becomes 2n. For example, C:\dir\
        /// becomes "C:\dir\\", a"b becomes "a\"b", and null becomes "".
        /// </summary>
        private static string quoteArgument(string value)
        {
            if (value == null)
            {
                return "\"\"";
            }
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char ch in value)
            {
                // Backslashes are only counted here, because how many to write depends on the
                // character that follows them.
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (ch == '"')
                {
                    sb.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    sb.Append('\\', backslashes);
                }
                sb.Append(ch);
                backslashes = 0;
            }
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        /// <summary>
        /// Maps the running OS to a tool: NT 5.2 gives httpcfg and any NT 6.x gives netsh. Every
        /// other platform or version, including NT 5.0, 5.1 and major versions above 6, throws
        /// InvalidProgramException.
        /// </summary>
        private static string getCertCommand()
        {
            string netcmd = null;
            OperatingSystem os = System.Environment.OSVersion;
            if (os.Platform.Equals(PlatformID.Win32NT))
            {
                switch (os.Version.Major)
                {
                    case 5:
                        switch (os.Version.Minor)
                        {
                            case 0:
                                break;
                            case 1:
                                break;
                            case 2:
                                netcmd = netcmdOld;
                                break;
                        }
                        break;
                    case 6:
                        netcmd = netcmdNew;
                        break;
                }
            }
            if (netcmd == null)
            {
                throw new InvalidProgramException(string.Format("このOSでは証明書適用を実行できません　Platform={0}, Version={1}.{2}", os.Platform, os.Version.Major, os.Version.Minor));
            }
            return netcmd;
        }

        /// <summary>
        /// Looks up a certificate in the LocalMachine My store by thumbprint, lowercasing both
        /// sides so the match ignores case. It returns the first match converted by the overload
        /// below, or null if nothing matches; a null thumbprint throws before the store is opened.
        /// </summary>
        public static Certificate getCertificate(string certThumbprint)
        {
            X509Store store = null;
            certThumbprint = certThumbprint.ToLower();
            try
            {
                store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
                store.Open(OpenFlags.ReadOnly);
                foreach (X509Certificate2 x in store.Certificates)
                {
                    if (x.Thumbprint.ToLower().Equals(certThumbprint))
                    {
                        return getCertificate(x);
                    }
                }
            }
            finally
            {
                // The store is closed on every path, including the early return from inside the
                // loop.
                if (store != null)
                {
                    store.Close();
                }
            }
            return null;


        }


        /// <summary>
        /// Builds a Certificate from the certificate's dates, its friendly name, six subject fields
        /// and two issuer fields. Fields that are absent from a name or have an empty value stay
        /// null.
        /// </summary>
        public static Certificate getCertificate(X509Certificate2 cert)
        {
            List<string> subject_items = new List<string>();
            subject_items.Add("C");
            subject_items.Add("CN");
            subject_items.Add("O");
            subject_items.Add("OU");
            subject_items.Add("L");
            subject_items.Add("S");

            List<string> issuer_items = new List<string>();
            issuer_items.Add("O");
            issuer_items.Add("OU");

            Certificate crt = new Certificate();
            crt.EffectiveDate = cert.GetEffectiveDateString();
            crt.ExpirationDate = cert.GetExpirationDateString();
            crt.FriendlyName = cert.FriendlyName;
            // A trailing comma is appended so that the last field ends at a comma like every
            // other. For CN=host, O=Org, C=JP the CN search finds index 0, so the value runs from
            // 3 up to the comma at 7, giving host.
            string subjectName = cert.SubjectName.Name + ",";
            foreach (string item in subject_items)
            {
                string keyString = item + "=";
                int keyLength = keyString.Length;
                // A key counts only at the start of a field: searching with the separator ", " in
                // front (of the same length) keeps "C=" from matching inside "DC=".
                int index = (", " + subjectName).IndexOf(", " + keyString);
                if (index != -1)
                {
                    int cnStart = 0;
                    int cnEnd = 0;
                    if (subjectName.Substring(index + keyLength, 1).Equals("\""))//前後に"がある場合はそれを除く
                    {
                        cnStart = index + keyLength + 1;
                        // For a quoted value the end is the closing quote, so any commas inside
                        // the quotes stay part of the value.
                        cnEnd = subjectName.IndexOf("\"", cnStart);
                    }
                    else
                    {
                        cnStart = index + keyLength;
                        cnEnd = subjectName.IndexOf(",", cnStart);
                    }
                    string value = subjectName.Substring(cnStart, cnEnd - cnStart);
                    if (!(value.Equals("")))
                    {
                        switch (item)
                        {
                            case "C":
                                crt.SubjectC = value;
                                break;
                            case "CN":
                                crt.SubjectCN = value;
                                break;
                            case "O":
                                crt.SubjectO = value;
                                break;
                            case "OU":
                                crt.SubjectOU = value;
                                break;
                            case "L":
                                crt.SubjectL = value;
                                break;
                            case "S":
                                crt.SubjectS = value;
                                break;
                        }
                    }
                }
            }

            // The issuer name is parsed the same way as the subject, but only O and OU are kept.
            string issuerName = cert.IssuerName.Name + ",";
            foreach (string item in issuer_items)
            {
                string keyString = item + "=";
                int keyLength = keyString.Length;
                int index = (", " + issuerName).IndexOf(", " + keyString);
                if (index != -1)
                {
                    int cnStart = 0;
                    int cnEnd = 0;
                    if (issuerName.Substring(index + keyLength, 1).Equals("\""))//前後に"がある場合はそれを除く
                    {
                        cnStart = index + keyLength + 1;
                        cnEnd = issuerName.IndexOf("\"", cnStart);
                    }
                    else
                    {
                        cnStart = index + keyLength;
                        cnEnd = issuerName.IndexOf(",", cnStart);
                    }
                    string value = issuerName.Substring(cnStart, cnEnd - cnStart);
                    if (!(value.Equals("")))
                    {
                        switch (item)
                        {
                            case "O":
                                crt.IssuerO = value;
                                break;
                            case "OU":
                                crt.IssuerOU = value;
                                break;
                        }
                    }
                }
            }
            return crt;

        }

        /// <summary>
        /// Checks the LocalMachine My store for this certificate using the collection's Contains.
        /// </summary>
        public static bool installedServerCertificate(X509Certificate2 cert)
        {
            return installedCertificate(StoreName.My, StoreLocation.LocalMachine, cert);
        }


        private static bool installedCertificate(StoreName storeName, StoreLocation location, X509Certificate2 cert)
        {
            X509Store store = null;
            bool result = false;
            try
            {
                store = new X509Store(storeName, location);
                store.Open(OpenFlags.ReadOnly);
                result = store.Certificates.Contains(cert);
            }
            finally
            {
                if (store != null)
                {
                    store.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Removes the port binding only when its output names appId, which leaves another
        /// application's binding in place. It then deletes the thumbprint from both the My and Root
        /// stores whether or not a binding was removed; a null or empty thumbprint skips both
        /// deletions.
        /// </summary>
        public static void uninstallServerCertificate(string appId, int port, string thumbprint)
        {
            //インストーラーで終了を行うとき、VVAULTIAMPortalがIIS資産上に無い場合も起こるので、Portの存在チェック追加。
            if (isBindedPort(appId, port))
            {
                CertUtil.removePortCert(port);
            }
            else
            {
                logger.Info("ポート" + port + "にVVAULT関連以外の証明書が関連付けられているため、サーバー証明書の削除をスキップします");
            }

            if (!string.IsNullOrEmpty(thumbprint))
            {
                CertUtil.removeCert("My", thumbprint);
                CertUtil.removeCert("Root", thumbprint);
            }
        }
    }
}
