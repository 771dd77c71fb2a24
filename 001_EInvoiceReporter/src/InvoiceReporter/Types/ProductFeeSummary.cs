/*
 * Summarizes product fees for a REFUND or DEPOSIT operation, with a charge sum at precision 2,
 * payment evidence data, and the fee lines.
 */
using System.Collections.Generic;
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class ProductFeeSummary : BaseTypeSerialized
	{
		public enum Operations
        {
			REFUND, DEPOSIT
        }

		public Operations ProductFeeOperation { get; set; }

		[DecimalSerialization(precision: 2)]
		public decimal ProductChargeSum { get; set; }

		[ObjectSerialization()]
		public PaymentEvidenceDocumentData PaymentEvidenceDocumentData { get; set; }

		/// <summary>
		/// Each entry is serialized as an object under the name productFeeData, and the constructor
		/// starts the list empty.
		/// </summary>
		[EnumeratedObjectSerialization()]
		[PropertyNameSerialization("productFeeData")]
		public List<ProductFeeData> ProductFeeDatas { get; set; }

		public ProductFeeSummary()
		{
			ProductFeeDatas = new List<ProductFeeData>();
		}
	}
}
