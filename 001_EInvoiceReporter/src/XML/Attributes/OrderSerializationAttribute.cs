/*
 * Attribute that stores an integer order value passed to its constructor.
 */
using System;

namespace E_Invoice_Reporter.XML.Attributes
{
  public class OrderSerializationAttribute:Attribute
  {
    public int Order { get; set; }

    public OrderSerializationAttribute(int order)
    {
      this.Order = order;
    }

  }
}
