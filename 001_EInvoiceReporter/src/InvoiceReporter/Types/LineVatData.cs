/*
 * VAT amount holders at VAT-rate level and at line level. Each amount and its HUF counterpart is
 * nullable, so either can be left null.
 */
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class VatRateVatData : BaseTypeSerialized
	{
		[DecimalSerialization()]
		public decimal? VatRateVatAmount { get; set; }
		[DecimalSerialization()]
		public decimal? VatRateVatAmountHUF { get; set; }
	}

	class LineVatData : BaseTypeSerialized
	{
		[DecimalSerialization()]
		public decimal? LineVatAmount { get; set; }
		[DecimalSerialization()]
		public decimal? LineVatAmountHUF { get; set; }
	}
}
