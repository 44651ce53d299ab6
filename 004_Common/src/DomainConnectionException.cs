/*
 * Exception raised when a domain server cannot be reached.
 */
namespace Common
{
    using System;

    public class DomainConnectionException : Exception
    {
        public DomainConnectionException(string message, Exception exception) : base(message, exception)
        {
        }
    }
}
