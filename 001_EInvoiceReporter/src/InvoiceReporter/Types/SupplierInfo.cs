/*
 * Supplier data for an invoice: tax numbers, community VAT number, name, address, bank account,
 * exemption flag and excise license. The tax numbers and address are serialized as objects.
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    internal class SupplierInfo : BaseTypeSerialized
    {
        [ObjectSerialization]
        public TaxNumber SupplierTaxNumber { get; set; }
        [ObjectSerialization]
        public TaxNumber GroupMemberTaxNumber { get; set; }
        public string CommunityVatNumber { get; set; }
        public string SupplierName { get; set; }
        [ObjectSerialization]
        public Address SupplierAddress { get; set; }
        public string SupplierBankAcountNumber { get; set; }
        public bool IndividualExemption { get; set; }
        public string ExciseLicenseNum { get; set; }

        /// <summary>
        /// Only SupplierTaxNumber is created here, as an empty TaxNumber. GroupMemberTaxNumber and
        /// SupplierAddress stay null, and IndividualExemption starts false.
        /// </summary>
        public SupplierInfo()
        {
            SupplierTaxNumber = new TaxNumber();
        }
    }
}
