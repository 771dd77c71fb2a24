/*
 * A string list that serializes itself: each entry becomes one ekarId element under a new unnamed
 * XML object, in list order.
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;
using System.Collections.Generic;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class EkarIds : List<string>, IXmlSerializable
    {
        public XmlObject GetXml()
        {
            XmlObject xml = new XmlObject();

            // An empty list yields an object with no children.
            this.ForEach(x => xml.Add(new XmlString("ekarId", x)));

            return xml;
        }

        public void RestoreFromXml(XmlObject xml)
        {
        }
    }
}
