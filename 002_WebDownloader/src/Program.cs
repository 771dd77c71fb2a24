/*
 * Downloads the URL given first into the file given second, through a temporary file that is moved
 * into place at the end.
 */
using System.IO;
using System.Net;
namespace WebDownloader
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            var webpath = args[0];
            var finalfile = args[1];
            var tempFile = Path.GetTempFileName();
            WebResponse webres = null;
            // File.Move throws if the destination exists, so it is removed first.
            if (File.Exists(finalfile)) File.Delete(finalfile);
            try
            {
                // On an HTTP error status, the catch keeps the server's error response, and its
                // body is saved.
                webres = WebRequest.Create(webpath).GetResponse();
            } catch (WebException e) { webres = e.Response; }
            // With no response at all, the file gets the text "error".
            if (webres != null)
            {
                // The response, its stream and the file are closed also when the read fails.
                using (webres)
                using (var responseStream = webres.GetResponseStream())
                using (var fileStream = File.Create(tempFile))
                {
                    var buffer = new byte[8192];
                    int bytesRead;
                    // Read returns 0 at end of stream, and each pass writes only the bytes read.
                    while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        fileStream.Write(buffer, 0, bytesRead);
                    }
                }
            } else File.WriteAllText(tempFile, "error");
            File.Move(tempFile, finalfile);
        }
    }
}
