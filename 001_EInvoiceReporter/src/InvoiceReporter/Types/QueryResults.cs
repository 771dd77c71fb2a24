/*
 * Holds invoice query results. InvoiceDataResult maps InvoiceDataB64 to the invoiceData element
 * alongside audit data and a compression flag, and QueryResults collects one such result per
 * invoice digest.
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;
using System;
using System.Collections.Generic;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class InvoiceDataResult :BaseTypeSerialized
	{
		[PropertyNameSerialization("invoiceData")]
		public string InvoiceDataB64 { get; set; }
		[ObjectSerialization()]
		public AuditData AuditData { get; set; }

		public bool CompressedContentIndicator { get; set; }
	}
	class QueryResults : List<InvoiceDataResult>, IXmlSerializable
	{
		public int CurrentPage { get; set; }
		public int AvailablePage { get; set; }

		public XmlObject GetXml()
		{
			throw new NotImplementedException();
		}

		public void RestoreFromXml(XmlObject xml)
		{
			XmlSerializer.LoadPropertiesFromXml(this, xml);

			// After the paging properties are loaded, each invoiceDigest element under queryResult
			// and invoiceDigestList becomes one appended entry.
			foreach (var val in xml["queryResult"]["invoiceDigestList"].GetItems("invoiceDigest"))
			{
				var item = new InvoiceDataResult();
				item.RestoreFromXml(val as XmlObject);
				Add(item);
			}
		}
	}
}
