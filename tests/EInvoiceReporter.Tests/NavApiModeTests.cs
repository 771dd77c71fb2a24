using System.IO;
using System.Linq;
using Xunit;
using static EInvoiceReporter.Tests.DatabaseModeTests;

namespace EInvoiceReporter.Tests
{
    /// <summary>
    /// The reporting modes end to end against the Online Invoice API stand-in, with the database providers.
    /// Ids 100-199.
    /// </summary>
    [Collection("StandIns")]
    public class NavApiModeTests
    {
        readonly StandIns s;
        public NavApiModeTests(StandIns s) { this.s = s; }

        string Status(int id) => s.Sql("SELECT coalesce(statusz, '-') FROM nav_afa WHERE req_id = " + id);

        [Fact]
        public void TokenRequestWithEachConnectionProvider()
        {
            Assert.Contains("Token megkapva", s.Report("-mode T -connProvider DB").Output);
            Assert.Contains("Token megkapva", s.Report("-mode T -connProvider CEG:1").Output);
            var refused = s.Report("-mode T -connProvider TEST").Output;
            Assert.Contains("Token kérési hiba", refused);
            Assert.DoesNotContain("Token megkapva", refused);
        }

        [Fact]
        public void TaxpayerValidationRecordsValidInvalidAndError()
        {
            s.Sql("INSERT INTO adoszamok (id, adoszam) VALUES (101, '33333333-2-09'), (102, '99999999-2-41'), (103, '1234'), (104, '44444444-2-08');");
            foreach (var id in new[] { 101, 102, 103, 104 })
                s.Report("-mode A -id " + id);
            Assert.Equal("101|K||\n101|V|Vevő Bt.|Debrecen\n102|K||\n102|I||\n103|K||\n103|E||\n104|K||\n104|V|Kovács & Társa Bt.|Győr",
                s.Sql("SELECT alap, status, nev, varos FROM adoszamok WHERE alap BETWEEN 101 AND 104 ORDER BY id"));
        }

        [Fact]
        public void SendThenQueryMovesStatusAndStoresMessages()
        {
            s.Sql(Invoice(110, "NAV-110") + Invoice(111, "NAV-111", summaryNet: 9000m) + Invoice(112, "NAV-112"));
            s.Report("-mode I -id 110:111");
            Assert.Equal("P|16\nP|16", s.Sql("SELECT statusz, length(trans_id) FROM nav_afa WHERE req_id IN (110, 111) ORDER BY req_id"));
            // 112 is not sent yet: it is reported, and the invoices after it are still queried.
            Assert.Contains("A számla nem került beküldésre", s.Report("-mode Q -id 112,110,111").Output);
            Assert.Equal("P", Status(111));
            s.Report("-mode Q -id 112,110,111");
            Assert.Equal("D", Status(110));
            Assert.Equal("W", Status(111));
            Assert.Equal("B|WARN|INCORRECT_SUMMARY_NET_AMOUNT", s.Sql("SELECT type, result, error FROM nav_afa_msg WHERE req_id = 111"));
            var transaction = s.Sql("SELECT trans_id FROM nav_afa WHERE req_id = 110");
            Assert.Contains("Ez a számla már elküldésre került", s.Report("-mode I -id 110,112").Output);
            Assert.Equal(transaction, s.Sql("SELECT trans_id FROM nav_afa WHERE req_id = 110"));
            Assert.Equal("D", Status(110));
            Assert.Equal("P", Status(112));
        }

        [Fact]
        public void SendAndWaitFinishesStornoAndAbortsUnknownOriginal()
        {
            var dir = Programs.NewTempDir();
            s.Sql(Invoice(120, "NAV-120") + Invoice(121, "NAV-121", storno: "'I'", original: "'NAV-120'", quantity: -2.5m)
                + Invoice(122, "NAV-122", storno: "'I'", original: "'NINCS-ILYEN'", quantity: -2.5m));
            s.Report("-mode IQ -id 120:122 -log \"" + dir + "/run.log\"");
            Assert.Equal("D", Status(120));
            Assert.Equal("D", Status(121));
            Assert.Equal("F", Status(122));
            Assert.Equal("ERROR|INVOICE_REFERENCE_NOT_FOUND", s.Sql("SELECT result, error FROM nav_afa_msg WHERE req_id = 122"));
            Assert.Contains("számla elküldve", File.ReadAllText(Path.Combine(dir, "run.log")));
        }

        [Fact]
        public void DigestQueryCollectsEveryPageWithTheHeadersCredentials()
        {
            s.Sql(Invoice(130, "NAV-130", date: "2023-05-02") + Invoice(131, "NAV-131", date: "2023-05-20") + Invoice(132, "NAV-132", date: "2023-05-31")
                + "INSERT INTO nav_inf (nav_inf, ev, honap) VALUES (130, 2023, 5);"
                + "INSERT INTO nav_inf (nav_inf, ev, honap, uk_login, uk_pass, tax_nr, kulcs1, kulcs2) VALUES (131, 2023, 5, 'tesztuser2', 'Jelszo-2', '22222222', 'sig-key-user2-0002', 'FEDCBA0987654321');");
            s.Report("-mode IQ -id 130:132");
            s.Report("-mode R -id 130", lang: "hu_HU.UTF-8");
            s.Report("-mode R -id 131");
            Assert.Equal("D\nD", s.Sql("SELECT statusz FROM nav_inf WHERE nav_inf IN (130, 131) ORDER BY nav_inf"));
            Assert.Equal("NAV-130|10000.00|2700.00\nNAV-131|10000.00|2700.00\nNAV-132|10000.00|2700.00",
                s.Sql("SELECT szamlaszam, netto, afa FROM nav_inf_tet WHERE nav_inf = 130 ORDER BY szamlaszam"));
            Assert.Equal("0", s.Sql("SELECT count(*) FROM nav_inf_tet WHERE nav_inf = 131"));
        }

        [Fact]
        public void ServiceModeMovesEachInvoiceOneStep()
        {
            s.Sql(Invoice(140, "NAV-140") + Invoice(141, "NAV-141") + "UPDATE nav_afa SET statusz = 'N' WHERE req_id = 141;");
            s.Report("-mode X -id 140:141");
            Assert.Equal("P", Status(140));
            Assert.Equal("P", Status(141));
            s.Report("-mode X -id 140:141");
            s.Report("-mode X -id 140:141");
            Assert.Equal("D", Status(140));
            Assert.Equal("D", Status(141));
        }

        [Fact]
        public void AnnulmentOnlyForAcceptedInvoicesUnlessForced()
        {
            var dir = Programs.NewTempDir();
            s.Sql(Invoice(150, "NAV-150") + Invoice(151, "NAV-151") + Invoice(152, "NAV-152"));
            s.Report("-mode IQ -id 150");
            s.Report("-mode I -id 151");
            // A refused token leaves each invoice where the next run picks it up.
            s.Report("-mode I -id 152 -connProvider TEST");
            Assert.Equal("C", Status(152));
            s.Report("-mode X -id 152");
            Assert.Equal("P", Status(152));
            s.Report("-mode ANNUL -id 150 -connProvider TEST");
            Assert.Equal("D", Status(150));
            var sent = s.Sql("SELECT trans_id FROM nav_afa WHERE req_id = 150");
            var run = s.Report("-mode ANNUL -id 151,150 -annul_reason \"Hibás vevő adat\" -xmlout \"" + dir + "/{0}.xml\"");
            Assert.Equal("X", Status(150));
            Assert.NotEqual(sent, s.Sql("SELECT trans_id FROM nav_afa WHERE req_id = 150"));
            Assert.Contains("Ez a számla nem került elfogadásra.", run.Output);
            Assert.Equal("P", Status(151));
            Assert.Contains("<annulmentReason>Hibás vevő adat</annulmentReason>", File.ReadAllText(Directory.GetFiles(dir, "*_annuls.xml").Single()));
            s.Report("-mode ANNUL -id 151 -forcestatus");
            Assert.Equal("X", Status(151));
        }
    }
}
