/*
 * Product fee clause holding takeover data and a customer declaration. Only the declaration is
 * pre-created, so ProductFeeTakeoverData is null until set.
 */
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class ProductFeeClause : BaseTypeSerialized
	{
		[ObjectSerialization()]
		public ProductFeeTakeoverData ProductFeeTakeoverData { get; set; }


		[ObjectSerialization()]
		public CustomerDeclaration CustomerDeclaration { get; set; }


		public ProductFeeClause()
		{
			CustomerDeclaration = new CustomerDeclaration();
		}
	}
}
