/*
 * Carries a server-side error to WCF clients as the detail of a FaultException<ErrorInfo>, holding
 * an error code, a message and the code of the service method where the error occurred. The
 * overloads without a method code read it from the WCFMethodAttribute on the service method, found
 * two frames up the call stack. They must therefore be called directly from the attributed method.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using System.Diagnostics;
using System.Reflection;

namespace Common.wcf
{
    /// <summary>
    /// サーバサイドで発生した例外をクライアントに通知するためのメソッドを定義します。
    /// 通知方法は、FaultExceptionというSystem.ServiceModel名前空間のWCF用例外クラスを使用します。
    /// </summary>
    /// <remarks>
    /// サーバで例外が発生したとき、クライアント側と整合性がとれないと、SerializationExceptionが発生し、
    /// クライアントにエラーを通知できません。故に、System.Exceptionではなく、FaultExceptionも使用します
    /// 
    /// ErrorInfo fault = new ErrorInfo();
    /// fault.Code = "Hoge_100"
    /// fault.Message = "甲";
    /// throw new FaultException
    /// 
    /// ErrorInfo.createFaultでも良い。
    /// </remarks>
    [DataContract(Namespace = "wcf")]
    public class ErrorInfo
	{
		/// <summary>
		/// All three members are IsRequired, so a serialised fault that lacks any of them fails to
		/// deserialise.
		/// </summary>
		[DataMember(IsRequired=true)]
		public string Code;

	    [DataMember(IsRequired = true)]
	    public string Message;

        /// <summary>
        /// エラーが発生したメソッドのコード
        /// </summary>
        [DataMember(IsRequired = true)]
        public string MethodCode;


	    /// <summary>
        /// サーバ側でスローしたエラーが基本的な例外クラス以外を元に作られた場合に
        /// 起こりがちなシリアライゼーション失敗に備え使用します。
        /// エラー内容が把握できなくなるのでデバッグ時に使用するほうが良い
        /// </summary>
        /// <param name="ErrorCode">エラー箇所を特定するための一意なコード文字列</param>
        /// <param name="baseError"></param>
        /// <returns></returns>
        public static FaultException<Common.wcf.ErrorInfo> createFault(string ErrorCode, Exception baseError)
        {
            // FaultExceptionの入れ子はしない
            if (baseError is FaultException<ErrorInfo>)
            {
                // An exception that is already FaultException<ErrorInfo> is rethrown instead of
                // being wrapped again.
                throw baseError;
            }
            
            FaultException fe = baseError as FaultException;            // FaultExceptionの場合はここに入る
            ErrorInfo fault = new ErrorInfo();
            fault.Code = ErrorCode;
            String reason = null;

            if (fe == null)
            {
                // The message chains every inner message after an arrow line, so outer "A" with
                // inner "B" gives A, a newline, then -->B.
                StringBuilder sb = new StringBuilder(baseError.Message);
                Exception inError = baseError.InnerException;
                if (inError != null)
                {
                    do
                    {
                        sb.Append("\r\n-->");
                        sb.Append(inError.Message);
                        inError = inError.InnerException;
                    } while (inError != null);
                }
                fault.Message = sb.ToString();
                // The reason names the exception type and the throwing method taken from
                // TargetSite, in the form "Type: Class.Method".
                reason = baseError.GetType().Name + ": " + baseError.TargetSite.ReflectedType.Name + "." + baseError.TargetSite.Name;
            }
            else
            {
                // A plain FaultException keeps its own message and reason.
                fault.Message = fe.Message;
                reason = fe.Reason.ToString();
            }
            
            fault.MethodCode = getWCFMethodAttribute().Code;

            return new FaultException<ErrorInfo>(fault, reason);
        }

        /// <summary>
        /// サーバ側でcoreを呼び出し、例外を吐くようなことはここで処理します。
        /// </summary>
        /// <param name="ErrorCode">エラー箇所を特定するための一意なコード文字列</param>
        /// <param name="baseError"></param>
        /// <returns></returns>
        public static FaultException<Common.wcf.ErrorInfo> createFault(string MethodCode, string ErrorCode, string message)
        {
            ErrorInfo fault = new ErrorInfo();
            fault.Code = ErrorCode;
            fault.Message = message;
            fault.MethodCode = MethodCode;
            // The message doubles as the fault reason.
            String reason = message;

            return new FaultException<ErrorInfo>(fault, reason);
        }

        /// <summary>
        /// サーバ側でcoreを呼び出し、例外を吐くようなことはここで処理します。
        /// </summary>
        /// <param name="ErrorCode">エラー箇所を特定するための一意なコード文字列</param>
        /// <param name="baseError"></param>
        /// <returns></returns>
        public static FaultException<Common.wcf.ErrorInfo> createFault(string ErrorCode, string message)
        {
            return createFault(getWCFMethodAttribute().Code, ErrorCode, message);
        }

        /// <summary>
        /// メソッドのWCFMethod属性を返却。
        /// </summary>
        /// <returns></returns>
        private static WCFMethodAttribute getWCFMethodAttribute()
        {
            // Frame 0 is this method and frame 1 a createFault overload, so frame 2 is the method
            // that called createFault. Calling createFault through another helper would look up
            // that helper instead.
            MethodBase mb = new StackFrame(2).GetMethod();
            // The lookup includes inherited attributes, and a method without the attribute gets
            // InvalidOperationException naming that method.
            WCFMethodAttribute[] wmas = (WCFMethodAttribute[])mb.GetCustomAttributes(typeof(WCFMethodAttribute), true);
            if (wmas.Length == 0)
            {
                throw new InvalidOperationException("WCFMethod属性が指定されていません：" + mb.Name);
            }
            return wmas[0];
        }
	}
}
