/*
 * Exception whose only constructor requires a message for the base.
 */
using System;

namespace E_Invoice_Reporter.Exceptions
{
    public class NoException : Exception
    {
        public NoException(string message) : base(message)
        {
        }
    }
}
