/*
 * Leaf element holding text. Serialize writes the escaped text between the tags on one line.
 * ToString returns the raw Value, whereas XmlObject's ToString returns markup.
 */
using E_Invoice_Reporter.XML.Attributes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;

namespace E_Invoice_Reporter.XML
{
    public class XmlString: XmlValue
    {       

        public XmlString()
        {
        }

        public XmlString(string name, string content, List<XmlAttribute> attr) {
            Name = name;
            Value = content;
            Attributes = attr;
        }

        public XmlString(string name, string content)
        {
            Name = name;
            Value = content;
        }

        public string Value { get; set; }

        public override string Serialize()
        {
            return OpenTag+EscapeXml(this.Value)+CloseTag;
        }

        /// <summary>
        /// '&amp;' is replaced first so that entities added afterwards are not escaped again:
        /// "a&lt;b&amp;c" becomes "a&amp;lt;b&amp;amp;c". A null Value makes Replace throw.
        /// </summary>
        public static string EscapeXml(string value)
        {
            return value.Replace("&", "&amp;")
                .Replace("<", "&lt;")
                .Replace(">", "&gt;")
                .Replace("'", "&apos;")
                .Replace("\"", "&quot;");
        }

        public override string ToString()
        {
            return Value;
        }

        public override void WriteTo(StringWriter writer, string indenter="  ", int indentpos=0)
        {
            for (int i = 0; i < indentpos; i++)
                writer.Write(indenter);
            writer.WriteLine(this.Serialize());
        }
    }
}
