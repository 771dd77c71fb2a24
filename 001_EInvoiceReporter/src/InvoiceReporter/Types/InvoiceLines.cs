/*
 * Invoice-line collection that writes its own XML. GetXml renumbers lines from LineNumberOffset +
 * 1 in the order of their current numbers, then emits the merged-item flag and one line element
 * each. GetSummaries groups lines by VAT percentage and sums the net and VAT amounts.
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;
using System.Collections.Generic;
using System.Linq;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class InvoiceLines : List<InvoiceLine>, IXmlSerializable
    {
        public bool MergedItemIndicator { get; set; }
        [NoSerialization]
        public int LineNumberOffset { get; set; }

        public XmlObject GetXml()
        {
            // The new numbers are written onto the line objects themselves and remain after the
            // call, while the collection's own order is untouched.
            List<InvoiceLine> invoiceLines = this.OrderBy(x => x.LineNumber).ToList();
            // Example: offset 10 and lines numbered 5, 2, 9 become 2→11, 5→12, 9→13.
            int index = LineNumberOffset + 1;
            invoiceLines.ForEach(x => x.LineNumber = index++);

            XmlObject xml = new XmlObject();

            xml.Add(new XmlString("mergedItemIndicator", MergedItemIndicator.ToString().ToLower()));

            foreach (var item in invoiceLines)
            {
                xml.Add(item.GetXml().ChangeName("line"));
            }
            return xml;
        }

        public void RestoreFromXml(XmlObject xml)
        {
        }

        public IEnumerable<SummaryByVatRate> GetSummaries()
        {

            // Needs LineAmountsNormal with its VAT rate on every line. Each group reuses its first
            // line's rate object, and the sums are computed lazily when the result is enumerated.
            return this.GroupBy(x => x.LineAmountsNormal.LineVatRate.VatPercentage).Select(x => new SummaryByVatRate
            {
                VatRate = x.First().LineAmountsNormal.LineVatRate,
                VatRateVatData = new VatRateVatData
                {
                    VatRateVatAmount = x.Sum(l => l.LineAmountsNormal.LineVatData.LineVatAmount),
                    VatRateVatAmountHUF = x.Sum(l => l.LineAmountsNormal.LineVatData.LineVatAmountHUF),
                },
                VatRateNetData = new VatRateNetAmountData
                {
                    VatRateNetAmount = x.Sum(l => l.LineAmountsNormal.LineNetAmountData.LineNetAmount),
                    VatRateNetAmountHUF = x.Sum(l => l.LineAmountsNormal.LineNetAmountData.LineNetAmountHUF)
                }
            });
        }
    }
}
