/*
 * Taxpayer details read back from an XML response: name, short name, VAT group membership and
 * address. It is filled only through RestoreFromXml.
 */
using E_Invoice_Reporter.Exceptions;
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    internal class TaxPayerData : BaseType
    {
        public string TaxpayerName { get; set; }
        public string TaxpayerShortName { get; set; }
        public string VatGroupMembership { get; set; }
        public TaxpayerAddress TaxpayerAddress { get; set; }


        public override void RestoreFromXml(XmlObject xml)
        {
            // The address list is optional. When it is present, only the path taxpayerAddressList,
            // then taxpayerAddressItem, then taxpayerAddress is read, so just one address is kept.
            if (xml["taxpayerAddressList"] != null)
            {
                TaxpayerAddress = new TaxpayerAddress();

                TaxpayerAddress.RestoreFromXml(
                    ((xml["taxpayerAddressList"] as XmlObject)["taxpayerAddressItem"]["taxpayerAddress"] as XmlObject));
            }

            // taxpayerName is required, because unlike the other fields it is read without a null
            // check.
            TaxpayerName = xml["taxpayerName"].ToString();
            // If no short name is sent, the full name is used, so TaxpayerShortName is always set
            // whenever TaxpayerName is.
            TaxpayerShortName = (xml["taxpayerShortName"]?.ToString() ?? TaxpayerName);
            VatGroupMembership = xml["vatGroupMembership"]?.ToString();

        }
    }
}
