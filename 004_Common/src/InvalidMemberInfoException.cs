namespace Common
{
    using System;

    /// <summary>
    /// Memberに不正な値が渡された場合のException。
    /// </summary>
    public class InvalidMemberInfoException : Exception
    {
        /// <summary>
        /// Constructor without inner exception.
        /// </summary>
        public InvalidMemberInfoException(String message)
            : base(message)
        {            
        }

        /// <summary>
        /// Constructor with inner exception.
        /// </summary>
        public InvalidMemberInfoException(string message, Exception exception)
            : base(message, exception)
        {            
        }
    }
}
