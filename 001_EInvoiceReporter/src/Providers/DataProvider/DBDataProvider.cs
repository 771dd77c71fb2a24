/*
 * Loads invoices for reporting from a database through a NavDataContext factory: the constructor
 * picks the factory and builds one nested manipulator per id requested in the "id" parameter. Each
 * manipulator keeps only its id and the factory, and calls the factory again for every read or
 * write of the nav_afas row whose req_id equals that id. GetInvoiceData assembles customer data,
 * header details, ordered lines and per-rate VAT summaries into an InvoiceData. TransactionId,
 * Status and SetMessages write results back and commit them at once.
 */
using E_Invoice_Reporter.Exceptions;
using E_Invoice_Reporter.InvoiceReporter.Types;
using System.Collections.Generic;
using System.Linq;

namespace E_Invoice_Reporter.Providers.DataProvider
{
    /// <summary>
    /// Invoices exposes the list filled in the constructor; nothing else in this class adds to it.
    /// </summary>
    class DBDataProvider : IDataProvider
    {
        public DBDataProvider(string conn)
        {
            // A blank connection string falls back to Program.GetDC; otherwise each call of the
            // factory creates a new NavDataContext on that string. The factory must be set before
            // the loop below, since each manipulator copies its value at construction.
            if ( string.IsNullOrWhiteSpace(conn) )
                GetDC = Program.GetDC;
            else
                GetDC = () => new NavDataContext(conn);
            // Without an "id" parameter the provider stays empty.
            if ( Program.GetParameter("id") == null )
                return;
            // Items are comma separated: a plain item is one id and "a:b" is an inclusive range,
            // so "5,7:9" yields ids 5, 7, 8 and 9. Blank items are skipped, duplicates are kept, a
            // range whose start exceeds its end adds nothing, and a non-numeric part makes
            // int.Parse throw.
            foreach ( var item in Program.GetParameter("id").Split(',') )
            {
                if ( string.IsNullOrWhiteSpace(item) )
                    continue;
                if ( !item.Contains(":") )
                    manipulators.Add(new DBInvoiceManipulator(GetDC, int.Parse(item)));
                else
                    for ( int i = int.Parse(item.Split(':')[0]) ; i <= int.Parse(item.Split(':')[1]) ; i++ )
                        manipulators.Add(new DBInvoiceManipulator(GetDC, i));
            }
        }

        /// <summary>
        /// Shared with every manipulator and called anew for each database access instead of
        /// keeping one context.
        /// </summary>
        System.Func<NavDataContext> GetDC = null;

        public IReadOnlyList<IInvoiceManipulator> Invoices => manipulators;

        private List<IInvoiceManipulator> manipulators = new List<IInvoiceManipulator>();

        class DBInvoiceManipulator : IInvoiceManipulator
        {

            public DBInvoiceManipulator(System.Func<NavDataContext> GetDC, int id)
            {
                this.GetDC = GetDC;
                this.id = id;
            }

            int id;
            System.Func<NavDataContext> GetDC = null;

            /// <summary>
            /// Single throws when no row, or more than one row, has this req_id. The setter loads
            /// and commits through one context so the change is tracked.
            /// </summary>
            public string TransactionId { get => GetDC().nav_afas.Single(x => x.req_id == id).trans_id ; set { var dc = GetDC(); var nav = dc.nav_afas.Single(x => x.req_id == id); nav.trans_id = value; dc.SubmitChanges(); } }

            /// <summary>
            /// Unknown (0) is stored as null and a null column reads back as Unknown; other statuses
            /// are stored as their char code.
            /// </summary>
            public CommunicationStatus Status { get => (CommunicationStatus)(GetDC().nav_afas.Single(x => x.req_id == id).statusz ?? 0) ; set { var dc = GetDC() ; var nav = dc.nav_afas.Single(x => x.req_id == id); nav.statusz = value == CommunicationStatus.Unknown ? null as char? : (char)value; dc.SubmitChanges(); } }

            public string Identifier => id.ToString();

            /// <summary>
            /// Lines are ordered by sor and VAT summaries come in database order. A missing header
            /// row throws ForcedException, while nullable columns read with .Value (datum, brutto,
            /// netto, afa_val, afa_huf, and arfolyam for non-HUF) throw InvalidOperationException
            /// when empty.
            /// </summary>
            public InvoiceData GetInvoiceData()
            {
                var dc = GetDC();
                var nav = dc.nav_afas.SingleOrDefault(x => x.req_id == id);
                if ( nav == null )
                    throw new ForcedException("Nincs a paraméterhez tartozó elem az adatbázisban");

                var ntl = dc.nav_afa_tets.Where(x => x.req_id == nav.req_id ).OrderBy(x => x.sor).ToList();
                var nal = dc.nav_afa_afas.Where(x => x.req_id == nav.req_id).ToList();

                var result = new InvoiceData();

                var inv = result.InvoiceMain.Invoice;
                var detail = inv.InvoiceHead.InvoiceDetail;

                Log.Info("Eladó adatok lekérdezésének továbbítása", false);
                // Supplier data comes from the shared supplier provider, not from this row.
                inv.InvoiceHead.SupplierInfo = ProviderCollector.SupplierProvider.GetSupplier();

                Log.Info("Vevő adatok betöltése", false);
                // magan == 'I' wins over any tax number; otherwise a non-blank adoszam means
                // DOMESTIC and anything else OTHER.
                inv.InvoiceHead.CustomerInfo = new CustomerInfo()
                {
                    CustomerName = nav.nev,
                    CustomerVatStatus = nav.magan == 'I' ? CustomerInfo.VatStatus.PRIVATE_PERSON : !string.IsNullOrWhiteSpace(nav.adoszam) ? CustomerInfo.VatStatus.DOMESTIC : CustomerInfo.VatStatus.OTHER,
                };

                // When csadoszam is filled it becomes the main tax number and adoszam is recorded
                // as the group member number; otherwise adoszam alone is used. OTHER customers
                // carry only kadoszam, and private persons get no VAT data.
                if ( inv.InvoiceHead.CustomerInfo.CustomerVatStatus == CustomerInfo.VatStatus.DOMESTIC )
                    inv.InvoiceHead.CustomerInfo.CustomerVatData = new CustomerVatData()
                    {
                        CustomerTaxNumber = new CustomerTaxNumber(string.IsNullOrWhiteSpace(nav.csadoszam) ? nav.adoszam : nav.csadoszam)
                        {
                            GroupMemberTaxNumber = string.IsNullOrWhiteSpace(nav.csadoszam) ? null : new TaxNumber(nav.adoszam),
                        },
                    };
                else if ( inv.InvoiceHead.CustomerInfo.CustomerVatStatus == CustomerInfo.VatStatus.OTHER )
                    inv.InvoiceHead.CustomerInfo.CustomerVatData = new CustomerVatData()
                    {
                        CommunityVatNumber = nav.kadoszam,
                    };

                // The country is fixed to HU whatever the row holds.
                inv.InvoiceHead.CustomerInfo.CustomerAddress = new SimpleAddress()
                {
                    PostalCode = nav.irszam,
                    City = nav.varos,
                    CountryCode = "HU",
                    AdditionalAddressDetail = nav.utca,
                };

                Log.Info("Számla adatiok betöltése", false);
                result.InvoiceNumber = nav.szamlaszam;
                result.InvoiceIssueDate = nav.datum.Value;
                detail.InvoiceCategory = InvoiceDetail.InvoiceCategories.NORMAL;
                detail.CurrencyCode = nav.valuta;
                // HUF invoices keep a rate of 1 even when arfolyam is filled; other currencies
                // require arfolyam.
                detail.ExchangeRate = decimal.One;
                if ( detail.CurrencyCode != "HUF" )
                    detail.ExchangeRate = nav.arfolyam.Value;
                detail.InvoiceAppearance = InvoiceDetail.InvoiceAppearances.PAPER;
                detail.InvoiceDeliveryDate = nav.tdatum;
                detail.PaymentMethod = InvoiceDetail.ParsePaymentMethodes(nav.fizmod);
                detail.PaymentDate = nav.fdatum;
                // A storno row references stszamla with a fixed modification index of 1;
                // ModifyWithoutMaster depends only on whether the "-modifyWithoutMaster" parameter
                // is present, not on its value.
                if ( nav.storno == 'I' )
                {
                    result.IsStorno = true;
                    inv.InvoiceReference = new InvoiceReference()
                    {
                        OriginalInvoiceNumber = nav.stszamla,
                        ModifyWithoutMaster = Program.GetParameter("-modifyWithoutMaster") != null,
                        ModificationIndex = 1,
                    };
                }

                Log.Indent("Számlasorok betöltésének megkezdése");
                inv.InvoiceLines.AddRange(ntl.Select(il => GetInvoiceLineOf(il, nav)));
                Log.Outdent("Számlasorok betöltve");

                Log.Indent("Áfa összesítés betöltése");
                inv.InvoiceSummary = new InvoiceSummaryNormal();
                var summary = inv.InvoiceSummary as InvoiceSummaryNormal;
                // HUF totals multiply by arfolyam, or by 1 when it is empty: a gross of 100 at
                // rate 390 gives 39000. The HUF VAT total is read from afa_huf rather than
                // computed.
                summary.SummaryGrossData.InvoiceGrossAmount = nav.brutto.Value;
                summary.SummaryGrossData.InvoiceGrossAmountHUF = nav.brutto.Value * ( nav.arfolyam ?? decimal.One );
                summary.InvoiceNetAmount = nav.netto.Value;
                summary.InvoiceNetAmountHUF = nav.netto.Value * ( nav.arfolyam ?? decimal.One );
                summary.InvoiceVatAmount = nav.afa_val.Value;
                summary.InvoiceVatAmountHUF = nav.afa_huf.Value;
                summary.SummariesByVatRate.AddRange(nal.Select(isu => GetSummaryByVatRateOf(isu, nav)));
                Log.Outdent("Áfa összesítés betöltve");

                return result;
            }

            /// <summary>
            /// Builds one rate summary from a nav_afa_afa row; the header row supplies only the
            /// exchange rate.
            /// </summary>
            SummaryByVatRate GetSummaryByVatRateOf(nav_afa_afa isu, nav_afa ih)
            {
                Log.Info("Áfa összesítés sor betötése", false);
                var result = new SummaryByVatRate();
                result.VatRateVatData.VatRateVatAmount = isu.afa_val.Value;
                result.VatRateVatData.VatRateVatAmountHUF = isu.afa_huf.Value;
                result.VatRateNetData.VatRateNetAmount = isu.netto_val.Value;
                // A missing rate counts as 1, here as in the header totals and the lines; a HUF
                // invoice may leave it empty.
                result.VatRateNetData.VatRateNetAmountHUF = isu.netto_val.Value * ( ih.arfolyam ?? decimal.One );
                // The stored percentage is divided by 100, so 27 becomes 0.27. Out-of-scope and
                // exemption reasons share the afa_ment_szov text and stay null when their code
                // column is null.
                result.VatRate = new VatRate()
                {
                    VatPercentage = isu.afa_szazalek == null ? null as decimal? : isu.afa_szazalek / 100,
                    VatOutOfScope = isu.kivuli == null ? null : new DetailedReason(isu.kivuli, isu.afa_ment_szov),
                    VatExemption = isu.mentes == null ? null : new DetailedReason(isu.mentes, isu.afa_ment_szov),
                    VatDomesticReverseCharge = isu.fafas == 'I',
                    MarginSchemeNoVat = false,
                    MarginSchemeVat = false
                };
                return result;
            }

            /// <summary>
            /// Maps one nav_afa_tet row to an invoice line; on a storno invoice each line is marked
            /// CREATE and refers to its own sor number.
            /// </summary>
            InvoiceLine GetInvoiceLineOf(nav_afa_tet il, nav_afa ih)
            {
                Log.Info("Számlasor betöltése", false);
                // The unit is PIECE only when me is "db" or "darab" in any letter case, otherwise
                // OWN; me is kept as the own unit either way.
                var tetel = new InvoiceLine()
                {
                    LineModificationReference = ih.storno == 'I' ? new LineModificationReference()
                    {
                        LineOperation = LineModificationReference.LineOperations.CREATE,
                        LineNumberReference = il.sor.Value,
                    } : null,
                    LineDescription = il.nev,
                    Quantity = il.mennyiseg.Value,
                    UnitOfMeasureOwn = il.me,
                    UnitOfMeasure = il.me.ToLower() == "db" || il.me.ToLower() == "darab" ? InvoiceLine.UnitOfMeasures.PIECE : InvoiceLine.UnitOfMeasures.OWN,
                    UnitPrice = il.nar.Value,
                    UnitPriceHUF = il.nar.Value * ( ih.arfolyam ?? decimal.One ),
                    DepositIndicator = false,
                };
                // The net amount is quantity times unit price, e.g. 3 × 1000 = 3000, and its HUF
                // form also multiplies by arfolyam or 1. The line VAT rate follows the same rules
                // as the rate summaries.
                tetel.LineAmountsNormal = new LineAmountsNormal()
                {
                    LineNetAmountData = new LineNetAmountData()
                    {
                        LineNetAmount = il.mennyiseg.Value * il.nar.Value,
                        LineNetAmountHUF = il.mennyiseg.Value * il.nar.Value * ( ih.arfolyam ?? decimal.One ),
                    },
                    LineVatRate = new VatRate()
                    {
                        MarginSchemeNoVat = false,
                        MarginSchemeVat = false,
                        VatDomesticReverseCharge = il.fafas == 'I',
                        VatOutOfScope = il.kivuli == null ? null : new DetailedReason(il.kivuli, il.afa_ment_szov),
                        VatExemption = il.mentes == null ? null : new DetailedReason(il.mentes, il.afa_ment_szov),
                        VatPercentage = il.afa_szazalek == null ? null as decimal? : il.afa_szazalek / 100
                    }
                };

                // Each non-null code column adds one product code, in the order own code, VTSZ,
                // SZJ.
                if ( il.cikkszam != null )
                    tetel.ProductCodes.Add(new ProductCode() { ProductCodeCategory = ProductCode.ProductCodeCategories.OWN, ProductCodeValue = il.cikkszam });
                if ( il.vtsz != null )
                    tetel.ProductCodes.Add(new ProductCode() { ProductCodeCategory = ProductCode.ProductCodeCategories.VTSZ, ProductCodeValue = il.vtsz });
                if ( il.szj != null )
                    tetel.ProductCodes.Add(new ProductCode() { ProductCodeCategory = ProductCode.ProductCodeCategories.SZJ, ProductCodeValue = il.szj });
                return tetel;
            }

            /// <summary>
            /// Replaces every stored message of this id: the deletion and the inserts are committed
            /// together by the single SubmitChanges. Nothing is written while no transaction id is
            /// stored; that check reads through its own context. Texts pass through
            /// Program.StrShorter with limits of 50 for codes and 4096 for message and pointer.
            /// </summary>
            public void SetMessages(IEnumerable<ValidationMessage> messages)
            {
                var dc = GetDC();
                if ( TransactionId == null )
                    return;

                dc.nav_afa_msgs.DeleteAllOnSubmit(dc.nav_afa_msgs.Where(x => x.req_id == id));

                dc.nav_afa_msgs.InsertAllOnSubmit(
                    messages.Select(x => new nav_afa_msg()
                    {
                        req_id = id,
                        error = Program.StrShorter(x.ErrorCode, 50),
                        result = Program.StrShorter(x.ResultCode,50),
                        message = Program.StrShorter(x.Message,4096),
                        pointer  = Program.StrShorter(x.PointerString,4096),
                        type = x.MessageType,
                    })
                    );

                dc.SubmitChanges();
            }

            public string GetInvoiceNumber()
            {
                NavDataContext dc = GetDC();
                var al = dc.nav_afas.SingleOrDefault(x => x.req_id == id);
                return al.szamlaszam;
            }

            public void EnsureFinished()
            {
            }
        }



    }
}
