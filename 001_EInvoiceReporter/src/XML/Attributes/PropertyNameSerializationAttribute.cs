/*
 * Attribute that stores a name string passed to its constructor and exposes it as Name.
 */
using System;

namespace E_Invoice_Reporter.XML.Attributes
{
  public class PropertyNameSerializationAttribute:Attribute
  {
    public string Name { get; set; }

    public PropertyNameSerializationAttribute(string name)
    {
      this.Name = name;
    }
  }
}
