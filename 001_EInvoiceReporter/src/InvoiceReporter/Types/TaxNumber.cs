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
            // IsMatch is not anchored, so any string holding 11 digits in a row takes this branch,
            // and the substrings are taken from the start of the whole string. For "12345678211":
            // taxpayer id 12345678, VAT code 2, county code 11.
            if (new Regex(@"\d{11}").IsMatch(taxNumber))
            {
                TaxpayerId = taxNumber.Substring(0, 8);
                VatCode = taxNumber.Substring(8, 1);
                CountyCode = taxNumber.Substring(9, 2);
            }
            else if (new Regex(@"\d{8}").IsMatch(taxNumber))
            {
                TaxpayerId = taxNumber.Substring(0, 8);
            }
            else
            {
                // All dashes are removed here, so the split below always yields one part and only
                // TaxpayerId is set.
                taxNumber = taxNumber.Replace("-", "").Replace("-", "");
                if (taxNumber.StartsWith("HU")) taxNumber = taxNumber.Substring(2);
                string[] l = taxNumber.Split('-');
                TaxpayerId = l[0];
                if (l.Length > 1) VatCode = l[1].Trim();
                if (l.Length > 2) CountyCode = l[2].Trim();
            }
        }
    }
}
