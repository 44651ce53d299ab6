/*
 * Marks a service method with the method code that ErrorInfo reads from the call stack to fill
 * MethodCode in faults. Only one can be applied per method, and overriding methods inherit it.
 */
using System;

namespace Common.wcf
{
    /// <remarks>
    /// この属性はMethodAttributeを継承して作ろうとしたけど、エラー情報等をサーバ側からクライアント側にうまく伝えられない仕様だったので、
    /// WCF定義の属性クラスに変更した。
    /// ErrorInfoクラスにも説明があります。
    /// </remarks>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class WCFMethodAttribute : Attribute
    {
        // ※読み取り専用属性の時はJsonをデシリアライズできないから。
        /// <summary>
        /// メソッドコード
        /// </summary>
        public string Code;

        /// <param name="code">メソッドコード</param>
        public WCFMethodAttribute(string code)
        {
            this.Code = code;
        }
    }
}
