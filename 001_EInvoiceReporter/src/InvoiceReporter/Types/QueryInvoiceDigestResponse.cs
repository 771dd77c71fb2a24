/*
 * Parses a queryInvoiceDigest reply. InvoiceDigestResult is set only when invoiceDigestResult is
 * an XML object, and otherwise stays null.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;
using E_Invoice_Reporter.XML;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class QueryInvoiceDigestResponse : BasicResponse
	{


		public InvoiceDigestResult InvoiceDigestResult { get; set; }



		public override void RestoreFromXml(XmlObject xml)
		{
			base.RestoreFromXml(xml);
			if(xml["invoiceDigestResult"] is XmlObject)
			{
				InvoiceDigestResult = new InvoiceDigestResult();
				InvoiceDigestResult.RestoreFromXml((XmlObject)xml["invoiceDigestResult"]);
			}
		}
	}

}
