/*
 * Holds a taxpayer's address as string fields, from country code and postal code down to building,
 * staircase, floor and door. TaxPayerData fills it through RestoreFromXml.
 */
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    internal class TaxpayerAddress : BaseTypeSerialized
    {
        public string CountryCode { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string StreetName { get; set; }
        public string PublicPlaceCategory { get; set; }
        public string Number { get; set; }
        public string Building { get; set; }
        public string StairCase { get; set; }
        public string Floor { get; set; }
        public string Door { get; set; }
    }
}
