// Stand-in for SQL Server, for running and testing E_Invoice_Reporter offline; not the real service.
// Speaks enough TDS for the program's LINQ to SQL and forwards the statements to PostgreSQL.
// Options: --port N (1433), --pg "<Npgsql connection string without user/password/database>"
// (Host=127.0.0.1;Port=5432). Each TDS login opens a PostgreSQL connection with the login's user,
// password and Initial Catalog. Tables of the dbo schema live in PostgreSQL's public schema.
// Script mode: --script <file.sql> --database D --user U --password P runs a T-SQL script (parts
// split on GO lines) through the same translation and exits 0, or 1 on the first failure.
using System.Net;
using System.Net.Sockets;
using System.Text;
using Npgsql;

namespace SqlServerStandIn
{
    class Program
    {
        static int Main(string[] args)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            var opt = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].StartsWith("--") && i + 1 < args.Length)
                    opt[args[i].Substring(2).ToLower()] = args[++i];
            }
            string pg = opt.GetValueOrDefault("pg", "Host=127.0.0.1;Port=5432");
            int port = int.Parse(opt.GetValueOrDefault("port", "1433"));

            if (opt.ContainsKey("script"))
                return RunScript(opt["script"], PgConnectionString(pg, opt.GetValueOrDefault("user"), opt.GetValueOrDefault("password"), opt.GetValueOrDefault("database")));

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + port);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                var session = new TdsSession(client, pg);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }

        public static string PgConnectionString(string pg, string user, string password, string database)
        {
            var b = new NpgsqlConnectionStringBuilder(pg);
            b.Username = user;
            b.Password = password;
            if (!string.IsNullOrEmpty(database))
                b.Database = database;
            return b.ConnectionString;
        }

        /// <summary>
        /// Runs a T-SQL script on PostgreSQL: split on GO lines, each part translated and run as one command.
        /// </summary>
        static int RunScript(string file, string connectionString)
        {
            try
            {
                using var conn = new NpgsqlConnection(connectionString);
                conn.Open();
                var part = new StringBuilder();
                var parts = new List<string>();
                foreach (var line in File.ReadAllLines(file))
                {
                    if (line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase))
                    {
                        parts.Add(part.ToString());
                        part.Clear();
                    }
                    else
                        part.AppendLine(line);
                }
                parts.Add(part.ToString());
                foreach (var p in parts)
                {
                    var sql = SqlTranslator.Translate(p, null);
                    if (sql.Trim().Length == 0 || sql.Split('\n').All(l => l.Trim().Length == 0 || l.Trim().StartsWith("--")))
                        continue;
                    using var cmd = new NpgsqlCommand(sql, conn);
                    cmd.ExecuteNonQuery();
                }
                Console.WriteLine("script done: " + file);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("script failed: " + ex.Message);
                return 1;
            }
        }
    }
}
