/*
 * Builds connection details taken entirely from the single parameterek row. Single throws when
 * that table has zero or several rows. A blank or whitespace connection string means Program.GetDC
 * is used. Any other string makes every GetDetails call open a new NavDataContext on that string.
 */
using E_Invoice_Reporter.Properties;
using System;
using System.Linq;

namespace E_Invoice_Reporter.Providers.ConnectionProvider
{
    internal class DBConnectionProvider : IConnectionProvider
    {
        private Func<NavDataContext> GetDC = null;

        public DBConnectionProvider(string conn)
        {
            if (string.IsNullOrWhiteSpace(conn))
                GetDC = Program.GetDC;
            else
                GetDC = (() => new NavDataContext(conn));
        }

        public ConnectionDetails GetDetails()
        {
            var dc = GetDC();
            var par = dc.parametereks.Single();

            return new ConnectionDetails()
            {
                RequestId = Program.GetReqId(),
                DecryptKey = par.kulcs2,
                Login = par.uk_login,
                Password = par.uk_pass,
                TaxNumber = par.adoszam.Split('-')[0],
                SignatureKey = par.kulcs1,
                SoftwareId = par.softwareid,
            };
        }
    }
}
