/*
 * Groups the rate, net, VAT and gross amount parts of one VAT rate summary. All four properties
 * carry ObjectSerialization, so each is serialized as an object.
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    internal class SummaryByVatRate : BaseTypeSerialized
    {
        [ObjectSerialization]
        public VatRate VatRate { get; set; }

        [ObjectSerialization]
        public VatRateNetAmountData VatRateNetData { get; set; }

        [ObjectSerialization]
        public VatRateVatData VatRateVatData { get; set; }

        [ObjectSerialization]
        public VatRateGrossAmountData VatRateGrossData { get; set; }

        /// <summary>
        /// Creates the rate, net and VAT parts but not VatRateGrossData, which stays null until a
        /// caller sets it.
        /// </summary>
        public SummaryByVatRate()
        {
            VatRate = new VatRate();
            VatRateNetData = new VatRateNetAmountData();
            VatRateVatData = new VatRateVatData();
        }
    }
}
