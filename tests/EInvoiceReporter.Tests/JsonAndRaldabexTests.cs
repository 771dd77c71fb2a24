using System;
using System.IO;
using System.Linq;
using Xunit;
using static EInvoiceReporter.Tests.DatabaseModeTests;

namespace EInvoiceReporter.Tests
{
    /// <summary>
    /// Invoices from a JSON file and from the Raldabex service; their state lives in nav_afa by invoice number.
    /// </summary>
    [Collection("StandIns")]
    public class JsonAndRaldabexTests
    {
        readonly StandIns s;
        public JsonAndRaldabexTests(StandIns s) { this.s = s; }

        static readonly string Settings = File.ReadAllText(Path.Combine(Programs.Root, "001_EInvoiceReporter", "raldabex.json"));

        /// <summary>A working directory whose raldabex.json points at a Raldabex stand-in on the given port.</summary>
        static string WorkDir(int raldabexPort)
        {
            var dir = Programs.NewTempDir();
            File.WriteAllText(Path.Combine(dir, "raldabex.json"), Settings.Replace("127.0.0.1:8082", "127.0.0.1:" + raldabexPort));
            return dir;
        }

        string Rows(string numberPrefix) =>
            s.Sql("SELECT szamlaszam, statusz, trans_id IS NOT NULL FROM nav_afa WHERE szamlaszam LIKE '" + numberPrefix + "%' ORDER BY szamlaszam");

        static string JsonInvoice(string number, string customerTax, string type = "normal", string original = "") =>
            "{\"invoices\":[{\"invoiceIds\":{\"invoiceNumber\":\"" + number + "\"},\"invoice\":{" +
            "\"vevo\":{\"nev\":\"Vevő Bt.\",\"adoszam\":\"" + customerTax + "\",\"cim\":{\"orszagkod\":\"HU\",\"iranyitoszam\":\"4025\",\"telepules\":\"Debrecen\",\"cim\":\"Piac utca 10.\"}}," +
            "\"szamlaInfo\":{\"szamlaszam\":\"" + number + "\",\"szamlatipus\":\"" + type + "\",\"kapcsolodoszamlaszam\":\"" + original + "\",\"kialldatum\":\"2025-02-01\",\"teljdatum\":\"2025-02-01\",\"penznem\":\"HUF\",\"fizmod\":\"Átutalás\"}," +
            "\"tetelek\":[{\"tetelId\":4,\"termeknev\":\"Irodai szék\",\"mennyiseg\":2,\"egyseg\":\"db\",\"egysegar\":10000,\"nettoar\":20000,\"afakulcs\":27,\"afaertek\":5400,\"teteltipus\":\"termék\",\"szjSzam\":\"94.01\"}]," +
            "\"osszesites\":{\"vegosszeg\":{\"nettoar\":20000,\"afaertek\":5400,\"bruttoar\":25400}}," +
            // Members the program does not read: a time as key, a folder path ending in a backslash as value.
            "\"naplo\":{\"10:30\":\"C:\\\\szamlak\\\\\"}}}]}";

        /// <summary>Sends one JSON invoice and returns the invoice XML the program wrote.</summary>
        string SendJson(string json, string mode = "I")
        {
            var dir = Programs.NewTempDir();
            File.WriteAllText(Path.Combine(dir, "one.json"), json);
            s.Report("-mode " + mode + " -dataProvider JSON:one.json -xmlout \"{0}.xml\"", dir);
            return File.ReadAllText(Directory.GetFiles(dir, "*_invoices.xml").Single());
        }

        [Fact]
        public void ExampleInvoicesFileGoesThroughServiceMode()
        {
            var example = "-mode X -dataProvider JSON:\"" + Path.Combine(Programs.Root, "001_EInvoiceReporter", "invoices.example.json") + "\"";
            s.Report(example);
            Assert.Equal("JS2025/001|P|t\nJS2025/002|P|t\nJS2025/003|P|t", Rows("JS2025/"));
            s.Report(example);
            s.Report(example);
            Assert.Equal("JS2025/001|D|t\nJS2025/002|D|t\nJS2025/003|D|t", Rows("JS2025/"));
        }

        [Fact]
        public void JsonCustomersAndStornoAreSentAsTheirKind()
        {
            var domestic = SendJson(JsonInvoice("JT/1", "99999999-2-41"));
            Assert.Contains("<customerVatStatus>DOMESTIC</customerVatStatus>", domestic);
            Assert.Contains("<base:taxpayerId>99999999</base:taxpayerId>", domestic);
            Assert.Contains("<base:city>Debrecen</base:city>", domestic);
            var person = SendJson(JsonInvoice("JT/2", ""));
            Assert.Contains("<customerVatStatus>PRIVATE_PERSON</customerVatStatus>", person);
            Assert.DoesNotContain("Debrecen", person);
            var storno = SendJson(JsonInvoice("JT/3", "33333333-2-09", "storno", "JT/1"));
            Assert.Contains("<originalInvoiceNumber>JT/1</originalInvoiceNumber>", storno);
            Assert.Contains("<lineNumberReference>4</lineNumberReference>", storno);

            var dir = Programs.NewTempDir();
            File.WriteAllText(Path.Combine(dir, "one.json"), JsonInvoice("JT/1", "99999999-2-41"));
            s.Report("-mode Q -dataProvider JSON:one.json", dir);
            s.Report("-mode Q -dataProvider JSON:one.json", dir);
            Assert.Equal("JT/1|W|t", Rows("JT/1"));
            Assert.Equal("B|WARN|INVALID_CUSTOMER_TAX_NUMBER", s.Sql("SELECT m.type, m.result, m.error FROM nav_afa_msg m JOIN nav_afa a ON a.req_id = m.req_id WHERE a.szamlaszam = 'JT/1'"));
        }

        [Fact]
        public void RaldabexInvoicesAreSentQueriedAndConfirmed()
        {
            var dir = WorkDir(18082);
            var service = s.Start("RaldabexStandIn", 18082, "");
            const string vp = "-mode X -dataProvider VP -connProvider VP -vpst T_ ";
            try
            {
                s.Report(vp + "-jsonout \"out_{0}.json\" -jsonoutraw \"raw_{0}.json\"", dir);
                Assert.Equal("VP2025/001|P|t\nVP2025/002|P|t\nVP2025/003|P|t", Rows("VP2025/"));
                Assert.Equal("M", s.Sql("SELECT DISTINCT forras FROM nav_afa WHERE szamlaszam LIKE 'VP2025/%'"));
                Assert.Single(Directory.GetFiles(dir, "out_*_list.json"));
                Assert.Equal(3, Directory.GetFiles(dir, "out_vp_*_data.json").Length);
                Assert.NotEmpty(Directory.GetFiles(dir, "raw_*_raw.json"));
                s.Report(vp, dir);
                s.Report(vp, dir);
                Assert.Equal("VP2025/001|D|t\nVP2025/002|D|t\nVP2025/003|D|t", Rows("VP2025/"));
                Assert.DoesNotContain("Got invoice", s.Report(vp, dir).Output);

                // A fresh service lists them again; the finished invoices are only confirmed OK, not sent.
                service.Kill();
                service = s.Start("RaldabexStandIn", 18082, "");
                var transactions = s.Sql("SELECT trans_id FROM nav_afa WHERE szamlaszam LIKE 'VP2025/%' ORDER BY szamlaszam");
                Assert.Contains("Got invoice VP2025/001", s.Report(vp, dir).Output);
                Assert.Equal(transactions, s.Sql("SELECT trans_id FROM nav_afa WHERE szamlaszam LIKE 'VP2025/%' ORDER BY szamlaszam"));
                Assert.DoesNotContain("Got invoice", s.Report(vp, dir).Output);
            }
            finally { service.Kill(); }
        }

        [Fact]
        public void RaldabexDataIsCachedAndSupplierComesFromSettings()
        {
            var dir = WorkDir(18083);
            var settings = Path.Combine(dir, "raldabex.json");
            File.WriteAllText(settings, File.ReadAllText(settings).Replace("\"tagadoszam\": null", "\"tagadoszam\": \"11111112\""));
            var data = Path.Combine(dir, "cache-data.json");
            File.WriteAllText(data, File.ReadAllText(Path.Combine(Programs.Root, "stubs", "RaldabexStandIn", "raldabexdata.json")).Replace("VP2025/", "VC2025/"));
            var service = s.Start("RaldabexStandIn", 18083, "--data \"" + data + "\"");
            const string vp = "-mode I -local -dataProvider VP -connProvider VP -jsonout \"out_{0}.json\" -xmlout \"{0}.xml\" ";
            try
            {
                s.Report(vp, dir);
                var first = LastFile(dir, "_invoices");
                Assert.Contains("<supplierName>Minta Kereskedő Kft.</supplierName>", first);
                Assert.Contains("<base:taxpayerId>11111112</base:taxpayerId>", first);
                foreach (var cached in Directory.GetFiles(dir, "out_vp_*_data.json"))
                    File.WriteAllText(cached, File.ReadAllText(cached).Replace("Vevő Bt.", "Gyorsítótár Bt."));
                foreach (var xml in Directory.GetFiles(dir, "*.xml"))
                    File.Delete(xml);
                s.Report(vp + "-suppProvider JSON", dir);
                var invoice = LastFile(dir, "_invoices");
                Assert.Contains("<customerName>Gyorsítótár Bt.</customerName>", invoice);
                Assert.Contains("<supplierName>Minta Kereskedő Kft.</supplierName>", invoice);
                Assert.Contains("<base:taxpayerId>11111112</base:taxpayerId>", invoice);
            }
            finally { service.Kill(); }
        }
    }
}
