/*
 * One product fee line: a pre-created product code, a quantity with precision 6, its measuring
 * unit, and a rate and an amount using the serializer's default decimal handling.
 */
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class ProductFeeData : BaseTypeSerialized
	{
		[ObjectSerialization()]
		public ProductCode ProductFeeCode { get; set; }

		[DecimalSerialization(precision: 6)]
		public decimal ProductFeeQuantity { get; set; }

		public string ProductFeeMeasuringUnit { get; set; }

		[DecimalSerialization()]
		public decimal ProductFeeRate { get; set; }

		[DecimalSerialization()]
		public decimal ProductFeeAmount { get; set; }

		public ProductFeeData()
		{
			ProductFeeCode = new ProductCode();
		}
	}
}
