/*
 * Data classes that mirror the service's API types. Most derive from BaseTypeSerialized and rely
 * on attributes such as DateSerialization, DecimalSerialization and ObjectSerialization to steer
 * how each property is written. BasicRequest and BasicResponse derive straight from BaseType and
 * build or read their header, user and software parts by hand. A request is filled from a
 * connection provider through useConnectionProvider, and CreateSignature then derives the
 * signature from the header fields and the signature key.
 */
using E_Invoice_Reporter.XML;
using E_Invoice_Reporter.XML.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    #region Basic API types

    public class AdditionalData : BaseTypeSerialized
    {
        public string DataName { get; set; }
        public string DataDescription { get; set; }
        public string DataValue { get; set; }
    }

    /// <summary>
    /// GetXml reads this attribute with inheritance, so every subclass is written with the "base"
    /// prefix.
    /// </summary>
    [NamespaceSerialization("base")]
    abstract class Address : BaseTypeSerialized { }

    class AdvanceData : BaseTypeSerialized
    {
        public bool AdvanceIndicator { get; set; }
        [ObjectSerialization]
        public AdvancePaymentData AdvancePaymentData { get; set; }
        public AdvanceData()
        {
            // Always starts out true; callers set only the payment data.
            AdvanceIndicator = true;
        }
    }

    class AdvancePaymentData : BaseTypeSerialized
    {
        public string AdvanceOriginalInvoice { get; set; }
        [DateSerialization()]
        public DateTime AdvancePaymentDate { get; set; }
        [DecimalSerialization(6)]
        public decimal AdvanceExchangeRate { get; set; }
    }

    class AuditData : BaseTypeSerialized
    {
        public DateTime Insdate { get; set; }
        public string InsCusUser { get; set; }
        public string Source { get; set; }
        public string TransactionId { get; set; }
        public int? Index { get; set; }
        public int? BatchIndex { get; set; }
        public string OriginalRequestVersion { get; set; }
    }

    class BasicResult : BaseTypeSerialized
    {
        public string FuncCode { get; set; }
        public string ErrorCode { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Only the exact code "OK" counts as success; null or any other code gives false.
        /// </summary>
        public bool IsOK { get { return FuncCode == "OK"; } }
    }

    #region BasicRequest and BasicHeader and BasicResponse
    class BasicHeader : BaseTypeSerialized
    {
        public string RequestId { get; set; }

        [DateTimeSerialization()]
        public DateTime Timestamp { get; set; }

        public string RequestVersion { get; set; }
        public string HeaderVersion { get; set; }

        /// <summary>
        /// The timestamp is fixed at construction and feeds both the header XML and
        /// CreateSignature, so both describe the same instant unless someone changes it.
        /// </summary>
        public BasicHeader()
        {
            RequestVersion = "3.0";
            HeaderVersion = "1.0";
            Timestamp = DateTime.Now;
        }

        public override XmlObject GetXml()
        {
            XmlObject obj = new XmlObject();
            obj.Name = "common:header";
            obj.Set("common:requestId", RequestId);
            // Converted to UTC and written with milliseconds and a literal Z, in the form
            // yyyy-MM-ddTHH:mm:ss.fffZ.
            obj.Set("common:timestamp", Timestamp.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'"));
            obj.Set("common:requestVersion", RequestVersion);
            obj.Set("common:headerVersion", HeaderVersion);
            return obj;
        }

        public override void RestoreFromXml(XmlObject xml)
        {
            if (xml == null) return;
            XmlSerializer.LoadPropertiesFromXml(this, xml);
            // After the generic load, the timestamp is parsed again from the text of the
            // "timestamp" child, replacing whatever the generic load set.
            this.Timestamp = DateTime.Parse((xml["timestamp"] as XmlString)?.ToString());
        }
    }

    abstract class BasicRequest : BaseType
    {
        public BasicHeader Header { get; set; }
        public UserHeader User { get; set; }
        public Software Software { get; set; }

        /// <summary>
        /// Beállítja a strukturát a próvider alapján
        /// </summary>
        /// <param name="provider"></param>
        public void useConnectionProvider(Providers.ConnectionProvider.IConnectionProvider provider)
        {
            // Copies the provider's details into all three parts. It must run before
            // CreateSignature, which reads RequestId and SignatureKey.
            Providers.ConnectionProvider.ConnectionDetails details = provider.GetDetails();
            this.Header.RequestId = details.RequestId;
            this.User.DecryptKey = details.DecryptKey;
            this.User.Login = details.Login;
            this.User.Password = details.Password;
            this.User.TaxNumber = details.TaxNumber;
            this.User.SignatureKey = details.SignatureKey;
            this.Software.SoftwareId = details.SoftwareId;
        }

        public BasicRequest()
        {
            Header = new BasicHeader();
            User = new UserHeader();
            Software = new Software();
        }
        /// <summary>
        /// The root is built by hand rather than by reflection, with the children in the order
        /// header, user, software, under the default and "common" namespace declarations.
        /// </summary>
        public override XmlObject GetXml()
        {
            List<XmlValue> l = new List<XmlValue>();

            l.Add(Header.GetXml().ChangeName("common:header"));
            l.Add(User.GetXml().ChangeName("common:user"));
            l.Add(Software.GetXml().ChangeName("software"));

            return new XmlObject(
                    "BasicRequestType",
                    l,
                    new XmlAttribute[]
                    {
                        new XmlAttribute("xmlns","http://schemas.nav.gov.hu/OSA/3.0/api"),
                        new XmlAttribute("xmlns:common","http://schemas.nav.gov.hu/NTCA/1.0/common")
                    }.ToList());
        }
        public virtual void CreateSignature()
        {
            // The input is the RequestId, the timestamp in UTC as yyyyMMddHHmmss, and the
            // signature key, concatenated. For RequestId "R1" and key "K" it is "R1" + fourteen
            // digits + "K", hashed to uppercase hex. This timestamp drops the milliseconds that
            // the header XML carries.
            User.RequestSignature = Crypto.Sha3_512(Header.RequestId + Header.Timestamp.ToUniversalTime().ToString("yyyyMMddHHmmss") + User.SignatureKey);
        }
    }

    abstract class BasicResponse : BaseType
    {
        public BasicHeader Header { get; set; }
        public BasicResult Result { get; set; }
        public Software Software { get; set; }

        /// <summary>
        /// An empty message list contributes an empty string, so the six-slot format always gets
        /// six arguments.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}: {2} {3} {4} {5}",
                Result.FuncCode,
                Result.ErrorCode,
                Result.Message,
                SchemaValidationMessages.Count == 0 ? "" : "SchemaValidationMessages: \n\t" + string.Join("\n\t", SchemaValidationMessages.Select(x => x.ToString()).ToArray()),
                TechnicalValidationMessages.Count == 0 ? "" : "TechnicalValidationMessages: \n\t" + string.Join("\n\t", TechnicalValidationMessages.Select(x => x.ToString()).ToArray()),
                BusinessValidationMessages.Count == 0 ? "" : "BusinessValidationMessages: \n\t" + string.Join("\n\t", BusinessValidationMessages.Select(x => x.ToString()).ToArray()));
        }

        public List<SchemaValidationMessage> SchemaValidationMessages { get; private set; }
        public List<ValidationMessage> TechnicalValidationMessages { get; private set; }
        public List<ValidationMessage> BusinessValidationMessages { get; private set; }

        public BasicResponse()
        {
            Header = new BasicHeader();
            Result = new BasicResult();
            Software = new Software();

            SchemaValidationMessages = new List<SchemaValidationMessage>();
            TechnicalValidationMessages = new List<ValidationMessage>();
            BusinessValidationMessages = new List<ValidationMessage>();
        }

        /// <summary>
        /// Children are looked up by local name without a prefix. Header and Result return early on
        /// a null element, so an absent child leaves it at its defaults. The lists are appended to
        /// and never cleared, so restoring twice doubles the messages.
        /// </summary>
        public override void RestoreFromXml(XmlObject xml)
        {
            base.RestoreFromXml(xml);
            this.Header.RestoreFromXml(xml["header"] as XmlObject);
            this.Result.RestoreFromXml(xml["result"] as XmlObject);
            this.Software.RestoreFromXml(xml["software"] as XmlObject);

            // Here the foreach casts each item straight to XmlObject, while the loops below use
            // "as" and pass null for items of another kind.
            foreach (XmlObject obj in xml.GetItems("schemaValidationMessages"))
            {
                SchemaValidationMessage m = new SchemaValidationMessage();
                m.RestoreFromXml(obj);
                SchemaValidationMessages.Add(m);
            }
            foreach (XmlValue v in xml.GetItems("technicalValidationMessages"))
            {
                ValidationMessage m = new ValidationMessage();
                m.RestoreFromXml(v as XmlObject);
                TechnicalValidationMessages.Add(m);
            }
            foreach (XmlValue v in xml.GetItems("businessValidationMessages"))
            {
                ValidationMessage m = new ValidationMessage();
                m.RestoreFromXml(v as XmlObject);
                BusinessValidationMessages.Add(m);
            }
        }


    }
    #endregion
    class AggregateInvoiceLineData : BaseTypeSerialized
    {
        [DecimalSerialization(4)]
        public decimal? LineExchangeRate { get; set; }
        [DateSerialization()]
        public DateTime LineDeliveryDate { get; set; }
    }

    class CustomerDeclaration : BaseTypeSerialized
    {
        public enum ProductStreams
        {
            BATTERY,
            PACKAGING,
            OTHER_PETROL,
            ELECTRONIC,
            TIRE,
            COMMERCIAL,
            PLASTIC,
            OTHER_CHEMICAL,
            PAPER
        }
        public ProductStreams ProductStream { get; set; }
        [DecimalSerialization(6)]
        public decimal? ProductWeight { get; set; }
    }

    class CustomerTaxNumber : TaxNumber
    {
        /// <summary>
        /// Both constructors only forward to TaxNumber; the group member number is set separately.
        /// </summary>
        public CustomerTaxNumber() : base() { }
        public CustomerTaxNumber(string taxNumber) : base(taxNumber) { }
        [ObjectSerialization]
        public TaxNumber GroupMemberTaxNumber { get; set; }
    }

    class CustomerVatData : BaseTypeSerialized
    {
        [ObjectSerialization]
        public CustomerTaxNumber CustomerTaxNumber { get; set; }
        public string CommunityVatNumber { get; set; }
        public string ThirdStateTaxId { get; set; }
    }

    class DateIntervalParam : BaseTypeSerialized
    {
        [DateSerialization]
        public DateTime DateFrom { get; set; }
        [DateSerialization]
        public DateTime DateTo { get; set; }
    }

    class DateTimeIntervalParam : BaseTypeSerialized
    {
        [DateTimeSerialization]
        public DateTime DateTimeFrom { get; set; }
        [DateTimeSerialization]
        public DateTime DateTimeTo { get; set; }
    }

    class DetailedReason : BaseTypeSerialized
    {
        public string Case { get; set; }
        public string Reason { get; set; }

        public DetailedReason() { }
        /// <summary>
        /// Fills the pair in one step.
        /// </summary>
        public DetailedReason(string ca, string reason)
        {
            Case = ca;
            Reason = reason;
        }
    }
    #endregion


}
