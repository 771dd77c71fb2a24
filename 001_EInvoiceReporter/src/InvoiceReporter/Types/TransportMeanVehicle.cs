using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    /// <summary>
    /// Vehicle transport data: engine capacity, engine power and kilometres, each marked
    /// DecimalSerialization(6). GetName returns "vehicle".
    /// </summary>
    internal class TransportMeanVehicle : TransportMeanData
    {
        [DecimalSerialization(6)] public decimal EngineCapacity { get; set; }
        [DecimalSerialization(6)] public decimal EnginePower { get; set; }
        [DecimalSerialization(6)] public decimal Kms { get; set; }
        public override string GetName()
        {
            return "vehicle";
        }

        public override XmlObject GetXml()
        {
            // Adds this object's properties to the base XML through LoadPropertiesToXml.
            return XmlSerializer.LoadPropertiesToXml(this, base.GetXml(), null);
        }
    }
}
