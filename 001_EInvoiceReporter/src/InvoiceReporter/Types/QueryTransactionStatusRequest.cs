/*
 * Asks for a transaction's status. The property serializer emits TransactionId and
 * ReturnOriginalRequest under a QueryTransactionStatusRequest root, and SendRequest signs, posts
 * to queryTransactionStatus and parses the per-invoice results.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;
using E_Invoice_Reporter.XML;
using System;


namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class QueryTransactionStatusRequest : BasicRequest
	{

		#region XMl-mezők

		public string TransactionId { get; set; }
		public bool ReturnOriginalRequest { get; set; }
		#endregion

		public QueryTransactionStatusResponse SendRequest()
		{
			CreateSignature();
			XmlDocument xmldoc = HttpCommunication.SendRequest("queryTransactionStatus", GetXml().ToDocument());
			QueryTransactionStatusResponse result = new QueryTransactionStatusResponse();
			result.RestoreFromXml(xmldoc.Object as XmlObject);
			return result;
		}

		public override XmlObject GetXml()
		{
			return XmlSerializer.LoadPropertiesToXml(this, base.GetXml().ChangeName("QueryTransactionStatusRequest"));
		}
	}
}
