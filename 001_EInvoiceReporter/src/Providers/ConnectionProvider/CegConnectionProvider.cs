/*
 * Builds connection details for one company. The constructor turns the id text into an int with
 * int.Parse, which throws on non-numeric text. GetDetails opens a context through Program.GetDC.
 * It takes login, password and both keys from the single matching cegek row, and the software id
 * from the only parameterek row.
 */
using E_Invoice_Reporter.Properties;
using System;
using System.Linq;

namespace E_Invoice_Reporter.Providers.ConnectionProvider
{
    internal class CegConnectionProvider : IConnectionProvider
    {
        private int id;
        private Func<NavDataContext> GetDC = null;

        public CegConnectionProvider(string id)
        {
            this.id = int.Parse(id);
            GetDC = Program.GetDC;
        }

        public ConnectionDetails GetDetails()
        {
            var dc = GetDC();
            var item = dc.cegeks.Single(x => x.ceg == id);
            var par = dc.parametereks.Single();

            return new ConnectionDetails()
            {
                RequestId = Program.GetReqId(),
                DecryptKey = item.kulcs2,
                Login = item.uk_login,
                Password = item.uk_pass,
                TaxNumber = item.adoszam.Split('-')[0],
                SignatureKey = item.kulcs1,
                SoftwareId = par.softwareid,
            };
        }
    }
}
