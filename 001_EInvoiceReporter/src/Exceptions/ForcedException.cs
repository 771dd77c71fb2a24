/*
 * Two exception types: ForcedException carries only a message, and CommunicationException derives
 * from it without adding anything.
 */
using System;

namespace E_Invoice_Reporter.Exceptions
{
  class ForcedException : Exception
  {
    public ForcedException(string message) : base(message)
    {

    }
  }

  class CommunicationException : ForcedException
  {
    public CommunicationException(string message) : base(message)
    {

    }
  }
}
