/*
 * Pairs a root XmlValue with the UTF-8 declaration that ToString and WriteTo put in front of it.
 * Parse drops a leading "<?" declaration, cut at its first '>', and passes the rest to
 * XmlValue.Parse.
 */
using E_Invoice_Reporter;
using System;
using System.IO;

namespace E_Invoice_Reporter.XML
{
    public class XmlDocument
    {
        public XmlValue Object { get; set; }
        public static XmlDocument Parse(string data)
        {
            data = data.Trim();
            if (data.StartsWith("<?"))
                data = data.Substring(data.IndexOf(">") + 1).Trim();
            return new XmlDocument
            {
                Object = XmlValue.Parse(data)
            };
            
        }

        public override string ToString()
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + Object?.ToString();
        }

        public void WriteTo(StringWriter writer, string indenter="  ")
        {
            writer.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            Object?.WriteTo(writer, indenter);
        }


    }
}
