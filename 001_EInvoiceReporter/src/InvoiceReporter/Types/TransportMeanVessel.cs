/*
 * Vessel transport data: length, an activity flag and sailed hours. GetName returns "vessel".
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    internal class TransportMeanVessel : TransportMeanData
    {
        [DecimalSerialization(6)] public decimal Length { get; set; }

        public bool ActivityReferred { get; set; }

        [DecimalSerialization(6)] public decimal SailedHours { get; set; }

        public override string GetName()
        {
            return "vessel";
        }

        public override XmlObject GetXml()
        {
            // Adds this object's properties to the base XML through LoadPropertiesToXml.
            return XmlSerializer.LoadPropertiesToXml(this, base.GetXml(), null);
        }
    }
}
