/*
 * One entry in an invoice-operation batch: the list sets Index, Operation says create, modify or
 * storno, and InvoiceDataB64 carries the invoice document as Base64 of its UTF-8 text.
 */
using E_Invoice_Reporter.XML.Attributes;
using System;
using System.Text;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class InvoiceOperation : BaseTypeSerialized
    {
        public enum Operations
        {
            CREATE,
            MODIFY,
            STORNO
        }

        [IntSerialization]
        public int Index { get; set; }
        [PropertyNameSerialization("invoiceOperation")]
        public Operations Operation { get; set; }
        [NoSerialization]
        public InvoiceData InvoiceData { get; set; }
        [PropertyNameSerialization("invoiceData")]
        public string InvoiceDataB64
        {
            get
            {
                // Rebuilt from InvoiceData on every read, so InvoiceData must be set first.
                return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(InvoiceData.GetXml().ToDocument().ToString()));
            }
        }
    }
}
