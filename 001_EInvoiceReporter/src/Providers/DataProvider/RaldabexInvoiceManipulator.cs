/*
 * Handles one invoice taken from a remote JSON service. GetInvoiceData fetches the invoice, or
 * reads a cached copy, and maps it into InvoiceData: seller, customer, header, lines and totals.
 * TransactionId and Status live in the nav_afa row keyed by the invoice number. Each access opens
 * a fresh context through Program.GetDC. Setting Status first reports it to the service through
 * UpdateServerStatus, which reads TransactionId as the request's reference. SetMessages replaces
 * the stored validation messages that belong to that row's req_id.
 */
using E_Invoice_Reporter.InvoiceReporter.Types;
using E_Invoice_Reporter.JSON;
using E_Invoice_Reporter.Providers;
using E_Invoice_Reporter.Providers.Helpers.Raldabex;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace E_Invoice_Reporter.Providers.DataProvider
{
    class RaldabexInvoiceManipulator : IInvoiceManipulator
    {
        /// <summary>
        /// user and password go with every Communicator.SendData call. invoiceNumber and key are
        /// sent back with invoiceId in both the data request and the status request.
        /// </summary>
        private string user, password, invoiceNumber, key;
        private int invoiceId;

        /// <summary>
        /// Seller record, used only when no "suppProvider" parameter is set.
        /// </summary>
        private JSONObject supplier;

        public RaldabexInvoiceManipulator(JSONObject data, string user, string password, JSONObject supplier)
        {
            this.user = user;
            this.password = password;
            this.supplier = supplier;
            invoiceNumber = data["invoiceNumber"].StringValue;
            key = data["key"].StringValue;
            // IntValue.Value throws InvalidOperationException if IntValue yields null. A
            // JSONNumber truncates here, so 12.7 would become 12.
            invoiceId = data["invoiceId"].IntValue.Value;
        }

        public string TransactionId
        {
            get
            {
                // Returns null when no row exists; SingleOrDefault throws if two rows share the
                // invoice number.
                return Program.GetDC().nav_afas.SingleOrDefault(x => x.szamlaszam == invoiceNumber)?.trans_id;
            }
            set
            {
                // Updates the existing row's trans_id and timestamp, or inserts a new row with
                // source 'M' and an empty name. SubmitChanges writes it at once, so the next read,
                // made through a new context, sees it.
                var dc = Program.GetDC();
                var nr = dc.nav_afas.SingleOrDefault(x => x.szamlaszam == invoiceNumber);
                if (nr != null)
                {
                    nr.trans_id = value;
                    nr.datum = DateTime.Now;
                }
                else
                    dc.nav_afas.InsertOnSubmit(new nav_afa { szamlaszam = invoiceNumber, datum = DateTime.Now, nev = "", trans_id = value, forras = 'M' });

                dc.SubmitChanges();
            }
        }

        public CommunicationStatus Status
        {
            get
            {
                // With no row the status is 0. Otherwise the stored char's code is cast to the
                // enum, so the enum values must match the char codes the setter writes with
                // (char)value.
                return (CommunicationStatus)(Program.GetDC().nav_afas.SingleOrDefault(x => x.szamlaszam == invoiceNumber)?.statusz ?? 0);
            }
            set
            {
                // The service is told first, so if SendData throws, the stored status stays as it
                // was.
                UpdateServerStatus(value);
                var dc = Program.GetDC();
                var nr = dc.nav_afas.SingleOrDefault(x => x.szamlaszam == invoiceNumber);
                if (nr != null)
                    nr.statusz = (char)value;
                else
                    dc.nav_afas.InsertOnSubmit(new nav_afa { szamlaszam = invoiceNumber, nev = "", statusz = (char)value, forras = 'M' });

                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// Resends "OK" to the service for Success or Warning without writing to the database; any
        /// other status does nothing.
        /// </summary>
        public void EnsureFinished()
        {
            if (Status == CommunicationStatus.Success || Status == CommunicationStatus.Warning)
                UpdateServerStatus(Status);
        }

        public string Identifier => invoiceNumber;

        private void UpdateServerStatus(CommunicationStatus status)
        {
            // Success and Warning both send "OK", Ignored sends "NOOP", and any other member sends
            // its own name upper-cased. The "vpst" parameter is prefixed: unset (null) gives "OK",
            // while "X_" gives "X_OK".
            string statusText;
            switch (status)
            {
                case CommunicationStatus.Success:
                case CommunicationStatus.Warning:
                    statusText = "OK";
                    break;
                case CommunicationStatus.Ignored:
                    statusText = "NOOP";
                    break;
                default:
                    statusText = status.ToString().ToUpper();
                    break;
            }

            // The body carries a one-element invoiceIdsConfirmation array plus the current
            // TransactionId as reference, which is null when no row exists yet.
            Communicator.SendData(Constants.InvStatusUrl,
                new JSONObject
                {
                    {
                        "invoiceIdsConfirmation",
                        new JSONArray {
                            new JSONObject {
                                {
                                    "invoiceId",
                                    invoiceId
                                },
                                {
                                    "invoiceNumber",
                                    invoiceNumber
                                },
                                {
                                    "key",
                                    key
                                },
                                {
                                    "status",
                                    Program.GetParameter("vpst")+statusText
                                }
                            }
                        }
                    },
                    {
                        "reference",
                        TransactionId
                    }
                },
                user,
                password);
        }

        public InvoiceData GetInvoiceData()
        {
            // The "jsonout" parameter is a format string for the cache path. With "cache/{0}.json"
            // and number "A/12/5" the path is "cache/vp_A-12-5_data.json". Slashes are replaced so
            // the number cannot add directories. When the parameter is unset, the path is built
            // but never used.
            var fpath = string.Format(Program.GetParameter("jsonout") ?? "{0}", "vp_" + invoiceNumber.Replace('/','-') + "_data");
            var usecache = Program.GetParameter("jsonout") != null;

            JSONObject data;
            // The cache is read only when "jsonout" is set and the file exists. Otherwise the
            // service is asked, and with "jsonout" set the reply is saved for the next run.
            if (File.Exists(fpath) && usecache)
            {
                data = JSONParser.Parse(File.ReadAllText(fpath)) as JSONObject;
            }
            else
            {
                data = Communicator.SendData(Constants.InvDataUrl,
                    new JSONObject
                    {
                        {
                            "invoiceIds",
                            new JSONArray {
                                new JSONObject {
                                    {
                                        "invoiceId",
                                        invoiceId
                                    },
                                    {
                                        "invoiceNumber",
                                        invoiceNumber
                                    },
                                    {
                                        "key",
                                        key
                                    }
                                }
                            }
                        }
                    },
                    user,
                    password) as JSONObject;
                if (Program.GetParameter("jsonout") != null)
                    File.WriteAllText(fpath, data.ToString());
            }
            // Only the first element of "invoices" is mapped; its "invoice" object replaces data
            // for all later lookups.
            data = (data["invoices"][0]["invoice"]) as JSONObject;
            var result = new InvoiceData();
            var inv = result.InvoiceMain.Invoice;
            var idet = inv.InvoiceHead.InvoiceDetail;

            Log.Info("Eladó adatok lekérdezésének továbbítása", false);

            // Seller fields come from the constructor's record with a fixed country code "HU". A
            // group member tax number is added only when "tagadoszam" yields a non-null string.
            if (Program.GetParameter("suppProvider") == null)
            {
                inv.InvoiceHead.SupplierInfo = new SupplierInfo
                {
                    SupplierName = supplier["nev"].StringValue,
                    SupplierTaxNumber = { TaxpayerId = supplier["adoszam"].StringValue },
                    SupplierAddress = new SimpleAddress
                    {
                        PostalCode = supplier["iranyitoszam"].StringValue,
                        City = supplier["varos"].StringValue,
                        CountryCode = "HU",
                        AdditionalAddressDetail = supplier["cim"].StringValue
                    }
                };
                if (supplier["tagadoszam"].StringValue != null)
                    inv.InvoiceHead.SupplierInfo.GroupMemberTaxNumber = new TaxNumber { TaxpayerId = supplier["tagadoszam"].StringValue };
            }
            else
                inv.InvoiceHead.SupplierInfo = ProviderCollector.SupplierProvider.GetSupplier();

            Log.Info("Vevő adatok betöltése", false);

            inv.InvoiceHead.CustomerInfo = new CustomerInfo();
            CustomerInfo customerinfo = inv.InvoiceHead.CustomerInfo;
            customerinfo.CustomerName = data["vevo"]["nev"].StringValue;
            // A blank tax number gives PRIVATE_PERSON with no address or tax data. A non-blank one
            // with country "HU" gives DOMESTIC plus the tax number. A non-blank one with another
            // country becomes OTHER. Both non-private cases get the address.
            customerinfo.CustomerVatStatus = (string.IsNullOrWhiteSpace(data["vevo"]["adoszam"].StringValue)) ? CustomerInfo.VatStatus.PRIVATE_PERSON : CustomerInfo.VatStatus.DOMESTIC;
            if (customerinfo.CustomerVatStatus == CustomerInfo.VatStatus.DOMESTIC)
            {
                if (data["vevo"]["cim"]["orszagkod"].StringValue== "HU")
                {
                    customerinfo.CustomerVatData = new CustomerVatData
                    {
                        CustomerTaxNumber = new CustomerTaxNumber(data["vevo"]["adoszam"].StringValue)
                    };
                }
                else
                    customerinfo.CustomerVatStatus = CustomerInfo.VatStatus.OTHER;

                customerinfo.CustomerAddress = new SimpleAddress
                {
                    PostalCode = data["vevo"]["cim"]["iranyitoszam"].StringValue,
                    City = data["vevo"]["cim"]["telepules"].StringValue,
                    CountryCode = data["vevo"]["cim"]["orszagkod"].StringValue,
                    AdditionalAddressDetail = data["vevo"]["cim"]["cim"].StringValue
                };
            }

            Log.Info("Számla adatiok betöltése", false);

            result.InvoiceNumber = data["szamlaInfo"]["szamlaszam"].StringValue;
            // DateTime.Parse uses the current culture and throws FormatException on unreadable
            // dates.
            result.InvoiceIssueDate = DateTime.Parse(data["szamlaInfo"]["kialldatum"].StringValue);
            idet.InvoiceCategory = InvoiceDetail.InvoiceCategories.NORMAL;
            idet.CurrencyCode = data["szamlaInfo"]["penznem"].StringValue;
            // The rate is fixed at 1 whatever "penznem" holds, and every HUF amount below repeats
            // the matching currency amount.
            idet.ExchangeRate = 1M;
            idet.InvoiceAppearance = InvoiceDetail.InvoiceAppearances.ELECTRONIC;
            idet.InvoiceDeliveryDate = DateTime.Parse(data["szamlaInfo"]["teljdatum"].StringValue);

            // Matching is on the exact Hungarian text; anything else, including null, becomes
            // OTHER.
            switch (data["szamlaInfo"]["fizmod"].StringValue)
            {
                case "Bankkártya":
                    idet.PaymentMethod = InvoiceDetail.PaymentMethodes.CARD;
                    break;
                case "Készpénz":
                    idet.PaymentMethod = InvoiceDetail.PaymentMethodes.CASH;
                    break;
                case "Átutalás":
                    idet.PaymentMethod = InvoiceDetail.PaymentMethodes.TRANSFER;
                    break;
                default:
                    idet.PaymentMethod = InvoiceDetail.PaymentMethodes.OTHER;
                    break;
            }
            // A storno references "kapcsolodoszamlaszam" with ModificationIndex 1.
            // ModifyWithoutMaster depends on the parameter key "-modifyWithoutMaster", leading
            // dash included. IsStorno also makes every line carry a CREATE reference.
            if (data["szamlaInfo"]["szamlatipus"].StringValue == "storno")
            {
                result.IsStorno = true;
                inv.InvoiceReference = new InvoiceReference
                {
                    OriginalInvoiceNumber = data["szamlaInfo"]["kapcsolodoszamlaszam"].StringValue,
                    ModifyWithoutMaster = Program.GetParameter("-modifyWithoutMaster") != null,
                    ModificationIndex = 1
                };
            }

            Log.Indent("Számlasorok betöltésének megkezdése");

            // Lines are mapped in "tetelek" order; each element is passed as a JSONObject together
            // with the storno flag.
            inv.InvoiceLines.AddRange(
                (data["tetelek"] as JSONArray)
                .Select(il => GetInvoiceLineOf(il as JSONObject, result.IsStorno))
            );

            Log.Outdent("Számlasorok betöltve");
            Log.Indent("Áfa összesítés betöltése");

            inv.InvoiceSummary = new InvoiceSummaryNormal();
            var sum = (inv.InvoiceSummary as InvoiceSummaryNormal);

            // Totals come straight from "osszesites.vegosszeg", cast from double to decimal. A
            // missing value makes .Value throw.
            sum.SummaryGrossData.InvoiceGrossAmount = (decimal)data["osszesites"]["vegosszeg"]["bruttoar"].DoubleValue.Value;
            sum.SummaryGrossData.InvoiceGrossAmountHUF = (decimal)data["osszesites"]["vegosszeg"]["bruttoar"].DoubleValue.Value;
            sum.InvoiceNetAmount = (decimal)data["osszesites"]["vegosszeg"]["nettoar"].DoubleValue.Value;
            sum.InvoiceNetAmountHUF = (decimal)data["osszesites"]["vegosszeg"]["nettoar"].DoubleValue.Value;
            sum.InvoiceVatAmount = (decimal)data["osszesites"]["vegosszeg"]["afaertek"].DoubleValue.Value;
            sum.InvoiceVatAmountHUF = (decimal)data["osszesites"]["vegosszeg"]["afaertek"].DoubleValue.Value;

            // The per-rate summaries are worked out from the lines added earlier, not read from
            // the JSON, so the lines must be loaded first.
            sum.SummariesByVatRate.AddRange(
                inv.InvoiceLines.GetSummaries()
            );

            Log.Outdent("Áfa összesítés betöltve");

            return result;
        }

        /// <summary>
        /// Maps one "tetelek" entry. Unit "db" gives PIECE; any other unit gives OWN and keeps the
        /// text. "teteltipus" decides advance, service or intermediated service. The VAT key is
        /// divided by 100, so 27 becomes 0.27. Under storno, "tetelId" becomes the referenced line
        /// number.
        /// </summary>
        private InvoiceLine GetInvoiceLineOf(JSONObject il, bool isStorno)
        {
            Log.Info("Számlasor betöltése", false);

            var result = new InvoiceLine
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

                LineModificationReference = isStorno ? new LineModificationReference
                {
                    LineOperation = LineModificationReference.LineOperations.CREATE,
                    LineNumberReference = il["tetelId"].IntValue.Value
                } : null,

                LineAmountsNormal = new LineAmountsNormal
                {
                    LineNetAmountData = new LineNetAmountData
                    {
                        LineNetAmount = (decimal)il["nettoar"].DoubleValue.Value,
                        LineNetAmountHUF = (decimal)il["nettoar"].DoubleValue.Value
                    },
                    LineVatData = new LineVatData
                    {
                        LineVatAmount = (decimal)il["afaertek"].DoubleValue.Value,
                        LineVatAmountHUF = (decimal)il["afaertek"].DoubleValue.Value
                    },
                    LineVatRate = new VatRate
                    {
                        MarginSchemeNoVat = false,
                        MarginSchemeVat = false,
                        VatDomesticReverseCharge = false,
                        VatExemption = null,
                        VatPercentage = ((decimal)il["afakulcs"].DoubleValue.Value) / 100
                    }
                },
            };

            // The SZJ code has its dots removed, so "12.34.56" becomes "123456".
            result.ProductCodes.Add(new ProductCode
            {
                ProductCodeCategory = ProductCode.ProductCodeCategories.SZJ,
                ProductCodeValue = string.Join("", il["szjSzam"].StringValue.Split('.'))
            });

            return result;
        }

        /// <summary>
        /// Does nothing unless the row has both a transaction id and a req_id. Otherwise it deletes
        /// that req_id's old messages and inserts the new ones, and one SubmitChanges applies both.
        /// Code fields are cut to 50 characters, message and pointer to 4096.
        /// </summary>
        public void SetMessages(IEnumerable<ValidationMessage> messages)
        {
            var dc = Program.GetDC();

            if (TransactionId == null) return;

            var rid = dc.nav_afas.SingleOrDefault(x => x.szamlaszam == invoiceNumber)?.req_id;

            if (rid == null) return;

            dc.nav_afa_msgs.DeleteAllOnSubmit(
                dc.nav_afa_msgs.Where(x => x.req_id == rid)
                );

            dc.nav_afa_msgs.InsertAllOnSubmit(
                messages.Select(x => new nav_afa_msg
                {
                    req_id = rid.Value,
                    error = Program.StrShorter(x.ErrorCode, 50),
                    result = Program.StrShorter(x.ResultCode, 50),
                    message = Program.StrShorter(x.Message, 4096),
                    pointer = Program.StrShorter(x.PointerString, 4096),
                    type = x.MessageType
                })
                );

            dc.SubmitChanges();
        }

        /// <summary>
        /// Returns the same value as Identifier.
        /// </summary>
        public string GetInvoiceNumber()
        {
            return invoiceNumber;
        }
    }
}
