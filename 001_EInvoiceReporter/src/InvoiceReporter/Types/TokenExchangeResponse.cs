/*
 * Token exchange response: it reads the encoded token and its validity window from XML, then
 * decrypts the token on request.
 */
using System;
using E_Invoice_Reporter.Exceptions;
using E_Invoice_Reporter.XML;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class TokenExchangeResponse : BasicResponse
    {
        public string EncodedExchangeToken { get; set; }
        public DateTime TokenValidityFrom { get; set; }
        public DateTime TokenValidityTo { get; set; }
        public string DecodedToken { get; private set; }

        public void DecodeToken(string key)
        {
            // AES-decrypts EncodedExchangeToken with the given key, so it must run after
            // RestoreFromXml.
            DecodedToken = Crypto.AesDecrypt(EncodedExchangeToken, key);
        }

        public override void RestoreFromXml(XmlObject xml)
        {
            // The base call runs first because it fills Result, which the checks below use.
            base.RestoreFromXml(xml);

            EncodedExchangeToken = (xml["encodedExchangeToken"] as XmlString)?.ToString();
            // The validity dates are parsed only on an OK result. Both tags must then be present,
            // because DateTime.Parse rejects null.
            if (Result.IsOK)
            {
                TokenValidityFrom = DateTime.Parse((xml["tokenValidityFrom"] as XmlString)?.ToString());
                TokenValidityTo = DateTime.Parse((xml["tokenValidityTo"] as XmlString)?.ToString());
            }
        }
    }
}
