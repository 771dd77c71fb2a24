/*
 * Empty type, so all its behaviour comes from BaseTypeSerialized.
 */
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class InvoiceQuery : BaseTypeSerialized
    {
    }
}
