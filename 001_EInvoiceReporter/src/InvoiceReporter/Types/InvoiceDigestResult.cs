/*
 * One page of digest results: the current page number, the available page count and the digest
 * entries, named invoiceDigest.
 */
using E_Invoice_Reporter.XML.Attributes;
using System.Collections.Generic;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class InvoiceDigestResult : BaseTypeSerialized
    {
        public int CurrentPage { get; set; }
        public int AvailablePage { get; set; }
        [PropertyNameSerialization("invoiceDigest")]
        [EnumeratedObjectSerialization]
        public List<InvoiceDigest> InvoiceDigests { get; set; }

        public InvoiceDigestResult()
        {
            // Starts empty, not null.
            InvoiceDigests = new List<InvoiceDigest>();
        }
    }
}
