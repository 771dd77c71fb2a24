/*
 * Parses a taxpayer query reply and serializes lists of referenced line numbers.
 */
using E_Invoice_Reporter.XML;
using System;
using System.Collections.Generic;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class QueryTaxpayerResponse : BasicResponse
	{
		public bool TaxpayerValidity { get; set; }
		public TaxPayerData TaxpayerData { get; set; }

		public DateTime? InfoDate { get; set; }

		public override void RestoreFromXml(XmlObject xml)
		{
			base.RestoreFromXml(xml);
			// Validity is true only for the exact text true, so a missing element or True reads as
			// false. infoDate is parsed with the current culture, and taxpayerData is restored
			// only when present.
			TaxpayerValidity = xml["taxpayerValidity"]?.ToString() == "true";
			if (xml["infoDate"] != null) InfoDate = DateTime.Parse(xml["infoDate"].ToString());
			if (xml["taxpayerData"] != null) { TaxpayerData = new TaxPayerData(); TaxpayerData.RestoreFromXml(xml["taxpayerData"] as XmlObject); }
		}
	}

	class ReferencesToOtherLines : List<int>, IXmlSerializable
	{
		public XmlObject GetXml()
		{
			XmlObject xml = new XmlObject();
			// Each number becomes a referenceToOtherLine element, so the list 2, 5 yields two
			// elements in that order.
			this.ForEach(x => xml.Add(new XmlString("referenceToOtherLine", x.ToString())));
			return xml;
		}

		public void RestoreFromXml(XmlObject xml)
		{
		}
	}
}
