/*
 * Reference to the original invoice number, with a modify-without-master flag and a modification
 * index.
 */
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class InvoiceReference : BaseTypeSerialized
    {
        public string OriginalInvoiceNumber { get; set; }
        [BoolSerialization]
        public bool ModifyWithoutMaster { get; set; }
        [IntSerialization]
        public int ModificationIndex { get; set; }
    }
}
