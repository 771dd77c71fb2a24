using System.Collections.Generic;
using System.Linq;
using E_Invoice_Reporter.InvoiceReporter.Types;

namespace E_Invoice_Reporter.Providers.DataProvider
{
   /// <summary>
   /// Access to one stored invoice: its data, number, transaction id, status and the messages
   /// returned for it.
   /// </summary>
   interface IInvoiceManipulator
    {
        string TransactionId { get; set; }
        string Identifier { get; }

        CommunicationStatus Status { get; set; }

        /// <summary>
        /// Retrieves the current data from the connector
        /// </summary>
        /// <returns>InvoiceData of current state</returns>
        InvoiceData GetInvoiceData();
        string GetInvoiceNumber();
        void SetMessages(IEnumerable<ValidationMessage> messages);
        void EnsureFinished();
    }

    /// <summary>
    /// Each status except Unknown is stored as a single character code, so these values must not
    /// change while invoices already hold them.
    /// </summary>
    public enum CommunicationStatus
    {
        /// <summary>
        /// Unknow state
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// <para>The invoice is new to Connector and waiting for sending to Server</para>
        /// <para>Note that due to concurrent method of sending the invoice may not yet sent to the server.</para>
        /// </summary>
        New = 'N',
        /// <summary>
        /// <para>Processing / validation of Invoice failed due to any error occured</para>
        /// <para>in case of INVOICE_WILL_ARRIVE_LATER error it may not be failed, just need to retry.</para>
        /// </summary>
        Fail = 'F',
        /// <summary>
        /// Operation completed with warning
        /// </summary>
        Warning = 'W',
        /// <summary>
        /// Communication failed, SzamlaInvocator does not recieved correct response from NAV.
        /// </summary>
        CommunicationError = 'C',
        /// <summary>
        /// Invoice has been sent to server but not confirmed as recieved yet. SzamlaInvocator will not automatically repeat the send to prevent duplication of invoices.
        /// If it is certain that invoice did not arrived to NAV, then repeat can be forced manually in Invoices table by modifying transactionId value of Invoice to empty text
        /// </summary>
        UnderRemoteProcessing = 'P',
        /// <summary>
        /// <para>The Connector achieved a status somewhere between successful and unsuccessful sending</para>
        /// <para>(for example, authentication succeeded but verification or processing failed).</para>
        /// </summary>
        Sending = 'B',
        /// <summary>
        /// At least one invoice has been sent to server but not confirmed yet
        /// </summary>
        Sent = 'S',
        /// <summary>
        /// <para>The Connector has completed the sending and processing of the invoice without error.</para>
        /// </summary>
        Success = 'D',
        /// <summary>
        /// Invoice Status query found the transaction as previously completed.
        /// </summary>
        Ignored = 'I',
        /// <summary>
        /// Invoice Annul operation completed succesfully
        /// </summary>
        Annuled = 'X',
    }
}
