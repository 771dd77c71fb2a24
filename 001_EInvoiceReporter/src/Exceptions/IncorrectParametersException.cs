/*
 * Exception for bad parameters, with the three usual constructors: no arguments, a message, or a
 * message plus the inner exception it wraps.
 */
using System;

namespace E_Invoice_Reporter.Exceptions
{
    class IncorrectParametersException : Exception
    {
        public IncorrectParametersException()
        {
        }

        public IncorrectParametersException(string message)
            : base(message)
        {
        }

        public IncorrectParametersException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
