/*
 * Groups the supplier, customer, fiscal representative and detail blocks of an invoice, each
 * nested by the base serializer.
 */
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class InvoiceHead : BaseTypeSerialized
    {
        [ObjectSerialization]
        public SupplierInfo SupplierInfo { get; set; }
        [ObjectSerialization]
        public CustomerInfo CustomerInfo { get; set; }
        [ObjectSerialization]
        public FiscalRepresentativeInfo FiscalRepresentativeInfo { get; set; }
        [ObjectSerialization]
        public InvoiceDetail InvoiceDetail { get; set; }

        public InvoiceHead()
        {
            // Supplier and detail start non-null, while customer and fiscal representative stay
            // null until assigned.
            SupplierInfo = new SupplierInfo();
            InvoiceDetail = new InvoiceDetail();
        }
    }
}
