/*
 * One VAT rate: either a percentage or one of the exemption, out-of-scope, reverse charge, margin
 * scheme or amount mismatch cases.
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    internal class VatRate : BaseType
    {
        [DecimalSerialization(4)] public decimal? VatPercentage { get; set; }

        [ObjectSerialization] public DetailedReason VatExemption { get; set; }

        [ObjectSerialization] public DetailedReason VatOutOfScope { get; set; }

        /// <summary>
        /// The three flags start false and are serialized as plain properties.
        /// </summary>
        public bool VatDomesticReverseCharge { get; set; } = false;

        public bool MarginSchemeVat { get; set; } = false;

        public bool MarginSchemeNoVat { get; set; } = false;

        [ObjectSerialization] public DetailedReason VatAmountMismatch { get; set; } = null;

        public override XmlObject GetXml()
        {
            XmlObject result = XmlSerializer.LoadPropertiesToXml(this, base.GetXml(), null);
            // If any non-percentage case is set, vatPercentage is removed from the XML. For
            // example, a percentage of 0.27 together with a VatExemption gives XML without
            // vatPercentage.
            if (VatExemption != null || VatOutOfScope != null || VatDomesticReverseCharge || MarginSchemeNoVat || MarginSchemeVat || VatAmountMismatch != null)
                result.Remove(result["vatPercentage"]);

            return result;
        }
    }
}
