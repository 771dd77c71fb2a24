/*
 * Builds a paged invoice digest query. The property serializer emits the page, direction and query
 * parameters under a QueryInvoiceDigestRequest root, and SendRequest signs the request, posts it
 * to queryInvoiceDigest and parses the reply.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;
using System;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class QueryInvoiceDigestRequest : BasicRequest
	{

		/// <summary>
		/// New requests start at page 1 with fresh query parameters, so a caller changes Page only
		/// to fetch later pages.
		/// </summary>
		public QueryInvoiceDigestRequest()
		{
						this.InvoiceQueryParams = new InvoiceQueryParams();
			Page = 1;
		}

		[IntSerialization]
		public int Page { get; set; }

		/// <summary>
		/// An enum without a serialization attribute, so the serializer writes its name.
		/// </summary>
		public InvoiceDirections InvoiceDirection { get; set; }

		[ObjectSerialization]
		public InvoiceQueryParams InvoiceQueryParams { get; set; }



		public override XmlObject GetXml()
		{
			return XmlSerializer.LoadPropertiesToXml(this, base.GetXml().ChangeName("QueryInvoiceDigestRequest"));
		}

		public QueryInvoiceDigestResponse SendRequest()
		{
			CreateSignature();
			XmlDocument xmldoc = HttpCommunication.SendRequest("queryInvoiceDigest", GetXml().ToDocument());
			var result  = new QueryInvoiceDigestResponse();
			result.RestoreFromXml(xmldoc.Object as XmlObject);
			return result;
		}
	}
}
