/*
 * Looks up a taxpayer. GetXml adds the tax number under a QueryTaxpayerRequest root, and
 * SendRequest signs, posts to queryTaxpayer and parses a QueryTaxpayerResponse.
 */
using E_Invoice_Reporter.XML;
using System;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class QueryTaxpayerRequest :BasicRequest
	{
		public string TaxNumber { get; set; }
		public override XmlObject GetXml()
		{

			XmlObject xml = base.GetXml().ChangeName("QueryTaxpayerRequest");
			xml.Set("taxNumber", this.TaxNumber);
			return xml;
		}


		public QueryTaxpayerResponse SendRequest()
		{
			CreateSignature();
			XmlDocument xmldoc = HttpCommunication.SendRequest("queryTaxpayer", GetXml().ToDocument());
			var result = new QueryTaxpayerResponse();
			result.RestoreFromXml(xmldoc.Object as XmlObject);
			return result;
		}
	}
}
