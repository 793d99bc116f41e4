/*
 * Drives the back-office transaction layer through outward TT sales, customer deals, special-rate
 * approval, cheque clearance, loyalty points, cash receipts, payment orders, stop payments,
 * refunds, inter-branch TTs, oversold batches and inward remittances. Tests create their own
 * customers through Party, or use codes built from Next, rather than sharing rows. Helpers such as
 * SaveTT, SaveDeal, StopPayment, Refund, IBTT, Settle and SaveIR hold every argument constant
 * except the ones a test varies. ApprovedTT chains a save with ApproveTT, because payment orders,
 * stop payments and refunds accept only approved TTs. A refused call is read as 0 or -1, and a
 * later fetch confirms that nothing changed.
 */
using System;
using System.Data;
using TALTAREL.Commonclasses;
using Xunit;
using static TALTAREL.Tests.TestEnv;

namespace TALTAREL.Tests
{
    public class BackOfficeTransactionTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so these objects are not
        /// carried from one test to the next.
        /// </summary>
        readonly Transaction trx = new Transaction();
        readonly IRCls ir = new IRCls();
        /// <summary>
        /// Read once when the type is first used. Saves and Today..Today searches all use this same
        /// date, so a search range covers the rows the test just wrote.
        /// </summary>
        static readonly DateTime Today = DateTime.Today;

        /// <summary>
        /// Builds the one-column RM_REF table that POProcess and Insert_OVERSOLD take as their list
        /// of transfers, one row per reference. With no arguments it yields an empty table, which
        /// Insert_OVERSOLD refuses with -1 and a POProcess delete accepts.
        /// </summary>
        static DataTable Refs(params long[] refs)
        {
            return Grid(new[] { "RM_REF" }, Array.ConvertAll(refs, r => new object[] { r }));
        }

        // A customer (through the customer screen) and a beneficiary of it paid through correspondent bank `bank`.
        static int[] Party(string first, int bank)
        {
            // Returns the remitter code and the beneficiary number, which the other helpers read
            // as p[0] and p[1]. The customer is read back by its identity number because
            // InsertCustomer gives only a success value, which must be 1.
            AdministratorCls adm = new AdministratorCls();
            int n = Next();
            DateTime d = new DateTime(2026, 1, 1), dob = new DateTime(1990, 5, 1);
            // The identity number joins Next() with six hex digits of a new GUID, so a rerun does
            // not reuse an earlier customer's id.
            string id = "TX" + n + Guid.NewGuid().ToString("N").Substring(0, 6);
            Assert.Equal(1, adm.InsertCustomer(100, 1, "REM", "2026", "1", 1, 0, d, d, 1, 1, "IN", 1, id, "", "IN", "Police",
                d, d.AddYears(5), 0, "M", "Mr", first, "", "Nair", "", "", dob, "Kochi", "IN", 1, "", "1", "", "Acme", "",
                "", 1, 1000m, 0, 0m, 1, 2, 500m, "", "", "", "", "", "", "Manama", "", "", "", "IN", "BH", "", "17000000",
                "", "96" + n, 1, 1, "", d, 0, "", 1, 1, 1, 0, "I", "", "", 0, "", d, d, "", "", "", "", 1, 1, 11,
                Grid(new[] { "CODE", "NAME" }, new object[] { "1", id }), Grid(new[] { "CODE", "NAME" }, new object[] { "IN", "India" }),
                Grid(new[] { "CODE", "NAME" }, new object[] { "IN", "1" }), 1, 0, 0, 0, "", Grid(new[] { "CODE", "NAME" }, new object[] { "PP", "p.pdf" })));
            // If the insert wrote nothing, Rows[0] throws here before any later step runs.
            int rem = Convert.ToInt32(adm.GetCustomerDetByID(100, 0, "", id).Tables[0].Rows[0]["REM_CODE"]);
            // Most tests pass bank 0. Tests that later build payment orders, stop payments or bank
            // balances pass a random bank, so that their lists hold only their own TTs.
            int ben = adm.InsertBene(100, rem, 0, "LK", 1, "LKR", 1, "Mr", "Bene" + n, "", "Perera", "", "", dob,
                "9477" + n, "", "", "", 1, "N" + n, "", d, d.AddYears(5), "Colombo", "Colombo", "", "", "LK", "Bene Perera",
                "1234567890", 1, 1, "", "", "", "", "", "", "", d, 0, "", 1, 0, 0, 1, 0, "I", bank, "Kamal", "");
            // A non-positive code from either step fails the test before the codes are used
            // anywhere.
            Assert.True(rem > 0 && ben > 0);
            return new[] { rem, ben };
        }

        /// <summary>
        /// Saves at rate 380.5 with a charge of 3. The local amount is fc / 380.5 and the total is
        /// that plus 3, so 38050 becomes 100 and a total of 103, which the receipt test pays in
        /// cash. The special-rate test passes a deal here, the cheque test passes paytype 2 and the
        /// oversold test passes susp 1. op together with refNo updates or deletes an existing
        /// reference.
        /// </summary>
        long SaveTT(int[] p, decimal fc, int deal = 0, int paytype = 1, int susp = 0, string op = "I", long refNo = 0)
        {
            return trx.OTProcess(100, refNo, Today, p[0], 1, p[1], 1, Today, fc, 380.5m, fc / 380.5m, 0, deal, 3m, 0m, 0m,
                fc / 380.5m + 3m, paytype, "", 0, 100m, 0m, susp, "tt " + fc, 0, 7, op, Grid(new[] { "DENO", "QTY" }, new object[] { "10", "5" }), 900);
        }

        // ------------------------------------------------------------------ outward TT sale

        [Fact]
        public void OutwardTT_SaveFetchSearchUpdateAndStatus()
        {
            // Bank 0 is used because this test never looks at correspondent-bank lists.
            int[] p = Party("Ttsale", 0);
            long tt = SaveTT(p, 38050m);
            Assert.True(tt > 0);
            // No currency is passed to OTProcess, so the LKR read here comes from the beneficiary
            // that Party saved with LKR.
            DataRow row = trx.BindTTSale(100, tt).Rows[0];
            Assert.Equal("LKR", row["RM_CURR"]);
            Assert.Equal(1L, Convert.ToInt64(row["RM_PRODUCT"]));
            // The first table holds the remitter and the second holds its beneficiaries. A new
            // customer has exactly the one beneficiary that Party added.
            Assert.Equal(p[0].ToString(), trx.GetRemBeneDet(100, p[0], p[1]).Tables[0].Rows[0]["REM_CODE"].ToString());
            Assert.Single(trx.GetRemBeneDet(100, p[0], p[1]).Tables[1].Rows);
            // The same date is sent twice, once as yyyy-MM-dd and once as dd/MM/yyyy. "Ttsale" is
            // the first name Party gave the customer.
            Assert.Single(trx.SearchTTSale(100, "LKR", 0, 0, 0, p[0], "", Today.ToString("yyyy-MM-dd"), Today.ToString("dd/MM/yyyy"),
                "Ttsale", "", "", "", 0, 900, 0, "").Rows);
            Assert.Single(trx.SearchTTSaleSP(100, "", tt, 0, 0, 0, "", "", "", "", "Bene", -1, 0, 1).Rows);
            // An update returns the reference it changed. The DENO grid is sent with a column but
            // no rows.
            Assert.Equal(tt, trx.OTProcess(100, tt, Today, p[0], 1, p[1], 1, Today, 50m, 380.5m, 1m, 0, 0, 3m, 0m, 0m, 4m, 1, "",
                0, 4m, 0m, 0, "changed", 0, 7, "U", Grid(new[] { "DENO" }), 900));
            Assert.Equal("changed", trx.GETTRANSDETAILS(tt).Rows[0]["RM_REMARKS"]);
            // Each status call returns the reference. Afterwards RM_STATUS reads back as the
            // string "1" and RM_REFUNDSTATUS as the int 1, which is why the two asserts compare
            // different types.
            Assert.Equal(tt, trx.OTProcessUpdateRefundStatus(100, tt, 1, "refund asked", 7));
            Assert.Equal(tt, trx.OTProcessUpdateStatus(100, tt, 1, "ok", 7));
            row = trx.BindTTSale(100, tt).Rows[0];
            Assert.Equal("1", row["RM_STATUS"]);
            Assert.Equal(1, row["RM_REFUNDSTATUS"]);
            Assert.Equal(0L, SaveTT(p, 10m, op: "U", refNo: tt));   // no longer entered: nothing changed
            // The check is for an LKR row with a positive count rather than an exact count, so TTs
            // saved on the same day by other tests do not change the result.
            Assert.NotEmpty(trx.GETTXNSUMMARY(100, Today, Today).Select("RM_CURR = 'LKR' AND TXNCOUNT > 0"));
        }

        [Fact]
        public void OutwardTT_UnknownPartiesOrOperationFail_DeleteRemovesEntered()
        {
            int[] p = Party("Ttfail", 0);
            // 999999 is a customer code that no test creates. The next line uses it as an unknown
            // beneficiary number.
            Assert.Equal(0L, SaveTT(new[] { 999999, p[1] }, 10m));
            Assert.Equal(0L, SaveTT(new[] { p[0], 999999 }, 10m));
            // An operation other than I, U or D is refused with 0.
            Assert.Equal(0L, SaveTT(p, 10m, op: "X"));
            long tt = SaveTT(p, 10m);
            // A delete returns the reference, and the TT can no longer be bound afterwards.
            Assert.Equal(tt, SaveTT(p, 0m, op: "D", refNo: tt));
            Assert.Empty(trx.BindTTSale(100, tt).Rows);
        }

        [Fact]
        public void OutwardTT_LookUps()
        {
            // CM_STATUS compares as a boxed int 1. An unknown currency code gives an empty table
            // rather than an exception.
            Assert.Equal(1, trx.GetCurrencyState(100, "LKR").Rows[0]["CM_STATUS"]);
            Assert.Empty(trx.GetCurrencyState(100, "ZZZ").Rows);
            int[] p = Party("Lookup", 0);
            Assert.Equal("Lookup", trx.GetCustRep(100, p[0]).Rows[0]["REM_FNAME"]);
            Assert.NotEmpty(trx.GETPRODUCTBANK(100).Select("PDT_CODE = 1"));
            // Adding Next keeps employee numbers distinct, and InsertEmployee returns the number
            // it saved.
            int emp = 600000 + Next();
            Assert.Equal(emp, new AdministratorCls().InsertEmployee(100, 1, "EMP", "2026", "1", 1, emp, emp, "Seller", "", "Staff",
                "M", "", "1990-01-01", "IN", "", "Street 1", "", "555", "9000000", "s" + emp + "@mail.example", "", "", 1, "Ops",
                "Clerk", "P", "2020-01-01", "", "901", "2020-01-01", "Bank", "123", "Main", 1, 1, "I", "E" + emp,
                Grid(new[] { "CODE", "NAME" }, new object[] { "PP", "P1" })));
            // The employee was saved with "901" in the field that BindStaff filters on, so 901
            // finds it and 902 does not.
            Assert.Single(trx.BindStaff(100, 1, 901).Select("EM_NO = " + emp));
            Assert.Empty(trx.BindStaff(100, 1, 902).Select("EM_NO = " + emp));
            int bank = 80000 + Next();
            // A reconciliation account for the random bank in LKR makes that bank appear in
            // GetAccountDet for LKR under the name given here, and not for GBP.
            Assert.Equal(1, new Accounts().BankReconciliationInsert(100, bank, "Lanka acc " + bank, 4242, "LKR", 1, 1));
            Assert.Equal("Lanka acc " + bank, trx.GetAccountDet(100, "LKR").Select("RBANK_CODE = " + bank)[0]["ACNAME"]);
            Assert.Single(trx.GetAccountDetNew(100, "LKR", 900, 1).Select("RBANK_CODE = " + bank));
            Assert.Empty(trx.GetAccountDet(100, "GBP").Select("RBANK_CODE = " + bank));
        }

        // ------------------------------------------------------ customer deals, special rate, TT approval

        long SaveDeal(int[] p, decimal fc, decimal rate, string op = "I", long refNo = 0)
        {
            // The local amount is fc / rate, so 50000 at 379 gives about 131.93. The deal is
            // booked with 7, and CheckStaffDeal later matches that value while 8 finds nothing.
            return trx.CUSTTTDEALProcess(100, refNo, p[0], p[1], "LKR", Today, fc, rate, fc / rate, 1, 0, 0m, "deal", 1, 7, op,
                900, Today, 1);
        }

        [Fact]
        public void CustomerDeal_BookFetchSearchUpdateDelete()
        {
            int[] p = Party("Dealer", 0);
            // The second table lists the customer's beneficiaries, and its BEN_SLNO equals the
            // number that InsertBene returned.
            Assert.Equal(p[1].ToString(), trx.GetCustTTDealRembeneDet(100, p[0], p[1]).Tables[1].Rows[0]["BEN_SLNO"].ToString());
            long deal = SaveDeal(p, 50000m, 379m);
            Assert.True(deal > 0);
            Assert.Equal(379m, trx.BindCUSTTTDEAL(100, deal).Rows[0]["CTD_RATE"]);
            Assert.Single(trx.SearchCUSTTTDEAL(100, deal, "Dealer").Rows);
            // An update returns the deal reference, and the new amount of 60000 is read back.
            Assert.Equal(deal, SaveDeal(p, 60000m, 378m, "U", deal));
            Assert.Equal(60000m, trx.BindCUSTTTDEAL(100, deal).Rows[0]["CTD_FCAMT"]);
            // The deal is found only while the asked amount fits it. 1000 against the 60000 deal
            // returns it; 70000 exceeds it and returns nothing.
            Assert.Single(trx.GetDealRefNo(100, 7, p[0], "LKR", 1000m).Rows);
            Assert.Empty(trx.GetDealRefNo(100, 7, p[0], "LKR", 70000m).Rows);
            Assert.Single(trx.GetDealRefNoCustomer(100, p[0], p[1], "").Rows);
            Assert.Equal(deal, SaveDeal(p, 0m, 1m, "D", deal));
            Assert.Empty(trx.BindCUSTTTDEAL(100, deal).Rows);
            Assert.Equal(0L, SaveDeal(new[] { 999999, 0 }, 1m, 1m));   // unknown customer
        }

        [Fact]
        public void SpecialRate_TTOnDealAwaitsRateApproval_ThenTTApproval()
        {
            int[] p = Party("Special", 0);
            long deal = SaveDeal(p, 50000m, 379m);
            Assert.Single(trx.CheckStaffDeal(100, (int)deal, 7, p[0], "LKR", 1000m).Tables[0].Rows);
            Assert.Empty(trx.CheckStaffDeal(100, (int)deal, 8, p[0], "LKR", 1000m).Tables[0].Rows);
            // Passing the deal makes this a special-rate TT, so it appears in GetSpecialRateTrans
            // and carries the deal's 379 as DEALRATE.
            long tt = SaveTT(p, 1000m, (int)deal);
            Assert.Empty(trx.GetDealRefNoCustomer(100, p[0], p[1], "").Rows);   // the TT uses it
            Assert.Single(trx.GetSpecialRateTrans(100, 7).Select("RM_REF = " + tt));
            Assert.Equal(379m, trx.GetDeal(100, tt).Rows[0]["DEALRATE"]);
            Assert.Equal(0, trx.ApproveTT(100, tt, 9, 900, 0));   // not while its rate awaits approval
            // The rate is approved once: the first call returns 1 and a repeat returns 0. Only
            // after this does the TT reach the approval lists and ApproveTT succeed.
            Assert.Equal(1, trx.ApproveSpecialRt(100, 379m, (int)deal, 9, tt));
            Assert.Equal(0, trx.ApproveSpecialRt(100, 379m, (int)deal, 9, tt));
            Assert.Single(trx.BindTTApproval(100, 1).Select("RM_REF = " + tt));
            Assert.Single(trx.BindTTApprovalNew(100, 0, Today.ToString("dd/MM/yyyy"), Today.ToString("yyyy-MM-dd")).Select("RM_REF = " + tt));
            // After approval the TT's status reads "1", and its rate is the deal's 379 in place of
            // the 380.5 that SaveTT sent.
            Assert.True(trx.ApproveTT(100, tt, 9, 900, 0) > 0);
            DataRow row = trx.BindTTSale(100, tt).Rows[0];
            Assert.Equal("1", row["RM_STATUS"]);
            Assert.Equal(379m, row["RM_RATE"]);
            Assert.Empty(trx.BindTTApproval(100, 0).Select("RM_REF = " + tt));
        }

        [Fact]
        public void ChequeTT_AwaitsClearanceUntilApproved()
        {
            int[] p = Party("Cheque", 0);
            // With paytype 2 the TT waits in CheckChqClr. ApproveTT called with 2 as its last
            // argument clears it.
            long tt = SaveTT(p, 500m, paytype: 2);
            Assert.Single(trx.CheckChqClr(100, tt).Rows);
            Assert.True(trx.ApproveTT(100, tt, 9, 900, 2) > 0);
            Assert.Empty(trx.CheckChqClr(100, tt).Rows);
        }

        [Fact]
        public void ApprovedTT_EarnsTheRemittanceLoyaltyPointsOnce()
        {
            AdministratorCls adm = new AdministratorCls();
            Report rpt = new Report();
            int[] p = Party("Loyal", 0);
            long tt = SaveTT(p, 500m);
            Assert.Empty(rpt.LOYALTYPOINTREPORT(100, "", "", "").Select("LPC_TXNREF = " + tt));   // not before approval
            Assert.True(trx.ApproveTT(100, tt, 9, 900, 0) > 0);
            // The result of this repeated approval is not checked. The single report row below
            // shows that the points were credited only once.
            trx.ApproveTT(100, tt, 9, 900, 0);
            // The expected points are read from the loyalty source (source 1, LP_CODE 2) rather
            // than written into the test. Both the per-transaction row and the customer's TOTALPTS
            // must equal them.
            int points = Convert.ToInt32(adm.GetLoyaltySource(100, 1).Select("LP_CODE = 2")[0]["LPS_POINTS"]);
            DataRow[] earned = rpt.LOYALTYPOINTREPORT(100, "", "", "").Select("LPC_TXNREF = " + tt);
            Assert.Equal(points, Convert.ToInt32(Assert.Single(earned)["LPC_COLLPTS"]));
            Assert.Equal(points, Convert.ToInt32(adm.PromoOperations(100, p[0], "", "", "", 0, 1).Tables[0].Rows[0]["TOTALPTS"]));
        }

        [Fact]
        public void ReceiptedTT_Approved_CashStaysInTheReceiptsTill_TheTTIsOwedToItsCorrespondent()
        {
            Cashier cash = new Cashier();
            Report rpt = new Report();
            // Random bank and teller codes keep this test's till and bank balances apart from
            // those of other tests.
            int bank = 70000 + Next(), teller = 80000 + Next();
            long tt = SaveTT(Party("Owed", bank), 38050m);                                 // 100 + 3 charge
            // Sums LCBALANCE over a user's till rows. DataTable.Compute gives DBNull when there
            // are no rows, and that is read as 0.
            Func<int, decimal> till = u => { object s = cash.CPGetbalanceDetails(100, 0, u).Compute("SUM(LCBALANCE)", ""); return s is DBNull ? 0m : (decimal)s; };
            DataTable items = Grid(new[] { "MODE", "AMT" }, new object[] { "CASH", "103" });
            // The teller inserts the receipt and then approves it, each time for 103: the TT's
            // local 100 plus the 3 charge.
            Assert.True(cash.CRApproveProces(100, 900, teller, tt, 1, 103m, 0m, 0m, 0m, 103m, "CASH", "", 1, "Insert", items, "Owed") > 0);
            Assert.True(cash.CRApproveProces(100, 900, teller, tt, 1, 103m, 0m, 0m, 0m, 103m, "CASH", "", 1, "Approve", items, "Owed") > 0);
            // The maker's till is read before ApproveTT, so the comparison after it shows that
            // approving the TT adds nothing there.
            decimal maker = till(7);
            Assert.True(trx.ApproveTT(100, tt, 9, 900, 0) > 0);
            Assert.Equal(maker, till(7));                                                    // not counted again in the maker's till
            Assert.Equal(103m, till(teller));
            // The custodian summary puts the 103 with the teller. The bank balance and FetchCB12
            // both show -103 against the correspondent bank.
            Assert.Equal(103m, Convert.ToDecimal(rpt.FetchCustodianSumm(100, 0, "", "2099-12-31").Select("SGL_USER = " + teller)[0]["LCBALANCE"]));
            Assert.Equal(-103m, Convert.ToDecimal(rpt.FetchBankBalance(100, 0, "2000-01-01", "2099-12-31").Select("SGL_BANK = " + bank)[0]["BALANCE"]));
            Assert.Equal(-103m, Convert.ToDecimal(rpt.FetchCB12(100, 0, "2099-12-31").Select("SGL_BANK = " + bank)[0]["LCBALANCE"]));
        }

        // ------------------------------------------------------------------ payment orders

        long ApprovedTT(int[] p, decimal fc)
        {
            // Approves with 0 as the last argument, which is the non-cheque path. The result must
            // be positive before the TT is handed to a payment order, stop payment or refund.
            long tt = SaveTT(p, fc);
            Assert.True(trx.ApproveTT(100, tt, 9, 900, 0) > 0);
            return tt;
        }

        [Fact]
        public void PaymentOrder_PrepareRemoveTestKeyApproveSend()
        {
            int bank = 70000 + Next();
            int[] p = Party("Payorder", bank);
            long tt1 = ApprovedTT(p, 100m), tt2 = ApprovedTT(p, 40m);
            // Both approved TTs wait for an order. A count of exactly 2 relies on no other test
            // using this random bank.
            Assert.Equal(2, trx.BindPreparePO(100, Today, Today, bank, 0, "LKR").Rows.Count);
            Assert.Equal(-1L, trx.POProcess(100, 0, "LKR", 1, bank, 0m, "none", 0, 9, 900, Refs(SaveTT(p, 5m)), "I"));   // not approved
            // The order amount is the sum of its TTs, 100 + 40 = 140, as GetPoByRef reads back.
            // After this the TTs leave the prepare list.
            long po = trx.POProcess(100, 0, "LKR", 1, bank, 0m, "weekly", 0, 9, 900, Refs(tt1, tt2), "I");
            Assert.True(po > 0);
            Assert.Empty(trx.BindPreparePO(100, Today, Today, bank, 0, "LKR").Rows);
            Assert.Single(trx.GetPODetails(100).Select("POM_REF = " + po));
            Assert.Equal(140m, trx.GetPoByRef(100, po).Rows[0]["POM_AMT"]);
            Assert.Equal(2, trx.RemoveTransByRef(100, po, 2, tt2, 1, 9, 40m));   // the order and the TT
            // Removing the same TT again changes nothing and returns 0, so the order keeps its one
            // remaining TT.
            Assert.Equal(0, trx.RemoveTransByRef(100, po, 2, tt2, 1, 9, 40m));
            Assert.Single(trx.BindTransByPO(100, po).Rows);
            // The test key is stored on the order as POM_TSTKY. ApprovePO takes a table of order
            // references and returns 1 for the one order sent here.
            Assert.Equal(1, trx.GenerateTestKey(100, po, "TK-" + po, 9));
            Assert.Equal("TK-" + po, trx.GetPO(100, po).Rows[0]["POM_TSTKY"]);
            Assert.Equal(1, trx.ApprovePO(100, 9, Grid(new[] { "POM_REF" }, new object[] { po })));
            Assert.Single(trx.BindAppovePO(100, Today, Today, bank, 0, "", 1).Rows);
            Assert.Equal(0L, trx.POProcess(100, po, "LKR", 1, bank, 0m, "", 0, 9, 900, Refs(), "D"));   // approved: not deleted
            Assert.Single(trx.BindSendPO(100, bank, 0, "LKR", 1).Rows);
            // Sending sets POM_STAT to the 2 that was passed, and the order leaves the send list.
            Assert.Equal(1, trx.SendPO(100, po, 2, 9, 2));
            Assert.Equal(2, trx.GetPoByRef(100, po).Rows[0]["POM_STAT"]);
            Assert.Empty(trx.BindSendPO(100, bank, 0, "LKR", 1).Rows);
        }

        [Fact]
        public void PaymentOrder_DeleteFreesItsTransfers()
        {
            int bank = 70000 + Next();
            long tt = ApprovedTT(Party("Podelete", bank), 10m);
            long po = trx.POProcess(100, 0, "LKR", 1, bank, 0m, "", 0, 9, 900, Refs(tt), "I");
            // Deleting the order removes it and returns its TT to the prepare list for that bank.
            Assert.Equal(po, trx.POProcess(100, po, "LKR", 1, bank, 0m, "", 0, 9, 900, Refs(), "D"));
            Assert.Empty(trx.GetPoByRef(100, po).Rows);
            Assert.Single(trx.BindPreparePO(100, Today, Today, bank, 0, "LKR").Rows);
        }

        // ------------------------------------------------------------------ stop payments and refunds

        long StopPayment(long tt, string op = "I", long sp = 0, int status = 0)
        {
            // Requests a stop on TT tt with a charge of 5. sp selects the request to update or
            // delete. status is the value an update writes, and an update to 1 puts the request in
            // the confirmation search.
            return trx.SPProcess(100, tt, sp, Today, 5m, "stop " + tt, 1, "Cash", "", status, 9, op, 900, 0);
        }

        long Refund(long tt, string op = "I", long rf = 0)
        {
            // Refunds TT tt with a charge of 2 and 98 paid back. rf selects the refund to update
            // or delete.
            return trx.RefundProcess(100, rf, tt, Today, 2m, 0m, 98m, 1, 0, "Cash", 0, 0, Today, "", "refund", op, 0, 9, 900);
        }

        [Fact]
        public void StopPayment_RequestConfirmLetter_ThenRefundApproved()
        {
            int bank = 70000 + Next();
            int[] p = Party("Stopper", bank);
            long tt = ApprovedTT(p, 100m);
            long sp = StopPayment(tt);
            Assert.True(sp > 0);
            Assert.Equal(0L, StopPayment(tt));   // a second live stop payment on the TT
            Assert.Equal(tt, Convert.ToInt64(trx.BindSPProcess(100, sp).Rows[0]["TSP_TTREF"]));
            Assert.Single(trx.SearchSPProcess(100, 0, tt, Today, Today, bank, "LKR", -1).Rows);
            // The refund search stays empty here because the bank has not yet confirmed the stop.
            Assert.Equal(sp, StopPayment(tt, "U", sp, 1));
            Assert.Single(trx.SearchConfirmation(100, bank, "LKR").Rows);
            Assert.Empty(trx.SearchTTRefund(100, bank, "LKR", Today, Today, 0).Rows);   // not stopped yet
            // Confirmation works once: it returns 1 and then 0. It moves TSP_STATUS to 2 and drops
            // the request from the confirmation list.
            Assert.Equal(1, trx.SPConfirm(100, tt, sp, 9, "stopped", "BNK-1", "C", 2));
            Assert.Equal(0, trx.SPConfirm(100, tt, sp, 9, "stopped", "BNK-1", "C", 2));
            Assert.Equal(2, trx.BindSPProcess(100, sp).Rows[0]["TSP_STATUS"]);
            Assert.Empty(trx.SearchConfirmation(100, bank, "LKR").Rows);

            // The stop letter is listed under 0 until SpLetterProcess marks it with 1, and then
            // only under 1. PrintSPLetter takes the TT reference as a string.
            Assert.Single(trx.RetrieveSPLetter(100, bank, 0).Rows);
            Assert.Equal(1, trx.SpLetterProcess(100, sp, 1));
            Assert.Empty(trx.RetrieveSPLetter(100, bank, 0).Rows);
            Assert.Single(trx.RetrieveSPLetter(100, bank, 1).Rows);
            Assert.Equal(sp, Convert.ToInt64(trx.PrintSPLetter(100, tt.ToString(), 1, 2).Rows[0]["TSP_REF"]));

            // Once the stop is confirmed the TT is listed for refund. After a refund is entered it
            // drops out of that list.
            Assert.Single(trx.SearchTTRefund(100, bank, "LKR", Today, Today, 900).Rows);
            long rf = Refund(tt);
            Assert.True(rf > 0);
            Assert.Equal(0L, Refund(tt));   // a second live refund
            Assert.Empty(trx.SearchTTRefund(100, bank, "LKR", Today, Today, 0).Rows);
            Assert.Equal(rf, Refund(tt, "U", rf));
            Assert.Single(trx.SearchRefund(100, bank, "LKR", Today, Today, tt, "Stopper", "", 0, 0).Rows);
            // Refund approval also works once, leaving TRF_STATUS at 1.
            Assert.Equal(1, trx.ApproveRefund(100, rf, tt, 9, 1, "A"));
            Assert.Equal(0, trx.ApproveRefund(100, rf, tt, 9, 1, "A"));
            Assert.Equal(1, trx.RetrieveRefund(100, rf).Rows[0]["TRF_STATUS"]);
        }

        [Fact]
        public void StopPaymentAndRefund_RefuseUnknownOrUnapprovedTransfers_DeleteWhileOpen()
        {
            int[] p = Party("Stopfail", 0);
            long entered = SaveTT(p, 10m);
            Assert.Equal(0L, StopPayment(entered));   // not approved
            Assert.Equal(0L, Refund(999999999));
            long tt = ApprovedTT(p, 10m);
            long sp = StopPayment(tt);
            // A delete returns the request's reference and removes it.
            Assert.Equal(sp, StopPayment(tt, "D", sp));
            Assert.Empty(trx.BindSPProcess(100, sp).Rows);
            long sp2 = StopPayment(tt);   // a deleted one does not block a new request
            Assert.Equal(1, trx.SPConfirm(100, tt, sp2, 9, "stopped", "BNK-2", "C", 2));
            long rf = Refund(tt);
            Assert.Equal(rf, Refund(tt, "D", rf));
            Assert.Empty(trx.RetrieveRefund(100, rf).Rows);
        }

        [Fact]
        public void PaymentOrderTakesOnlyItsBankAndCurrency_RefundOnlyAfterAConfirmedStop()
        {
            // Two banks, each with one TT, let the order be checked for refusing a TT of the wrong
            // currency or bank with -1.
            int bank = 70000 + Next(), bank2 = 70000 + Next();
            long tt = ApprovedTT(Party("Pomatch", bank), 10m), other = ApprovedTT(Party("Poother", bank2), 10m);
            Assert.Equal(-1L, trx.POProcess(100, 0, "USD", 1, bank, 0m, "", 0, 9, 900, Refs(tt), "I"));     // another currency
            Assert.Equal(-1L, trx.POProcess(100, 0, "LKR", 1, bank, 0m, "", 0, 9, 900, Refs(other), "I"));  // another bank
            long po = trx.POProcess(100, 0, "LKR", 1, bank, 0m, "", 0, 9, 900, Refs(tt), "I");
            // The update returns the order reference but does not add another bank's TT, so the
            // order keeps a single TT.
            Assert.Equal(po, trx.POProcess(100, po, "LKR", 1, bank, 0m, "", 0, 9, 900, Refs(other), "U"));
            Assert.Single(trx.BindTransByPO(100, po).Rows);
            Assert.Equal(po, trx.POProcess(100, po, "LKR", 1, bank2, 0m, "", 0, 9, 900, Refs(), "U"));   // moved: its TT leaves it
            Assert.Empty(trx.BindTransByPO(100, po).Rows);
            // The TT that left the order returns to the prepare list of its own bank.
            Assert.Single(trx.BindPreparePO(100, Today, Today, bank, 0, "LKR").Rows);

            // A stop request alone is not enough: the refund is refused with 0 until SPConfirm
            // confirms the stop.
            long sp = StopPayment(other);
            Assert.Equal(0L, Refund(other));   // stop requested, not confirmed
            Assert.Equal(1, trx.SPConfirm(100, other, sp, 9, "stopped", "BNK-3", "C", 2));
            Assert.True(Refund(other) > 0);
        }

        // ------------------------------------------------------------------ inter-branch TTs

        long IBTT(string rem, string agentRef, string op = "I", long refNo = 0, long oldRef = 0, string ben = "Silva")
        {
            // Saves an inter-branch TT of 500 USD with a charge of 2, a total of 502. rem is the
            // remitter's first name and agentRef the reference the query searches by. oldRef names
            // an earlier TT that this one replaces, and op with refNo updates or deletes.
            return trx.IBTTProcess(refNo, Today, oldRef, 0, rem, "", "Khan", "Road 1", "", "", "171", "", "3300", "", "BH", 1,
                "ID1", Today, Today.AddYears(1), "Manama", "1", "1", "", 0, "Agent A", "", "", "", 0, "", Today, Today, "",
                agentRef, 0, "Nimal", "", ben, "", "", "", "", "", "", "", "", "LK", 0, "", "LK", "USD", 0, 500m, 2m, 0m, 502m,
                "C", 0, "", "", 0, 9, "Nimal " + ben, 100, 900, op);
        }

        long Settle(long ibt, string op = "I", long st = 0)
        {
            // Settles inter-branch TT ibt for 500 with a charge of 2, paying 498 (500 - 2) as the
            // last argument. st selects the settlement for delete.
            return trx.IBSettelment(st, Today, ibt, 500m, 2m, "", "paid", "", "B", 0, "", "", "", "", 0, "", Today, Today, "", "",
                "C", 0, 0, Today, 0, "", 1, 9, 100, 900, op, 498m);
        }

        [Fact]
        public void InterBranchTT_SaveApproveSettleQuery()
        {
            // Next() in the name and the agent reference lets every search below expect exactly
            // one row.
            string rem = "Ibrem" + Next(), agRef = "AG-" + Next();
            long ibt = IBTT(rem, agRef);
            Assert.True(ibt > 0);
            Assert.Equal(rem, trx.RetrieveIBDetails(100, ibt).Tables[0].Rows[0]["IBT_RFNAME"]);
            Assert.Single(trx.SearchIBDetails(100, 0, 0, "", rem, Today, Today).Tables[0].Rows);
            Assert.Equal(ibt, IBTT(rem, agRef, "U", ibt, ben: "Fernando"));
            Assert.Equal(0L, Settle(ibt));   // not approved yet
            Assert.Single(trx.RetrieveForApprove(100, Today, Today).Select("IBT_REF = " + ibt));
            // Head-office approval takes a table of references and returns 1 once, then 0 on a
            // repeat. Settle succeeds only after this.
            Assert.Equal(1, trx.IBTApproveHO(100, 1, 9, Grid(new[] { "IBT_REF" }, new object[] { ibt }), "A"));
            Assert.Equal(0, trx.IBTApproveHO(100, 1, 9, Grid(new[] { "IBT_REF" }, new object[] { ibt }), "A"));
            long st = Settle(ibt);
            Assert.True(st > 0);
            Assert.Equal(0L, Settle(ibt));   // already settled
            // Settling sets IBT_STATUS to 3. Deleting the settlement removes it from
            // IBQueryDetails and sets the status back to 1.
            Assert.Equal(3, trx.RetrieveIBDetails(100, ibt).Tables[0].Rows[0]["IBT_STATUS"]);
            // Settlement details can be looked up from either side. Given the TT, the settlement
            // is in the second table; given the settlement, the TT is in the first.
            Assert.Equal(st, Convert.ToInt64(trx.FetchIBTSettmentDetail(100, ibt, 0, 900).Tables[1].Rows[0]["IBST_REF"]));
            Assert.Equal(ibt, Convert.ToInt64(trx.FetchIBTSettmentDetail(100, 0, st, 900).Tables[0].Rows[0]["IBT_REF"]));
            Assert.Single(trx.SearchIBSettelmentDet(100, 0, ibt, "Fernando", rem, Today, Today, 900).Tables[0].Rows);
            Assert.Single(trx.RetrieveIBQuery(100, rem, "", agRef, 0, "Agent", "USD", Today, Today).Rows);
            Assert.Single(trx.IBQueryDetails(100, ibt).Rows);
            Assert.Equal(st, Settle(ibt, "D", st));
            Assert.Empty(trx.IBQueryDetails(100, ibt).Rows);
            Assert.Equal(1, trx.RetrieveIBDetails(100, ibt).Tables[0].Rows[0]["IBT_STATUS"]);
        }

        [Fact]
        public void InterBranchTT_ReplacingAnEarlierReferenceOnce_AndLookUps()
        {
            string rem = "Ibold" + Next();
            long old = IBTT(rem, "");
            // An earlier reference can be replaced only once. A second replacement returns 0, and
            // SearchOldIBDetails leads from the old reference to its replacement.
            long repl = IBTT(rem, "", oldRef: old);
            Assert.True(repl > 0);
            Assert.Equal(0L, IBTT(rem, "", oldRef: old));
            Assert.Equal(repl, Convert.ToInt64(trx.SearchOldIBDetails(100, old, 0, "", "", Today, Today).Tables[0].Rows[0]["IBT_REF"]));
            // An unknown operation is refused with 0, and a delete returns the deleted reference.
            Assert.Equal(0L, IBTT(rem, "", "X"));
            Assert.Equal(old, IBTT(rem, "", "D", old));
            Assert.Empty(trx.RetrieveIBDetails(100, old).Tables[0].Rows);
            int[] p = Party("Ibparty", 0);
            // Returns one remitter table and one beneficiary table for a customer built through
            // Party.
            DataSet rb = trx.GetIBRemBeneDet(100, p[0], p[1], 1);
            Assert.Single(rb.Tables[0].Rows);
            Assert.Single(rb.Tables[1].Rows);
        }

        // ------------------------------------------------------------------ oversold batches

        [Fact]
        public void OversoldBatch_NumberPrintAndClose()
        {
            int[] p = Party("Oversold", 0);
            // Because susp is 1, both TTs appear in the oversold list under the customer's RM_REM.
            long tt1 = SaveTT(p, 10m, susp: 1), tt2 = SaveTT(p, 20m, susp: 1);
            Assert.Equal(2, trx.BinOversoldOT(100).Select("RM_REM = " + p[0]).Length);
            // An empty reference table is refused with -1. A real batch removes its TTs from the
            // oversold list.
            Assert.Equal(-1L, trx.Insert_OVERSOLD(100, 0, "OS", "2026", "900", 11, 9, Refs()));
            long batch = trx.Insert_OVERSOLD(100, 0, "OS", "2026", "900", 11, 9, Refs(tt1, tt2));
            Assert.True(batch > 0);
            Assert.Empty(trx.BinOversoldOT(100).Select("RM_REM = " + p[0]));
            DataTable data = trx.GETOVERSOLDRefData(100, batch);
            // Numbers are given out from the starting value 11 in row order, so the two TTs get 11
            // and 12.
            Assert.Equal(new[] { 11, 12 }, new[] { Convert.ToInt32(data.Rows[0]["RM_OSPNO"]), Convert.ToInt32(data.Rows[1]["RM_OSPNO"]) });
            Assert.Single(trx.GETOVERSOLDRef(100, 0).Select("OSP_REF = " + batch));
            Assert.Equal(2, trx.GETOVERSOLDPrint(100, batch, 0).Rows.Count);
            // The update moves the batch from the 0 list to the 1 list and empties its print list.
            trx.UPDATE_OVERSOLD(100, 1, batch);
            Assert.Single(trx.GETOVERSOLDRef(100, 1).Select("OSP_REF = " + batch));
            Assert.Empty(trx.GETOVERSOLDPrint(100, batch, 0).Rows);
            // Adding a TT under a batch reference that already exists is refused with -1. An
            // update of an unknown batch throws.
            Assert.Equal(-1L, trx.Insert_OVERSOLD(100, (int)batch, "OS", "2026", "900", 11, 9, Refs(SaveTT(p, 5m, susp: 1))));
            Assert.ThrowsAny<Exception>(() => trx.UPDATE_OVERSOLD(100, 1, 999999999));
        }

        // ------------------------------------------------------------------ inward remittances (IRCls)

        static DataTable Agents(string agRef)
        {
            // One agent row: 100 USD at 0.376 gives the 37.6 local amount. SaveIR sends its own
            // settlement amount separately.
            return Grid(new[] { "AGENT", "AGREF", "CURR", "FCAMT", "RATE", "LCAMT" }, new object[] { "EXM1", agRef, "USD", "100", "0.376", "37.6" });
        }

        long SaveIR(int bene, string remitter, string agRef, decimal sett, string op = "I", long refNo = 0)
        {
            // bene 0 saves without a linked customer, while an unknown non-zero bene fails with 0.
            // A non-zero sett writes a settlement row; 0 leaves the remittance unsettled.
            return ir.IRProcess(100, 900, refNo, Today, 1m, 36.6m, remitter, "", "Smith", "US", "", "", "", "1", bene, "Beneficiary", "",
                "Nair", "IN", 1, "P1", "2020-01-01", "2030-01-01", "", "", "", sett, 900, 0, 9, op, Agents(agRef));
        }

        [Fact]
        public void InwardRemittance_SaveRetrieveSettleSearch()
        {
            Assert.Single(ir.GetIrAgent(100).Select("EXM_CODE = 'EXM1'"));
            int[] p = Party("Irbene", 0);
            Assert.Single(ir.BenePopupRetrive(100, p[0].ToString(), "", "Irbene", "", "", "", "", "").Rows);
            Assert.Equal("Irbene", ir.BenePopupRetriveFetch(100, p[0].ToString()).Rows[0]["REM_FNAME"]);
            string remitter = "Irrem" + Next(), agRef = "AR" + Next();
            long irRef = SaveIR(p[0], remitter, agRef, 36.6m);
            Assert.True(irRef > 0);
            // The three tables hold the remittance, its agent rows and its settlement. The
            // settlement reference read here drives the settlement lookups.
            DataSet one = ir.IRRETRIVE(100, irRef);
            Assert.Equal("EXM1", one.Tables[0].Rows[0]["IR_AGENT"]);
            Assert.Equal(agRef, one.Tables[1].Rows[0]["IRA_AGREF"]);
            long st = Convert.ToInt64(one.Tables[2].Rows[0]["IRST_REF"]);
            Assert.Single(ir.IRrefRETRIVEpopup(100, 900, 0, remitter, "", "EXM1", Today.ToString("dd/MM/yyyy"), Today.ToString("yyyy-MM-dd")).Rows);
            Assert.Single(ir.IRsettlRETRIVEpopup(100, irRef, remitter, "", Today, Today).Rows);
            Assert.Equal(irRef, Convert.ToInt64(ir.IRsettlRETRIVE(100, st).Tables[1].Rows[0]["IR_REF"]));
            // An update with 0 settlement still returns the reference and renames the remitter.
            Assert.Equal(irRef, SaveIR(p[0], remitter + "x", agRef, 0m, "U", irRef));
            Assert.Equal(remitter + "x", ir.IRRETRIVEbyRef(100, irRef).Tables[0].Rows[0]["IR_RFNAME"]);
        }

        [Fact]
        public void InwardRemittance_DuplicateAgentReferenceAndUnknownBeneficiaryFail_DeleteHidesIt()
        {
            string agRef = "AD" + Next();
            long irRef = SaveIR(0, "Dup", agRef, 0m);
            Assert.True(irRef > 0);
            Assert.Empty(ir.IRRETRIVE(100, irRef).Tables[2].Rows);   // no settlement amount: not settled
            // The agent reference cannot be reused while the first remittance exists.
            Assert.Equal(0L, SaveIR(0, "Dup", agRef, 0m));
            Assert.Equal(0L, SaveIR(999999999, "Dup", "AD" + Next(), 0m));
            Assert.Equal(0L, SaveIR(0, "Dup", "AD" + Next(), 0m, "X"));
            Assert.Equal(irRef, SaveIR(0, "Dup", agRef, 0m, "D", irRef));
            Assert.Empty(ir.IRRETRIVE(100, irRef).Tables[0].Rows);
            Assert.True(SaveIR(0, "Dup", agRef, 0m) > 0);   // the deleted one no longer clashes
        }

        [Fact]
        public void InwardRemittance_SavedUnsettled_IsSettledByTheUpdateThatSendsTheAmount()
        {
            string agRef = "AS" + Next();
            long irRef = SaveIR(0, "Later", agRef, 0m);
            // The first update that carries an amount writes the settlement. Repeating it leaves
            // the single IRST row that is checked below.
            Assert.Equal(irRef, SaveIR(0, "Later", agRef, 36.6m, "U", irRef));
            Assert.Equal(irRef, SaveIR(0, "Later", agRef, 36.6m, "U", irRef));   // settled once
            DataSet one = ir.IRRETRIVE(100, irRef);
            Assert.Equal(36.6m, one.Tables[0].Rows[0]["IR_SETTAMT"]);
            Assert.Equal(36.6m, ((DataRow)Assert.Single(one.Tables[2].Rows))["IRST_AMT"]);
        }
    }
}
