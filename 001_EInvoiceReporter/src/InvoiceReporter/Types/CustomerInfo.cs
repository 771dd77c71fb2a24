/*
 * Holds the buyer block of the invoice head. GetXml hands the work to the base serializer, but
 * first nulls the identifying fields when the buyer is a private person.
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class CustomerInfo : BaseTypeSerialized
    {
        public enum VatStatus
        {
            DOMESTIC,
            OTHER,
            PRIVATE_PERSON
        }

        public VatStatus CustomerVatStatus { get; set; }
        [ObjectSerialization]
        public CustomerVatData CustomerVatData { get; set; }
        public string CommunityVatNumber { get; set; }
        public string ThirdStateTaxId { get; set; }
        public string CustomerName { get; set; }
        [ObjectSerialization]
        public Address CustomerAddress { get; set; }
        public string CustomerBankAcountNumber { get; set; }

        public override XmlObject GetXml()
        {
            // The fields are cleared on this object itself, so a later call with another status
            // still finds them null; the two tax-number strings are kept.
            if (CustomerVatStatus == VatStatus.PRIVATE_PERSON)
            {
                CustomerVatData = null;
                CustomerName = null;
                CustomerAddress = null;
                CustomerBankAcountNumber = null;
            }

            XmlObject xml = base.GetXml();

            return xml;
        }
    }
}
