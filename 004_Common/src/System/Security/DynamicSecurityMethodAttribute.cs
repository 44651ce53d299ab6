/*
 * Declares an internal marker attribute for methods, usable several times on one method and not
 * inherited.
 */
using System;

namespace System.Security
{
    [global::System.AttributeUsage(global::System.AttributeTargets.Method, AllowMultiple=true, Inherited=false)]
    sealed class DynamicSecurityMethodAttribute : Attribute
    {
        /// <summary>コンストラクタです。</summary>
        public DynamicSecurityMethodAttribute(){
        }
    }
}
