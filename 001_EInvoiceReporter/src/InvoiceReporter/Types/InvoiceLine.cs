/*
 * One invoice line: number, references to modified or related lines, product codes, description,
 * quantity and unit price, discount and amounts, and optional blocks for aggregate invoices, new
 * transport means, diesel purchases, product fees and extra data. InvoiceLines renumbers
 * LineNumber before writing, so a value set here only decides order. The constructor prepares
 * product codes and both lists and turns LineExpressionIndicator on.
 */
using E_Invoice_Reporter.XML.Attributes;
using System.Collections.Generic;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class InvoiceLine : BaseTypeSerialized
    {
        public enum UnitOfMeasures
        {
            OWN,
            PIECE,
            KILOGRAM,
            TON,
            KWH,
            DAY,
            HOUR,
            MINUTE,
            MONTH,
            LITER,
            KILOMETER,
            METER,
            CUBIC_METER,
            LINEAR_METER,
            CARTON,
            PACK
        }

        public enum MarginSchemes
        {
            TRAVEL_AGENCY,
            SECOND_HAND,
            ARTWORK,
            ANTIQUES
        }

        [IntSerialization]
        public int LineNumber { get; set; }
        [ObjectSerialization]
        public LineModificationReference LineModificationReference { get; set; }
        [ObjectSerialization]
        public ReferencesToOtherLines ReferencesToOtherLines { get; set; }
        [ObjectSerialization]
        public AdvanceData AdvanceData { get; set; }
        [ObjectSerialization]
        public ProductCodes ProductCodes { get; set; }
        public bool LineExpressionIndicator { get; set; }
        public string LineNatureIndicator { get; set; }
        public string LineDescription { get; set; }
        /// <summary>
        /// Quantity and the unit prices are tagged for six decimals, against two for GPCExcise.
        /// </summary>
        [DecimalSerialization(6)]
        public decimal Quantity { get; set; }
        /// <summary>
        /// Defaults to OWN, the enum's first member, until set.
        /// </summary>
        public UnitOfMeasures UnitOfMeasure { get; set; }
        public string UnitOfMeasureOwn { get; set; }
        [DecimalSerialization(6)]
        public decimal UnitPrice { get; set; }
        [DecimalSerialization(6)]
        public decimal UnitPriceHUF { get; set; }
        [ObjectSerialization]
        public LineDiscountData LineDiscountData { get; set; }
        /// <summary>
        /// InvoiceLines.GetSummaries reads this block's VAT rate, VAT data and net data, so it must
        /// be non-null on every line before summaries are built.
        /// </summary>
        [ObjectSerialization]
        public LineAmountsNormal LineAmountsNormal { get; set; }
        public bool IntermediatedService { get; set; }
        [ObjectSerialization]
        public AggregateInvoiceLineData AggregateInvoiceLineData { get; set; }
        [ObjectSerialization]
        public NewTransportMean NewTransportMean { get; set; }
        public bool DepositIndicator { get; set; }
        /// <summary>
        /// Null when no margin scheme applies; unlike the other enums here, this one is nullable.
        /// </summary>
        public MarginSchemes? MarginSchemeIndicator { get; set; }
        [ObjectSerialization]
        public EkarIds EkarIds { get; set; }
        public bool ObligatedForProductFee { get; set; }
        [DecimalSerialization(2)]
        [PropertyNameSerialization("GPCExcise")]
        public decimal? GPCExcise { get; set; }
        [ObjectSerialization]
        public DieselOilPurchase DieselOilPurchase { get; set; }
        public bool NetaDeclaration { get; set; }
        [ObjectSerialization]
        public ProductFeeClause ProductFeeClause { get; set; }
        [EnumeratedObjectSerialization]
        [PropertyNameSerialization("lineProductFeeContent")]
        public List<ProductFeeData> LineProductFeeContents { get; set; }
        [EnumeratedObjectSerialization]
        [PropertyNameSerialization("additionalLineData")]
        public List<AdditionalData> AdditionalDatas { get; set; }

        public InvoiceLine()
        {
            ProductCodes = new ProductCodes();
            LineProductFeeContents = new List<ProductFeeData>();
            AdditionalDatas = new List<AdditionalData>();
            // New lines start with this flag true, while the other bool flags start false.
            LineExpressionIndicator = true;
        }
    }
}
