/*
 * Reads an invoice submission reply: the base fields are read first, then TransactionId from the
 * transactionId element, which stays null when that element is missing.
 */
using E_Invoice_Reporter.XML;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class ManageInvoiceResponse : BasicResponse
	{

		#region request parameters
		public string TransactionId { get; set; }
		#endregion request parameters

		public override void RestoreFromXml(XmlObject xml)
		{
			base.RestoreFromXml(xml);

			TransactionId = xml["transactionId"]?.ToString();
		}
	}
}
