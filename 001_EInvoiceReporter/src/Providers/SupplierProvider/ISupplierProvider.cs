/*
 * Supplies the SupplierInfo that describes the invoice supplier, through GetSupplier.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;

namespace E_Invoice_Reporter.Providers.SupplierProvider
{
    interface ISupplierProvider
    {
        SupplierInfo GetSupplier();
    }
}
