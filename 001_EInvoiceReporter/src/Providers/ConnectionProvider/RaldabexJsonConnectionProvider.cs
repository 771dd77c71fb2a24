/*
 * Reads connection details from a JSON file, using "raldabex.json" when the path is null or empty.
 * The file is read and parsed once, in the constructor, and must hold a JSON object whose six keys
 * are copied. The key "software" maps to SoftwareId.
 */
using System.IO;
using E_Invoice_Reporter.JSON;

namespace E_Invoice_Reporter.Providers.ConnectionProvider
{
    class RaldabexJsonConnectionProvider : IConnectionProvider
    {
        ConnectionDetails details = null;

        public RaldabexJsonConnectionProvider(string file)
        {
            if (string.IsNullOrEmpty(file))
                file = "raldabex.json";
            var data = JSONParser.Parse(File.ReadAllText(file)) as JSONObject;
            details = new ConnectionDetails
            {
                Login = data["login"].StringValue,
                Password = data["password"].StringValue,
                SignatureKey = data["signatureKey"].StringValue,
                DecryptKey = data["decryptKey"].StringValue,
                SoftwareId = data["software"].StringValue,
                TaxNumber = data["taxnumber"].StringValue
            };
        }
        
        public ConnectionDetails GetDetails()
        {
            // A new object is built on each call, so each caller gets its own RequestId. Changes
            // to the returned object never reach the cached details.
            return new ConnectionDetails
            {
                DecryptKey = details.DecryptKey,
                Login = details.Login,
                Password = details.Password,
                SignatureKey = details.SignatureKey,
                SoftwareId = details.SoftwareId,
                TaxNumber = details.TaxNumber,
                RequestId = Program.GetReqId()
            };
        }
    }
}
