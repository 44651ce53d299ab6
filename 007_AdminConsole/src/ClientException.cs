/*
 * Gives the console one exception type for display. Convert maps server faults, WCF communication
 * errors and any other exception to a code and message. ShowMessage displays it and then passes
 * the code to ExecAfterShowMessage listeners. Client-side codes come from ErrorCode, while server
 * faults keep their own code and message.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Security;
using Common.UI;

namespace AdminConsole
{
    /// <summary>
    /// コンソールで表示する例外。サーバの例外、通信の例外はConvertで変換する。
    /// </summary>
    public class ClientException : UIException
    {
        /// <summary>
        /// ShowMessageでメッセージを表示した後に、エラーコードを渡して呼ばれる
        /// </summary>
        public static event Action<string> ExecAfterShowMessage;

        /// <summary>
        /// args fills the {n} placeholders of code.Message; null becomes an empty array, which
        /// suits messages without placeholders.
        /// </summary>
        public ClientException(ErrorCode code, Exception innerException, string[] args)
            : base(code.Code, string.Format(code.Message, args ?? new string[0]), innerException)
        {
        }

        /// <summary>
        /// Used for server faults, whose message is final and is passed through without formatting.
        /// </summary>
        private ClientException(string code, string message, Exception innerException)
            : base(code, message, innerException)
        {
        }

        /// <summary>
        /// 前のコンソールが登録したExecAfterShowMessageを外す
        /// </summary>
        public static void Init()
        {
            // Assigning null removes every registered handler at once.
            ExecAfterShowMessage = null;
        }

        /// <summary>
        /// 例外をClientExceptionにする。
        /// サーバのエラーはサーバのコードとメッセージ、通信のエラーはERROR_CODE_CONNECTIONで始まるコードになる。
        /// </summary>
        public static ClientException Convert(Exception ex)
        {
            // Order matters: the typed FaultExceptions, EndpointNotFoundException and
            // SecurityNegotiationException are all CommunicationException subclasses, so they must
            // be tested before the general communication case.
            if (ex is ClientException)
            {
                return (ClientException)ex;
            }
            var sysFault = ex as FaultException<ServiceReference.TMSAdminSys.ErrorInfo>;
            if (sysFault != null)
            {
                return new ClientException(sysFault.Detail.Code, sysFault.Detail.Message, ex);
            }
            var fault = ex as FaultException<ServiceReference.TMSAdmin.ErrorInfo>;
            if (fault != null)
            {
                return new ClientException(fault.Detail.Code, fault.Detail.Message, ex);
            }
            if (ex is EndpointNotFoundException)
            {
                return new ClientException(ErrorCode.CON_EndpointNotFound, ex, null);
            }
            if (ex is SecurityNegotiationException || ex is System.Security.Authentication.AuthenticationException)
            {
                return new ClientException(ErrorCode.CON_SecurityFailure, ex, null);
            }
            if (ex is TimeoutException)
            {
                return new ClientException(ErrorCode.CON_Timeout, ex, null);
            }
            // FaultExceptionはサーバから返ったエラーなので接続エラーにはしない
            if (ex is CommunicationException && !(ex is FaultException))
            {
                return new ClientException(ErrorCode.CON_CommunicationFailure, ex, null);
            }
            // For example, an InvalidOperationException with message "x" becomes code 0xFE00 with
            // "x" after the colon. An untyped FaultException also ends up here.
            return new ClientException(ErrorCode.SYS_UnexpectedError, ex, new string[] { ex.Message });
        }

        /// <summary>
        /// メッセージを表示してから、ExecAfterShowMessageにエラーコードを渡す
        /// </summary>
        public override void ShowMessage()
        {
            base.ShowMessage();
            // Copying to a local keeps a concurrent Init from nulling the event between the check
            // and the call.
            var handler = ExecAfterShowMessage;
            if (handler != null)
            {
                handler(Code);
            }
        }
    }
}
