/*
 * Represents JSON null: Parse accepts only "null", ignoring case and surrounding whitespace, and
 * otherwise throws JSONFormatException.
 */
using System;

namespace E_Invoice_Reporter.JSON
{
    /// <summary>
    /// JSON null érték osztálya
    /// </summary>
    public class JSONNull : JSONValue
    {
        internal static JSONNull Parse(string jsonString)
        {
            if (jsonString.Trim().ToLower() == "null")
                return new JSONNull();
            throw new JSONFormatException();
        }

        public override string ToString()
        {
            return "null";
        }
    }
}
