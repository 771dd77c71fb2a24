/*
 * Builds, signs and sends an invoice submission that carries an exchange token and a list of
 * operations, each with an operation value and base64 invoice data. SendRequest may first export
 * the invoices to a file. It then signs, builds and posts the XML to manageInvoice, and parses the
 * reply.
 */
using E_Invoice_Reporter.XML;
using System;
using System.Linq;
using System.Text;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class ManageInvoiceRequest : BasicRequest
	{
		public string ExchangeToken { get;set; }
		public InvoiceOperationList InvoiceOperations { get; set; }

		public ManageInvoiceRequest()
		{
			InvoiceOperations = new InvoiceOperationList();
		}


		public override XmlObject GetXml()
		{
			var xml = base.GetXml().ChangeName("ManageInvoiceRequest");
			xml.Set("exchangeToken", ExchangeToken);
			xml.Add(InvoiceOperations.GetXml().ChangeName("invoiceOperations"));
			return xml;
		}

		public override void CreateSignature()
		{
			User.RequestSignature = Crypto.Sha3_512(Header.RequestId + Header.Timestamp.ToUniversalTime().ToString("yyyyMMddHHmmss") + User.SignatureKey + string.Join("", InvoiceOperations.Select(x =>Crypto.Sha3_512(x.Operation.ToString() + x.InvoiceDataB64)).ToArray()));
		}
		public ManageInvoiceResponse SendRequest()
		{
			// Export runs only when an xmlout parameter exists. A blank value names the file
			// {0}.xml; any other value is used as the format, and {0} becomes the local time plus
			// _invoices. For example, out{0}.xml gives out<yyyyMMddHHmmss>_invoices.xml.
			if (Program.GetParameter("xmlout") != null)
			{
				try
				{
					string expFile = string.IsNullOrWhiteSpace(Program.GetParameter("xmlout")) ? "{0}.xml" : Program.GetParameter("xmlout");
					expFile = string.Format(expFile, DateTime.Now.ToString("yyyyMMddHHmmss") + "_invoices");
					StringBuilder resultOutXml = new StringBuilder();
					System.IO.StringWriter writer = new System.IO.StringWriter(resultOutXml);
					foreach (var invoice in InvoiceOperations)
					{
						invoice.InvoiceData.GetXml().ToDocument().WriteTo(writer, "  ");

						writer.WriteLine();
					}
					writer.Flush();
					writer.Close();

					System.IO.File.WriteAllText(expFile, resultOutXml.ToString());
				}
				catch
				{
					// Any export failure is only logged, so the submission below still runs.
					Log.Info("Hiba az xml fájl írása során (invoices)... ");
				}
			}

			CreateSignature();

			XmlDocument xmldoc = HttpCommunication.SendRequest("manageInvoice", GetXml().ToDocument());
			var result = new ManageInvoiceResponse();
			result.RestoreFromXml(xmldoc.Object as XmlObject);
			return result;
		}
	}
}
