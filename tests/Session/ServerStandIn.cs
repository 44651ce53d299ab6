/*
 * Hosts both sign-in services on a free loopback port over plain HTTP. A single object serves both
 * contracts with concurrent calls, so sessions created by Login are seen by GetVersion and by the
 * tests. Login checks the fixed user and password, waits on LoginGate, and registers a new GUID
 * session. GetVersion answers only for registered sessions, and Logout drops the session and
 * records its id. Both failures throw the same ErrorInfo fault code.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Common.wcf;

namespace Tests.Session
{
    // The server's two services as far as sign-in uses them; names and parameters match the client contracts.
    [ServiceContract(Namespace = "wcf")]
    public interface AdministrationLoginService
    {
        /// <summary>
        /// Declaring the ErrorInfo fault lets a typed fault thrown here reach the client as a
        /// FaultException of its ErrorInfo type rather than a plain fault.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ErrorInfo), Name = "ErrorInfo")]
        string Login(string adminUserName, string password, int[] version);

        [OperationContract]
        [FaultContract(typeof(ErrorInfo), Name = "ErrorInfo")]
        void Logout(string sessionId);
    }

    /// <summary>
    /// The "wcf" namespace and the operation names must match the client contracts, or calls find
    /// no matching operation.
    /// </summary>
    [ServiceContract(Namespace = "wcf")]
    public interface AdministrationSettingService
    {
        [OperationContract]
        [FaultContract(typeof(ErrorInfo), Name = "ErrorInfo")]
        int[] GetVersion(string sessionId);
    }

    /// <summary>
    /// Stand-in of the server on 127.0.0.1 over plain http: one user, one version, records logouts.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ServerStandIn : AdministrationLoginService, AdministrationSettingService
    {
        public const string User = "admin";
        public const string Password = "secret";
        public static readonly int[] Version = { 2, 3, 4 };

        /// <summary>
        /// Filled under its own lock from Logout. Tests read it after the calls that log out have
        /// returned.
        /// </summary>
        public readonly List<string> LoggedOut = new List<string>();
        /// <summary>
        /// Starts set, so Login passes straight through. A test resets it to hold Login after the
        /// credentials are accepted.
        /// </summary>
        public readonly System.Threading.ManualResetEventSlim LoginGate = new System.Threading.ManualResetEventSlim(true);
        /// <summary>
        /// Locked on every use, because ConcurrencyMode.Multiple lets calls on the single instance
        /// run at once.
        /// </summary>
        private readonly HashSet<string> sessions = new HashSet<string>();
        private ServiceHost host;

        public string AccessPoint { get; private set; }

        public ServerStandIn()
        {
            AccessPoint = "http://127.0.0.1:" + FreePort();
            // Passing an instance to ServiceHost requires InstanceContextMode.Single, which the
            // ServiceBehavior attribute gives.
            host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(AdministrationLoginService), new BasicHttpBinding(), AccessPoint + "/AdministrationLoginService");
            host.AddServiceEndpoint(typeof(AdministrationSettingService), new BasicHttpBinding(), AccessPoint + "/AdministrationSettingService");
            host.Open();
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick any free port. Stopping the listener frees it again for
            // the caller to bind.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public string Login(string adminUserName, string password, int[] version)
        {
            // Bad credentials fail before the gate, so a rejected login never waits on LoginGate.
            if (adminUserName != User || password != Password)
            {
                throw ErrorInfo.createFault("Login", "0x0902", "ユーザ認証に失敗しました");
            }
            // Waiting after the check and before the session exists lets a test cancel while an
            // accepted login is still in flight.
            LoginGate.Wait();
            string id = System.Guid.NewGuid().ToString();
            lock (sessions) sessions.Add(id);
            return id;
        }

        public void Logout(string sessionId)
        {
            // Removing an unknown id does nothing, but every Logout call is still recorded in
            // LoggedOut.
            lock (sessions) sessions.Remove(sessionId);
            lock (LoggedOut) LoggedOut.Add(sessionId);
        }

        public int[] GetVersion(string sessionId)
        {
            lock (sessions)
            {
                if (!sessions.Contains(sessionId))
                {
                    throw ErrorInfo.createFault("GetVersion", "0x0902", "ユーザ認証に失敗しました");
                }
            }
            return Version;
        }

        public void Close()
        {
            host.Close();
        }
    }
}
