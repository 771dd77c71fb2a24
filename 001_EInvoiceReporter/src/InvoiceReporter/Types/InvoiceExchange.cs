/*
 * Same parts as Invoice, but there is no constructor that creates them, so every nested part
 * starts null.
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;
using System.Collections.Generic;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class InvoiceExchange : BaseTypeSerialized
    {
        [ObjectSerialization]
        public InvoiceReference InvoiceReference { get; set; }
        [ObjectSerialization]
        public InvoiceHead InvoiceHead { get; set; }
        [ObjectSerialization]
        public InvoiceLines InvoiceLines { get; set; }
        [EnumeratedObjectSerialization]
        [PropertyNameSerialization("productFeeSummary")]
        public List<ProductFeeSummary> ProductFeeSummaries { get; set; }
        [ObjectSerialization]
        public InvoiceSummary InvoiceSummary { get; set; }
    }
}
