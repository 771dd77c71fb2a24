/*
 * Builds a signed token exchange request, sends it over HTTP to "tokenExchange" and turns the
 * reply into a TokenExchangeResponse.
 */
using System;
using E_Invoice_Reporter.Exceptions;
using E_Invoice_Reporter.XML;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class TokenExchangeRequest : BasicRequest
    {
        public override XmlObject GetXml()
        {
            // Renames the base request element to TokenExchangeRequest.
            return base.GetXml().ChangeName("TokenExchangeRequest");
        }

        public TokenExchangeResponse SendRequest()
        {
            // Signing comes first so that the XML built next carries the signature.
            CreateSignature();

            XmlDocument response = HttpCommunication.SendRequest("tokenExchange", GetXml().ToDocument());

            TokenExchangeResponse o = new TokenExchangeResponse();
            o.RestoreFromXml(response.Object as XmlObject);
            // The token is decrypted only on an OK result, using the user's DecryptKey.
            if (o.Result.IsOK)
                o.DecodeToken(User.DecryptKey);

            return o;
        }
    }
}
