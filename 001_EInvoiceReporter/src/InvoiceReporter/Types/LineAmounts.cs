/*
 * Holds the per-line amount blocks of an invoice line. Each concrete class supplies, through
 * GetName, the element name under which its serialized properties are placed, so a caller can name
 * the block without knowing its type.
 */
using E_Invoice_Reporter.XML.Attributes;
using System;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	abstract class LineAmounts : BaseTypeSerialized
	{
		public abstract string GetName();
	}

	class LineAmountsNormal : LineAmounts
	{
		[ObjectSerialization()]
		public LineNetAmountData LineNetAmountData { get; set; }
		[ObjectSerialization()]
		public VatRate LineVatRate { get; set; }
		[ObjectSerialization()]
		public LineVatData LineVatData { get; set; }
		[ObjectSerialization()]
		public LineGrossAmountData LineGrossAmountData { get; set; }

		/// <summary>
		/// Creating the VAT rate here means it is not null on a new instance. The net, VAT and
		/// gross data stay null until they are assigned.
		/// </summary>
		public LineAmountsNormal()
		{
			this.LineVatRate = new VatRate();
		}

		public override string GetName()
		{
			return "lineAmountsNormal";
		}
	}

	class LineAmountsSimplified : LineAmounts
	{
		public LineAmountsSimplified()
		{
			throw new NotImplementedException("Hogy ezt használhatsd javítsd a számlasorban a lineamounts elnevezési rögzítést!!");
		}

		[DecimalSerialization(precision: 4)]
		public decimal? LineVatContent { get; set; }
		[DecimalSerialization(precision: 2)]
		public decimal LineGrossAmountSimplified { get; set; }
		[DecimalSerialization(precision: 2)]
		public decimal LineGrossAmountSimplifiedHUH { get; set; }

		public override string GetName()
		{
			return "lineAmountsSimplified";
		}

	}
}
