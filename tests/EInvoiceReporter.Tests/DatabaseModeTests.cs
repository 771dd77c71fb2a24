/*
 * Seeds tables through the shared StandIns fixture, runs the reporter in modes I, A and R with
 * -local, then reads back the XML files it wrote and the status columns it updated. Each test uses
 * its own ids (1 to 9) so the shared database stays consistent across tests. Invoice builds the
 * SQL for one invoice together with its line and its VAT summary. LastFile picks the newest output
 * file by its name.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace EInvoiceReporter.Tests
{
    /// <summary>
    /// The database modes with -local (nothing sent), through the SQL Server stand-in. Ids 1-9.
    /// </summary>
    [Collection("StandIns")]
    public class DatabaseModeTests
    {
        /// <summary>
        /// The fixture shared by the StandIns collection; Sql runs SQL text, and Report runs the
        /// reporter with the given argument string.
        /// </summary>
        readonly StandIns s;
        public DatabaseModeTests(StandIns s) { this.s = s; }

        /// <summary>A nav_afa row with one line and its VAT summary row.</summary>
        public static string Invoice(int id, string number, string currency = "HUF", decimal rate = 1, string storno = "NULL", string original = "NULL",
            string customerTax = "'33333333-2-09'", string customer = "Vevő Bt.", string privatePerson = "N", decimal quantity = 2.5m, decimal price = 4000m, decimal vatHuf = 2700m, string date = "2024-03-01", decimal? summaryNet = null)
        {
            // With the defaults, net is 2.5 × 4000 = 10000, gross is 12700 and VAT is 2700. These
            // are the amounts the first test expects in the XML.
            var net = summaryNet ?? quantity * price;
            return FormattableString.Invariant($@"INSERT INTO nav_afa (req_id, storno, szamlaszam, stszamla, adoszam, valuta, arfolyam, netto, brutto, afa_val, afa_huf, nev, varos, utca, irszam, datum, tdatum, magan, fizmod)
                VALUES ({id}, {storno}, '{number}', {original}, {customerTax}, '{currency}', {rate}, {net}, {net * 1.27m}, {net * 0.27m}, {vatHuf}, '{customer}', 'Debrecen', 'Piac utca 10.', '4025', '{date} 10:11:12.123456', '{date}', '{privatePerson}', 'T');
                INSERT INTO nav_afa_tet (req_id, sor, cikkszam, nev, mennyiseg, me, nar, afa_szazalek) VALUES ({id}, 1, 'CIKK-1', 'Őszibarack űrtartalmú ládában', {quantity}, 'db', {price}, 27);
                INSERT INTO nav_afa_afa (req_id, sor, netto_val, afa_val, afa_huf, afa_szazalek) VALUES ({id}, 1, {net}, {net * 0.27m}, {vatHuf}, 27);");
        }

        /// <summary>
        /// Files are matched by the suffix before .xml and ordered by full path; the last one in
        /// that order is read, so the test takes the file whose name sorts highest.
        /// </summary>
        public static string LastFile(string dir, string suffix) =>
            File.ReadAllText(Directory.GetFiles(dir, "*" + suffix + ".xml").OrderBy(f => f).Last());

        [Fact]
        public void LocalSendWritesInvoiceXmlFromRows()
        {
            // A HUF invoice may leave its exchange rate empty.
            s.Sql(Invoice(1, "SZ-2024/001") + "UPDATE nav_afa SET arfolyam = NULL WHERE req_id = 1;");
            var dir = Programs.NewTempDir();
            // The {0} in the -xmlout path is filled in per output file. The tests below look for
            // files ending in _invoices and _request.
            var run = s.Report("-mode I -id 1 -local -xmlout \"" + dir + "/{0}.xml\"");
            Assert.DoesNotContain("[ERROR]", run.Output);
            var xml = LastFile(dir, "_invoices");
            foreach (var text in new[] { "<invoiceNumber>SZ-2024/001</invoiceNumber>", "Minta Kereskedő Kft.", "<customerName>Vevő Bt.</customerName>",
                "<base:taxpayerId>33333333</base:taxpayerId>", "<base:countyCode>09</base:countyCode>", "Őszibarack űrtartalmú ládában", "<lineNetAmount>10000.00</lineNetAmount>",
                "<lineNetAmountHUF>10000.00</lineNetAmountHUF>", "<vatRateVatAmount>2700.00</vatRateVatAmount>", "<invoiceGrossAmount>12700.00</invoiceGrossAmount>",
                "<invoiceGrossAmountHUF>12700.00</invoiceGrossAmountHUF>" })
                Assert.Contains(text, xml);
            // The file keeps the element order of the invoice that is sent.
            Assert.True(xml.IndexOf("<summaryNormal>") < xml.IndexOf("<summaryGrossData>"));
            // After a local send, the row's statusz is set to B.
            Assert.Equal("B", s.Sql("SELECT statusz FROM nav_afa WHERE req_id = 1"));
        }

        [Fact]
        public void IdListWithRangeSendsEachRowAndStornoReferencesItsOriginal()
        {
            // Invoice 5 is a storno of SZ-2024/002 with a negative quantity. Invoice 4 is in EUR,
            // for a private person with no tax number.
            s.Sql(Invoice(2, "SZ-2024/002") + Invoice(3, "SZ-2024/003") + Invoice(4, "SZ-2024/004", "EUR", 390.12345m, privatePerson: "I", customerTax: "NULL", customer: "Kiss Éva")
                + Invoice(5, "SZ-2024/005", storno: "'I'", original: "'SZ-2024/002'", quantity: -2.5m));
            var dir = Programs.NewTempDir();
            s.Report("-mode I -id 2,4:5 -local -xmlout \"" + dir + "/{0}.xml\"");
            // The id list 2,4:5 selects 2, 4 and 5, so row 3 keeps an empty status. Sql returns
            // columns joined by | and rows joined by newlines.
            Assert.Equal("2|B\n3|\n4|B\n5|B", s.Sql("SELECT req_id, statusz FROM nav_afa WHERE req_id BETWEEN 2 AND 5 ORDER BY req_id"));
            var xml = LastFile(dir, "_invoices");
            Assert.Contains("<originalInvoiceNumber>SZ-2024/002</originalInvoiceNumber>", xml);
            Assert.Contains("<lineNumberReference>1</lineNumberReference>", xml);
            // Spaces are removed first, so that formatting inside the request does not affect the
            // match.
            Assert.Contains("<invoiceOperation>STORNO</invoiceOperation>", LastFile(dir, "_request").Replace(" ", ""));
        }

        [Fact]
        public void CompanyProvidersReadTheCegekRow()
        {
            s.Sql(Invoice(6, "SZ-2024/006"));
            var dir = Programs.NewTempDir();
            // CEG:1 makes both the connection and the supplier data come from the cegek row with
            // that key.
            s.Report("-mode I -id 6 -local -connProvider CEG:1 -suppProvider CEG:1 -xmlout \"" + dir + "/{0}.xml\"");
            var invoice = LastFile(dir, "_invoices");
            Assert.Contains("<supplierName>Második Cég Zrt.</supplierName>", invoice);
            Assert.Contains("<base:taxpayerId>22222222</base:taxpayerId>", invoice);
            Assert.Contains("<common:login>tesztuser2</common:login>", LastFile(dir, "_request"));
        }

        [Fact]
        public void LocalTaxpayerCheckRecordsCheckingThenError()
        {
            s.Sql("INSERT INTO adoszamok (id, adoszam, nev) VALUES (1, '33333333-2-09', 'Vevő Bt.');");
            s.Report("-mode A -id 1 -local");
            // Expects exactly two rows with alap = 1, with status K and then E in id order.
            Assert.Equal("K\nE", s.Sql("SELECT status FROM adoszamok WHERE alap = 1 ORDER BY id"));
        }

        [Fact]
        public void LocalDigestQueryMarksHeaderBusyAndUnknownHeaderIsReported()
        {
            s.Sql("INSERT INTO nav_inf (nav_inf, ev, honap, tax_nr) VALUES (1, 2024, 3, '11111111');");
            s.Report("-mode R -id 1 -local");
            Assert.Equal("B", s.Sql("SELECT statusz FROM nav_inf WHERE nav_inf = 1"));
            // No nav_inf row has id 9, so that run must report the missing header.
            Assert.Contains("Nincs ilyen lekérdezési fej (nav_inf:9)", s.Report("-mode R -id 9 -local").Output);
        }

        [Fact]
        public void MissingRowIsReportedNotHung()
        {
            // Id 9 has no row in either mode, and the run must still finish and print its error.
            Assert.Contains("Nincs a paraméterhez tartozó elem az adatbázisban", s.Report("-mode A -id 9 -local").Output);
            Assert.Contains("[ERROR]", s.Report("-mode I -id 9 -local").Output);
        }
    }
}
