/*
 * Body of one invoice: reference, head, lines, product-fee summaries and totals, each nested
 * through the base serializer. The constructor prepares every part except InvoiceReference, which
 * stays null until a caller sets it.
 */
using E_Invoice_Reporter.XML.Attributes;
using System.Collections.Generic;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class Invoice : BaseTypeSerialized
    {
        [ObjectSerialization]
        public InvoiceReference InvoiceReference { get; set; }

        [ObjectSerialization]
        public InvoiceHead InvoiceHead { get; set; }

        [ObjectSerialization]
        public InvoiceLines InvoiceLines { get; set; }

        [EnumeratedObjectSerialization]
        [PropertyNameSerialization("productFeeData")]
        public List<ProductFeeSummary> ProductFeeSummaries { get; set; }

        [ObjectSerialization]
        public InvoiceSummary InvoiceSummary { get; set; }

        public Invoice()
        {
            InvoiceHead = new InvoiceHead();
            InvoiceLines = new InvoiceLines();
            ProductFeeSummaries = new List<ProductFeeSummary>();
            // Defaults to the normal summary variant, and another InvoiceSummary subclass can be
            // assigned instead.
            InvoiceSummary = new InvoiceSummaryNormal();
        }
    }

}
