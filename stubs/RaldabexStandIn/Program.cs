// Stand-in for the Raldabex invoice web service (navfelado v1), for running and testing E_Invoice_Reporter
// offline; not the real service. It serves only what Providers/Helpers/Raldabex/Communicator.cs,
// RaldabexJsonDataProvider.cs and RaldabexInvoiceManipulator.cs call:
//   POST <base>/v1/invoice_id_list   {account,...}                                   -> {"invoiceIds":[{invoiceId,invoiceNumber,key}]}
//   POST <base>/v1/invoice_list      {"invoiceIds":[{invoiceId,invoiceNumber,key}]}  -> {"invoices":[{"invoiceIds":{...},"invoice":{...}}]}
//   POST <base>/v1/confirmation      {"invoiceIdsConfirmation":[{...,status}]}       -> {"invoiceIdsConfirmation":[{...,status,result}]}
// with base = http://127.0.0.1:<port>/navfelado. Every request carries the header Signature: Base64 HMAC-SHA384 of the
// exact body bytes, keyed with the UTF-8 password of the body's "account". Options: --port N (8082), --data <file>
// (raldabexdata.json beside the project, copied next to the built dll). Confirmed statuses live in memory only.
// Stdout: one line per request ("POST <path> <account> <http status>") and one per confirmed invoice
// ("confirmation <invoiceNumber> <status> reference=<reference> OK|NOT_FOUND").
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

int port = 8082;
string dataFile = Path.Combine(AppContext.BaseDirectory, "raldabexdata.json");
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--port") port = int.Parse(args[i + 1]);
    else if (args[i] == "--data") dataFile = args[i + 1];
    else throw new ArgumentException("unknown option " + args[i]);
}

// Data file: {"accounts":[{"account","password"}], "invoices":[{"invoiceId","invoiceNumber","key","invoice":{...}}]}.
var data = JsonNode.Parse(File.ReadAllText(dataFile)).AsObject();
var passwords = data["accounts"].AsArray().ToDictionary(a => (string)a["account"], a => (string)a["password"]);
var invoices = data["invoices"].AsArray().Select(x => x.AsObject()).ToList();
var statuses = new Dictionary<JsonObject, string>();
// The program's own JSON reader keeps escape sequences as written, so non-ASCII text is sent unescaped.
var jsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

var listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/navfelado/");
listener.Start();
Console.WriteLine($"listening on http://127.0.0.1:{port}/navfelado");

while (true)
{
    var ctx = listener.GetContext();
    int code;
    JsonObject reply;
    string account = null;
    try
    {
        (code, reply) = Handle(ctx.Request, out account);
    }
    catch (Exception ex)
    {
        (code, reply) = (400, Error("bad request: " + ex.Message));
    }
    Console.WriteLine($"{ctx.Request.HttpMethod} {ctx.Request.Url.AbsolutePath} {account ?? "-"} {code}");
    var bytes = Encoding.UTF8.GetBytes(reply.ToJsonString(jsonOptions));
    ctx.Response.StatusCode = code;
    ctx.Response.ContentType = "application/json; charset=utf-8";
    ctx.Response.ContentLength64 = bytes.Length;
    ctx.Response.OutputStream.Write(bytes);
    ctx.Response.Close();
}

(int, JsonObject) Handle(HttpListenerRequest req, out string account)
{
    account = null;
    if (req.HttpMethod != "POST") return (405, Error("only POST is served"));
    var body = new MemoryStream();
    req.InputStream.CopyTo(body);
    var json = JsonNode.Parse(body.ToArray()).AsObject();
    account = (string)json["account"];
    if (account == null || !passwords.ContainsKey(account)) return (401, Error("unknown account"));
    var expected = HMACSHA384.HashData(Encoding.UTF8.GetBytes(passwords[account]), body.ToArray());
    byte[] given;
    try { given = Convert.FromBase64String(req.Headers["Signature"] ?? ""); } catch (FormatException) { given = []; }
    if (!CryptographicOperations.FixedTimeEquals(expected, given)) return (401, Error("invalid signature"));

    switch (req.Url.AbsolutePath)
    {
        case "/navfelado/v1/invoice_id_list":
            // Invoices not yet confirmed as done: no status, or one not ending in OK or NOOP (after the caller's prefix).
            return (200, new JsonObject { ["invoiceIds"] = new JsonArray(invoices
                .Where(x => !statuses.TryGetValue(x, out var s) || !(s.EndsWith("OK") || s.EndsWith("NOOP")))
                .Select(x => (JsonNode)Ids(x)).ToArray()) });
        case "/navfelado/v1/invoice_list":
            return (200, new JsonObject { ["invoices"] = new JsonArray(json["invoiceIds"].AsArray()
                .Select(Find).Where(x => x != null)
                .Select(x => (JsonNode)new JsonObject { ["invoiceIds"] = Ids(x), ["invoice"] = x["invoice"].DeepClone() }).ToArray()) });
        case "/navfelado/v1/confirmation":
            var results = new JsonArray();
            foreach (var c in json["invoiceIdsConfirmation"].AsArray())
            {
                var inv = Find(c);
                var status = (string)c["status"];
                if (inv != null && status != null) statuses[inv] = status;
                Console.WriteLine($"confirmation {(string)c["invoiceNumber"]} {status} reference={(string)json["reference"]} {(inv == null ? "NOT_FOUND" : "OK")}");
                var r = c.DeepClone().AsObject();
                r["result"] = inv == null ? "NOT_FOUND" : status == null ? "NO_STATUS" : "OK";
                results.Add(r);
            }
            return (200, new JsonObject { ["invoiceIdsConfirmation"] = results });
        default:
            return (404, Error("unknown path " + req.Url.AbsolutePath));
    }
}

// An invoice is named by all three of its ids together.
JsonObject Find(JsonNode ids) => invoices.FirstOrDefault(x =>
    (int)x["invoiceId"] == (int)ids["invoiceId"] && (string)x["invoiceNumber"] == (string)ids["invoiceNumber"] && (string)x["key"] == (string)ids["key"]);

JsonObject Ids(JsonObject x) => new JsonObject { ["invoiceId"] = (int)x["invoiceId"], ["invoiceNumber"] = (string)x["invoiceNumber"], ["key"] = (string)x["key"] };

JsonObject Error(string message) => new JsonObject { ["error"] = message };
