/*
 * Abstract base for transport means, where each subclass supplies its element name through
 * GetName.
 */
using E_Invoice_Reporter.XML;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    internal abstract class TransportMeanData : BaseTypeSerialized
    {
        public abstract string GetName();
    }
}
