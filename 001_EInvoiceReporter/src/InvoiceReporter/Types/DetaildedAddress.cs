/*
 * Address with itemised parts such as country, postal code, street, floor and door, tagged with
 * the base namespace prefix. GetXml wraps whatever the inherited GetXml returns in a new element
 * named address.
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    [NamespaceSerialization("base")]
    class DetaildedAddress : Address
    {
        public string CountryCode { get; set; }
        public string Region { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string StreetName { get; set; }
        public string PublicPlaceCategory { get; set; }
        public string Number { get; set; }
        public string Building { get; set; }
        public string Staircase { get; set; }
        public string Floor { get; set; }
        public string Door { get; set; }
        public string LotNumber { get; set; }

        public override XmlObject GetXml()
        {
            // A fresh wrapper is built on each call, and the inherited result is attached to it
            // through AddChain.
            return new XmlObject("address").AddChain(base.GetXml());
        }
    }
}
