/*
 * Wraps one invoice JSON object, identified by its invoiceIds.invoiceNumber, and turns its
 * "invoice" part into an InvoiceData model for reporting. TransactionId and Status read and write
 * the nav_afas row whose szamlaszam equals that number, using the data context from Program.GetDC.
 * Their setters insert a row when none exists and submit at once. SetMessages replaces the
 * nav_afa_msgs rows tied to that row's req_id. GetInvoiceData copies customer, header, line and
 * summary values from the JSON. Each amount goes into both the plain and the HUF field, and the
 * exchange rate is fixed at 1.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;
using E_Invoice_Reporter.JSON;
using System;
using System.Collections.Generic;
using System.Linq;

namespace E_Invoice_Reporter.Providers.DataProvider
{
    class JsonInvoiceManipulator : IInvoiceManipulator
    {
        /// <summary>
        /// Set once in the constructor; it is the key for every nav_afas lookup and is what
        /// Identifier and GetInvoiceNumber return.
        /// </summary>
        string invoiceNumber;
        JSONObject data;

        public JsonInvoiceManipulator(JSONObject data)
        {
            this.data = data;
            this.invoiceNumber = data["invoiceIds"]["invoiceNumber"].StringValue;
        }
        public string TransactionId
        {
            get
            {
                // SingleOrDefault gives null when no row matches, so the null-conditional yields a
                // null id. More than one row with the same number makes it throw.
                return Program.GetDC().nav_afas.SingleOrDefault(x => x.szamlaszam == invoiceNumber)?.trans_id;
            }

            set
            {
                // Update or insert: datum is stamped with the current time in both branches, and a
                // new row gets an empty nev.
                NavDataContext dc = Program.GetDC();
                nav_afa na = dc.nav_afas.SingleOrDefault(x => x.szamlaszam == invoiceNumber);
                if (na != null)
                {
                    na.trans_id = value;
                    na.datum = DateTime.Now;
                }
                else
                {
                    dc.nav_afas.InsertOnSubmit(new nav_afa() { szamlaszam = invoiceNumber, datum = DateTime.Now, nev = "", trans_id = value });
                }
                dc.SubmitChanges();
            }
        }

        public CommunicationStatus Status
        {
            get
            {
                // A missing row falls through ?? to 0, so it reads as the enum member numbered 0.
                // Otherwise the stored char's code is cast back to the enum.
                return (CommunicationStatus)(Program.GetDC().nav_afas.SingleOrDefault(x => x.szamlaszam == invoiceNumber)?.statusz ?? 0);
            }

            set
            {
                NavDataContext dc = Program.GetDC();
                nav_afa na = dc.nav_afas.SingleOrDefault(x => x.szamlaszam == invoiceNumber);
                if (na != null)
                {
                    // The enum is stored as the char whose code equals its numeric value. Unlike
                    // the TransactionId setter, datum is left unchanged here.
                    na.statusz = (char)value;
                }
                else
                {
                    dc.nav_afas.InsertOnSubmit(new nav_afa() { szamlaszam = invoiceNumber, nev = "", statusz = (char)value });
                }
                dc.SubmitChanges();
            }
        }

        public string Identifier
        {
            get
            {
                return this.invoiceNumber;
            }
        }

        public InvoiceData GetInvoiceData()
        {
            JSONObject json = data;
            // When the jsonout parameter is given, it is used as a format string whose {0} becomes
            // a yyyyMMddHHmmss timestamp plus "_json". The whole object, invoiceIds included, is
            // dumped before narrowing.
            if(Program.GetParameter("jsonout") != null)
                System.IO.File.WriteAllText(string.Format(Program.GetParameter("jsonout"),DateTime.Now.ToString("yyyyMMddHHmmss") + "_json"), json.ToString());
            // From here on json is the "invoice" child. The invoiceIds part is only used by the
            // constructor.
            json = json["invoice"] as JSONObject;
            InvoiceData InvoiceData = new InvoiceData();
            Invoice Invoice = InvoiceData.InvoiceMain.Invoice;
            InvoiceDetail InvoiceDetail = Invoice.InvoiceHead.InvoiceDetail;

            //Szállítói adatok
            Log.Info("Eladó adatok lekérdezésének továbbítása", false);
            // Supplier data comes from the configured supplier provider, not from this JSON.
            Invoice.InvoiceHead.SupplierInfo = ProviderCollector.SupplierProvider.GetSupplier();

            //Vevő adatok
            Log.Info("Vevő adatok betöltése", false);
            Invoice.InvoiceHead.CustomerInfo = new CustomerInfo();
            CustomerInfo CustomerInfo = Invoice.InvoiceHead.CustomerInfo;
            CustomerInfo.CustomerName = json["vevo"]["nev"].StringValue;
            // A blank adoszam makes the customer PRIVATE_PERSON, and then no tax data or address
            // is set. A non-blank one starts as DOMESTIC; an orszagkod of "HU" adds the tax
            // number, and any other code downgrades the status to OTHER without tax data. The
            // address is filled in both non-private cases.
            CustomerInfo.CustomerVatStatus = (string.IsNullOrWhiteSpace(json["vevo"]["adoszam"].StringValue)) ? CustomerInfo.VatStatus.PRIVATE_PERSON : CustomerInfo.VatStatus.DOMESTIC;
            if (CustomerInfo.CustomerVatStatus == CustomerInfo.VatStatus.DOMESTIC)
            {
                if (json["vevo"]["cim"]["orszagkod"].StringValue == "HU")
                {
                    CustomerInfo.CustomerVatData = new CustomerVatData();
                    CustomerInfo.CustomerVatData.CustomerTaxNumber = new CustomerTaxNumber(json["vevo"]["adoszam"].StringValue);
                }
                else CustomerInfo.CustomerVatStatus = CustomerInfo.VatStatus.OTHER;
                CustomerInfo.CustomerAddress = new SimpleAddress() { PostalCode = json["vevo"]["cim"]["iranyitoszam"].StringValue, City = json["vevo"]["cim"]["telepules"].StringValue, CountryCode = json["vevo"]["cim"]["orszagkod"].StringValue, AdditionalAddressDetail = json["vevo"]["cim"]["cim"].StringValue };
            }

            //Fejlécek
            Log.Info("Számla adatiok betöltése", false);
            InvoiceData.InvoiceNumber = json["szamlaInfo"]["szamlaszam"].StringValue;
            // DateTime.Parse uses the current culture, so the date format in kialldatum must match
            // it.
            InvoiceData.InvoiceIssueDate = DateTime.Parse(json["szamlaInfo"]["kialldatum"].StringValue);
            InvoiceDetail.InvoiceCategory = InvoiceDetail.InvoiceCategories.NORMAL;
            InvoiceDetail.CurrencyCode = json["szamlaInfo"]["penznem"].StringValue;
            InvoiceDetail.ExchangeRate = 1;
            InvoiceDetail.InvoiceAppearance = InvoiceDetail.InvoiceAppearances.ELECTRONIC;
            InvoiceDetail.InvoiceDeliveryDate = DateTime.Parse(json["szamlaInfo"]["teljdatum"].StringValue);

            // Only the exact value "storno" marks a storno. Its reference points at
            // kapcsolodoszamlaszam with ModificationIndex 1. ModifyWithoutMaster is true only when
            // the "-modifyWithoutMaster" parameter is present.
            if (json["szamlaInfo"]["szamlatipus"].StringValue == "storno")
            {
                InvoiceData.IsStorno = true;
                Invoice.InvoiceReference = new InvoiceReference()
                {
                    OriginalInvoiceNumber = json["szamlaInfo"]["kapcsolodoszamlaszam"].StringValue,
                    ModifyWithoutMaster = Program.GetParameter("-modifyWithoutMaster") != null,
                    ModificationIndex = 1
                };
            }

            //Sorok
            Log.Indent("Számlasorok betöltésének megkezdése");
            // tetelek items are mapped in array order. IsStorno is passed down so each line gets a
            // modification reference when needed.
            Invoice.InvoiceLines.AddRange((json["tetelek"] as JSONArray).Select((JSONValue il) => GetInvoiceLineOf(il as JSONObject, InvoiceData.IsStorno)));
            Log.Outdent("Számlasorok betöltve");
            
            //Osszesites
            Log.Indent("Áfa összesítés betöltése");
            Invoice.InvoiceSummary = new InvoiceSummaryNormal();
            InvoiceSummaryNormal InvoiceSummary = (InvoiceSummaryNormal)Invoice.InvoiceSummary;
            // Totals come straight from osszesites.vegosszeg. DoubleValue.Value throws if a value
            // is missing, because Nullable.Value does.
            InvoiceSummary.SummaryGrossData.InvoiceGrossAmount = (decimal)json["osszesites"]["vegosszeg"]["bruttoar"].DoubleValue.Value;
            InvoiceSummary.SummaryGrossData.InvoiceGrossAmountHUF = (decimal)json["osszesites"]["vegosszeg"]["bruttoar"].DoubleValue.Value;
            InvoiceSummary.InvoiceNetAmount = (decimal)json["osszesites"]["vegosszeg"]["nettoar"].DoubleValue.Value;
            InvoiceSummary.InvoiceNetAmountHUF = (decimal)json["osszesites"]["vegosszeg"]["nettoar"].DoubleValue.Value;
            InvoiceSummary.InvoiceVatAmount = (decimal)json["osszesites"]["vegosszeg"]["afaertek"].DoubleValue.Value;
            InvoiceSummary.InvoiceVatAmountHUF = (decimal)json["osszesites"]["vegosszeg"]["afaertek"].DoubleValue.Value;
            // Per-rate summaries are computed from the built lines by GetSummaries, while the
            // totals above come from the JSON, so the two are not reconciled here.
            InvoiceSummary.SummariesByVatRate.AddRange(Invoice.InvoiceLines.GetSummaries());
            Log.Outdent("Áfa összesítés betöltve");
            return InvoiceData;
        }

        /// <summary>
        /// Builds one line from a tetelek item; isStorno decides whether a
        /// LineModificationReference is attached.
        /// </summary>
        InvoiceLine GetInvoiceLineOf(JSONObject il, bool isStorno)
        {   
            Log.Info("Számlasor betöltése", false);
            // An egyseg of "db" gives PIECE with no own unit, and any other text gives OWN
            // carrying that text. A teteltipus matching one of the three exact strings sets
            // AdvanceData, the SERVICE nature or IntermediatedService; any other value leaves all
            // three unset. For storno lines, LineNumberReference is taken from tetelId with
            // CREATE. afakulcs is a percent, e.g. 27 becomes 0.27.
            InvoiceLine tr = new InvoiceLine()
            {
                LineDescription = il["termeknev"].StringValue,
                Quantity = (decimal)il["mennyiseg"].DoubleValue.Value,
                UnitOfMeasure = (il["egyseg"].StringValue == "db") ? InvoiceLine.UnitOfMeasures.PIECE : InvoiceLine.UnitOfMeasures.OWN,
                UnitOfMeasureOwn = (il["egyseg"].StringValue == "db") ? null : il["egyseg"].StringValue,
                UnitPrice = (decimal)il["egysegar"].DoubleValue.Value,
                UnitPriceHUF = (decimal)il["egysegar"].DoubleValue.Value,
                AdvanceData = (il["teteltipus"].StringValue == "előleg") ? new AdvanceData() : null,
                LineNatureIndicator = (il["teteltipus"].StringValue == "szolgáltatás") ? "SERVICE" : null,
                IntermediatedService = (il["teteltipus"].StringValue == "közvetített szolgáltatás"),
                LineModificationReference = (isStorno) ? new LineModificationReference() { LineOperation = LineModificationReference.LineOperations.CREATE, LineNumberReference = il["tetelId"].IntValue.Value } : null,
                LineAmountsNormal = new LineAmountsNormal()
                {
                    LineNetAmountData = new LineNetAmountData() { LineNetAmount = (decimal)il["nettoar"].DoubleValue.Value, LineNetAmountHUF = (decimal)il["nettoar"].DoubleValue.Value },
                    LineVatData = new LineVatData() { LineVatAmount = (decimal)il["afaertek"].DoubleValue.Value, LineVatAmountHUF = (decimal)il["afaertek"].DoubleValue.Value },
                    LineVatRate = new VatRate()
                    {
                        MarginSchemeNoVat = false,
                        MarginSchemeVat = false,
                        VatDomesticReverseCharge = false,
                        VatExemption = null,
                        VatPercentage = (decimal)il["afakulcs"].DoubleValue.Value / 100m
                    }
                }
            };
            // Dots are stripped from szjSzam, e.g. "12.34.56" becomes "123456".
            tr.ProductCodes.Add(new ProductCode() { ProductCodeCategory = ProductCode.ProductCodeCategories.SZJ, ProductCodeValue = string.Join("", il["szjSzam"].StringValue.Split('.') ) });
            return tr;
        }


        public void SetMessages(IEnumerable<ValidationMessage> messages)
        {
            NavDataContext dc = Program.GetDC();
            // Nothing is written unless the row has both a transaction id and a req_id.
            if (TransactionId == null) return;
            int? req_id = dc.nav_afas.SingleOrDefault(x => x.szamlaszam == invoiceNumber)?.req_id;
            if (!req_id.HasValue) return;
            // Old messages for this req_id are deleted and the new ones inserted in the same
            // SubmitChanges. Strings are passed through Program.StrShorter with limits of 50 and
            // 4096.
            dc.nav_afa_msgs.DeleteAllOnSubmit(dc.nav_afa_msgs.Where(x => x.req_id == req_id));
            dc.nav_afa_msgs.InsertAllOnSubmit(messages.Select(x => new nav_afa_msg() { req_id = req_id.Value, 
                error = Program.StrShorter(x.ErrorCode, 50), 
                result = Program.StrShorter(x.ResultCode, 50), 
                message = Program.StrShorter(x.Message, 4096), 
                pointer = Program.StrShorter(x.PointerString, 4096), 
                type = x.MessageType }));
            dc.SubmitChanges();
        }



        public string GetInvoiceNumber()
        {
            return invoiceNumber;
        }

        public void EnsureFinished()
        {
        }
    }
}
