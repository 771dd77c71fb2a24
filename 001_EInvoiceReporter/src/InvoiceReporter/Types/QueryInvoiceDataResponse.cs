/*
 * Parses a queryInvoiceData reply. InvoiceDataResult is created only when invoiceDataResult is an
 * XML object, so callers must handle a null result.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;
using E_Invoice_Reporter.XML;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class QueryInvoiceDataResponse : BasicResponse
	{


        public InvoiceDataResult InvoiceDataResult { get; set; }
	

		public override void RestoreFromXml(XmlObject xml)
		{
			base.RestoreFromXml(xml);


			if (xml["invoiceDataResult"] is XmlObject)
			{
				InvoiceDataResult = new InvoiceDataResult();
				InvoiceDataResult.RestoreFromXml((XmlObject)xml["invoiceDataResult"]);
			}
		}
	}

}
