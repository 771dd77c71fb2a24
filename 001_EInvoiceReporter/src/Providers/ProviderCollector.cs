/*
 * Picks the connection, supplier and data provider implementations from three program parameters
 * and keeps them in static properties. Each parameter is split at its first colon into a type code
 * and a constructor argument. The code is trimmed and matched without regard to case. A missing or
 * unknown code falls back to the database provider with an empty argument. Initialize must run
 * before the properties are read, since they stay null until then.
 */
using E_Invoice_Reporter.Providers.ConnectionProvider;
using E_Invoice_Reporter.Providers.DataProvider;
using E_Invoice_Reporter.Providers.SupplierProvider;
using System;

namespace E_Invoice_Reporter.Providers
{
    internal static class ProviderCollector
    {
        public static IConnectionProvider ConnectionProvider { get; private set; }
        public static ISupplierProvider SupplierProvider { get; private set; }
        public static IDataProvider DataProvider { get; private set; }

        public static void Initialize()
        {

            //connection provider
            var val = Program.GetParameter("connProvider");
            // For example, "DB:Server=x;Db=y" gives tp "DB" and par "Server=x;Db=y". Later colons
            // stay in par, "DB" alone gives an empty par, and a null parameter gives both empty.
            var tp = val?.Split(':')[0] ?? "";
            var par = val != null && val.Length > tp.Length ? val.Substring(tp.Length + 1) : "";

            // Only the code is trimmed, so " db :x" matches DB, and par is "x" unchanged.
            switch (tp.Trim().ToUpper())
            {
                case "DB":
                    ConnectionProvider = new DBConnectionProvider(par);
                    break;
                case "TEST":
                    ConnectionProvider = new ElrelorTestConnectionProvider();
                    break;
                case "CEG":
                    // Recomputes the same argument as par. val is non-null here because tp
                    // matched.
                    ConnectionProvider = new CegConnectionProvider(val.Length > tp.Length ? val.Substring(tp.Length + 1) : "");
                    break;
                case "VP":
                    ConnectionProvider = new RaldabexJsonConnectionProvider(par);
                    break;
                // This branch also covers an absent parameter, since tp is then "".
                default:
                    ConnectionProvider = new DBConnectionProvider("");
                    break;
            }

            //supp provider
            val = Program.GetParameter("suppProvider");
            // Same parsing as for the connection parameter. Here JSON selects a file-based
            // supplier.
            tp = val?.Split(':')[0] ?? "";
            par = val != null && val.Length > tp.Length ? val.Substring(tp.Length + 1) : "";

            switch (tp.Trim().ToUpper())
            {
                case "DB":
                    SupplierProvider = new DBSupplierProvider(par);
                    break;
                case "TEST":
                    SupplierProvider = new ElrelorTestSupplierProvider();
                    break;
                case "CEG":
                    SupplierProvider = new CegSupplierProvider(par);
                    break;
                case "JSON":
                    SupplierProvider = new JsonSupplierProvider(par);
                    break;
                default:
                    SupplierProvider = new DBSupplierProvider("");
                    break;
            }

            //data provider

            val = Program.GetParameter("dataProvider");
            // The data parameter adds VP and JSON codes, but TEST has no case here and falls to
            // the default.
            tp = val?.Split(':')[0] ?? "";
            par = val != null && val.Length > tp.Length ? val.Substring(tp.Length + 1) : "";

            switch (tp.Trim().ToUpper())
            {
                case "DB":
                    DataProvider = new DBDataProvider(par);
                    break;
                case "VP":
                    DataProvider = new RaldabexJsonDataProvider(par);
                    break;
                case "JSON":
                    DataProvider = new JsonFileProvider(par);
                    break;
                default:
                    DataProvider = new DBDataProvider("");
                    break;
            }
        }
    }
}
