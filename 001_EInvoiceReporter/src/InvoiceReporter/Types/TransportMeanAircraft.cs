/*
 * Aircraft transport data: takeoff weight, an air cargo flag and operation hours. Its XML element
 * name comes from GetName as "aircraft".
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    internal class TransportMeanAircraft : TransportMeanData
    {
        [DecimalSerialization(6)] public decimal TakeOffWeight { get; set; }
        public bool AirCargo { get; set; }
        [DecimalSerialization(6)] public decimal OperationHours { get; set; }

        public override string GetName()
        {
            return "aircraft";
        }

        public override XmlObject GetXml()
        {
            // Adds this object's properties to the base XML through LoadPropertiesToXml. The two
            // decimals carry DecimalSerialization(6).
            return XmlSerializer.LoadPropertiesToXml(this, base.GetXml(), null);
        }
    }
}
