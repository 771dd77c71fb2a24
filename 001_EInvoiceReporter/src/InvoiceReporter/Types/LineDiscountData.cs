/*
 * Describes a discount on an invoice line: a free-text description, the discount value, and a rate
 * serialized with precision 4.
 */
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class LineDiscountData : BaseTypeSerialized
	{
		public string DiscountDescription { get; set; }
		[DecimalSerialization()]
		public decimal DiscountValue { get; set; }
		[DecimalSerialization(precision: 4)]
		public decimal DiscountRate { get; set; }
	}
}
