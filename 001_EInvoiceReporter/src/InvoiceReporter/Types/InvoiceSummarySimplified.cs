/*
 * Models the simplified invoice summary. GetXml first builds the base summary XML, then uses
 * AddChain to append a child named summarySimplified that is filled from this object's own
 * properties, including the Items list.
 */
using E_Invoice_Reporter;
using E_Invoice_Reporter.InvoiceReporter.Types;
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;
using System.Collections.Generic;
using System.Windows.Forms;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class InvoiceSummarySimplified : InvoiceSummary
	{
		public List<InvoiceSummarySimplifiedLine> Items { get; set; }

		public InvoiceSummarySimplified()
		{
			Items = new List<InvoiceSummarySimplifiedLine>();
		}

		public override XmlObject GetXml()
		{
			return base.GetXml().AddChain(XmlSerializer.LoadPropertiesToXml(this, new XmlObject().ChangeName("summarySimplified")));
		}
	}

	class InvoiceSummarySimplifiedLine : BaseTypeSerialized
	{
		/// <summary>
		/// VAT content is written with precision 4, and both gross amounts use precision 2.
		/// </summary>
		[DecimalSerialization(precision: 4)]
		public decimal VatContent { get; set; }
		[DecimalSerialization(precision: 2)]
		public decimal VatContentGrossAmount { get; set; }
		[DecimalSerialization(precision: 2)]
		public decimal VatContentGrossAmountHUF { get; set; }
	}
}
