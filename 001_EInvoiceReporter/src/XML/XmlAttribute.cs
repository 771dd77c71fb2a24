/*
 * Holds one key="value" pair of an opening tag. ToString adds a leading space so pairs join
 * directly after the tag name. Parse strips the value's outer quotes, so x="1" gives key x and
 * value 1.
 */
using System;

namespace E_Invoice_Reporter.XML
{
    public class XmlAttribute
    {


        public string Key { get; set; }
        public string Value { get; set; }


        public XmlAttribute(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public override string ToString()
        {
            return " "+Key + "=\""+Value + "\"";
        }

        public static XmlAttribute Parse(string attr)
        {
            attr = attr.Trim();
            string k = attr.Split('=')[0].Trim();
            string v = attr.Split('=')[1].Trim();
            v = v.Substring(1, v.Length - 2);
            return new XmlAttribute(k, v);
        }
    }
}
