/*
 * Invoice totals, split into an abstract part holding gross data and a normal variant with
 * per-rate summaries and net and VAT totals in invoice currency and HUF. The subclass's GetXml
 * builds on the abstract one and chains a summaryNormal element, filled with its own properties,
 * onto that output.
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;
using System.Collections.Generic;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    abstract class InvoiceSummary : BaseType
    {
        public InvoiceSummary()
        {
            // Gross data exists from construction, so subclasses need not create it.
            SummaryGrossData = new SummaryGrossData();
        }

        [ObjectSerialization]
        [OrderSerialization(1)]
        public SummaryGrossData SummaryGrossData{ get; set; }

        public override XmlObject GetXml()
        {
            return XmlSerializer.LoadPropertiesToXml(this, base.GetXml(), typeof(InvoiceSummary));
        }
    }

    class InvoiceSummaryNormal : InvoiceSummary
    {
        [EnumeratedObjectSerialization]
        [PropertyNameSerialization("summaryByVatRate")]
        public List<SummaryByVatRate> SummariesByVatRate { get; set; }
        [DecimalSerialization(2)]
        public decimal InvoiceNetAmount { get; set; }
        [DecimalSerialization(2)]
        public decimal InvoiceNetAmountHUF { get; set; }
        [DecimalSerialization(2)]
        public decimal InvoiceVatAmount { get; set; }
        [DecimalSerialization(2)]
        public decimal InvoiceVatAmountHUF { get; set; }

        public InvoiceSummaryNormal()
        {
            SummariesByVatRate = new List<SummaryByVatRate>();
        }

        public override XmlObject GetXml()
        {
            // Builds a fresh summaryNormal object on each call and chains it onto the abstract
            // output.
            return base.GetXml().AddChain(XmlSerializer.LoadPropertiesToXml(this, new XmlObject().ChangeName("summaryNormal"), null));
        }

    }

}
