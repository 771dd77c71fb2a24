// Stand-in for the NAV Online Invoice API v3, for running and testing E_Invoice_Reporter offline; not the real service.
// It serves only the operations the program calls, under http://127.0.0.1:<port>/invoiceService/v3/:
//   tokenExchange, manageInvoice, queryTransactionStatus, queryTaxpayer, queryInvoiceDigest, manageAnnulment.
// Requests are read as the program's request classes write them (InvoiceReporter/Types); replies use the element
// names their RestoreFromXml methods read, always with a header and timestamp and never with self-closing tags.
// Every request is checked: known login, passwordHash = SHA-512 of the password (upper hex), taxNumber = the user's,
// requestSignature = SHA3-512(requestId + UTC timestamp as yyyyMMddHHmmss + signature key [+ per-operation hashes]).
// Options: --port N (8081), --data <file> (navdata.json beside the project, copied next to the built dll),
// --pagesize N (digest page size, 100). Tokens, transactions, invoices and annulments live in memory only.
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;

// Runs a loop that serves one HTTP request at a time. Each POST to a known operation passes its
// name and body to Api.Handle, which checks the user, signature and, where needed, the exchange
// token before calling that operation's handler. Replies with funcCode ERROR go out with status
// 400, unknown paths or methods with 404, and exceptions with 500. Api keeps tokens, transactions
// and stored invoices in its own collections, so a transaction id or stored invoice exists only
// after a manageInvoice or manageAnnulment call earlier in the same run.
int port = 8081, pageSize = 100;
string dataFile = Path.Combine(AppContext.BaseDirectory, "navdata.json");
for (int i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--port") port = int.Parse(args[i + 1]);
    else if (args[i] == "--data") dataFile = args[i + 1];
    else if (args[i] == "--pagesize") pageSize = int.Parse(args[i + 1]);
    else throw new ArgumentException("unknown option " + args[i]);
}

var data = JsonSerializer.Deserialize<NavData>(File.ReadAllText(dataFile), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
var api = new Api(data, pageSize);
var listener = new HttpListener();
string prefix = $"http://127.0.0.1:{port}/invoiceService/v3/";
listener.Prefixes.Add(prefix);
listener.Start();
Console.WriteLine("listening on " + prefix);

while (true)
{
    var ctx = listener.GetContext();
    int status = 200;
    string reply;
    try
    {
        string op = ctx.Request.Url.AbsolutePath.Substring("/invoiceService/v3/".Length).Trim('/');
        string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
        if (ctx.Request.HttpMethod != "POST" || !Api.Operations.Contains(op))
        {
            status = 404;
            reply = api.Error("GeneralErrorResponse", "INVALID_OPERATION", "Unknown operation: " + op);
        }
        else
        {
            reply = api.Handle(op, body);
            if (reply.Contains("<common:funcCode>ERROR</common:funcCode>")) status = 400;
        }
        Console.WriteLine($"{DateTime.Now:HH:mm:ss} {op} -> {status}");
    }
    catch (Exception e)
    {
        status = 500;
        reply = api.Error("GeneralErrorResponse", "OPERATION_FAILED", e.Message);
        Console.WriteLine(e);
    }
    var bytes = new UTF8Encoding(false).GetBytes(reply);
    ctx.Response.StatusCode = status;
    ctx.Response.ContentType = "application/xml;charset=UTF-8";
    ctx.Response.ContentLength64 = bytes.Length;
    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
    ctx.Response.Close();
}

class NavData
{
    public List<NavUser> Users { get; set; }
    public List<Taxpayer> Taxpayers { get; set; }
}

class NavUser
{
    public string Login { get; set; }
    public string Password { get; set; }
    public string SignatureKey { get; set; }
    public string ExchangeKey { get; set; }
    public string TaxNumber { get; set; }
}

class Taxpayer
{
    public string TaxNumber { get; set; }
    public string Name { get; set; }
    public string ShortName { get; set; }
    public string CountryCode { get; set; }
    public string PostalCode { get; set; }
    public string City { get; set; }
    public string StreetName { get; set; }
    public string PublicPlaceCategory { get; set; }
    public string Number { get; set; }
}

class Token { public string Login; public DateTime ValidTo; public bool Used; }

class Message { public string Code, ErrorCode, Text, Tag, Value; }

class OpResult { public int Index; public string Status; public List<Message> Technical = new(), Business = new(); }

class Transaction { public string Id, TaxNumber; public List<OpResult> Results = new(); public int Queries; }

class StoredInvoice
{
    public string Number, Operation, SupplierTaxNumber, SupplierName, CustomerTaxNumber, CustomerName, Currency,
        PaymentMethod, TransactionId, OriginalNumber;
    public DateTime IssueDate, InsDate;
    public DateTime? DeliveryDate, PaymentDate;
    public decimal? Net, NetHUF, Vat, VatHUF;
    public int Index;
    public int? ModificationIndex;
    public bool Annulled;
}

class Api
{
    public static readonly string[] Operations = { "tokenExchange", "manageInvoice", "queryTransactionStatus", "queryTaxpayer", "queryInvoiceDigest", "manageAnnulment" };
    static readonly XNamespace Ns = "http://schemas.nav.gov.hu/OSA/3.0/api", Common = "http://schemas.nav.gov.hu/NTCA/1.0/common";
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    readonly NavData data;
    readonly int pageSize;
    readonly Dictionary<string, Token> tokens = new();
    readonly Dictionary<string, Transaction> transactions = new();
    readonly List<StoredInvoice> invoices = new();

    public Api(NavData data, int pageSize) { this.data = data; this.pageSize = pageSize; }

    public string Handle(string op, string body)
    {
        XElement req;
        try { req = XDocument.Parse(body).Root; }
        catch (Exception e) { return Error("GeneralErrorResponse", "INVALID_REQUEST", "Request is not well-formed XML: " + e.Message); }
        string responseName = char.ToUpper(op[0]) + op.Substring(1) + "Response";

        // Operations that carry invoice data sign each operation's hash too, in list order.
        string opHashes = "";
        if (op == "manageInvoice")
            opHashes = string.Concat(Els(req, "invoiceOperations", "invoiceOperation").Select(x => Sha3(Val(x, "invoiceOperation") + Val(x, "invoiceData"))));
        if (op == "manageAnnulment")
            opHashes = string.Concat(Els(req, "annulmentOperations", "annulmentOperation").Select(x => Sha3(Val(x, "annulmentOperation") + Val(x, "invoiceAnnulment"))));

        var user = data.Users.FirstOrDefault(u => u.Login == Val(req, "user", "login"));
        if (user == null || !string.Equals(Val(req, "user", "passwordHash"), Sha512(user.Password), StringComparison.OrdinalIgnoreCase))
            return Error(responseName, "INVALID_SECURITY_USER", "Helytelen authentikációs adatok");
        if (Val(req, "user", "taxNumber") != user.TaxNumber)
            return Error(responseName, "INVALID_SECURITY_USER", "A technikai felhasználó nem jogosult a megadott adószámra");
        if (!DateTime.TryParse(Val(req, "header", "timestamp"), Inv, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var ts))
            return Error(responseName, "INVALID_REQUEST", "Hiányzó vagy hibás timestamp");
        string expected = Sha3(Val(req, "header", "requestId") + ts.ToString("yyyyMMddHHmmss", Inv) + user.SignatureKey + opHashes);
        if (!string.Equals(Val(req, "user", "requestSignature"), expected, StringComparison.OrdinalIgnoreCase))
            return Error(responseName, "INVALID_REQUEST_SIGNATURE", "Helytelen kérés aláírás");

        if (op == "manageInvoice" || op == "manageAnnulment")
        {
            string tokenText = Val(req, "exchangeToken");
            if (tokenText == null || !tokens.TryGetValue(tokenText, out var token) || token.Login != user.Login || token.Used || token.ValidTo < DateTime.UtcNow)
                return Error(responseName, "INVALID_EXCHANGE_TOKEN", "Érvénytelen, lejárt vagy már felhasznált adatszolgáltatási token");
            token.Used = true;
        }

        switch (op)
        {
            case "tokenExchange": return TokenExchange(user);
            case "manageInvoice": return ManageInvoice(req, user);
            case "queryTransactionStatus": return QueryTransactionStatus(req, user);
            case "queryTaxpayer": return QueryTaxpayer(req);
            case "queryInvoiceDigest": return QueryInvoiceDigest(req, user);
            default: return ManageAnnulment(req, user);
        }
    }

    string TokenExchange(NavUser user)
    {
        string token = Guid.NewGuid().ToString() + "-" + Convert.ToHexString(RandomNumberGenerator.GetBytes(8));
        var from = DateTime.UtcNow;
        tokens[token] = new Token { Login = user.Login, ValidTo = from.AddMinutes(5) };
        using var aes = Aes.Create();
        aes.Key = Encoding.ASCII.GetBytes(user.ExchangeKey);
        string encoded = Convert.ToBase64String(aes.EncryptEcb(Encoding.UTF8.GetBytes(token), PaddingMode.PKCS7));
        return Ok("TokenExchangeResponse",
            new XElement(Ns + "encodedExchangeToken", encoded),
            new XElement(Ns + "tokenValidityFrom", Stamp(from)),
            new XElement(Ns + "tokenValidityTo", Stamp(from.AddMinutes(5))));
    }

    string ManageInvoice(XElement req, NavUser user)
    {
        var ops = Els(req, "invoiceOperations", "invoiceOperation").ToList();
        if (ops.Count == 0) return Error("ManageInvoiceResponse", "INVALID_REQUEST", "Nincs számla művelet a kérésben");
        var tx = NewTransaction(user);
        foreach (var op in ops)
        {
            var r = new OpResult { Index = int.TryParse(Val(op, "index"), out var n) ? n : tx.Results.Count + 1 };
            tx.Results.Add(r);
            CheckInvoice(r, tx, user, Val(op, "invoiceOperation"), Val(op, "invoiceData"));
        }
        return Ok("ManageInvoiceResponse", new XElement(Ns + "transactionId", tx.Id));
    }

    // Decodes, parses and checks one invoice; DONE keeps it (replacing an earlier one with the same supplier and number).
    void CheckInvoice(OpResult r, Transaction tx, NavUser user, string operation, string b64)
    {
        XElement inv;
        try { inv = XDocument.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(b64 ?? ""))).Root; }
        catch (Exception e) { Abort(r, true, "INVALID_INVOICE_DATA", "A számla adat nem olvasható: " + e.Message, "invoiceData", null); return; }
        // Only the few fields below are checked, and any other part of the invoice is stored or
        // ignored as sent. The real service also validates the invoice data against its XML
        // schemas and many more business rules.
        string number = Val(inv, "invoiceNumber");
        DateTime issue = default;
        if (string.IsNullOrWhiteSpace(number)) Abort(r, false, "MISSING_INVOICE_NUMBER", "Hiányzó számlaszám", "invoiceNumber", null);
        if (!DateTime.TryParseExact(Val(inv, "invoiceIssueDate") ?? "", "yyyy-MM-dd", Inv, DateTimeStyles.None, out issue))
            Abort(r, false, "MISSING_INVOICE_ISSUE_DATE", "Hiányzó vagy hibás számla kelte", "invoiceIssueDate", Val(inv, "invoiceIssueDate"));
        var invoice = Find(inv, "invoiceMain", "invoice");
        var head = Find(invoice, "invoiceHead");
        string supplier = Val(head, "supplierInfo", "supplierTaxNumber", "taxpayerId");
        if (supplier != user.TaxNumber)
            Abort(r, false, "INVALID_SUPPLIER_TAX_NUMBER", "Az eladó adószáma nem a technikai felhasználó adószáma", "supplierTaxNumber", supplier);
        string original = Val(invoice, "invoiceReference", "originalInvoiceNumber");
        if (operation != "CREATE")
        {
            bool withoutMaster = Val(invoice, "invoiceReference", "modifyWithoutMaster") == "true";
            if (original == null)
                Abort(r, false, "MISSING_INVOICE_REFERENCE", operation + " művelethez hiányzik az eredeti számla hivatkozás", "invoiceReference", null);
            else if (!withoutMaster && !invoices.Any(x => x.SupplierTaxNumber == user.TaxNumber && x.Number == original && !x.Annulled))
                Abort(r, false, "INVOICE_REFERENCE_NOT_FOUND", "Az eredeti számla nem található: " + original, "originalInvoiceNumber", original);
        }
        if (r.Status == "ABORTED") return;

        var summary = Find(invoice, "invoiceSummary", "summaryNormal");
        decimal? net = Dec(Val(summary, "invoiceNetAmount")), vat = Dec(Val(summary, "invoiceVatAmount"));
        var lines = Find(invoice, "invoiceLines")?.Elements().Where(x => x.Name.LocalName == "line").ToList() ?? new();
        // The sums are compared only when every line carries the amount (the program sends no lineVatData).
        var lineNets = lines.Select(l => Dec(Val(l, "lineAmountsNormal", "lineNetAmountData", "lineNetAmount"))).ToList();
        var lineVats = lines.Select(l => Dec(Val(l, "lineAmountsNormal", "lineVatData", "lineVatAmount"))).ToList();
        if (net != null && lines.Count > 0 && lineNets.All(x => x != null) && lineNets.Sum() != net)
            Warn(r, "INCORRECT_SUMMARY_NET_AMOUNT", $"A tételek nettó összege ({lineNets.Sum()?.ToString(Inv)}) eltér a számla nettó összegétől", "invoiceNetAmount", net?.ToString(Inv));
        if (vat != null && lines.Count > 0 && lineVats.All(x => x != null) && lineVats.Sum() != vat)
            Warn(r, "INCORRECT_SUMMARY_VAT_AMOUNT", $"A tételek ÁFA összege ({lineVats.Sum()?.ToString(Inv)}) eltér a számla ÁFA összegétől", "invoiceVatAmount", vat?.ToString(Inv));
        var customer = Find(head, "customerInfo");
        string customerTax = Val(customer, "customerVatData", "customerTaxNumber", "taxpayerId");
        if (Val(customer, "customerVatStatus") == "DOMESTIC" && !data.Taxpayers.Any(t => t.TaxNumber == customerTax))
            Warn(r, "INVALID_CUSTOMER_TAX_NUMBER", "A vevő adószáma nem szerepel a nyilvántartásban", "customerTaxNumber", customerTax);
        if (r.Status == null) r.Status = "DONE";

        var detail = Find(head, "invoiceDetail");
        invoices.RemoveAll(x => x.SupplierTaxNumber == supplier && x.Number == number);
        invoices.Add(new StoredInvoice
        {
            Number = number, IssueDate = issue, Operation = operation, SupplierTaxNumber = supplier,
            SupplierName = Val(head, "supplierInfo", "supplierName"), CustomerTaxNumber = customerTax,
            CustomerName = Val(customer, "customerName"), Currency = Val(detail, "currencyCode"),
            PaymentMethod = Val(detail, "paymentMethod"), PaymentDate = Date(Val(detail, "paymentDate")),
            DeliveryDate = Date(Val(detail, "invoiceDeliveryDate")), Net = net, NetHUF = Dec(Val(summary, "invoiceNetAmountHUF")),
            Vat = vat, VatHUF = Dec(Val(summary, "invoiceVatAmountHUF")), TransactionId = tx.Id, Index = r.Index,
            OriginalNumber = original, ModificationIndex = int.TryParse(Val(invoice, "invoiceReference", "modificationIndex"), out var mi) ? mi : null,
            InsDate = DateTime.UtcNow
        });
    }

    string ManageAnnulment(XElement req, NavUser user)
    {
        var ops = Els(req, "annulmentOperations", "annulmentOperation").ToList();
        if (ops.Count == 0) return Error("ManageAnnulmentResponse", "INVALID_REQUEST", "Nincs érvénytelenítési művelet a kérésben");
        var tx = NewTransaction(user);
        foreach (var op in ops)
        {
            var r = new OpResult { Index = int.TryParse(Val(op, "index"), out var n) ? n : tx.Results.Count + 1 };
            tx.Results.Add(r);
            XElement annul;
            try { annul = XDocument.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(Val(op, "invoiceAnnulment") ?? ""))).Root; }
            catch (Exception e) { Abort(r, true, "INVALID_ANNULMENT_DATA", "Az érvénytelenítés nem olvasható: " + e.Message, "invoiceAnnulment", null); continue; }
            string reference = Val(annul, "annulmentReference");
            // A found invoice is marked annulled at once, which drops it from later digests and
            // from the reference check in CheckInvoice. In the real service, a technical annulment
            // takes effect only after the taxpayer approves it on the web interface.
            var target = invoices.FirstOrDefault(x => x.SupplierTaxNumber == user.TaxNumber && x.Number == reference && !x.Annulled);
            if (string.IsNullOrWhiteSpace(Val(annul, "annulmentCode")) || string.IsNullOrWhiteSpace(Val(annul, "annulmentReason")))
                Abort(r, false, "MISSING_ANNULMENT_DATA", "Hiányzó érvénytelenítési kód vagy indok", "annulmentCode", Val(annul, "annulmentCode"));
            else if (target == null)
                Abort(r, false, "ANNULMENT_REFERENCE_NOT_FOUND", "A hivatkozott számla nem a felhasználó számlái között van: " + reference, "annulmentReference", reference);
            else { target.Annulled = true; r.Status = "DONE"; }
        }
        return Ok("ManageAnnulmentResponse", new XElement(Ns + "transactionId", tx.Id));
    }

    string QueryTransactionStatus(XElement req, NavUser user)
    {
        transactions.TryGetValue(Val(req, "transactionId") ?? "", out var tx);
        if (tx == null || tx.TaxNumber != user.TaxNumber) return Ok("QueryTransactionStatusResponse");
        // The real service moves a transaction through its states in its own time. Here the first
        // query of a transaction always answers PROCESSING for every operation, with no messages,
        // and each later query gives the final status with its messages.
        bool processing = tx.Queries++ == 0;
        var results = new XElement(Ns + "processingResults");
        foreach (var r in tx.Results)
        {
            var e = new XElement(Ns + "processingResult", new XElement(Ns + "index", r.Index), new XElement(Ns + "invoiceStatus", processing ? "PROCESSING" : r.Status));
            if (!processing)
            {
                e.Add(r.Technical.Select(m => MessageXml("technicalValidationMessages", m)));
                e.Add(r.Business.Select(m => MessageXml("businessValidationMessages", m)));
            }
            e.Add(new XElement(Ns + "compressedContentIndicator", "false"));
            results.Add(e);
        }
        results.Add(new XElement(Ns + "originalRequestVersion", "3.0"));
        return Ok("QueryTransactionStatusResponse", results);
    }

    string QueryTaxpayer(XElement req)
    {
        string number = Val(req, "taxNumber") ?? "";
        if (number.Length != 8 || !number.All(char.IsAsciiDigit))
            return Error("QueryTaxpayerResponse", "INVALID_REQUEST", "Hibás adószám formátum: " + number);
        var t = data.Taxpayers.FirstOrDefault(x => x.TaxNumber == number);
        if (t == null) return Ok("QueryTaxpayerResponse", new XElement(Ns + "taxpayerValidity", "false"));
        var address = new XElement(Ns + "taxpayerAddress");
        foreach (var (name, value) in new[] { ("countryCode", t.CountryCode), ("postalCode", t.PostalCode), ("city", t.City), ("streetName", t.StreetName), ("publicPlaceCategory", t.PublicPlaceCategory), ("number", t.Number) })
            if (!string.IsNullOrEmpty(value)) address.Add(new XElement(Ns + name, value));
        return Ok("QueryTaxpayerResponse",
            new XElement(Ns + "infoDate", Stamp(DateTime.UtcNow)),
            new XElement(Ns + "taxpayerValidity", "true"),
            new XElement(Ns + "taxpayerData",
                new XElement(Ns + "taxpayerName", t.Name),
                new XElement(Ns + "taxpayerShortName", t.ShortName ?? t.Name),
                new XElement(Ns + "taxpayerAddressList", new XElement(Ns + "taxpayerAddressItem",
                    new XElement(Ns + "taxpayerAddressType", "HQ"), address))));
    }

    string QueryInvoiceDigest(XElement req, NavUser user)
    {
        var interval = Find(req, "invoiceQueryParams", "mandatoryQueryParams", "invoiceIssueDate");
        DateTime? from = Date(Val(interval, "dateFrom")), to = Date(Val(interval, "dateTo"));
        string direction = Val(req, "invoiceDirection");
        if (!int.TryParse(Val(req, "page"), out int page) || page < 1 || from == null || to == null || (direction != "OUTBOUND" && direction != "INBOUND"))
            return Error("QueryInvoiceDigestResponse", "INVALID_REQUEST", "Hibás lekérdezés: page, invoiceDirection és invoiceIssueDate (dateFrom, dateTo) kötelező");
        var found = invoices.Where(x => !x.Annulled && x.IssueDate >= from && x.IssueDate <= to
                && (direction == "OUTBOUND" ? x.SupplierTaxNumber : x.CustomerTaxNumber) == user.TaxNumber)
            .OrderBy(x => x.IssueDate).ThenBy(x => x.Number, StringComparer.Ordinal).ToList();
        int available = Math.Max(1, (found.Count + pageSize - 1) / pageSize);
        var result = new XElement(Ns + "invoiceDigestResult", new XElement(Ns + "currentPage", page), new XElement(Ns + "availablePage", available));
        foreach (var x in found.Skip((page - 1) * pageSize).Take(pageSize))
        {
            var d = new XElement(Ns + "invoiceDigest");
            foreach (var (name, value) in new (string, object)[] {
                ("invoiceNumber", x.Number), ("invoiceOperation", x.Operation), ("invoiceIssueDate", x.IssueDate),
                ("supplierTaxNumber", x.SupplierTaxNumber), ("supplierName", x.SupplierName), ("customerTaxNumber", x.CustomerTaxNumber),
                ("customerName", x.CustomerName), ("paymentMethod", x.PaymentMethod), ("paymentDate", x.PaymentDate),
                ("invoiceDeliveryDate", x.DeliveryDate), ("currency", x.Currency), ("invoiceNetAmount", x.Net),
                ("invoiceNetAmountHUF", x.NetHUF), ("invoiceVatAmount", x.Vat), ("invoiceVatAmountHUF", x.VatHUF),
                ("transactionId", x.TransactionId), ("index", x.Index), ("originalInvoiceNumber", x.OriginalNumber),
                ("modificationIndex", x.ModificationIndex), ("insDate", Stamp(x.InsDate)) })
            {
                string text = value is DateTime dt ? dt.ToString("yyyy-MM-dd", Inv) : value is decimal m ? m.ToString(Inv) : value?.ToString();
                if (!string.IsNullOrEmpty(text)) d.Add(new XElement(Ns + name, text));
            }
            result.Add(d);
        }
        return Ok("QueryInvoiceDigestResponse", result);
    }

    Transaction NewTransaction(NavUser user)
    {
        const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        string id;
        do id = new string(RandomNumberGenerator.GetItems<char>(chars, 16)); while (transactions.ContainsKey(id));
        var tx = new Transaction { Id = id, TaxNumber = user.TaxNumber };
        transactions[id] = tx;
        return tx;
    }

    static void Abort(OpResult r, bool technical, string code, string text, string tag, string value)
    {
        r.Status = "ABORTED";
        (technical ? r.Technical : r.Business).Add(new Message { Code = "ERROR", ErrorCode = code, Text = text, Tag = tag, Value = value });
    }

    static void Warn(OpResult r, string code, string text, string tag, string value) =>
        r.Business.Add(new Message { Code = "WARN", ErrorCode = code, Text = text, Tag = tag, Value = value });

    static XElement MessageXml(string name, Message m)
    {
        var e = new XElement(Ns + name, new XElement(Ns + "validationResultCode", m.Code), new XElement(Ns + "validationErrorCode", m.ErrorCode), new XElement(Ns + "message", m.Text));
        if (m.Tag != null)
            e.Add(new XElement(Ns + "pointer", new XElement(Ns + "tag", m.Tag), new XElement(Ns + "value", m.Value ?? ""), new XElement(Ns + "line", "")));
        return e;
    }

    XElement Header() => new XElement(Common + "header",
        new XElement(Common + "requestId", "RID" + Convert.ToHexString(RandomNumberGenerator.GetBytes(8))),
        new XElement(Common + "timestamp", Stamp(DateTime.UtcNow)),
        new XElement(Common + "requestVersion", "3.0"),
        new XElement(Common + "headerVersion", "1.0"));

    string Ok(string name, params XElement[] content) =>
        Doc(new XElement(Ns + name, Header(), new XElement(Common + "result", new XElement(Common + "funcCode", "OK")), content));

    public string Error(string name, string code, string message) =>
        Doc(new XElement(Ns + name, Header(), new XElement(Common + "result",
            new XElement(Common + "funcCode", "ERROR"), new XElement(Common + "errorCode", code), new XElement(Common + "message", message))));

    // The program's XML parser splits attributes on spaces and cannot read self-closing tags: every element here has
    // children or text (empty text is written as an explicit open/close pair).
    static string Doc(XElement root)
    {
        root.Add(new XAttribute(XNamespace.Xmlns + "common", Common));
        foreach (var e in root.DescendantsAndSelf().Where(e => !e.HasElements && e.IsEmpty)) e.Value = "";
        return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" + root.ToString();
    }

    static string Stamp(DateTime utc) => utc.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", Inv);
    static decimal? Dec(string s) => decimal.TryParse(s, NumberStyles.Number, Inv, out var d) ? d : null;
    static DateTime? Date(string s) => DateTime.TryParseExact(s ?? "", "yyyy-MM-dd", Inv, DateTimeStyles.None, out var d) ? d : null;

    // Element lookup by local names, so the program's prefixes and default namespaces do not matter.
    static XElement Find(XElement e, params string[] path)
    {
        foreach (var p in path) e = e?.Elements().FirstOrDefault(x => x.Name.LocalName == p);
        return e;
    }
    static string Val(XElement e, params string[] path) => Find(e, path)?.Value.Trim();
    static IEnumerable<XElement> Els(XElement e, string list, string item) =>
        Find(e, list)?.Elements().Where(x => x.Name.LocalName == item) ?? Enumerable.Empty<XElement>();

    static string Sha512(string text) => Convert.ToHexString(SHA512.HashData(Encoding.ASCII.GetBytes(text ?? "")));
    static string Sha3(string text) => Convert.ToHexString(SHA3_512.HashData(Encoding.ASCII.GetBytes(text ?? "")));
}
