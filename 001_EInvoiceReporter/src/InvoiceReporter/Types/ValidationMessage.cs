/*
 * Validation message read from a response: result code, error code, text and an optional pointer
 * to where the problem sits. MessageType is a char alias.
 */
using MessageType = System.Char;
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    internal class ValidationMessage : BaseType
    {
        public string ResultCode { get; set; }
        public string ErrorCode { get; set; }
        public string Message { get; set; }
        public string PointerTag { get; set; }
        public string PointerLine { get; set; }
        public string PointerValue { get; set; }
        /// <summary>
        /// Null when there is no tag. For example, tag "x", line "3" and value "v" give "x[3]: v".
        /// </summary>
        public string PointerString => PointerTag == null ? null : $"{PointerTag}[{PointerLine}]: {PointerValue}";

        /// <summary>
        /// Excluded from serialization, and RestoreFromXml does not set it.
        /// </summary>
        [NoSerialization]
        public MessageType MessageType { get; set; }

        public override void RestoreFromXml(XmlObject xml)
        {
            base.RestoreFromXml(xml);

            // Every field is optional. Missing elements leave null rather than failing.
            Message = xml["message"]?.ToString();
            ResultCode = xml["validationResultCode"]?.ToString();
            ErrorCode = xml["validationErrorCode"]?.ToString();
            // The pointer element may be absent, so each part is read with null-conditional
            // access.
            var ptr = xml["pointer"];
            PointerLine = ptr?["line"]?.ToString();
            PointerTag = ptr?["tag"]?.ToString();
            PointerValue = ptr?["value"]?.ToString();
        }

        public override string ToString()
        {
            // Null parts print as empty text, so the output keeps the same shape even when fields
            // are missing.
            return $"ValidationMessage: {(ResultCode ?? "")} {(ErrorCode ?? "")} {(Message ?? "")} ({PointerString ?? ""})";
        }
    }
}
