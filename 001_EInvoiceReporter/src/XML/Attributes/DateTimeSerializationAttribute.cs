/*
 * Converts to UTC, then writes millisecond precision with a trailing Z. A value of unspecified
 * kind is treated as local.
 */
using System;

namespace E_Invoice_Reporter.XML.Attributes
{
    public class DateTimeSerializationAttribute : Attribute
    {
        public string GetSerializedValue(DateTime? value)
        {
            if (value == null)
                return null;
            return value.Value.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'");
        }
    }
}
