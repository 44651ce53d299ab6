/*
 * Checks ClientException.Convert. An existing ClientException is passed through as the same
 * object. A FaultException carrying ErrorInfo keeps the server's code and text as "[code] text",
 * with the fault as inner exception. Timeout, security and communication failures get their CON_
 * codes, and a fault without ErrorInfo becomes SYS_UnexpectedError with its text.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Security;
using AdminConsole;
using AdminConsole.ServiceReference.TMSAdmin;
using Xunit;

namespace Tests.Console
{
    public class ClientExceptionTests
    {
        [Fact]
        public void ConvertKeepsServerCodesAndGivesEveryOtherFailureAClientCode()
        {
            var own = new ClientException(ErrorCode.USR_SessionNotFound, null, new[] { "s1" });
            Assert.Same(own, ClientException.Convert(own));
            Assert.Contains("s1", own.Message);

            // A fault of the settings service carries the server's own code and text.
            var fault = new FaultException<ErrorInfo>(new ErrorInfo { Code = "0x0A01", Message = "disk full" }, "fault");
            var server = ClientException.Convert(fault);
            Assert.Equal("[0x0A01] disk full", server.Message);
            Assert.Same(fault, server.InnerException);

            Assert.Equal(ErrorCode.CON_Timeout.Code, ClientException.Convert(new TimeoutException()).Code);
            // SecurityNegotiationException is itself a CommunicationException, so this expects the
            // more specific security code to win over the general communication code.
            Assert.Equal(ErrorCode.CON_SecurityFailure.Code, ClientException.Convert(new SecurityNegotiationException()).Code);
            Assert.Equal(ErrorCode.CON_CommunicationFailure.Code, ClientException.Convert(new CommunicationException()).Code);

            // A fault without ErrorInfo came back from the server: not a connection failure.
            var other = ClientException.Convert(new FaultException("server broke"));
            Assert.Equal(ErrorCode.SYS_UnexpectedError.Code, other.Code);
            Assert.Contains("server broke", other.Message);
        }
    }
}
