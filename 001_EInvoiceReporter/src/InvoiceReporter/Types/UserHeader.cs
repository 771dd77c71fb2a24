/*
 * User credentials and signing data for requests. It writes them as the "common:user" XML element.
 */
using System.Collections.Generic;
using E_Invoice_Reporter.XML;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    internal class UserHeader : BaseType
    {
        public string Login { get; set; }

        /// <summary>
        /// The hash is computed from Password on every read, so no hash is stored and it changes
        /// whenever Password does.
        /// </summary>
        private string PasswordHash => Crypto.Sha512(Password);

        public string Password { get; set; }

        public string TaxNumber { get; set; }

        public string RequestSignature { get; set; }
        /// <summary>
        /// SignatureKey and DecryptKey are never written by GetXml. They are kept only for callers
        /// such as the token exchange.
        /// </summary>
        public string SignatureKey { get; set; }
        public string DecryptKey { get; set; }

        public override XmlObject GetXml()
        {
            XmlObject o = new XmlObject { Name = "common:user" };
            o.Set("common:login", Login);
            // Each value element is tagged with its algorithm in a cryptoType attribute: SHA-512
            // for the password hash and SHA3-512 for the request signature.
            o.Add(new XmlString("common:passwordHash", PasswordHash,
                new List<XmlAttribute>() { new XmlAttribute("cryptoType", "SHA-512") }));
            o.Set("common:taxNumber", TaxNumber);
            o.Add(new XmlString("common:requestSignature", RequestSignature,
                new List<XmlAttribute>() { new XmlAttribute("cryptoType", "SHA3-512") }));

            return o;
        }
    }
}
