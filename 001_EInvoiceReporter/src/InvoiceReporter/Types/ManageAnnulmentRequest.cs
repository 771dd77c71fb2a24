/*
 * Builds, signs and sends an annulment request. SendRequest can first dump each annulled invoice's
 * XML to a file. CreateSignature then sets the user's request signature, and only after that is
 * the request document built by GetXml, posted to the manageAnnulment endpoint, and parsed into a
 * ManageAnnulmentResponse. The exchange token and the annulment operation list are the state these
 * steps share.
 */
using E_Invoice_Reporter.XML;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class ManageAnnulmentRequest : BasicRequest
	{
		public string ExchangeToken { get; set; }
		public AnnulmentOperationList AnnulmentOperations { get; set; }
		public ManageAnnulmentRequest()
		{
			AnnulmentOperations = new AnnulmentOperationList();
		}

		public override XmlObject GetXml()
		{
			var xml = base.GetXml().ChangeName("ManageAnnulmentRequest");
			xml.Set("exchangeToken", ExchangeToken);
			xml.Add(AnnulmentOperations.GetXml().ChangeName("annulmentOperations"));
			return xml;
		}
		public override void CreateSignature()
		{
			// The signature input is, in order: the request ID, the header timestamp converted to
			// UTC in yyyyMMddHHmmss form, the signature key, and one hash per operation of ANNUL
			// plus its base64 invoice, taken in list order. Reordering the operations therefore
			// changes the signature.
			User.RequestSignature = Crypto.Sha3_512(Header.RequestId + Header.Timestamp.ToUniversalTime().ToString("yyyyMMddHHmmss") + User.SignatureKey + string.Join("", AnnulmentOperations.Select(x => Crypto.Sha3_512("ANNUL" + x.InvoiceB64)).ToArray()));
		}

		public ManageAnnulmentResponse SendRequest()
		{
			if (Program.GetParameter("xmlout") != null)
			{
				try
				{
					string expFile = string.IsNullOrWhiteSpace(Program.GetParameter("xmlout")) ? "{0}.xml" : Program.GetParameter("xmlout");
					expFile = string.Format(expFile, DateTime.Now.ToString("yyyyMMddHHmmss") + "_annuls");
					StringBuilder resultOutXml = new StringBuilder();
					System.IO.StringWriter writer = new System.IO.StringWriter(resultOutXml);
					foreach (var invoice in AnnulmentOperations)
					{
						invoice.Invoice.GetXml().ToDocument().WriteTo(writer, "  ");

						writer.WriteLine();
					}
					writer.Flush();
					writer.Close();

					System.IO.File.WriteAllText(expFile, resultOutXml.ToString());
				}
				catch
				{
					Log.Info("Hiba az xml fájl írása során (invoices)... ");
				}
			}

			CreateSignature();

			XmlDocument xmldoc = HttpCommunication.SendRequest("manageAnnulment", GetXml().ToDocument());
			var result = new ManageAnnulmentResponse();
			result.RestoreFromXml(xmldoc.Object as XmlObject);
			return result;
		}
	}
}
