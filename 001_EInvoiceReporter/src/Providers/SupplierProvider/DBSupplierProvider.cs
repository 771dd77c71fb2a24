/*
 * Reads supplier details from the single parametereks row. The data context is either the program
 * default or one built from the given connection string.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;
using System;
using System.Linq;

namespace E_Invoice_Reporter.Providers.SupplierProvider
{
  class DBSupplierProvider:ISupplierProvider
  {
    Func<NavDataContext> GetDC = null;

    public DBSupplierProvider(string conn)
    {
      // An empty or whitespace-only argument uses the program's default context.
      if (string.IsNullOrWhiteSpace(conn))
        GetDC = Program.GetDC;
      else
        GetDC = () => new NavDataContext(conn);
    }

    public SupplierInfo GetSupplier()
    {
      var dbc = this.GetDC.Invoke();
      // Throws unless the table holds exactly one row.
      var rs = dbc.parametereks.Single();

      var ret = new SupplierInfo()
      {
        SupplierName = rs.nev,
        SupplierTaxNumber =
        {
          TaxpayerId = rs.adoszam.Split('-')[0]
        }
      };
      // The group member tax number is set only when present. Like the main tax number, it is cut
      // at the first hyphen.
      if (rs.tagadoszam != null)
        ret.GroupMemberTaxNumber = new TaxNumber()
        {
          TaxpayerId = rs.tagadoszam?.Split('-')[0]
        };
      ret.SupplierAddress = new SimpleAddress()
      {
        PostalCode = rs.irszam,
        City = rs.varos,
        CountryCode = "HU",
        AdditionalAddressDetail = rs.utca
      };
      return ret;

    }
  }
}
