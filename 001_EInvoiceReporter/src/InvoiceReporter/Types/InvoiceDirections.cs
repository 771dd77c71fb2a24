/*
 * Enum with two values: OUTBOUND (0) and INBOUND (1), in declaration order.
 */
namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    enum InvoiceDirections {
        OUTBOUND,
        INBOUND,
    }
}
