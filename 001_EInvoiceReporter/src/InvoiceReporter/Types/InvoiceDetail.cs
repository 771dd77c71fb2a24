/*
 * Holds the invoice-level detail block of the head: category, delivery and payment dates, currency
 * and exchange rate, payment method, appearance and extra data entries. It also maps single-letter
 * payment codes to the payment method enum, and the nullable properties stay unset when no value
 * applies.
 */
using E_Invoice_Reporter.XML.Attributes;
using System;
using System.Collections.Generic;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    public class InvoiceDetail : BaseTypeSerialized
    {
        public enum InvoiceCategories
        {
            NORMAL,
            SIMPLIFIED,
            AGGREGATE
        }
        
        public enum PaymentMethodes
        {
            TRANSFER,
            CASH,
            CARD,
            VOUCHER,
            OTHER
        }

        public enum InvoiceAppearances
        {
            PAPER,
            ELECTRONIC,
            EDI,
            UNKNOWN
        }

        /// <summary>
        /// Maps a one-letter code to a payment method: T transfer, K cash, C card, V voucher, O
        /// other. Null input gives null, so an absent code leaves PaymentMethod empty.
        /// </summary>
        public static PaymentMethodes? ParsePaymentMethodes(char? value)
        {
            if (value == null) return null;

            // Matching is case-sensitive, so 't' falls through to the exception.
            switch (value)
            {
                case 'T':
                    return PaymentMethodes.TRANSFER;
                case 'K':
                    return PaymentMethodes.CASH;
                case 'C':
                    return PaymentMethodes.CARD;
                case 'V':
                    return PaymentMethodes.VOUCHER;
                case 'O':
                    return PaymentMethodes.OTHER;
            }

            // The message keeps a literal dollar sign before the value; for example, input 'X'
            // yields "Unknown payment method $X".
            throw new Exception(String.Format("Unknown payment method ${0}", value));
        }

        public InvoiceCategories InvoiceCategory { get; set; }
        [DateSerialization]
        public DateTime? InvoiceDeliveryDate { get; set; }
        [DateSerialization]
        public DateTime? InvoiceDeliveryPeriodStart { get; set; }
        [DateSerialization]
        public DateTime? InvoiceDeliveryPeriodEnd { get; set; }
        [DateSerialization]
        public DateTime? InvoiceAcountingDeliveryDate { get; set; }
        public bool PeriodicalSettlement { get; set; }
        public bool SmallBusinessIndicator { get; set; }
        public string CurrencyCode { get; set; }
        [DecimalSerialization(6)]
        public decimal ExchangeRate { get; set; }
        public bool SelfBillingIndicator { get; set; }
        public PaymentMethodes? PaymentMethod { get; set; }
        [DateSerialization]
        public DateTime? PaymentDate { get; set; }
        public bool CashAcountingIndicator { get; set; }
        public InvoiceAppearances InvoiceAppearance { get; set; }
        public string ElectronicInvoiceHash { get; set; }
        [PropertyNameSerialization("additionalData")]
        [EnumeratedObjectSerialization]
        public List<AdditionalData> AdditionalDatas { get; set; }

        public InvoiceDetail()
        {
            // Starts empty rather than null, so entries can be added directly.
            AdditionalDatas = new List<AdditionalData>();
        }
    }
}
