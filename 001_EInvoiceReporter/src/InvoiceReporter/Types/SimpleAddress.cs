/*
 * Address with country, region, postal code, city and extra detail fields. Its XML is the base
 * class output placed inside an "address" element.
 */
using E_Invoice_Reporter.XML;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    internal class SimpleAddress : Address
    {
        public string CountryCode { get; set; }
        public string Region { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string AdditionalAddressDetail { get; set; }

        public override XmlObject GetXml()
        {
            // Creates a new "address" element and attaches the base class XML to it through
            // AddChain.
            return new XmlObject("address").AddChain(base.GetXml());
        }
    }
}
