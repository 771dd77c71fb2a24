using System;

namespace E_Invoice_Reporter.XML.Attributes
{
    public class DecimalSerializationAttribute : Attribute
    {
        public int FractionDigits { get; set; }
        /// <summary>
        /// With no argument it gives 2 fraction digits, the form of the money amounts.
        /// </summary>
        public DecimalSerializationAttribute(int precision = 2)
        {
            this.FractionDigits = precision;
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
