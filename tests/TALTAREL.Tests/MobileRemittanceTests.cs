/*
 * Exercises the remittance jobs of WS_MobileAPI against rows each fact seeds itself through SQL: a
 * customer or agent and a beneficiary of theirs. The jobs covered are creating a remittance,
 * fetching and verifying its OTP, slip upload, status update and listing, card payment, receipts
 * and agent cash collection. Helpers build requests, sign them with TestEnv.Sign and send them
 * through one WS_MobileAPI and one device ID held by the instance. The usual order is Remit, then
 * ResendOtp to obtain the OTP, then VerifyOtp; status update and collection are refused before
 * verification. Several expected strings, such as country, currency and bank names, come from
 * reference data behind the seeded codes.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using TALTAREL.MobHelper;
using Xunit;

namespace TALTAREL.Tests
{
    /// <summary>Remittance and its status, card payment, receipts and agent functions.</summary>
    public class MobileRemittanceTests
    {
        /// <summary>
        /// One fixed date stamp goes into every request and every signature.
        /// </summary>
        private const string Day = "20261213";
        private readonly WS_MobileAPI api = new WS_MobileAPI();
        /// <summary>
        /// "DEV-" plus eight hex digits. xunit creates a new class instance for each fact, so each
        /// fact sends its own device ID.
        /// </summary>
        private readonly string device = "DEV-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>A customer (an agent when agent is 1, with a per-transaction limit when given) and a verified beneficiary of theirs.</summary>
        private static (string Customer, string Bene) NewCustomer(int agent = 0, decimal? limit = null)
        {
            using (SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["con_string"].ConnectionString))
            {
                con.Open();
                // Name, email and address are fixed, so later facts can expect the same name,
                // town, country and GB currency for every seeded customer. The trailing SELECT
                // hands the new customer id to ExecuteScalar.
                SqlCommand cmd = new SqlCommand("INSERT INTO PBC143REM (REM_CCODE, REM_FNAME, REM_LNAME, REM_LMOBILE, REM_EMAIL, REM_ISAGENT, REM_TXNLIMIT, REM_ADDR1, REM_TOWN, REM_POSTCODE, REM_LCNTRY) VALUES (100, 'Asha', 'Rao', @mob, 'asha@example.com', @agent, @limit, '1 High Street', 'London', 'E1 6AN', 'GB'); SELECT LAST_INSERT_ID();", con);
                // The mobile is "07" plus nine hex characters of a GUID, which keeps it unique
                // across customers.
                cmd.Parameters.AddWithValue("@mob", "07" + Guid.NewGuid().ToString("N").Substring(0, 9));
                cmd.Parameters.AddWithValue("@agent", agent);
                // AddWithValue cannot take a null, so a missing limit is sent as DBNull and the
                // column stays NULL.
                cmd.Parameters.AddWithValue("@limit", (object)limit ?? DBNull.Value);
                string customer = Convert.ToString(cmd.ExecuteScalar());
                // The beneficiary is tied to the new customer through BEN_REM, with destination
                // LK, currency LKR, a fixed account number and bank and branch 1. Receipts and the
                // status list are later checked against these values.
                cmd = new SqlCommand("INSERT INTO PBC144BENE (BEN_CCODE, BEN_REM, BEN_FNAME, BEN_LNAME, BEN_DCOU, BEN_TTCURR, BEN_TTPROD, BEN_DDACCNO, BEN_BANKCODE, BEN_BRANCHCODE, BEN_STATUS) VALUES (100, @rem, 'Ravi', 'Kumar', 'LK', 'LKR', 1, '1234567890', 1, 1, 1); SELECT LAST_INSERT_ID();", con);
                cmd.Parameters.AddWithValue("@rem", customer);
                // Both ids come back as strings, because the request fields that carry them are
                // strings.
                return (customer, Convert.ToString(cmd.ExecuteScalar()));
            }
        }

        /// <summary>
        /// The fixed figures are self-consistent: foreign amount 8000 at rate 80 gives 100 in local
        /// currency, and 100 plus a charge of 5 gives the net amount of 105 that later checks
        /// expect.
        /// </summary>
        private AddTransactionResponse Remit(string customer, string bene, string lcAmount = "100", bool forged = false)
        {
            AddTransactionRequest r = new AddTransactionRequest { dateStamp = Day, CompanyCode = "100", serviceName = "Remittance", CustomerID = customer, DeviceId = device, REMITTERID = bene, RMFCAmount = "8000", RMRate = "80", RMLCAmt = lcAmount, Charge = "5", BackendCharge = "1", REMPOT = "1", REMSRCINCOME = "2", BeneficiaryAmount = "8000", ChargeinUSD = "6", remark = "family" };
            // A forged request is signed first and then has only its signature replaced, so every
            // other field stays valid.
            r.signature = TestEnv.Sign("YOUR_SIGNING_SECRET", r.dateStamp, r.CompanyCode, r.serviceName, r.CustomerID, r.DeviceId, r.REMITTERID, r.RMFCAmount, r.RMRate, r.RMLCAmt, r.Charge, r.BackendCharge, r.REMPOT, r.REMSRCINCOME, r.BeneficiaryAmount, r.ChargeinUSD);
            if (forged)
                r.signature = "forged";
            return api.Remittance(r);
        }

        private FetchResendOTPTXNResponse ResendOtp(string txn)
        {
            FetchResendOTPTxnRequest r = new FetchResendOTPTxnRequest { dateStamp = Day, DeviceId = device, serviceName = "ResendOTPWithTXN", CompanyCode = "100", txnRefNo = txn };
            // The transaction reference is not among the signed fields; only date, device, service
            // and company are.
            r.signature = TestEnv.Sign("YOUR_SIGNING_SECRET", r.dateStamp, r.DeviceId, r.serviceName, r.CompanyCode);
            return api.ResendOTPWithTXN(r);
        }

        private FetchOTPResponse VerifyOtp(string customer, string txn, string otp)
        {
            FetchVerfiyOTPTXNRequest r = new FetchVerfiyOTPTXNRequest { dateStamp = Day, DeviceId = device, serviceName = "VerifyOTPWithTXN", CompanyCode = "100", OTP = otp, TXNRefNO = txn, CustomerID = customer };
            r.signature = TestEnv.Sign("YOUR_SIGNING_SECRET", r.dateStamp, r.DeviceId, r.serviceName, r.CompanyCode, r.OTP);
            return api.VerifyOTPWithTXN(r);
        }

        private string VerifiedTxn(string customer, string bene)
        {
            // The OTP is taken from a resend rather than from the remittance response, and its
            // verification must succeed before the reference is returned.
            string txn = Remit(customer, bene).TxnDetail[0].transactionId;
            Assert.Equal(1, VerifyOtp(customer, txn, ResendOtp(txn).CustomerMail[0].OTP).ApiResponse.StatusCode);
            return txn;
        }

        private TransactionStatusUpdateResponse UpdateStatus(string customer, string bene, string txn)
        {
            // Status "2" is the value that the listing later shows as "Paid".
            TransactionStatusUpdateRequest update = new TransactionStatusUpdateRequest { dateStamp = Day, CompanyCode = "100", serviceName = "RemittanceUpdateStatus", CustomerID = customer, DeviceId = device, REMITTERID = bene, Status = "2", txnRefNo = txn };
            update.signature = TestEnv.Sign("YOUR_SIGNING_SECRET", update.dateStamp, update.CompanyCode, update.serviceName, update.CustomerID, update.DeviceId, update.REMITTERID, update.Status, update.txnRefNo);
            return api.RemittanceUpdateStatus(update);
        }

        private AgentTxnVerifcationResponse Collect(string agent, string txn)
        {
            // Collection carries no signature or date stamp. The collected amount of 105 matches
            // the net amount, and the outcome is read from the response's flag, "1" or "0".
            return api.AgentTxnVerifcation(new AgentTxnVerifcationRequest { Ccode = "100", TxnRefno = txn, AgetntCustID = agent, CashierID = "7", Remarks = "cash", CollectedAmount = 105, BalancedAmount = 0 });
        }

        [Fact]
        public void ARemittanceIsVerifiedWithItsOtpGetsItsSlipAndShowsItsStatus()
        {
            var (customer, bene) = NewCustomer();
            AddTransactionResponse added = Remit(customer, bene);
            Assert.Equal(1, added.ApiResponse.StatusCode);
            string txn = added.TxnDetail[0].transactionId;

            FetchResendOTPTXNResponse resent = ResendOtp(txn);
            Assert.Equal(1, resent.ApiResponse.StatusCode);
            Assert.Equal(txn, resent.txnId);
            string otp = resent.CustomerMail[0].OTP;
            // The OTP is six characters long, and the resend also reports the beneficiary's full
            // name.
            Assert.Equal(6, otp.Length);
            Assert.Equal("Ravi Kumar", resent.CustomerMail[0].BeneName);
            FetchOTPResponse verified = VerifyOtp(customer, txn, otp);
            Assert.Equal(1, verified.ApiResponse.StatusCode);
            Assert.Equal(customer, verified.customerId);

            ImageUploadRequest slip = new ImageUploadRequest { dateStamp = Day, serviceName = "ImageUpload", CompanyCode = "100", DeviceId = device, CustId = customer, ImgName = "slip.jpg", TxnRefNo = txn, DepositRefNo = "DEP-1", Remark = "paid at bank" };
            // The slip is signed with a different key from the remittance calls, and the remark is
            // not among the signed fields.
            slip.signature = TestEnv.Sign("YOUR_SIGNATURE_KEY", slip.dateStamp, slip.serviceName, slip.CompanyCode, slip.DeviceId, slip.CustId, slip.ImgName, slip.TxnRefNo, slip.DepositRefNo);
            ImageUploadResponse uploaded = api.ImageUpload(slip);
            Assert.Equal(1, uploaded.ApiResponse.StatusCode);
            Assert.Equal(customer, uploaded.CustId);

            TransactionStatusUpdateResponse updated = UpdateStatus(customer, bene, txn);
            Assert.Equal(1, updated.ApiResponse.StatusCode);
            Assert.Equal(txn, updated.transactionId);

            // Single requires the customer to have exactly one transaction, which holds because
            // the customer was seeded at the start of this fact.
            Txns shown = api.DisplayTransactionStatus(new FetchTransactionStatusRequest { signature = "-", dateStamp = Day, serviceName = "DisplayTransactionStatus", companyCode = "100", customerID = customer, DeviceId = device }).Transactions.Single();
            // Amounts come back with two decimals, the destination is the country name for LK, and
            // both slip flags read "1" after the upload above.
            Assert.Equal(new[] { txn, "Ravi Kumar", "8000.00", "100.00", "2", "Paid", "Sri Lanka", "1", "1" }, new[] { shown.txnRefNo, shown.BeneName, shown.Amount, shown.LCAmnt, shown.Status, shown.StatusDesc, shown.Destination, shown.ImgTxnStatus, shown.SlipStatus });
        }

        [Fact]
        public void TheTransactionListShowsTheDocumentsTheCustomerUploaded()
        {
            var (customer, bene) = NewCustomer();
            // The remittance is created before the documents are uploaded, and the listing below
            // shows the documents on that transaction.
            Remit(customer, bene);
            TxnLTImageUploadRequest up = new TxnLTImageUploadRequest { serviceName = "TxnLtImageUpload", dateStamp = Day, CompanyCode = "100", DeviceId = device, CustId = customer,
                imgPhotoId = "photo.jpg", imgAddrId = "addr.jpg", imgSOFundId = "payslip.pdf", imgPrmyKey = "1" };
            up.signature = TestEnv.Sign("YOUR_SIGNATURE_KEY", up.dateStamp, up.serviceName, up.CompanyCode, up.DeviceId, customer, up.imgPhotoId, up.imgAddrId, up.imgSOFundId, up.imgPrmyKey);
            Assert.Equal(1, api.TxnLtImageUpload(up).ApiResponse.StatusCode);
            Txns shown = api.DisplayTransactionStatus(new FetchTransactionStatusRequest { signature = "-", dateStamp = Day, serviceName = "DisplayTransactionStatus", companyCode = "100", customerID = customer, DeviceId = device }).Transactions.Single();
            Assert.Equal(new[] { "photo.jpg", "addr.jpg", "payslip.pdf" }, new[] { shown.PrimaryDoc, shown.SecondaryDoc, shown.SOIDoc });
        }

        [Fact]
        public void AnAmountOverTheCustomersLimitGetsTheLimitMessage()
        {
            var (customer, bene) = NewCustomer(limit: 500);
            // The local amount of 600 exceeds the seeded limit of 500, so the remittance is
            // refused with status 2.
            AddTransactionResponse refused = Remit(customer, bene, "600");
            Assert.Equal(2, refused.ApiResponse.StatusCode);
            Assert.Equal("The amount exceeds your transaction limit of 500.00", refused.ApiResponse.Details);
            // An amount exactly equal to the limit is accepted, so the limit is inclusive.
            Assert.Equal(1, Remit(customer, bene, "500").ApiResponse.StatusCode);
        }

        [Fact]
        public void ARemittanceIsRefusedForABadSignatureOrAnotherCustomersBeneficiary()
        {
            var (customer, bene) = NewCustomer();
            var (other, _) = NewCustomer();
            Assert.Equal("Signature verification failed", Remit(customer, bene, forged: true).ApiResponse.Details);
            // The other customer is sent with the first customer's beneficiary, and the service
            // refuses it with a generic failure.
            AddTransactionResponse refused = Remit(other, bene);
            Assert.Equal(2, refused.ApiResponse.StatusCode);
            Assert.Equal("Transaction failed", refused.ApiResponse.Details);
        }

        [Fact]
        public void AWrongOrSpentOtpIsRefused()
        {
            var (customer, bene) = NewCustomer();
            string txn = Remit(customer, bene).TxnDetail[0].transactionId;
            string otp = ResendOtp(txn).CustomerMail[0].OTP;
            // This picks a code that differs from the real OTP: 999999, or 999998 when the OTP
            // happens to be 999999.
            string wrong = otp == "999999" ? "999998" : "999999";
            Assert.Equal("OTP Verified is failed", VerifyOtp(customer, txn, wrong).ApiResponse.Details);
            Assert.Equal(1, VerifyOtp(customer, txn, otp).ApiResponse.StatusCode);
            // Once an OTP has been verified, it fails on reuse, and a resend for that transaction
            // fails too.
            Assert.Equal("OTP Verified is failed", VerifyOtp(customer, txn, otp).ApiResponse.Details);
            Assert.Equal("Resent OTP is failed", ResendOtp(txn).ApiResponse.Details);
        }

        [Fact]
        public void ACardPaymentIsConfirmed()
        {
            var (customer, bene) = NewCustomer();
            CustCardResponse card = api.CustCardDetails(new CustCardRequest { signature = "-", dateStamp = Day, serviceName = "CustCardDetails", DeviceId = device, CompanyCode = "100", CustID = customer, CardNo = "4111111111111111", AccountHolderName = "Asha Rao", CardExpiryDate = "12/29" });
            Assert.Equal(1, card.ApiResponse.StatusCode);
            // Only the last four digits of the stored card are returned; the rest are masked with
            // asterisks.
            Assert.Equal("************1111", card.CardDetails.Single().cardno);
            string txn = Remit(customer, bene).TxnDetail[0].transactionId;

            JudoTxnResponse judo = api.JudoTxnDetails(new JudoTxnRequest { txnRefno = txn });
            Assert.Equal(1, judo.ApiResponse.StatusCode);
            // The card amount is the net 105, that is, the local amount of 100 plus the charge of
            // 5.
            Assert.Equal(105m, judo.Amount);
            // The name, address, country and GBP currency come from the customer row seeded by
            // NewCustomer.
            Assert.Equal(new[] { "Asha Rao", "1 High Street", "London", "GB", "GBP" }, new[] { judo.FulName, judo.Adress1, judo.Town, judo.Country, judo.Curcode });
            JudoPayStatusResponse paid = api.UpdateJudoPayStatus(new JudoPayStatusRequest { referenceNo = txn, Status = "1", Message = "Success", ReceiptID = "R1", PaymentRef = "P1" });
            // The payment-status update reports success in the flag "1".
            Assert.Equal("1", paid.flag);
            TxnSucessResponse confirmed = api.TxnSucessDetails(new TxnSucessRequest { signature = "-", dateStamp = Day, serviceName = "TxnSucessDetails", DeviceId = device, CompanyCode = "100", CustID = customer, txnRefno = txn });
            Assert.Equal(1, confirmed.ApiResponse.StatusCode);
        }

        [Fact]
        public void CardJobsFailForAnUnknownCustomerOrTransaction()
        {
            CustCardResponse card = api.CustCardDetails(new CustCardRequest { signature = "-", dateStamp = Day, serviceName = "CustCardDetails", DeviceId = device, CompanyCode = "100", CustID = "999999999", CardNo = "4111111111111111", AccountHolderName = "Nobody", CardExpiryDate = "12/29" });
            Assert.Equal(2, card.ApiResponse.StatusCode);
            // A reference with no transaction behind it gets flag "0".
            Assert.Equal("0", api.UpdateJudoPayStatus(new JudoPayStatusRequest { referenceNo = "999999999", Status = "1", Message = "Success" }).flag);
            Assert.Equal(2, api.TxnSucessDetails(new TxnSucessRequest { signature = "-", dateStamp = Day, serviceName = "TxnSucessDetails", DeviceId = device, CompanyCode = "100", CustID = "999999999", txnRefno = "1" }).ApiResponse.StatusCode);
        }

        [Fact]
        public void ReceiptsShowTheTransaction()
        {
            var (customer, bene) = NewCustomer();
            string txn = Remit(customer, bene).TxnDetail[0].transactionId;
            FetchTxnReceiptRequest r = new FetchTxnReceiptRequest { dateStamp = Day, serviceName = "FetchTXNReceipt", cmpyCode = "100", txnRefNo = txn, DeviceId = device, customerID = customer };
            // The receipt is signed with a third key, over the company code, customer, device and
            // transaction reference.
            r.signature = TestEnv.Sign("SIGNING_KEY_PLACEHOLDER", r.dateStamp, r.cmpyCode, r.serviceName, r.customerID, r.DeviceId, r.txnRefNo);
            TxnReceipt receipt = api.FetchTXNReceipt(r, "127.0.0.1", "test").TxnReceipt.Single();
            // The amounts mirror Remit's figures: payout 8000, pay-in 100, charge 5 and net 105.
            // The account number is the one seeded for the beneficiary.
            Assert.Equal(new[] { txn, "Sri Lankan Rupee", "8000.00", "100.00", "5.00", "105.00", "1234567890" }, new[] { receipt.txnRefNo, receipt.CurrName, receipt.PayoutAmt, receipt.PayInAmt, receipt.Charge, receipt.NetAmount, receipt.BeneAccountNo });
            // The bank, branch, code and the purpose and income descriptions are looked up from
            // the seeded codes: bank and branch 1, purpose 1 and income 2.
            Assert.Equal(new[] { "Bank of Ceylon", "Colombo Fort", "7010001", "Family support", "Business income" }, new[] { receipt.BeneBank, receipt.BeneBranch, receipt.IFSCCode, receipt.PurposeOfTran, receipt.SourceOfIncome });

            // This job takes the customer ID as a long, while its signature uses the customer
            // string.
            AddTransReceiptRequest pdf = new AddTransReceiptRequest { dateStamp = Day, serviceName = "AddTransReceipt", companyCode = "100", deviceId = device, custid = long.Parse(customer), transrefno = txn };
            pdf.signature = TestEnv.Sign("YOUR_SIGNING_SECRET", pdf.dateStamp, pdf.serviceName, pdf.companyCode, pdf.deviceId, customer, pdf.transrefno);
            AddTransReceiptResponse download = api.AddTransReceipt(pdf);
            Assert.Equal(1, download.ApiResponse.StatusCode);
            // The PDF link name ends with the transaction reference followed by .pdf.
            Assert.EndsWith(txn + ".pdf", download.Pdflinkname);
            Assert.Contains("Ravi Kumar", download.DtValues);
        }

        [Fact]
        public void AReceiptIsRefusedForABadSignatureAndEmptyForAnotherCustomer()
        {
            var (customer, bene) = NewCustomer();
            var (other, _) = NewCustomer();
            string txn = Remit(customer, bene).TxnDetail[0].transactionId;
            FetchTxnReceiptRequest r = new FetchTxnReceiptRequest { signature = "forged", dateStamp = Day, serviceName = "FetchTXNReceipt", cmpyCode = "100", txnRefNo = txn, DeviceId = device, customerID = customer };
            Assert.Equal("Authentication is failed", api.FetchTXNReceipt(r, "127.0.0.1", "test").ApiResponse.Details);
            // The same transaction requested by a different customer, with a valid signature,
            // returns an empty list rather than an error.
            r.customerID = other;
            r.signature = TestEnv.Sign("SIGNING_KEY_PLACEHOLDER", r.dateStamp, r.cmpyCode, r.serviceName, r.customerID, r.DeviceId, r.txnRefNo);
            Assert.Empty(api.FetchTXNReceipt(r, "127.0.0.1", "test").TxnReceipt);
        }

        [Fact]
        public void AnAgentCollectsTheCashAndReportsIt()
        {
            var (customer, bene) = NewCustomer();
            var (agent, _) = NewCustomer(agent: 1);
            string txn = VerifiedTxn(customer, bene);
            // The agent asks for the receipt under its own customer ID, not the remitting
            // customer's ID.
            FetchAgentTxnReceiptRequest r = new FetchAgentTxnReceiptRequest { dateStamp = Day, serviceName = "FetchAgentTXNReceipt", cmpyCode = "100", txnRefNo = txn, DeviceId = device, customerID = agent };
            r.signature = TestEnv.Sign("SIGNING_KEY_PLACEHOLDER", r.dateStamp, r.cmpyCode, r.serviceName, r.customerID, r.DeviceId, r.txnRefNo);
            AgentTxnReceipt toCollect = api.FetchAgentTXNReceipt(r, "127.0.0.1", "test").TxnReceipt.Single();
            // Before collection, IsCashCollected is "0", and the name and net amount are the
            // remitting customer's.
            Assert.Equal(new[] { "0", "Asha Rao", "105.00" }, new[] { toCollect.IsCashCollected, toCollect.CustNAme, toCollect.NetAmount });

            Assert.Equal("1", Collect(agent, txn).flag);

            // The report is filtered by date, and the collection is recorded now, so the report
            // covers today only.
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            CashCollectionReportRequest report = new CashCollectionReportRequest { dateStamp = Day, serviceName = "CashCollectReport", CompanyCode = "100", DeviceId = device, AgentId = agent, FromDate = today, ToDate = today };
            report.signature = TestEnv.Sign("SIGNATURE_KEY_PLACEHOLDER", report.dateStamp, report.serviceName, report.CompanyCode, report.DeviceId, report.AgentId, report.FromDate, report.ToDate);
            CashCollectionReportResponse rows = api.CashCollectReport(report);
            Assert.Equal(1, rows.ApiResponse.StatusCode);
            Assert.Equal(txn, rows.CashCollectionDetails.Single().TransactionNumber);
            // The agent's name matches the customer's name because NewCustomer inserts the same
            // name for every row.
            Assert.Equal(new[] { "105.00", agent, "Asha Rao" }, new[] { rows.TotalAmount, rows.AgentId, rows.AgentName });
        }

        [Fact]
        public void OnlyAnAgentCollectsAndOnlyOnce()
        {
            var (customer, bene) = NewCustomer();
            var (agent, _) = NewCustomer(agent: 1);
            string txn = VerifiedTxn(customer, bene);
            // A customer without the agent flag cannot collect.
            Assert.Equal("0", Collect(customer, txn).flag);
            Assert.Equal("1", Collect(agent, txn).flag);
            // A second collection of the same transaction by the agent is refused.
            Assert.Equal("0", Collect(agent, txn).flag);
        }

        [Fact]
        public void OnlyAVerifiedTransactionIsPaidOrCollected_AndACardPaidOneIsNotCollected()
        {
            var (customer, bene) = NewCustomer();
            var (agent, _) = NewCustomer(agent: 1);
            string unverified = Remit(customer, bene).TxnDetail[0].transactionId;
            // A transaction whose OTP is still unverified can be neither status-updated nor
            // collected.
            Assert.Equal("Transaction status updation failed", UpdateStatus(customer, bene, unverified).ApiResponse.Details);
            Assert.Equal("0", Collect(agent, unverified).flag);
            string card = VerifiedTxn(customer, bene);
            // The card payment is recorded on a verified transaction.
            Assert.Equal("1", api.UpdateJudoPayStatus(new JudoPayStatusRequest { referenceNo = card, Status = "1", Message = "Success" }).flag);
            // After the card payment, the transaction is no longer open for cash collection or for
            // a status update.
            Assert.Equal("0", Collect(agent, card).flag);
            Assert.Equal("Transaction status updation failed", UpdateStatus(customer, bene, card).ApiResponse.Details);
        }
    }
}
