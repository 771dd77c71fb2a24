/*
 * Parses a transaction status reply into per-invoice processing results. If processingResults is
 * not an XML object, the cast yields null and the list stays empty. ToString appends each result
 * after the base text on tab-indented lines.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;
using E_Invoice_Reporter.XML;
using System.Linq;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class QueryTransactionStatusResponse: BasicResponse
	{

		public ProcessingResultList ProcessingResults { get; set; }

		public QueryTransactionStatusResponse()
		{
		
			this.ProcessingResults = new ProcessingResultList();
		}

		public override void RestoreFromXml(XmlObject xml)
		{
			base.RestoreFromXml(xml);
			this.ProcessingResults.RestoreFromXml(xml["processingResults"] as XmlObject);
		}
		public override string ToString()
		{
			return base.ToString() + "\n\t" + string.Join("\n\t", ProcessingResults.Select(x => x.ToString()).ToArray());
		}
	}
}
