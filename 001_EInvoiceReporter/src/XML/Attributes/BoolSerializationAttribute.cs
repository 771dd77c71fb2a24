/*
 * Writes a bool as lowercase "true" or "false". A null value gives null, so no element is written.
 */
using System;

namespace E_Invoice_Reporter.XML.Attributes
{
    public class BoolSerializationAttribute : Attribute
    {
        public string GetSerializedValue(bool? value)
        {
            if (value == null)
                return null;
            return value.Value.ToString().ToLower();
        }
    }
}
