/*
 * Loads the supplier object from a JSON file once, in the constructor, and maps its fields into
 * SupplierInfo on each call.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;
using E_Invoice_Reporter.JSON;
using System.IO;

namespace E_Invoice_Reporter.Providers.SupplierProvider
{
  class JsonSupplierProvider:ISupplierProvider
  {
    private JSONObject supplier;

    public JsonSupplierProvider(string file)
    {
      // With no file argument given, raldabex.json in the working directory is used.
      if (string.IsNullOrEmpty(file))
        file = "raldabex.json";
      // The file is read and parsed at construction, so a missing file or bad JSON fails during
      // Initialize. A non-object root becomes null here and then throws on indexing.
      var json = JSONParser.Parse(File.ReadAllText(file)) as JSONObject;
      this.supplier = json["supplier"] as JSONObject;
    }

    public SupplierInfo GetSupplier()
    {
      var ret = new SupplierInfo()
      {
        SupplierName = supplier["nev"].StringValue,
        SupplierTaxNumber =
        {
          TaxpayerId = supplier["adoszam"].StringValue
        }
      };
      // The group member tax number is optional and is set only when the field has a string value.
      if (supplier["tagadoszam"].StringValue != null)
        ret.GroupMemberTaxNumber = new TaxNumber()
        {
          TaxpayerId = supplier["tagadoszam"].StringValue
        };
      ret.SupplierAddress = new SimpleAddress()
      {
        PostalCode = supplier["iranyitoszam"].StringValue,
        City = supplier["varos"].StringValue,
        CountryCode = "HU",
        AdditionalAddressDetail = supplier["cim"].StringValue
      };
      return ret;
    }
  }

}
