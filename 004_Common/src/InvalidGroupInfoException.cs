namespace Common
{
    using System;

    /// <summary>
    /// Groupに不正な値が渡された場合のException。
    /// </summary>
    public class InvalidGroupInfoException : Exception
    {
        /// <summary>
        /// Constructor without inner exception.
        /// </summary>
        public InvalidGroupInfoException(String message) : base(message)
        {
        }

        /// <summary>
        /// Constructor with inner exception.
        /// </summary>
        public InvalidGroupInfoException(string message, Exception exception) : base(message, exception) 
        {
        }
    }
}
