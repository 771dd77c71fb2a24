/*
 * Carries one annulment inside a batch: the owning list sets Index, and InvoiceB64 turns the
 * attached annulment's XML document into Base64 text.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;
using System;
using System.Text;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class AnnulmentOperation : BaseTypeSerialized
    {
        [IntSerialization]
        public int Index { get; set; }
        [NoSerialization]
        public InvoiceAnnulment Invoice { get; set; }
        [PropertyNameSerialization("annulmentOperation")]
        public string AnnulmentOperationIndicator { get { return "ANNUL"; } }
        [PropertyNameSerialization("invoiceAnnulment")]
        public string InvoiceB64
        {
            get
            {
                // Rebuilt on every read from the current Invoice, which must be non-null, and the
                // text is UTF-8 encoded before Base64.
                return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Invoice.GetXml().ToDocument().ToString()));
            }
        }
    }
}
