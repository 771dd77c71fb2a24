using System;

namespace E_Invoice_Reporter.XML.Attributes
{
    public class DecimalSerializationAttribute : Attribute
    {
        public int FractionDigits { get; set; }
        public DecimalSerializationAttribute(int fractionDigits)
        {
            this.FractionDigits = fractionDigits;
        }

        public string GetSerializedValue(decimal? value)
        {
            if (value == null)
                return null;
            // Example: 12.5 with 2 digits gives "12.50"; Replace turns a comma decimal separator
            // into a dot.
            return value.Value.ToString("F" + this.FractionDigits).Replace(',', '.');
        }
    }
}
