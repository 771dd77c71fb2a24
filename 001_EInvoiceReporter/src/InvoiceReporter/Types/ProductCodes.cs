/*
 * Serializes product codes. Each code writes its category name and a value, and the list wraps
 * every code in a productCode element inside one container.
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;
using System.Collections.Generic;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class ProductCode : BaseType
	{
		public enum ProductCodeCategories
        {
			VTSZ, SZJ, KN, AHK, CSK, KT, EJ, OWN, OTHER
        }

		public ProductCodeCategories ProductCodeCategory { get; set; }
		public string ProductCodeValue { get; set; }

		public override XmlObject GetXml()
		{
			XmlObject xml = base.GetXml();
			xml.Set("productCodeCategory", ProductCodeCategory.ToString());
			// The OWN category writes its value as productCodeOwnValue, and every other category
			// uses productCodeValue; for example, VTSZ writes productCodeValue.
			if (ProductCodeCategory == ProductCodeCategories.OWN) xml.Set("productCodeOwnValue", ProductCodeValue);
			else xml.Set("productCodeValue", ProductCodeValue);
			return xml;
		}
	}

	class ProductCodes : List<ProductCode>, IXmlSerializable
	{
		public XmlObject GetXml()
		{
			XmlObject xml = new XmlObject();
			this.ForEach(x => xml.Add(x.GetXml().ChangeName("productCode")));
			return xml;
		}

		public void RestoreFromXml(XmlObject xml)
		{
		}
	}
}
