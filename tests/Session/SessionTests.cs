/*
 * Drives the console's SessionManager against a ServerStandIn. xUnit makes a new class instance
 * per test, so each test gets its own host on its own port, closed in Dispose. SignIn starts the
 * open task, takes the session id from OnComplete or the exception list from OnError, and blocks
 * until OnEnd. The tests cover success, a rejected password, a port with no listener, closing with
 * and without the server, and cancelling a sign-in the server already accepted.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AdminConsole;
using AdminConsole.ServiceReference;
using AdminConsole.ServiceReference.TMSAdminSys;
using AdminConsole.Setting;
using Common;
using Xunit;

namespace Tests.Session
{
    public class SessionTests : IDisposable
    {
        private readonly ServerStandIn server = new ServerStandIn();

        public void Dispose()
        {
            server.Close();
        }

        // Runs the open task as LogonWindow does and waits for OnEnd; gives the session id, or the errors.
        private static string SignIn(string accessPoint, string password, out IList<Exception> errors, Action<CancellableTask<AdministrationLoginServiceClient>> afterStart = null)
        {
            var task = SessionManager.getInstance().CreateOpenTask(
                new CommonSetting { AccessPoint = accessPoint }, ServerStandIn.User, password);
            IList<Exception> raised = null;
            string id = null;
            var ended = new ManualResetEventSlim();
            // On completion the task's Container holds the new session id.
            task.OnComplete += (sender, client) => id = (string)sender.Container;
            task.OnError += (sender, client, ex) => raised = ex;
            task.OnEnd += (sender, client) => ended.Set();
            task.Start(true);
            // Runs right after Start, while the login call may still be in flight.
            afterStart?.Invoke(task);
            // The 60-second bound turns a task that never ends into a failed test instead of a
            // hang.
            Assert.True(ended.Wait(TimeSpan.FromSeconds(60)));
            // Stays null when OnError never fired.
            errors = raised;
            return id;
        }

        [Fact]
        public void SignInRegistersSessionWithServerVersion()
        {
            IList<Exception> errors;
            string id = SignIn(server.AccessPoint, ServerStandIn.Password, out errors);

            Assert.Null(errors);
            Assert.NotNull(id);
            // ServerVersion matches the array only GetVersion returns, so opening a session calls
            // GetVersion with the new id after Login.
            Assert.Equal(ServerStandIn.Version, SessionManager.getInstance().getSession(id).ServerVersion);
        }

        [Fact]
        public void WrongPasswordGivesAuthenticationFailure()
        {
            IList<Exception> errors;
            string id = SignIn(server.AccessPoint, "wrong", out errors);

            Assert.Null(id);
            // The server's authentication fault converts to the client's authentication-failure
            // code.
            Assert.Equal(ErrorCode.USR_AuthenticationFailure.Code, ClientException.Convert(errors[0]).Code);
        }

        [Fact]
        public void NothingListeningGivesConnectionCode()
        {
            IList<Exception> errors;
            // FreePort hands back a port it has just released, so nothing is listening there.
            SignIn("http://127.0.0.1:" + ServerStandIn.FreePort(), ServerStandIn.Password, out errors);

            // Any code in the connection range passes, whichever connection failure WCF reports.
            Assert.StartsWith(ErrorCode.ERROR_CODE_CONNECTION, ClientException.Convert(errors[0]).Code);
        }

        [Fact]
        public void CloseLogsOutAndForgetsSession()
        {
            IList<Exception> errors;
            string id = SignIn(server.AccessPoint, ServerStandIn.Password, out errors);

            SessionManager.getInstance().Close(id);

            // Close sent Logout for this id to the server.
            Assert.Contains(id, server.LoggedOut);
            Assert.Throws<ClientException>(() => SessionManager.getInstance().getSession(id));
        }

        [Fact]
        public void CloseWithTheServerGoneStillForgetsSession()
        {
            IList<Exception> errors;
            string id = SignIn(server.AccessPoint, ServerStandIn.Password, out errors);
            // With the host closed, the Logout call inside Close cannot reach the server. Close
            // must still drop the session without throwing.
            server.Close();

            SessionManager.getInstance().Close(id);

            Assert.Throws<ClientException>(() => SessionManager.getInstance().getSession(id));
        }

        [Fact]
        public void SignInCancelledAfterTheServerAcceptedItIsClosed()
        {
            IList<Exception> errors;
            CancellableTask<AdministrationLoginServiceClient> cancelled = null;
            server.LoginGate.Reset();   // Login waits until the cancel has been asked for
            string id = SignIn(server.AccessPoint, ServerStandIn.Password, out errors, task =>
            {
                cancelled = task;
                // The cancel is asked for while Login is held at the gate. Releasing the gate then
                // lets the server accept the login.
                task.Cancell();
                server.LoginGate.Set();
            });

            Assert.Null(id);   // OnComplete, which opens the console, was not raised
            Assert.Null(errors);
            // The task still received the id, and the manager logged that session out instead of
            // keeping it.
            Assert.Contains((string)cancelled.Container, server.LoggedOut);
            Assert.Throws<ClientException>(() => SessionManager.getInstance().getSession((string)cancelled.Container));
        }
    }
}
