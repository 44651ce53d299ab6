namespace Common
{
    using System;

    /// <summary>
    /// メンバ削除において、メンバが見つからなかった場合のException。
    /// </summary>
    public class MemberNotFoundException : Exception
    {
        /// <summary>
        /// Constructor with inner exception.
        /// </summary>
        public MemberNotFoundException(string message, Exception exception) : base(message, exception)
        {            
        }
    }
}
