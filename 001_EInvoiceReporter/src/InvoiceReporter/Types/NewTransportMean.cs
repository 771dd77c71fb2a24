/*
 * Describes a new means of transport. GetXml writes the object's properties through the
 * serializer, then appends the TransportMeanData element under the name given by its own GetName,
 * so TransportMeanData must be set before serializing.
 */
using E_Invoice_Reporter.XML.Attributes;
using System;
using E_Invoice_Reporter.XML;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class NewTransportMean : BaseType
	{
		public string Brand { get; set; }
		public string SerialNum { get; set; }
		public string EngineNum { get; set; }
		[DateSerialization()]
		public DateTime FirstEntryIntoService { get; set; }
		public TransportMeanData TransportMeanData { get; set; }

		public override XmlObject GetXml()
		{
			return XmlSerializer.LoadPropertiesToXml(this, base.GetXml())
					.AddChain(this.TransportMeanData.GetXml().ChangeName(this.TransportMeanData.GetName()));
		}
	}
}
