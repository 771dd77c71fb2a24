/*
 * Writes a date as yyyy-MM-dd. The quoted dashes keep the culture's date separator out of the
 * result.
 */
using System;

namespace E_Invoice_Reporter.XML.Attributes
{
    public class DateSerializationAttribute : Attribute
    {
        public string GetSerializedValue(DateTime? value)
        {
            if (value == null)
                return null;
            return value.Value.ToString("yyyy'-'MM'-'dd");
        }
    }
}
