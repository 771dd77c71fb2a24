/*
 * Data of a payment evidence document and its obligated party. The constructor creates the tax
 * number so it is not null on a new instance, while ObligatedAddress stays null until assigned.
 */
using System;
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class PaymentEvidenceDocumentData : BaseTypeSerialized
	{
		public string EvidenceDocumentNo { get; set; }
		[DateSerialization()]
		public DateTime EvidenceDocumentDate { get; set; }
		public string ObligatedName { get; set; }
		[ObjectSerialization()]
		public Address ObligatedAddress { get; set; }
		[ObjectSerialization()]
		public TaxNumber ObligatedTaxNumber { get; set; }

		public PaymentEvidenceDocumentData()
		{
			ObligatedTaxNumber = new TaxNumber();
		}
	}
}
