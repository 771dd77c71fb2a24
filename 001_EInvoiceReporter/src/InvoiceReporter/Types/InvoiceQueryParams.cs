/*
 * Query parameter wrapper holding the mandatory parameter block, created in the constructor so it
 * starts non-null.
 */
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class InvoiceQueryParams : BaseTypeSerialized
    {
        [ObjectSerialization]
        public MandatoryQueryParams MandatoryQueryParams { get; set; }

        public InvoiceQueryParams()
        {
            MandatoryQueryParams = new MandatoryQueryParams();
        }
    }
}
