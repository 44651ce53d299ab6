namespace Common
{
    using System;

    /// <summary>
    /// Groupが見つからなかった場合モジュール内で出すException。
    /// </summary>
    public class GroupNotFoundException : Exception
    {
        /// <summary>
        /// Constructor without inner exception.
        /// </summary>
        public GroupNotFoundException(string message)
            : base(message)
        {
            
        }

        /// <summary>
        /// Constructor with inner exception.
        /// </summary>
        public GroupNotFoundException(string message, Exception exception)
            : base(message, exception)
        {

        }
    }
}
