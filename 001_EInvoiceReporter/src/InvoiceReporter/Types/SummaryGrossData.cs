/*
 * Invoice gross total and its HUF counterpart, both written with the serializer's default decimal
 * handling.
 */
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class SummaryGrossData : BaseTypeSerialized
	{
		[DecimalSerialization()]
		public decimal InvoiceGrossAmount { get; set; }
		[DecimalSerialization()]
		public decimal InvoiceGrossAmountHUF { get; set; }
	}
}
