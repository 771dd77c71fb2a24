/*
 * Groups the mandatory query criteria: an issue-date interval, an InsDate date-time interval, and
 * an original invoice number.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
	class MandatoryQueryParams : BaseTypeSerialized
	{
		[ObjectSerialization()]
		public DateIntervalParam InvoiceIssueDate{ get; set; }
		[ObjectSerialization()]
		public DateTimeIntervalParam InsDate { get; set; }
		public string OriginalInvoiceNumber { get; set; }
	}
}
