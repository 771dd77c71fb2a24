/*
 * Two gross-amount holders, one per VAT rate and one per line. Each has a nullable amount and a
 * nullable HUF counterpart, and both are written with precision 2.
 */
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class VatRateGrossAmountData : BaseTypeSerialized
	{
		[DecimalSerialization(precision: 2)]
		public decimal? VatRateGrossAmountNormal { get; set; }
		[DecimalSerialization(precision: 2)]
		public decimal? VatRateGrossAmountNormalHUF { get; set; }
	}

	class LineGrossAmountData : BaseTypeSerialized
	{
		[DecimalSerialization(precision: 2)]
		public decimal? LineGrossAmountNormal { get; set; }
		[DecimalSerialization(precision: 2)]
		public decimal? LineGrossAmountNormalHUF { get; set; }
	}
}
