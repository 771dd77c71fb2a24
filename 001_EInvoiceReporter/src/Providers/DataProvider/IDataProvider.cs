/*
 * Exposes the invoices to report as a read-only list of IInvoiceManipulator.
 */
using System.Collections.Generic;

namespace E_Invoice_Reporter.Providers.DataProvider
{
    interface IDataProvider
    {
        IReadOnlyList<IInvoiceManipulator> Invoices { get; }
    }
}
