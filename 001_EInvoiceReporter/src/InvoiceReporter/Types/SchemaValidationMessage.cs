/*
 * Holds a schema validation result code and message. ToString joins them in brackets as "[ code:
 * message ] ", ending with a space.
 */
using E_Invoice_Reporter.XML;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    internal class SchemaValidationMessage : BaseTypeSerialized
    {
        public string ValidationResultCode { get; set; }
        public string Message { get; set; }

        public override string ToString()
        {
            return "[ " + ValidationResultCode + ": " + Message + " ] ";
        }
    }
}
