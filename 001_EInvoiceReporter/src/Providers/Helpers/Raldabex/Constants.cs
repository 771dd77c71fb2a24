/*
 * Holds the service base address and derives three endpoint URLs from it.
 */
namespace E_Invoice_Reporter.Providers.Helpers.Raldabex
{
  static class Constants
  {
    /// <summary>
    /// A mutable field, and the properties concatenate on every read, so changes here reach all of
    /// them.
    /// </summary>
    public static string BaseUrl = "https://vp-test.example/navfelado";
    
    public static string InvListUrl { get => BaseUrl + "/v1/invoice_id_list"; }
    public static string InvDataUrl { get => BaseUrl + "/v1/invoice_list"; }
    public static string InvStatusUrl { get => BaseUrl + "/v1/confirmation"; }
  }
}
