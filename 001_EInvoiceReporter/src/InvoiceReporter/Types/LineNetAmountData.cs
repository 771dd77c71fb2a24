/*
 * Serializable line data: a line-number reference whose operation is CREATE or MODIFY, and a net
 * amount plus its HUF counterpart at VAT-rate level and at line level.
 */
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class LineModificationReference : BaseTypeSerialized
	{
		public enum LineOperations
        {
			CREATE, MODIFY
        }

		[IntSerialization()]
		public int LineNumberReference { get; set; }
		public LineOperations LineOperation { get; set; }
	}

	class VatRateNetAmountData : BaseTypeSerialized
	{
		[DecimalSerialization()]
		public decimal VatRateNetAmount { get; set; }
		[DecimalSerialization()]
		public decimal VatRateNetAmountHUF { get; set; }
	}

	class LineNetAmountData : BaseTypeSerialized
	{
		[DecimalSerialization()]
		public decimal LineNetAmount { get; set; }
		[DecimalSerialization()]
		public decimal LineNetAmountHUF { get; set; }
	}
}
