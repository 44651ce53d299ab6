namespace Common
{
    using System;

    /// <summary>
    /// メンバ登録において、メンバが既に登録されていた場合のException。
    /// </summary>
    public class MemberAlreadyExistException : Exception
    {
        /// <summary>
        /// Constructor with inner exception.
        /// </summary>
        public MemberAlreadyExistException(string message, Exception exception) : base(message, exception)
        {            
        }
    }
}
