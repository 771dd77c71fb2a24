/*
 * Product fee takeover data: a reason chosen from a fixed enum whose names begin with an
 * underscore, and an optional amount at precision 2.
 */
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class ProductFeeTakeoverData : BaseTypeSerialized
	{
		public enum TakeoverReasons { _01, _02aa, _02_ab, _02_b, _02_c, _02_d, _02_ea, _02_eb, _02_fa, _02_fb, _02_ga, _02_gb }

		public TakeoverReasons TakeoverReason { get; set; }

		[DecimalSerialization(precision:2)]
		public decimal? TakeoverAmount { get; set; }
	}
}
