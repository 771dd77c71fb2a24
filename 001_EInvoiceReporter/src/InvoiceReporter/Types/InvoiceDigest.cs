/*
 * Flat summary row for one invoice, held in InvoiceDigestResult: identifiers, supplier and
 * customer data, payment and delivery details, amounts, and modification references. Every
 * value-type property is nullable, so an unset amount, index or date stays distinct from zero or a
 * default date, and no property carries a serialization attribute.
 */
using E_Invoice_Reporter.XML.Attributes;
using System;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class InvoiceDigest : BaseTypeSerialized
    {
        public string InvoiceNumber { get; set; }
        public int? BatchIndex { get; set; }
        public string InvoiceOperation { get; set; }
        public DateTime? InvoiceIssueDate { get; set; }
        public string SupplierTaxNumber { get; set; }
        public string SupplierGroupTaxNumner { get; set; }
        public string SupplierName { get; set; }
        public string CustomerTaxNumber { get; set; }
        public string CustomerGroupTaxNumber { get; set; }
        public string CustomerName { get; set; }
        public string PaymentMethod { get; set; }
        public DateTime? PaymentDate { get; set; }
        public string InvoiceApperanace { get; set; }
        public string Source { get; set; }
        public DateTime? InvoiceDeliveryDate { get; set; }
        public string Currency { get; set; }
        public decimal? InvoiceNetAmount { get; set; }
        /// <summary>
        /// The HUF fields hold the amounts in forint alongside the invoice-currency values above.
        /// </summary>
        public decimal? InvoiceNetAmountHUF { get; set; }
        public decimal? InvoiceVatAmount { get; set; }
        public decimal? InvoiceVatAmountHUF { get; set; }
        public string TransactionId { get; set; }
        public int? Index { get; set; }
        public string OriginalInvoiceNumber { get; set; }
        public int? ModificationIndex { get; set; }
        public DateTime? InsDate { get; set; }
    }
}
