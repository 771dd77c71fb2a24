using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace EInvoiceReporter.Tests
{
    public class WebDownloaderTests
    {
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Serves one request with the given status and body, then runs the downloader.</summary>
        static string Download(int status, string body, string existing = null)
        {
            var port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var served = Task.Run(() =>
            {
                var ctx = listener.GetContext();
                ctx.Response.StatusCode = status;
                var bytes = Encoding.UTF8.GetBytes(body);
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            });
            var file = Path.Combine(Programs.NewTempDir(), "out.txt");
            if (existing != null) File.WriteAllText(file, existing);
            var run = Programs.Mono(Programs.Downloader, "http://127.0.0.1:" + port + "/page \"" + file + "\"");
            served.Wait(5000);
            listener.Close();
            Assert.Equal(0, run.ExitCode);
            return File.ReadAllText(file);
        }

        [Fact]
        public void SavesBodyOfOkReplyOverExistingFile()
        {
            Assert.Equal("árvíztűrő tükörfúrógép", Download(200, "árvíztűrő tükörfúrógép", existing: "old content"));
        }

        [Fact]
        public void SavesServersErrorBody()
        {
            Assert.Equal("no such page", Download(404, "no such page"));
        }

        [Fact]
        public void WritesErrorWhenNothingAnswers()
        {
            var file = Path.Combine(Programs.NewTempDir(), "out.txt");
            var run = Programs.Mono(Programs.Downloader, "http://127.0.0.1:" + FreePort() + "/ \"" + file + "\"");
            Assert.Equal(0, run.ExitCode);
            Assert.Equal("error", File.ReadAllText(file));
        }
    }
}
