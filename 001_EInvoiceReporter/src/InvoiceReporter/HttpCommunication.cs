/*
 * Sends one XML request document by POST to the shared base URL plus a module path and parses the
 * XML reply into an XML.XmlDocument. SendRequest reads several parameters through
 * Program.GetParameter. "xmlout" writes the request and the response to timestamped files, "local"
 * stops before any network traffic by throwing NoException, and "proxy", "proxy_user" and
 * "proxy_password" set up a proxy. The static baseUrl is shared by every call and starts at
 * Endpoints.Test. An HTTP error status still yields a parsed body when the server sent one, and
 * null comes back only when no response object exists at all.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace E_Invoice_Reporter.InvoiceReporter
{
    /// <summary>
    /// Classes handing the communication with the server. Upstream and downstream
    /// </summary>
    class HttpCommunication
    {
        /// <summary>
        /// Static and shared: assigning Endpoints.Live here redirects every later SendRequest call
        /// in the process.
        /// </summary>
        public static string baseUrl = Endpoints.Test;

        public class Endpoints
        {
            public static readonly string Live = "https://api.onlineszamla.nav.gov.hu/invoiceService/v3/";
            public static readonly string Test = "https://api-test.onlineszamla.nav.gov.hu/invoiceService/v3/";
        }
        public static XML.XmlDocument SendRequest(string module, XML.XmlDocument xml)
        {
            {
                Log.Debug("XML OUT " + xml.ToString());

                if (Program.GetParameter("xmlout") != null)
                    try
                    {
                        // A present but blank "xmlout" gives the pattern "{0}.xml"; otherwise the
                        // value itself is the format string, and {0} receives the timestamp plus
                        // "_request", e.g. "yyyyMMddHHmmss_request.xml". Write failures are only
                        // logged, so they never stop the request.
                        string xmlName = string.IsNullOrWhiteSpace(Program.GetParameter("xmlout")) ? "{0}.xml" : Program.GetParameter("xmlout");
                        xmlName = string.Format(xmlName, DateTime.Now.ToString("yyyyMMddHHmmss") + "_request");
                        StringBuilder sb = new StringBuilder();
                        StringWriter sw = new StringWriter(sb);
                        xml.WriteTo(sw, "  ");
                        sw.Flush();
                        sw.Close();
                        File.WriteAllText(xmlName, sb.ToString());
                    }
                    catch
                    {
                        Log.Info("Hiba az xml fájl írása során (request)... ", false);
                    }

                // Checked after the request file is written, so "local" mode still leaves the
                // outgoing XML on disk.
                if (Program.GetParameter("local") != null)
                    throw new Exceptions.NoException("Network connection disabled...");

                try
                {
                    // These ServicePointManager settings are process-wide: they force TLS 1.2 and
                    // raise the connection limit for every later web request, not just this one.
                    System.Net.ServicePointManager.Expect100Continue = true;
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    System.Net.ServicePointManager.DefaultConnectionLimit = 9999;
                }
                catch
                {
                    throw new Exception("Hiba a Tls beállítása során");
                }

                HttpWebRequest http = (HttpWebRequest)WebRequest.Create(baseUrl + module);
                if (Program.GetParameter("proxy") != null)
                {
                    // "host:port" is split at the first colon, and without a colon the proxy uses
                    // the host alone. A non-numeric port makes int.Parse throw before any request
                    // is sent.
                    string proxyServer = Program.GetParameter("proxy").Split(':')[0];
                    int? proxyPort = null;
                    if (Program.GetParameter("proxy").Contains(':')) proxyPort = int.Parse(Program.GetParameter("proxy").Split(':')[1]);

                    if (proxyPort == null) http.Proxy = new WebProxy(proxyServer);
                    else http.Proxy = new WebProxy(proxyServer, proxyPort.Value);

                    // When only a user is given, the password falls back to an empty string.
                    if (Program.GetParameter("proxy_user") != null)
                        http.Proxy.Credentials = new NetworkCredential(Program.GetParameter("proxy_user"), Program.GetParameter("proxy_password") ?? "");
                }
                // The XML body is sent as UTF-8, the encoding its declaration names.
                byte[] data = Encoding.UTF8.GetBytes(xml.ToString());
                http.ContentType = "application/xml";
                http.Accept = "application/xml";
                // ContentLength is the UTF-8 byte count, not the character count, because one
                // character can take several bytes.
                http.ContentLength = data.Length;
                http.Method = "POST";
                Stream requestStream = http.GetRequestStream();

                requestStream.Write(data, 0, data.Length);
                requestStream.Close();
                HttpWebResponse webResponse = null;
                WebException ex = null;
                // GetResponse throws WebException for non-success statuses. The response it
                // carries is still read and parsed so the server's error XML reaches the caller,
                // and the exception is kept for the aggregate below.
                try
                {
                    webResponse = (HttpWebResponse)http.GetResponse();
                }
                catch (WebException e)
                {
                    ex = e;
                    webResponse = (HttpWebResponse)e.Response;
                }

                if (webResponse != null)
                {
                    Stream responseStream = webResponse.GetResponseStream();
                    // The whole body is read before the response is closed, since closing it ends
                    // the stream.
                    string responseText = new StreamReader(responseStream).ReadToEnd();
                    webResponse.Close();
                    Log.Debug("XML OUT " + responseText);

                    if (Program.GetParameter("xmlout") != null)
                        try
                        {
                            string xmlName = string.IsNullOrWhiteSpace(Program.GetParameter("xmlout")) ? "{0}.xml" : Program.GetParameter("xmlout");
                            xmlName = string.Format(xmlName, DateTime.Now.ToString("yyyyMMddHHmmss") + "_response");
                            File.WriteAllText(xmlName, responseText);
                        }
                        catch
                        {
                            Log.Info("Hiba az xml fájl írása során (response)... ", false);
                        }

                    try
                    {
                        return XML.XmlDocument.Parse(responseText);
                    }
                    catch (Exception e)
                    {
                        // Keeps the original WebException, when there is one, the raw body and the
                        // parse error together.
                        throw new AggregateException(new[] { ex, new Exception(responseText), e }.Where(x => x != null));
                    }
                }
                else
                    return null;
            }
        }
    }
}
