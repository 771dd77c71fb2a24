/*
 * Top-level invoice document that InvoiceOperation turns into Base64: number, issue date,
 * completeness flag and nested InvoiceMain. GetXml takes the base output, adds namespace and
 * schema declarations to the root, renames it InvoiceData and loads the properties into it.
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;
using System;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class InvoiceData : BaseType
    {
        public string InvoiceNumber { get; set; }
        [DateSerialization]
        public DateTime InvoiceIssueDate { get; set; }
        [BoolSerialization]
        public bool CompletenessIndicator { get; set; }
        [ObjectSerialization]
        public InvoiceMain InvoiceMain { get; set; }
        [NoSerialization]
        public bool IsStorno { get; internal set; }

        public InvoiceData()
        {
            InvoiceMain = new InvoiceMain();
        }

        public override XmlObject GetXml()
        {
            XmlObject xml = base.GetXml();
            xml.Attributes.Add(new XmlAttribute("xmlns", "http://schemas.nav.gov.hu/OSA/3.0/data"));
            xml.Attributes.Add(new XmlAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
            xml.Attributes.Add(new XmlAttribute("xsi:schemaLocation", "http://schemas.nav.gov.hu/OSA/3.0/data invoiceData.xsd"));
            xml.Attributes.Add(new XmlAttribute("xmlns:common", "http://schemas.nav.gov.hu/NTCA/1.0/common"));
            xml.Attributes.Add(new XmlAttribute("xmlns:base", "http://schemas.nav.gov.hu/OSA/3.0/base"));
            // The result of ChangeName is filled but xml itself is returned, so this relies on
            // ChangeName renaming and returning the same object.
            XmlSerializer.LoadPropertiesToXml(this, xml.ChangeName("InvoiceData"), null);

            return xml;
        }
    }

}
