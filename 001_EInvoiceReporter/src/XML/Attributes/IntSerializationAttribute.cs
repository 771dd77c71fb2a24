/*
 * Writes an int with its ToString form. A null value gives null, so the element is left out.
 */
using System;

namespace E_Invoice_Reporter.XML.Attributes
{
    public class IntSerializationAttribute : Attribute
    {
        public string GetSerializedValue(int? value)
        {
            if (value == null)
                return null;
            return value.Value.ToString();
        }
    }
}
