/*
 * Reports invoices to a remote tax service and records its answers. AutoSender walks the invoices
 * in DataProvider and uses each one's CommunicationStatus to send it through SendInvoice, poll it
 * through QueryStatus or close it. SendInvoice and SendAnnulment each first get an exchange token
 * from TokenRequest, then send one operation and store the returned TransactionId on the invoice.
 * QueryRiport and ValidateTaxPayer are separate jobs driven by the database: each reads an "id"
 * parameter, calls the service and writes the results through Program.DC. All requests use
 * ConnectionProvider, and most calls regenerate Program's request id with a letter prefix before
 * sending.
 */
using E_Invoice_Reporter.Exceptions;
using E_Invoice_Reporter.InvoiceReporter.Types;
using E_Invoice_Reporter.Providers.DataProvider;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using static E_Invoice_Reporter.Providers.ProviderCollector;

namespace E_Invoice_Reporter
{
    /// <summary>
    /// Has no fields: all state lives in the invoices, the database context and Program.
    /// </summary>
    class NavRequest
    {
        
        /// <summary>
        /// Makes one pass over all invoices. A status with no case here (for example Fail, Sending
        /// or Annuled) is left untouched. Each invoice's exception is logged so that the rest of
        /// the pass continues.
        /// </summary>
        public static void AutoSender() {
            foreach (var i in DataProvider.Invoices) {
                try {
                    switch (i.Status) {
                        case CommunicationStatus.New:
                            SendInvoice(i);
                            break;
                        case CommunicationStatus.UnderRemoteProcessing:
                            QueryStatus(i);
                            break;
                        case CommunicationStatus.Sent:
                            QueryStatus(i);
                            break;
                        case CommunicationStatus.Unknown:
                            // Resetting to New first means that if SendInvoice refuses the invoice
                            // and keeps its status, it is left as New rather than in its old
                            // state.
                            i.Status = CommunicationStatus.New;
                            SendInvoice(i);
                            break;
                        case CommunicationStatus.CommunicationError:
                            i.Status = CommunicationStatus.New;
                            SendInvoice(i);
                            break;
                        case CommunicationStatus.Success:
                            // Finished invoices reach EnsureFinished on every pass, not once.
                            i.EnsureFinished();
                            break;
                        case CommunicationStatus.Warning:
                            i.EnsureFinished();
                            break;
                    }
                } catch (Exception e) {
                    Log.Error(e);
                }           
            }
            
        }
        public static void QueryRiport() {
            // int.Parse throws before the try when "id" is missing or not numeric, so no header
            // status is written in that case.
            int qryId = int.Parse(Program.GetParameter("id"));
            var DC = Program.DC;
            var qry = DC.nav_infs.SingleOrDefault(x => x.nav_inf1==qryId);
            if (qry==null) throw new Exceptions.ForcedException("Nincs ilyen lekérdezési fej (nav_inf:" + qryId + ")");
            
            try {
                // Status 'B' is committed before any work. The header's old detail rows are then
                // deleted, so a rerun replaces its results instead of adding to them.
                qry.statusz = 'B';
                DC.SubmitChanges();
                DC.nav_inf_tets.DeleteAllOnSubmit(DC.nav_inf_tets.Where(x => x.nav_inf == qry.nav_inf1));
                DC.SubmitChanges();
                var request = new QueryInvoiceDigestRequest();
                
                // The range covers the whole month of the header: month 2 of a leap year gives day
                // 1 to day 29.
                request.InvoiceQueryParams.MandatoryQueryParams.InvoiceIssueDate = new DateIntervalParam {
                    DateFrom = new DateTime(qry.ev,qry.honap,1),
                    DateTo = new DateTime(qry.ev,qry.honap,DateTime.DaysInMonth(qry.ev,qry.honap))
                };
                request.useConnectionProvider(ConnectionProvider);   
                // Each non-null credential column of the header replaces the matching User value.
                // A null column leaves the value that useConnectionProvider set.
                if (qry.kulcs1 != null) request.User.SignatureKey = qry.kulcs1;
                if (qry.kulcs2 != null) request.User.DecryptKey = qry.kulcs2;
                if (qry.uk_login != null) request.User.Login = qry.uk_login;
                if (qry.uk_pass != null) request.User.Password = qry.uk_pass;
                if (qry.tax_nr != null) request.User.TaxNumber = qry.tax_nr;
                List<InvoiceDigest> datalist = new List<InvoiceDigest>();
                Log.Info("Lekérdezés indítása");
                // Starting at 1 makes the loop fetch at least one page. Each successful answer
                // replaces the limit with AvailablePage: if it says 3, the loop goes on through
                // page 3. A failed page is only logged and the counter still advances, so that
                // page's digests are missing, and a failed first page ends the loop.
                var maxpage = 1;
                while (request.Page <= maxpage) {
                    // Waits just over one second before every page request.
                    System.Threading.Thread.Sleep(1000 + 1);
                    // Each page gets a new request id, which is copied into the header.
                    Program.GenerateReqId(null, null);                  
                    request.Header.RequestId = Program.GetReqId();
                    Log.Info("Oldal lekérdezés indítása: "+request.Page);
                    var response = request.SendRequest();
                    if (!response.Result.IsOK) {
                        Log.Error("Oldal lekérdezés hiba: " + response.ToString());
                    } else {
                        var ires = response.InvoiceDigestResult;
                        datalist.AddRange(ires.InvoiceDigests);
                        maxpage = ires.AvailablePage;
                        Log.Info("oldal lekérdezés sikeres. ");
                    }
                    request.Page++;
                }
                
                Log.Info("Lekérdezett adatok rögzítése");
                 
                // The digests are inserted and then committed together with status 'D' by the same
                // SubmitChanges.
                DC.nav_inf_tets.InsertAllOnSubmit(datalist.Select(x => new nav_inf_tet {
                                                                          afa = x.InvoiceVatAmountHUF,
                                                                          datum = x.InvoiceIssueDate,
                                                                          nav_inf = qry.nav_inf1,
                                                                          netto = x.InvoiceNetAmount,
                                                                          szamlaszam = x.InvoiceNumber,
                                                                          valuta = x.Currency,
                                                                          trans_id = x.TransactionId
                                                                  }));
                
                qry.statusz = 'D';
                DC.SubmitChanges();
            }catch(Exceptions.ForcedException e) {
                qry.statusz = 'F';
                Log.Info( "Hiba a számlalekérdezésben: "+e.Message);
                DC.SubmitChanges();
            }

        }

        /// <summary>
        /// With no argument, polls every invoice. The result is the OR of the single results, so it
        /// is true when at least one invoice is still under remote processing. With an invoice, it
        /// updates that invoice's status and messages from the first processing result.
        /// </summary>
        public static bool QueryStatus(IInvoiceManipulator invH = null) {
            if (invH == null) {
                var res = false;
                // An invoice that fails is logged, and the remaining invoices are still checked.
                foreach (var i in DataProvider.Invoices) {
                    try { res|=QueryStatus(i); } catch (Exception e) { Log.Error(e); }
                }
                return res;
            }
            Program.GenerateReqId("Q", invH.Identifier);
            var request = new QueryTransactionStatusRequest();
            request.useConnectionProvider(ConnectionProvider);
            request.TransactionId = invH.TransactionId;
            // An invoice that was never sent has no TransactionId, so it cannot be polled. Its
            // status is left unchanged.
            if (request.TransactionId == null) throw new Exception("A számla nem került beküldésre, nem indítható status frissítés!");
            Log.Info(string.Format("status frissítés küldése {0}.", request.TransactionId));
            var response = request.SendRequest();
            Log.Info(string.Format("status frissítés {0} {1} ", request.TransactionId, response.ToString()));
            // An empty answer throws before the status or the messages are touched.
            if (response.ProcessingResults.Count==0) throw new Exception("A keresett adatszolgáltatási azonosító nem található a nav rendszerében!");
            // An annulled invoice keeps Annuled; only its messages are refreshed.
            if (invH.Status != CommunicationStatus.Annuled) {
                // Only the first processing result counts. A status string with no case here
                // leaves the invoice status as it was.
                switch (response.ProcessingResults[0].InvoiceStatus) {
                    case "RECIEVED":
                        invH.Status = CommunicationStatus.UnderRemoteProcessing;
                        break;
                    case "PROCESSING":
                        invH.Status = CommunicationStatus.UnderRemoteProcessing;
                        break;
                    case "ABORTED":
                        invH.Status = CommunicationStatus.Fail;
                        Log.HasError = true;
                        break;
                    case "DONE":
                        // DONE becomes Warning if either message list has a WARN or ERROR result:
                        // one technical WARN with no business messages still gives Warning.
                        if (response.ProcessingResults[0].TechnicalValidationMessages.Any(x => x.ResultCode=="WARN" || x.ResultCode=="ERROR") ||
                           response.ProcessingResults[0].BusinessValidationMessages.Any(x => x.ResultCode == "WARN" || x.ResultCode == "ERROR")
                        ) invH.Status = CommunicationStatus.Warning;
                        else invH.Status = CommunicationStatus.Success;
                        break;
                }
            }
            var msgs = new List<nav_afa_msg>();
            msgs.AddRange(response.ProcessingResults[0].BusinessValidationMessages.Select(x => new nav_afa_msg() {
                            error = Program.StrShorter(x.ErrorCode, 50),
                            result = Program.StrShorter(x.ResultCode, 50),
                            message = Program.StrShorter(x.Message, 4096),
                            pointer = Program.StrShorter(x.PointerString, 4096),
                            type = 'B'
                            })
                        );
            msgs.AddRange(response.ProcessingResults[0].TechnicalValidationMessages.Select(x => new nav_afa_msg() {
                        error = Program.StrShorter(x.ErrorCode, 50),
                        result = Program.StrShorter(x.ResultCode, 50),
                        message = Program.StrShorter(x.Message, 4096),
                        pointer = Program.StrShorter(x.PointerString, 4096),
                        type = 'T'
                    })
                );
            // Union joins both lists and drops items that are equal under the default equality.
            invH.SetMessages( response.ProcessingResults[0].BusinessValidationMessages.Union(response.ProcessingResults[0].TechnicalValidationMessages ));
            // True only after RECEIVED-style or PROCESSING answers. Every other outcome, and every
            // annulled invoice, gives false.
            return invH.Status == CommunicationStatus.UnderRemoteProcessing;


        }
        /// <summary>
        /// Annuls one invoice, or all of them when none is given. Without the "forcestatus"
        /// parameter, only an accepted invoice (Warning or Success) is annulled.
        /// </summary>
        public static void SendAnnulment(IInvoiceManipulator invH = null) {
            if (invH == null) {
                // A refused invoice is already logged; the remaining invoices are still annulled.
                foreach (var i in DataProvider.Invoices) {
                    try { SendAnnulment(i); } catch (ForcedException) { }
                }
                return;
            }
            Log.Info("mód: számla érvénytelenítés");
            CommunicationStatus? previousStatus = null;
            try {
                // The number is read before the status check. If this call throws, previousStatus
                // is still null, so the outer catch does not change the status.
                var invoiceNumber = invH.GetInvoiceNumber();
                if (invH.Status!=CommunicationStatus.Warning && invH.Status != CommunicationStatus.Success && Program.GetParameter("forcestatus")==null) throw new ForcedException("Ez a számla nem került elfogadásra."); 

                // If the token request returns null or the annulment is refused or fails, the
                // invoice gets back the status it had before Sending.
                previousStatus = invH.Status;
                invH.Status = CommunicationStatus.Sending;
                string xToken;
                try {
                    Log.Indent("Váltás token kérési módba");
                    xToken = TokenRequest(invH.Identifier);
                    if (xToken == null) { invH.Status = previousStatus.Value; return; }
                    Log.Outdent("Token lekérve, váltás Számla küldési módba");
                }catch(E_Invoice_Reporter.Exceptions.NoException ne) {
                    // A NoException from TokenRequest makes the method go on with the placeholder
                    // token instead of stopping.
                    xToken = "dummy_token";
                    Log.Outdent();
                }
                // Builds a single operation at index 0 with code ERRATIC_DATA. The reason comes
                // from the "annul_reason" parameter, or the fixed default text when that parameter
                // is absent.
                var request = new ManageAnnulmentRequest();
                // A new request id with prefix X replaces the T id that TokenRequest generated.
                Program.GenerateReqId("X", invH.Identifier);
                request.useConnectionProvider(ConnectionProvider);
                request.ExchangeToken = xToken;

                //kérés paraméterezése

                request.AnnulmentOperations.Add(
                    new AnnulmentOperation() {
                        Index = 0,
                        Invoice = new InvoiceAnnulment() {
                            AnnulmentReference = invoiceNumber,
                            AnnulmentCode = InvoiceAnnulment.AnnulmentCodes.ERRATIC_DATA,
                            AnnulmentReason = Program.GetParameter("annul_reason") ?? "Programhiba miatt tévesen jelentett számla adat",
                            AnnulmentTimestamp = DateTime.Now
                        }
                    }
                    
                    

                  );
                try {
                    //szerver hívás
                    Log.Info("számla küldése");
                    var response = request.SendRequest();
                    //siker eset 
                    if (!response.Result.IsOK) {
                        Log.Error("számla annulment hiba: " + Program.GetReqId() + " " + response.ToString());
                        invH.Status = previousStatus.Value;

                    } else {
                        Log.Info("számla érvénytelenítve: " + Program.GetReqId() + "   " + response.TransactionId);
                        // The annulment's TransactionId replaces the sent one, so later
                        // QueryStatus calls poll the annulment. Annuled keeps QueryStatus from
                        // remapping the status.
                        invH.TransactionId = response.TransactionId;
                        invH.Status = CommunicationStatus.Annuled;
                    }
                }catch(E_Invoice_Reporter.Exceptions.CommunicationException e) {
                    // Goes to the outer catch below, which logs the error and restores the
                    // previous status.
                    throw e;
                }
            }catch (E_Invoice_Reporter.Exceptions.NoException ne) {
            }catch (Exception ex) {
                Log.Error(ex.Message);
                // Only a ForcedException reaches the caller. Other errors are logged and the
                // invoice keeps the status it had before Sending.
                if (previousStatus != null) invH.Status = previousStatus.Value;
                // The no-argument loop above swallows this ForcedException, so only a direct
                // caller sees it.
                if (ex is ForcedException) throw ex;
            }
        }
        /// <summary>
        /// Sends one invoice, or all of them when none is given. The status ends as
        /// UnderRemoteProcessing on success, Fail on a rejected answer or missing data, and
        /// CommunicationError when the token or the connection fails.
        /// </summary>
        public static void SendInvoice(IInvoiceManipulator invH = null) {
            if (invH == null) {
                // A refused invoice is already logged; the remaining invoices are still sent.
                foreach (var i in DataProvider.Invoices) {
                    try { SendInvoice(i); } catch (ForcedException) { }
                }
                return;
            }
            Log.Info("mód: számla küldés");
            try {
                var xmldat = invH.GetInvoiceData();
                // Without invoice data, the invoice is marked Fail and no token is requested.
                // AutoSender has no case for Fail, so it does not retry it.
                if (xmldat == null) {
                    Log.Info("Nincs elérhető számla adat");
                    invH.Status = CommunicationStatus.Fail;
                    return;
                }
                // Without "forcestatus", an invoice that already has a TransactionId is refused.
                // The ForcedException keeps the current status and is rethrown by the outer catch.
                if (invH.TransactionId != null && Program.GetParameter("forcestatus") == null) throw new ForcedException("Ez a számla már elküldésre került");

                // Sending is set before the token request, so every exit below sets a final
                // status, except this refusal.
                invH.Status = CommunicationStatus.Sending;
                string xToken;
                try {
                    Log.Indent("Váltás token kérési módba");
                    xToken = TokenRequest(invH.Identifier);
                    // Without a token nothing is sent; AutoSender sends a CommunicationError
                    // invoice again.
                    if (xToken == null) { invH.Status = CommunicationStatus.CommunicationError; return; }
                    Log.Outdent("Token lekérve, váltás Számla küldési módba");
                }catch(E_Invoice_Reporter.Exceptions.NoException e) {
                    xToken = "dummy_token";
                    Log.Outdent();
                }
                // Builds a single operation at index 0: STORNO when the invoice data is a storno,
                // CREATE otherwise.
                var request = new ManageInvoiceRequest();
                // Prefix S replaces the T request id made during the token call.
                Program.GenerateReqId("S", invH.Identifier);
                request.useConnectionProvider(ConnectionProvider);
                request.ExchangeToken = xToken;

                //kérés paraméterezése
                
                request.InvoiceOperations.Add(
                    new InvoiceOperation() {
                        Index = 0,
                        InvoiceData = xmldat,
                        Operation = xmldat.IsStorno ? InvoiceOperation.Operations.STORNO : InvoiceOperation.Operations.CREATE
                    }

                  );




                try {
                    //szerver hívás
                    request.InvoiceOperations.ForEach(x => Log.Debug("XMLOUT "+ x.InvoiceData.GetXml()?.ToString()));
                    Log.Info("számla küldése");
                    var response = request.SendRequest();
                    //siker eset 
                    if (!response.Result.IsOK) {
                        Log.Error("számla küldési hiba: " + Program.GetReqId() + " " + response.ToString());
                        // A rejected answer gives Fail, which AutoSender does not retry.
                        invH.Status = CommunicationStatus.Fail;
                    } else {
                        Log.Info("számla elküldve: " + Program.GetReqId() + "   " + response.TransactionId);
                        invH.TransactionId = response.TransactionId;
                        // The next AutoSender pass sees UnderRemoteProcessing and polls this
                        // transaction through QueryStatus.
                        invH.Status = CommunicationStatus.UnderRemoteProcessing;
                    }
                }catch(E_Invoice_Reporter.Exceptions.CommunicationException e) {
                    // The outer catch sets CommunicationError again, logs the error and does not
                    // rethrow it.
                    invH.Status = CommunicationStatus.CommunicationError;
                    throw e;
                }
            }catch (E_Invoice_Reporter.Exceptions.NoException ne) {
            }catch (Exception ex) {
                // A CommunicationException leaves the invoice as CommunicationError, which
                // AutoSender sends again. A ForcedException (a refused send) keeps the status; every
                // other exception marks it Fail.
                if (ex is CommunicationException) {
                    //ez csak egy nem kritikus hibaüzenet volt
                    invH.Status = CommunicationStatus.CommunicationError;
                }
                else if (!(ex is ForcedException)) {
                    invH.Status = CommunicationStatus.Fail;
                }
                Log.Error(ex);
                if (ex is ForcedException) throw ex;
            }
            
        }
        /// <summary>
        /// Returns the decoded token when FuncCode is "OK". It returns null when the code differs
        /// or when an exception other than NoException or ForcedException occurs; those two
        /// propagate. Callers treat null as having no token.
        /// </summary>
        public static string TokenRequest(string identifier = null) {
            try {
                Program.GenerateReqId("T",identifier);
                var request = new TokenExchangeRequest();
                    request.useConnectionProvider(ConnectionProvider);
                // Unlike the send methods, this copies the new request id into the header
                // explicitly.
                request.Header.RequestId = Program.GetReqId();
                Log.Info("Token kérés indítása");
                var response = request.SendRequest();
                if (response.Result.FuncCode == "OK") {
                    Log.Info("Token megkapva");
                    return response.DecodedToken;
                }
                Log.Error("Token kérési hiba " + response.ToString());
                return null;

            }catch (E_Invoice_Reporter.Exceptions.NoException ne) {
                // Passed up so that SendInvoice and SendAnnulment switch to the placeholder token.
                throw ne;
            }catch(Exception e) {
                Log.Error("Token kérési hiba "+e.ToString());
                if (e is ForcedException) throw e;
                return null;
            }


        }
        /// <summary>
        /// Records each validation step as a new adoszamoks row and never updates the original row.
        /// A normal run adds a 'K' row and then one 'V', 'I' or 'E' row.
        /// </summary>
        public static void ValidateTaxPayer() {
            int id = int.Parse(Program.GetParameter("id"));
            var DC = Program.DC;
            var tnr = DC.adoszamoks.SingleOrDefault(x => x.id == id);
            // int.Parse above has already thrown for a missing or non-numeric id.
            if (tnr == null) throw new ForcedException("Nincs a paraméterhez tartozó elem az adatbázisban");
            // Inserts a row that copies the tax number, links back through alap to the original id
            // and stamps the current time. It commits at once and returns the row so that the
            // caller can fill it further.
            Func<char, adoszamok> setstate = (state) => {
                var i = new adoszamok() {
                    adoszam = tnr.adoszam,
                    alap = tnr.id,
                    valid = DateTime.Now,
                    status = state
                };
                DC.adoszamoks.InsertOnSubmit(i);
                DC.SubmitChanges();
                return i;
            };
            var request = new QueryTaxpayerRequest();
                request.useConnectionProvider(ConnectionProvider);
            // Only the part before the first '-' is sent: "12345678-1-23" becomes "12345678".
            // Without a '-', the whole string is sent.
            request.TaxNumber = tnr.adoszam.Split('-')[0];

            // The 'K' row is committed before the request, so it exists even if sending throws.
            setstate('K');
            Log.Info("validálási kérés küldése "+request.TaxNumber);
             try {
                var response = request.SendRequest();
                if (response.Result.FuncCode == "OK") {
                    if (response.TaxpayerValidity) {
                        // The 'V' row is already saved. The address and name fields set below are
                        // stored by the later SubmitChanges. A missing TaxpayerData or address
                        // leaves those fields null.
                        var i = setstate('V');
                        Log.Info("adószám validálva");
                        var ta = response.TaxpayerData?.TaxpayerAddress;
                        i.ajto = ta?.Door;
                        i.epulet = ta?.Building;
                        i.hazszam = ta?.Number;
                        i.iranyitoszam = ta?.PostalCode;
                        i.kozterulet = ta?.PublicPlaceCategory;
                        i.lepcsohaz = ta?.StairCase;
                        i.szint = ta?.Floor;
                        i.varos = ta?.City;
                        i.nev = response.TaxpayerData?.TaxpayerShortName;
                        i.csadoszam = response.TaxpayerData?.VatGroupMembership;
                        i.utca = ta?.StreetName;

                        DC.SubmitChanges();
                    } else {
                        setstate('I');
                        Log.Info("adószám invalid");
                    }
                } else {
                    setstate('E');
                    Log.Error("adószám validálási hiba: " + response.ToString());
                }
             }catch(Exception e) {
                // Any exception, including one from saving the 'V' row, adds an 'E' row. Only a
                // ForcedException is rethrown.
                setstate('E');
                Log.Error("adószám validálási hiba: " + e.Message);
                if (e is ForcedException) throw e;
            }

        }

    }
}
