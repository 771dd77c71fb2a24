/*
 * Holds the fiscal representative's tax number, name, address and bank account for the invoice
 * head, serialized by the shared base class.
 */
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class FiscalRepresentativeInfo : BaseTypeSerialized
    {
        [ObjectSerialization]
        public TaxNumber FiscalRepresentativeTaxNumber { get; set; }
        public string FiscalRepresentativeName { get; set; }
        [ObjectSerialization]
        public Address FiscalRepresentativeAddress { get; set; }
        public string FiscalRepresentativeBankAcountNumber { get; set; }

        public FiscalRepresentativeInfo()
        {
            // Only the tax number is created up front, and the address stays null until it is set.
            FiscalRepresentativeTaxNumber = new TaxNumber();
        }
    }
}
