/*
 * Builds one JSON-backed manipulator per element of the "invoices" array in a JSON file read once
 * at construction.
 */
using System.Collections.Generic;
using System.IO;
using E_Invoice_Reporter.JSON;
using E_Invoice_Reporter.InvoiceReporter.Types;

namespace E_Invoice_Reporter.Providers.DataProvider
{
    class JsonFileProvider : IDataProvider
    {
        private string user;
        private string password;
        private List<IInvoiceManipulator> manipulators = new List<IInvoiceManipulator>();
        public JsonFileProvider(string file)
        {
            // A null or empty path falls back to data.json; each array element must be a
            // JSONObject or the cast throws.
            if ( string.IsNullOrEmpty(file) )
                file = "data.json";
            var data = JSONParser.Parse(File.ReadAllText(file)) as JSONObject;
            foreach ( JSONObject invoice in (JSONArray)data["invoices"] )
            {
                manipulators.Add(new JsonInvoiceManipulator(invoice));
            }
        }

        public IReadOnlyList<IInvoiceManipulator> Invoices => manipulators;
    }
}
