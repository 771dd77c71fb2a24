/*
 * Builds supplier details from one cegeks row, chosen by a numeric id, using the program's default
 * data context.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;
using System;
using System.Linq;

namespace E_Invoice_Reporter.Providers.SupplierProvider
{
  class CegSupplierProvider:ISupplierProvider
  {
    int id;
    private Func<NavDataContext> GetDC = null;

    public CegSupplierProvider(string id)
    {
      // int.Parse throws on an empty or non-numeric argument, so "CEG" with no argument fails
      // during Initialize.
      this.id = int.Parse(id);
      this.GetDC = Program.GetDC;
    }

    public SupplierInfo GetSupplier()
    {
      var dbc = this.GetDC.Invoke();
      // Single throws unless exactly one row matches.
      var rs = dbc.cegeks.Single(x => x.ceg == id);
      return new SupplierInfo()
      {
        SupplierName = rs.nev,
        SupplierTaxNumber =
        {
          TaxpayerId = rs.adoszam.Split('-')[0]
        },
        SupplierAddress = new SimpleAddress()
        {
          PostalCode = rs.iranyitoszam,
          City = rs.varos,
          CountryCode = "HU",
          AdditionalAddressDetail = rs.utca
        }
      };
    }
  }
}
