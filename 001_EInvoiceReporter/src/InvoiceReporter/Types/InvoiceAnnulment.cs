/*
 * Builds the annulment document that AnnulmentOperation encodes: a root InvoiceAnnulment element
 * with a default namespace, filled with this object's properties by the shared serializer.
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;
using System;
using System.Security.Cryptography;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class InvoiceAnnulment : BaseType
    {
        public enum AnnulmentCodes
        {
            ERRATIC_DATA,
            ERRATIC_INVOICE_NUMBER,
            ERRATIC_INVOICE_ISSUE_DATE
        }

        public string AnnulmentReference { get; set; }
        [DateTimeSerialization]
        public DateTime AnnulmentTimestamp { get; set; }
        public AnnulmentCodes AnnulmentCode { get; set; }
        public string AnnulmentReason { get; set; }

        public override XmlObject GetXml()
        {
            XmlObject xml = new XmlObject("InvoiceAnnulment");

            xml.Attributes.Add(new XmlAttribute("xmlns", "http://schemas.nav.gov.hu/OSA/3.0/annul"));

            // Fills the new root directly rather than starting from base.GetXml, so the root name
            // and namespace set above are the ones emitted.
            XmlSerializer.LoadPropertiesToXml(this, xml, null);

            return xml;
        }
    }
}
