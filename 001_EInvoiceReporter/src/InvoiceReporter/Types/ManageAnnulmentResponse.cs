using E_Invoice_Reporter.InvoiceReporter.Types;
using E_Invoice_Reporter.XML;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class ManageAnnulmentResponse : BasicResponse
	{

		#region request parameters
		public string TransactionId { get; set; }
		#endregion request parameters

		public override void RestoreFromXml(XmlObject xml)
		{
			base.RestoreFromXml(xml);

			// Left null when the response carries no transactionId.
			TransactionId = xml["transactionId"]?.ToString();
		}
	}
}
