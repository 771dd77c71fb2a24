/*
 * Queries one invoice's data by number. GetXml nests the number, the direction and the optional
 * fields in an invoiceNumberQuery element, and SendRequest signs, posts to queryInvoiceData and
 * parses the reply.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;
using E_Invoice_Reporter.XML;
using System;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class QueryInvoiceDataRequest : BasicRequest
	{
		public QueryInvoiceDataRequest()
		{

		}
		public string InvoiceNumber{ get; set; }

		public InvoiceDirections InvoiceDirection { get; set; }

		public int? BatchIndex { get; set; }
		public string SupplierTaxNumber { get; set; }
		#region XML

		public override XmlObject GetXml()
		{
			XmlObject xml = base.GetXml().ChangeName("QueryInvoiceDataRequest");
			XmlObject request = new XmlObject("invoiceNumberQuery");
			request.Set("invoiceNumber", InvoiceNumber);
			request.Set("invoiceDirection", InvoiceDirection.ToString());
			// batchIndex is written only when it has a value, and supplierTaxNumber only when
			// non-null, so unset fields produce no element; a batch index of 3 yields batchIndex
			// 3.
			if(BatchIndex.HasValue)
				request.Set("batchIndex",BatchIndex.ToString());
			if (SupplierTaxNumber != null)
				request.Set("supplierTaxNumber", SupplierTaxNumber);
			xml.Add(request);
			return xml;
		}

		#endregion

		public QueryInvoiceDataResponse SendRequest()
		{
			CreateSignature();
			XmlDocument xmldoc = HttpCommunication.SendRequest("queryInvoiceData", GetXml().ToDocument());
			var result = new QueryInvoiceDataResponse();
			result.RestoreFromXml(xmldoc.Object as XmlObject);
			return result;
		}
	}
}
