/*
 * Wrapper that nests one Invoice, created by the constructor so it is non-null from construction.
 */
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class InvoiceMain : BaseTypeSerialized
    {
        public InvoiceMain()
        {
            Invoice = new Invoice();
        }

        [ObjectSerialization]
        public Invoice Invoice{ get; set; }
    }
}
