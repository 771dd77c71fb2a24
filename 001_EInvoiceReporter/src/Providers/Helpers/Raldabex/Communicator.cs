/*
 * Sends a JSON payload by HTTP POST and returns the parsed JSON reply. Missing salt, account and
 * reference fields are filled in first, then the payload is serialized once to UTF-8. Those same
 * bytes are both signed and sent, with the signature in a Signature header. A reply carried inside
 * a WebException is read and parsed like a normal one, and the raw reply text can also be saved to
 * a file.
 */
using E_Invoice_Reporter.JSON;
using Org.BouncyCastle.Crypto.Digests;
using Org.BouncyCastle.Crypto.Macs;
using Org.BouncyCastle.Crypto.Parameters;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace E_Invoice_Reporter.Providers.Helpers.Raldabex
{
  static class Communicator
  {
    public static JSONValue SendData(string url, JSONValue data, string user, string password)
    {
      // A field is filled only when its string value is null, so values the caller set are kept.
      if (data["salt"].StringValue == null)
        data["salt"] = new JSONString(GenerateSalt());
      if (data["account"].StringValue == null)
        data["account"] = new JSONString(user);
      if (data["reference"].StringValue == null)
        data["reference"] = new JSONString(Guid.NewGuid().ToString());
      // The signature covers exactly these bytes, so data must not change after this point or the
      // body and signature would disagree.
      var bytes = Encoding.UTF8.GetBytes(data.ToString());

      var request = (HttpWebRequest)WebRequest.Create(url);
      request.ContentType = "application/json";
      request.Accept = "application/json";
      request.ContentLength = bytes.Length;
      request.Method = "POST";
      request.Headers.Add("Signature", CalculateSignature(bytes, password));

      Stream requestStream = request.GetRequestStream();
      requestStream.Write(bytes, 0, bytes.Length);
      requestStream.Close();

      HttpWebResponse response = null;
      WebException ex=null;
      try
      {
        response = (HttpWebResponse)request.GetResponse();
      }
      catch(WebException wex)
      {
        ex = wex;
        // HTTP error statuses still carry a response whose body is parsed below; failures with no
        // response leave this null and end in the final exception.
        response = (HttpWebResponse)wex.Response;
      }
      if (response != null)
      {
        Stream str = response.GetResponseStream();
        var js = new StreamReader(str).ReadToEnd();
        response.Close();

        if(Program.GetParameter("jsonoutraw") != null)
          File.WriteAllText(string.Format(Program.GetParameter("jsonoutraw"), DateTime.Now.ToString("yyyyMMddHHmmss")+"_raw"), js);

        var ret = JSONParser.Parse(js);
        if(ret == null)
          throw new Exception("Unable to parse json: " + js);
        return ret;
      }
      else
        throw new Exception("Raldabex response is not available");
    }

    /// <summary>
    /// HMAC-SHA384 over the whole body, keyed with the UTF-8 password, gives a 48-byte MAC, which
    /// is 64 Base64 characters.
    /// </summary>
    private static string CalculateSignature(byte[] bytes, string password)
    {
      HMac hmacSha384 = new HMac(new Sha384Digest());
      hmacSha384.Init(new KeyParameter(Encoding.UTF8.GetBytes(password)));

      byte[] res = new byte[hmacSha384.GetMacSize()];
      hmacSha384.BlockUpdate(bytes, 0, bytes.Length);
      hmacSha384.DoFinal(res, 0);

      return Convert.ToBase64String(res);

    }

    /// <summary>
    /// Each character uses four fresh random bytes taken modulo 62. For example, a value of 125
    /// gives 125 % 62 = 1, which is 'B'.
    /// </summary>
    private static string GenerateSalt(int length = 32)
    {
      var chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
      var sb = new StringBuilder();
      using (var rng = new RNGCryptoServiceProvider())
      {
        var buf = new byte[4];
        for (int i = 0; i < length; i++)
        {
          rng.GetBytes(buf);
          sb.Append(chars[(int)(BitConverter.ToUInt32(buf, 0) % (uint)chars.Length)]);
        }
      }
      return sb.ToString();
    }

  }
}
