/*
 * Command-line entry point that reads "-key value" arguments into a table, builds a request id,
 * sets up providers and the HTTP endpoint, then runs one NavRequest operation chosen by -mode.
 * Other classes read options through GetParameter and share the database context through DC, which
 * is opened on first use. LoadArgs must run before anything calls GetParameter, so it is the first
 * step of Main. A failure in the chosen operation is logged rather than ending the process. At the
 * end the log may be offered for saving.
 */
using E_Invoice_Reporter;
using E_Invoice_Reporter.Exceptions;
using E_Invoice_Reporter.InvoiceReporter;
using E_Invoice_Reporter.Providers;
using E_Invoice_Reporter.Providers.ConnectionProvider;
using E_Invoice_Reporter.Providers.DataProvider;
using E_Invoice_Reporter.Providers.SupplierProvider;
using E_Invoice_Reporter.XML;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace E_Invoice_Reporter
{
    class Program
    {
        static DateTime startTime = DateTime.Now;
        /// <summary>
        /// Keys are stored lowercased and without their leading dash. A flag given with no value
        /// maps to "", so callers test for presence against null.
        /// </summary>
        static Dictionary<string, string> Parameters = new Dictionary<string, string>();
        private static NavDataContext _DC;
        public static readonly string SoftwareVersion = "0.1";
        public static readonly string InterfaceVersion = "3.0.8";
        /// <summary>
        /// Lazily created context that every caller shares: the first access opens it, and later
        /// accesses return the same instance.
        /// </summary>
        public static NavDataContext DC
        {

            get
            {
                if (_DC == null)
                {   
                    try {
                        // A {0} in the connection string is filled with the current year, so one
                        // -conn value can select a per-year database.
                        _DC = new NavDataContext(string.Format(GetParameter("conn"), DateTime.Now.Year));
                        // A small query forces the connection to open now, so an unreachable
                        // server fails here and reaches the retry below.
                        _DC.parametereks.SingleOrDefault();
                    }catch
                    {
                        // On any failure the string is retried with ",1433" appended, an explicit
                        // SQL Server port. If this probe also throws, the exception leaves the
                        // getter.
                        _DC = new NavDataContext(string.Format(GetParameter("conn")+",1433", DateTime.Now.Year));
                        _DC.parametereks.SingleOrDefault();

                    }

                }
                return _DC;
            }

        }

        public static NavDataContext GetDC()
        {
            return DC;
        }


        public static parameterek param;

        [STAThread]
        public static void Main(string[] args)
        {
            try
            {
                LoadArgs(args);

                GenerateReqId();

                if (GetParameter("console") != null)
                    MyConsole.ShowConsole();

                // The values of conn and proxy_password are printed as *** so that neither reaches
                // the log.
                Log.Info("Loaded parameters\n"+string.Join("", Parameters.Select(x=>"\n\t"+x.Key+": "+(x.Key.ToLower()=="conn" || x.Key.ToLower()=="proxy_password"?"***":x.Value))), false);
                ProviderCollector.Initialize();
                if (GetParameter("live") != null)
                    HttpCommunication.baseUrl = HttpCommunication.Endpoints.Live;
                // -navurl is checked after -live, so an explicit URL wins when both are given.
                if (GetParameter("navurl") != null)
                    HttpCommunication.baseUrl = GetParameter("navurl");

                if (GetParameter("h") != null)
                {
                    PrintHelp();
                }
                else
                {

                    try
                    {

                        // The match ignores case. A missing -mode gives null, which reaches the
                        // default branch and is logged as unknown.
                        switch (GetParameter("mode")?.ToUpper())
                        {
                            case "T":
                                NavRequest.TokenRequest();
                                break;
                            case "A":
                                NavRequest.ValidateTaxPayer();
                                break;
                            case "I":
                                NavRequest.SendInvoice();
                                break;
                            case "Q":
                                NavRequest.QueryStatus();
                                break;
                            // After sending, the code waits just over a second and then makes up
                            // to 10 status queries about a second apart. It stops as soon as
                            // QueryStatus returns false, so at most about 11 seconds are spent
                            // waiting.
                            case "IQ":
                                NavRequest.SendInvoice();
                                Thread.Sleep(1001);
                                for (int i=0;i<10; i++)
                                {
                                    if (!NavRequest.QueryStatus())
                                        break;
                                    Thread.Sleep(1001);
                                    
                                }
                                break;
                            case "R":
                                NavRequest.QueryRiport();
                                break;
                            case "X":
                                NavRequest.AutoSender();
                                break;
                            case "ANNUL":
                                NavRequest.SendAnnulment();
                                    break;
                            default:
                                Log.Error("Ismeretlen mode: " + GetParameter("mode")?.ToUpper());
                                break;

                        }
                    }
                    catch (Exception ex)
                    {
                        // Swallowing the failure here lets the state-saving prompt below still
                        // run.
                        Log.Error(ex);
                    }

                }

            }catch(Exception ex)
            {
                // This catches failures outside the mode dispatch, such as the
                // IncorrectParametersException that LoadArgs throws.
                Log.Error("Program indítási hiba", ex);
            }

            // && binds tighter than ||. The prompt therefore appears when errors were logged
            // outside service mode, or whenever -debug is set, even with -service.
            if (Log.HasError && GetParameter("service") == null || GetParameter("debug")!=null)
            {
                var result = MessageBox.Show("Kívánja menteni a program állapotát?", "Állapot mentése", MessageBoxButtons.YesNo);
                if(result == DialogResult.Yes)
                {
                    var dialog = new SaveFileDialog();
                    dialog.FileName = "nav.log";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        File.WriteAllText(dialog.FileName, Log.GetLogText());
                    }
                }
            }


            if (GetParameter("pause") != null)
                Console.ReadLine();
        }

        private static string reqId;
        /// <summary>
        /// The id is the custom id (or -id, or empty), then the mode, then a 14-digit timestamp.
        /// Slashes become underscores, so "INV/7" with mode "Q" gives "INV_7Q" plus the stamp. "hh"
        /// is a 12-hour clock, so 1 AM and 1 PM give the same digits.
        /// </summary>
        public static void GenerateReqId(string mode = null, string customId = null)
        {
            if (customId != null)
                customId = string.Join("_", customId.Split('/'));
            if (mode == null)
                mode = GetParameter("mode");

            reqId = (customId ?? GetParameter("id") ?? "")+mode + DateTime.Now.ToString("yyyyMMddhhmmss");
            Log.Info("Új RequestID Generálás: " + reqId, false);
        }

        public static string GetReqId()
        {
            return reqId;
        }


        /// <summary>
        /// Null passes through. Otherwise the string is cut to len characters: with the default, a
        /// 300-character string keeps its first 255.
        /// </summary>
        public static string StrShorter(string s, int len = 255)
        {
            if (s == null)
                return null;
            return s.Length > len ? s.Substring(0,len) : s;
        }

        /// <summary>
        /// A token starting with '-' opens a key, and the next plain token becomes its value. A key
        /// followed by another key, or by the end of the list, becomes a flag with "". For example,
        /// "-mode i -live" gives mode="i" and live="". Values keep their case. A value that starts
        /// with '-' is read as a new key.
        /// </summary>
        static void LoadArgs(string[] args)
        {
            Log.Info("Loading parameters...", false);
            string nextKey = null;
            foreach(string arg in args)
            {
                if (arg.StartsWith("-"))
                {
                    if (nextKey != null)
                    {
                        // A repeated flag keeps its first entry instead of failing on the
                        // duplicate key.
                        if (!Parameters.ContainsKey(nextKey))
                            Parameters.Add(nextKey, "");

                    }

                    // Only one dash is stripped, so "--modifyWithoutMaster" is stored as
                    // "-modifywithoutmaster".
                    nextKey = arg.Substring(1).ToLower();
                }else if (nextKey!=null && !Parameters.ContainsKey(nextKey))
                {
                    // A second value for a stored key, as in "-mode I -mode Q", falls to the next
                    // branch and throws. A plain token with no pending key is skipped.
                    Parameters.Add(nextKey, arg);
                    nextKey = null;
                }else if (nextKey!=null)
                    throw new IncorrectParametersException();
            }

            if (nextKey != null && !Parameters.ContainsKey(nextKey))
                Parameters.Add(nextKey, "");

        }

        /// <summary>
        /// Both the stored and the requested keys are lowercased, so lookup ignores case. An absent
        /// key gives null.
        /// </summary>
        public static string GetParameter(string key)
        {
            key = key.ToLower();
            if (Parameters.ContainsKey(key))
                return Parameters[key];
            return null;
        }

        /// <summary>
        /// Prints the usage text through Log, with Indent and Outdent grouping the sub-options
        /// under their headings.
        /// </summary>
        public static void PrintHelp()
        {
            Log.Info("NAV interface version "+ InterfaceVersion+"\n", false);
            Log.Indent("Modes:");
            Log.Info("I: Számla küldés", false);
            Log.Info("Q: Számla státusz lekérdezés",false);
            Log.Info("R: Számla lista lekérdezés", false);
            Log.Info("A: Adószám validálás", false);
            Log.Info("X: Service mode (send + status)", false);
            Log.Info("ANNUL: adatszolgáltatás érvénytelenítése", false);
            Log.Info("IQ: Számla küldés, majd megvárja a nav feldolgozást", false);
            Log.Info("T: Token kérés (Test mode)",false);
            Log.Outdent();
            Log.Indent("Parameterek");
            Log.Info("-mode <mode>: mode választás", false);
            Log.Info("-conn: Database connection string", false);
            Log.Info("-xmlout <path>: xml üzenetek mentése", false);
            Log.Info("-log <path>: log mentése", false);
            Log.Info("-local: hálózati kommunikáció tiltása", false);
            Log.Info("-service: minden felugró ablak tiltása", false);
            Log.Info("-console: Console megjelenítés", false);
            Log.Info("-msg: felugró ablakokkal logolás", false);
            Log.Info("-debug: debug mode", false);
            Log.Info("-forcestatus: küldés státus ellenőrzés kikapcsolása", false);
            Log.Info("-annul_reason <reason>: érvénytelenítés oka", false);
            Log.Info("-id <id>[-<id_end>][,<...>]: keresett rekord azonosítója", false);
            Log.Info("-live: éles végpont használata",false);
            Log.Info("-navurl <url>: NAV végpont címe (pl. http://127.0.0.1:8081/invoiceService/v3/)", false);
            Log.Info("-h: show this help message", false);
            Log.Info("-vpst <value>: raldabex visszajelzés status prefix (RaldabexJsonDataProvider)", false);
            Log.Info("-jsonout <path>: raldabex json adat export (RaldabexJsonDataProvider)", false);
            Log.Info("-jsonoutraw <path>: raldabex json adat export feldolgozás előtt (RaldabexJsonDataProvider)", false);
            Log.Indent("-connProvider <provider>: Authentikációs adatok forrása");
            Log.Info("DB[:<connstr=-conn>]     Adatbázisból paraméterek alapján", false);
            Log.Info("TEST        Teszteléshez használt adatok", false);
            Log.Info("CEG:id     Adatbázisból cégként lekérve", false);
            Log.Info("VP[:<file=raldabex.json>]     JSON file alapján (suppProvider-t is állítja)", false);
            Log.Outdent();
            Log.Indent("-suppProvider <provider>: Eladó adatok forrása");
            Log.Info("DB[:<connstr=-conn>]     Adatbázisból paraméterek alapján",false);
            Log.Info("TEST        Teszteléshez használt adatok", false);
            Log.Info("CEG:id     Adatbázisból cégként lekérve", false);
            Log.Info("JSON[:<file=raldabex.json>]     JSON file alapján", false);
            Log.Outdent();
            Log.Indent("-dataProvider <provider>");
            Log.Info("DB[:<connstr=-conn>]     Adatbázisból paraméterek alapján",false);
            Log.Info("VP[:<file=raldabex.json>]  Raldabex link alapján",false);
            Log.Info("JSON[:<file=raldabex.json>]     JSON file alapján",false);
            Log.Outdent("");
            Log.Indent("Proxy settings");
            Log.Info("-proxy <address>[:<port>]    Proxy server beállítása", false);
            Log.Info("-proxy_user <user>", false);
            Log.Info("-proxy_password <password>", false);
            Log.Outdent("");
            Log.Indent("Egyéb paraméterek");
            Log.Info("--modifyWithoutMaster: Storno alap adatszolgáltatás nélkül", false);
            Log.Outdent("");
        }


    }
}
