/*
 * Returns fixed sample supplier data without touching a database or file. ProviderCollector
 * selects it for the TEST code.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;

namespace E_Invoice_Reporter.Providers.SupplierProvider
{
  class ElrelorTestSupplierProvider:ISupplierProvider
  {
    public SupplierInfo GetSupplier()
    {
      return new SupplierInfo()
      {
        SupplierName = "Sample Trading Bt.",
        SupplierTaxNumber =
        {
          TaxpayerId = "12345678"
        },
        SupplierAddress = new SimpleAddress()
        {
          PostalCode = "1234",
          City = "Sampleton",
          CountryCode = "HU",
          AdditionalAddressDetail = "Sample u. 1."
        }
      };
    }
  }
}
