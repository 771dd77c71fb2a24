/*
 * Describes a diesel purchase on an invoice line: location, date, vehicle registration and an
 * optional quantity tagged for six decimals.
 */
using E_Invoice_Reporter.XML.Attributes;
using System;

namespace E_Invoice_Reporter.InvoiceReporter.Types
{
    class DieselOilPurchase : BaseTypeSerialized
    {
        [ObjectSerialization]
        public SimpleAddress PurchaseLocation { get; set; }
        [DateSerialization]
        public DateTime PurchaseDate { get; set; }
        public string VehicleRegistrationNumber { get; set; }
        [DecimalSerialization(6)]
        public decimal? DieselOilQuantity { get; set; }

        public DieselOilPurchase()
        {
            // PurchaseLocation starts non-null, so callers can fill its fields directly.
            PurchaseLocation = new SimpleAddress();
        }
    }
}
