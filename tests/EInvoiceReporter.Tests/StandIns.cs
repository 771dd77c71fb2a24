using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace EInvoiceReporter.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (front to PostgreSQL) and the Online Invoice API stand-in on their own ports
    /// for the whole test run, loads the schema, and runs the reporter against them. Raldabex stand-ins are started
    /// by the tests that use them, since their confirmations change what they list.
    /// </summary>
    public class StandIns : IDisposable
    {
        public const int SqlPort = 14330, NavPort = 18081;
        public string Conn => "Data Source=127.0.0.1," + SqlPort + ";Initial Catalog=navtest;User ID=nav;Password=nav";
        public string NavUrl => "http://127.0.0.1:" + NavPort + "/invoiceService/v3/";

        readonly List<Process> processes = new List<Process>();

        public StandIns()
        {
            var load = Programs.Run("dotnet", "\"" + StandIn("SqlServerStandIn") + "\" --script \"" +
                Path.Combine(Programs.Root, "001_EInvoiceReporter", "sql", "schema.sql") + "\" --database navtest --user nav --password nav");
            if (load.ExitCode != 0) throw new Exception("schema load failed: " + load.Output);
            // The program's own supplier and technical user (user 1 of the API stand-in), a second company
            // (user 2), and identities that start above the ids the tests insert.
            Sql(@"INSERT INTO parameterek (uk_login, uk_pass, kulcs1, kulcs2, softwareid, nev, irszam, utca, adoszam, varos)
                  VALUES ('tesztuser1','Jelszo-1','sig-key-user1-0001','1234567890ABCDEF','HU11111111SOFT01','Minta Kereskedő Kft.','1011','Fő utca 1.','11111111-2-41','Budapest');
                  INSERT INTO cegek (ceg, nev, iranyitoszam, varos, utca, adoszam, tiltott, uk_login, uk_pass, kulcs1, kulcs2)
                  VALUES (1,'Második Cég Zrt.','6720','Szeged','Kárász utca 5.','22222222-2-06','N','tesztuser2','Jelszo-2','sig-key-user2-0002','FEDCBA0987654321');
                  SELECT setval(pg_get_serial_sequence(t, c), 100000) FROM (VALUES ('nav_afa','req_id'),('adoszamok','id'),('cegek','ceg'),('nav_inf','nav_inf')) v(t, c);");
            Start("SqlServerStandIn", SqlPort, "");
            Start("NavApiStandIn", NavPort, "--pagesize 2");
        }

        static string StandIn(string name) => Path.Combine(Programs.Root, "stubs", name, "bin", "Release", "net10.0", name + ".dll");

        public Process Start(string name, int port, string args)
        {
            var p = Process.Start(new ProcessStartInfo("dotnet", "\"" + StandIn(name) + "\" --port " + port + " " + args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            p.OutputDataReceived += (s, e) => { };
            p.ErrorDataReceived += (s, e) => { };
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            processes.Add(p);
            for (var deadline = DateTime.Now.AddSeconds(60); ; Thread.Sleep(200))
            {
                try { using (new TcpClient("127.0.0.1", port)) return p; }
                catch (SocketException) { if (DateTime.Now > deadline || p.HasExited) throw new Exception(name + " did not start"); }
            }
        }

        /// <summary>Runs the reporter in a fresh working directory with -service and the SQL stand-in.</summary>
        public (int ExitCode, string Output) Report(string args, string workDir = null, string lang = "C.UTF-8")
        {
            return Programs.Mono(Programs.Reporter, "-service -conn \"" + Conn + "\" -navurl " + NavUrl + " " + args, workDir ?? Programs.NewTempDir(), lang);
        }

        /// <summary>Runs SQL on PostgreSQL directly and returns psql's unaligned output (rows by line, columns by '|').</summary>
        public string Sql(string sql)
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, sql);
            Environment.SetEnvironmentVariable("PGPASSWORD", "nav");
            Environment.SetEnvironmentVariable("PGCLIENTENCODING", "UTF8");
            var run = Programs.Run("psql", "-h 127.0.0.1 -U nav -d navtest -v ON_ERROR_STOP=1 -qAt -f " + file);
            File.Delete(file);
            if (run.ExitCode != 0) throw new Exception("psql: " + run.Output);
            return run.Output.Trim();
        }

        public void Dispose()
        {
            foreach (var p in processes)
                try { p.Kill(); } catch { }
        }
    }

    [CollectionDefinition("StandIns")]
    public class StandInsCollection : ICollectionFixture<StandIns> { }
}
