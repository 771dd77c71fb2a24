using System;
using System.Text.RegularExpressions;
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    internal class TaxNumber : BaseTypeSerialized
    {
        [PropertyNameSerialization("base:taxpayerId")] public string TaxpayerId { get; set; }
        [PropertyNameSerialization("base:vatCode")] public string VatCode { get; set; }
        [PropertyNameSerialization("base:countyCode")] public string CountyCode { get; set; }

        public TaxNumber()
        {
        }

        public TaxNumber(string taxNumber)
        {
            if (taxNumber == null) throw new ArgumentNullException("taxNumber");
            // The parts are taken where the digits stand, after any prefix such as "HU", with or
            // without dashes. "12345678211" and "HU12345678-2-11" both give taxpayer id 12345678,
            // VAT code 2, county code 11.
            Match full = new Regex(@"(\d{8})-?(\d)-?(\d{2})").Match(taxNumber);
            Match id = new Regex(@"\d{8}").Match(taxNumber);
            if (full.Success)
            {
                TaxpayerId = full.Groups[1].Value;
                VatCode = full.Groups[2].Value;
                CountyCode = full.Groups[3].Value;
            }
            else if (id.Success)
            {
                TaxpayerId = id.Value;
            }
            else
            {
                // Without eight digits in a row the parts are split at the dashes.
                taxNumber = taxNumber.Trim();
                if (taxNumber.StartsWith("HU")) taxNumber = taxNumber.Substring(2);
                string[] l = taxNumber.Split('-');
                TaxpayerId = l[0];
                if (l.Length > 1) VatCode = l[1].Trim();
                if (l.Length > 2) CountyCode = l[2].Trim();
            }
        }
    }
}
