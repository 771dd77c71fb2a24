/*
 * Returns fixed literal connection values with a new request id on every call. The file also
 * declares ConnectionDetails, the settable bag that each provider fills in.
 */
using E_Invoice_Reporter.Providers;

namespace E_Invoice_Reporter.Providers.ConnectionProvider
{
    internal class ElrelorTestConnectionProvider : IConnectionProvider
    {

        public ConnectionDetails GetDetails()
        {
            return new ConnectionDetails
            {
                RequestId = Program.GetReqId(),
                DecryptKey = "DECRYPT_KEY_PLACEHOLDER",
                Login = "LOGIN_PLACEHOLDER",
                Password = "PASSWORD_PLACEHOLDER",
                TaxNumber = "TAX_NUMBER_PLACEHOLDER",
                SignatureKey = "SIGNATURE_KEY_PLACEHOLDER",
                SoftwareId = "SOFTWARE_ID_PLACEHOLDER",
            };
        }
    }


    /// <summary>
    /// In every provider shown, RequestId is filled per call from Program.GetReqId, while the other
    /// members come from database rows, a JSON file or literals.
    /// </summary>
    internal class ConnectionDetails
    {
        public string RequestId { get; set; }
        public string DecryptKey { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string TaxNumber { get; set; }
        public string SignatureKey { get; set; }
        public string SoftwareId { get; set; }
    }
}
