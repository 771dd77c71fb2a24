/*
 * Reads a configuration JSON holding credentials, an optional base URL and supplier data. It then
 * requests the invoice id list from the remote service and creates one RaldabexInvoiceManipulator
 * per entry. All of this runs in the constructor, so building the provider performs the file read
 * and the network call.
 */
using E_Invoice_Reporter.JSON;
using E_Invoice_Reporter.Providers.Helpers.Raldabex;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace E_Invoice_Reporter.Providers.DataProvider
{
    class RaldabexJsonDataProvider : IDataProvider
    {
        List<IInvoiceManipulator> manipulators = new List<IInvoiceManipulator>();
        string user, password;
        public RaldabexJsonDataProvider(string file)
        {
            if (String.IsNullOrEmpty(file))
                file = "raldabex.json";
            JSONObject data = JSONParser.Parse(System.IO.File.ReadAllText(file)) as JSONObject;
            user = data["raldabexUser"].StringValue;
            // Constants.BaseUrl is overwritten only when raldabexUrl is present, and this happens
            // before the list request is sent.
            if(data["raldabexUrl"].StringValue != null)
                Constants.BaseUrl = data["raldabexUrl"].StringValue;
            password = data["raldabexPassword"].StringValue;
            JSONObject supplier = data["supplier"] as JSONObject;
            Log.Indent("Request raldabex invoice list");
            // The list request posts an empty JSON object along with the configured credentials.
            JSONObject resp = Communicator.SendData(Constants.InvListUrl, new JSONObject(), user, password) as JSONObject;
            if (Program.GetParameter("jsonout") != null)
                System.IO.File.WriteAllText(string.Format(Program.GetParameter("jsonout"), DateTime.Now.ToString("yyyyMMddHHmmss") + "_list"), resp.ToString());
            foreach (JSONValue invoice in resp["invoiceIds"] as JSONArray)
            {
                Log.Info($"Got invoice {invoice["invoiceNumber"].StringValue ?? "NULL"} {invoice["invoiceId"].IntValue?.ToString() ?? "null"} {invoice["key"].StringValue ?? "null"}", false);
                // Every manipulator gets the same user, password and supplier object.
                manipulators.Add(new RaldabexInvoiceManipulator(invoice as JSONObject, user, password, supplier));
            }
            Log.Outdent("Invoice List loading finished");
        }

        /// <summary>
        /// Exposes the internal list itself through a read-only interface.
        /// </summary>
        public IReadOnlyList<IInvoiceManipulator> Invoices { get { return manipulators; } }
    }
}
