/*
 * Hosts a ping service through a WCF manager subclass on a free loopback HTTP port and calls it
 * with a BasicHttpBinding client. Faults carry a code, the method code from the WCFMethod
 * attribute, and a message that includes the inner-exception chain. A second test checks that
 * requiring client certificates rejects a plain HTTP address.
 */
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Common;
using Common.wcf;
using Xunit;

namespace Tests.Common
{
    [ServiceContract(Namespace = "wcf")]
    public interface IPingService
    {
        [OperationContract]
        [FaultContract(typeof(ErrorInfo))]
        string Ping(string text);
    }

    public class PingService : IPingService
    {
        [WCFMethod("M01")]
        public string Ping(string text)
        {
            if (text == "bad")
            {
                // A fault built from a code and text keeps the text as its message.
                throw ErrorInfo.createFault("E100", "bad input");
            }
            if (text == "crash")
            {
                try
                {
                    throw new System.InvalidOperationException("outer", new System.Exception("inner"));
                }
                catch (System.Exception e)
                {
                    // A fault built from an exception joins the outer and inner messages with a
                    // newline and '-->'.
                    throw ErrorInfo.createFault("E200", e);
                }
            }
            return "pong " + text;
        }
    }

    class PingManager : AbstWCFManager
    {
        /// <summary>
        /// Name, binding, namespace, service type and endpoint path are set here. The endpoint is
        /// then reached at the base URI plus '/PingService'.
        /// </summary>
        protected override void init()
        {
            Name = "Ping";
            BindingName = "PingBinding";
            Namespace = "wcf";
            serviceClass = typeof(PingService);
            AddServiceEndpoint(typeof(IPingService), "PingService");
        }
    }

    public class WcfTests
    {
        [Fact]
        public void ServesOnLoopbackAndFaultReachesClientWithItsCode()
        {
            // Binding to port 0 and then stopping yields a port number for the service to open on.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var baseUri = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            var manager = new PingManager();
            manager.Open(baseUri);
            try
            {
                Assert.Equal(CommunicationState.Opened, manager.ServiceState);
                var factory = new ChannelFactory<IPingService>(new BasicHttpBinding(), new EndpointAddress(baseUri + "/PingService"));
                var client = factory.CreateChannel();
                Assert.Equal("pong x", client.Ping("x"));
                var fault = Assert.Throws<FaultException<ErrorInfo>>(() => client.Ping("bad"));
                Assert.Equal("E100", fault.Detail.Code);
                Assert.Equal("M01", fault.Detail.MethodCode);
                Assert.Equal("bad input", fault.Detail.Message);
                fault = Assert.Throws<FaultException<ErrorInfo>>(() => client.Ping("crash"));
                Assert.Equal("E200", fault.Detail.Code);
                Assert.Equal("M01", fault.Detail.MethodCode);
                // Carriage returns are stripped so the comparison holds whichever newline form the
                // message uses.
                Assert.Equal("outer\n-->inner", fault.Detail.Message.Replace("\r", ""));
                factory.Close();
            }
            finally
            {
                manager.Close();
            }
            Assert.Equal(CommunicationState.Closed, manager.ServiceState);
        }

        [Fact]
        public void ClientCertificatesNeedHttps()
        {
            var manager = new PingManager() { isValidClientCert = true };
            // Validating client certificates on an http address makes Open throw
            // InvalidOperationException.
            Assert.Throws<System.InvalidOperationException>(() => manager.Open("http://127.0.0.1:1"));
        }
    }
}
