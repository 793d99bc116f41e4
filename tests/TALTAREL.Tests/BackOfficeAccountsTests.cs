/*
 * Tests the back-office accounting layer against a live database, covering the chart of accounts,
 * cheque books, journal vouchers, cash deposits and withdrawals, payment and receipt vouchers,
 * cheque deposits and returns, budgets, fixed deposits and bank reconciliation. Each test builds
 * its own ledger accounts through Account and, where a bank is needed, Bank, taking fresh codes
 * from Next. It then drives save, update, approve and delete operations on Accounts and reads the
 * outcome back through Accounts' fetch methods or Report. Order inside a test matters: vouchers
 * only reach the trial balance after approval, and cheque leaves must be issued before a voucher
 * can use them.
 */
using System;
using System.Data;
using System.Linq;
using TALTAREL.Commonclasses;
using Xunit;
using static TALTAREL.Tests.TestEnv;

namespace TALTAREL.Tests
{
    public class BackOfficeAccountsTests
    {
        /// <summary>
        /// Passed as the company argument to most Accounts and Report calls, so every row a test
        /// creates and reads back shares this code.
        /// </summary>
        const int CC = 100;
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets its own Accounts
        /// object.
        /// </summary>
        readonly Accounts acc = new Accounts();
        /// <summary>
        /// Serves as the voucher date and as the trial-balance cut-off. Date windows in the tests
        /// are built around it, for example Day.AddDays(-1) to Day.
        /// </summary>
        static readonly DateTime Day = new DateTime(2026, 3, 10);

        // A ledger account of the type under a new level-1..4 chain; returns its account code.
        long Account(string type)
        {
            // The fresh level-one code is the only part that varies. Levels two to five are always
            // 1, so each call makes a separate five-level chain.
            int l1 = Next();
            // Each level asserts a return of 1, so a refused parent fails the test here rather
            // than later at level five.
            Assert.Equal(1, acc.LevelOneOperations(CC, l1, "L1 " + l1, "", 1, 1));
            Assert.Equal(1, acc.LevelTwoOperations(CC, l1, 1, "L2", "", 1, 1));
            Assert.Equal(1, acc.LevelThreeOperations(CC, l1, 1, 1, "L3", 1, "", 1, 1));
            Assert.Equal(1, acc.LevelFourOperations(CC, l1, 1, 1, 1, "L4", "", 1, 1));
            // Level five returns the new account code, not a row count, as the chart test
            // confirms. The type letter is passed through unchanged.
            return acc.LevelFiveOperations(CC, l1, 1, 1, 1, 1, "Acc " + l1, type, 1, "", 1, 1);
        }

        // A bank (code) set up for reconciliation in USD on a new bank ledger account.
        int Bank(out long bankAcc)
        {
            // The bank code comes from Next, and its ledger account is a new chain of type "B".
            int code = Next();
            bankAcc = Account("B");
            // Links the bank code to its ledger account in USD. Cheque books, deposits and
            // withdrawals in the tests refer to this pairing.
            Assert.Equal(1, acc.BankReconciliationInsert(CC, code, "Bank " + code, bankAcc, "USD", 1, 1));
            return code;
        }

        /// <summary>
        /// Filters a table to the rows whose column equals the value.
        /// </summary>
        static DataRow[] Rows(DataTable dt, string col, object val)
        {
            // Both sides are compared as strings, so a long account code matches a cell stored as
            // int, long or decimal. For example, 12L and a boxed 12 both become "12".
            return dt.Rows.Cast<DataRow>().Where(r => Convert.ToString(r[col]) == Convert.ToString(val)).ToArray();
        }

        [Fact]
        public void ChartOfAccounts_SaveFetchUpdateDelete_AndRules()
        {
            // Builds one full chain, then checks duplicate and orphan refusals, renames with
            // operation 2 and removals with operation 3.
            int l1 = Next();
            Assert.Equal(1, acc.LevelOneOperations(CC, l1, "Income " + l1, "d", 1, 1));
            // A level-one code that already exists is refused with 0 instead of being overwritten.
            Assert.Equal(0, acc.LevelOneOperations(CC, l1, "Again", "d", 1, 1));          // code exists
            Assert.Equal(1, acc.LevelTwoOperations(CC, l1, 2, "Fees", "", 1, 1));
            // A level-two row whose level-one parent does not exist is refused.
            Assert.Equal(0, acc.LevelTwoOperations(CC, Next(), 2, "Orphan", "", 1, 1));   // no parent
            Assert.Equal(1, acc.LevelThreeOperations(CC, l1, 2, 3, "Commission", 1, "", 1, 1));
            Assert.Equal(1, acc.LevelFourOperations(CC, l1, 2, 3, 4, "TT", "", 1, 1));
            long a = acc.LevelFiveOperations(CC, l1, 2, 3, 4, 5, "TT commission", "I", 1, "", 1, 1);
            Assert.True(a > 0);
            // Saving the same level-five chain again returns 0 rather than a second account code.
            Assert.Equal(0, acc.LevelFiveOperations(CC, l1, 2, 3, 4, 5, "TT commission", "I", 1, "", 1, 1));
            Assert.Equal("Income " + l1, acc.GetLevelOne(CC, l1).Rows[0]["COA1_NAME"]);
            // With 0 as the level-two argument, the fetch still returns the single level-two row
            // under l1.
            Assert.Single(acc.GetLevelTwo(CC, l1, 0).Rows);
            Assert.Single(acc.GetLevelThree(CC, l1, 2, 3).Rows);
            Assert.Single(acc.GetLevelFour(CC, l1, 2, 3, 4).Rows);
            Assert.Equal(a, acc.GetLevelFive(CC, l1, 2, 3, 4, 5).Rows[0]["COA5_ACCODE"]);
            // The grid joins the levels, so the account's row carries its level-three name.
            DataRow g = Rows(acc.GetChartOfAccGridRetrive(CC), "COA5_ACCODE", a).Single();
            Assert.Equal("Commission", g["COA3_NAME"]);
            Assert.Single(Rows(acc.GETintrestACC(CC), "COA5_ACCODE", a));
            Assert.Single(Rows(acc.CreditAndDebitAccuontDtls(CC).Tables[1], "COA5_ACCODE", a));
            Assert.Equal(2, acc.PVDEBITCREDITACCOUNT(CC).Tables.Count);
            // Operation 2 changes the stored name, as the following fetch shows.
            Assert.Equal(1, acc.LevelOneOperations(CC, l1, "Revenue " + l1, "d", 1, 2));
            Assert.Equal("Revenue " + l1, acc.GetLevelOne(CC, l1).Rows[0]["COA1_NAME"]);
            // Operation 2 on level five returns the existing account code, not a count.
            Assert.Equal(a, acc.LevelFiveOperations(CC, l1, 2, 3, 4, 5, "TT fees", "I", 1, "", 1, 2));
            // Operation 3 on level four is refused while a level-five account sits under it.
            // Removing the account first, then level four, is the order that succeeds.
            Assert.Equal(0, acc.LevelFourOperations(CC, l1, 2, 3, 4, "", "", 1, 3));     // an account uses it
            Assert.Equal(a, acc.LevelFiveOperations(CC, l1, 2, 3, 4, 5, "", "I", 1, "", 1, 3));
            Assert.Equal(1, acc.LevelFourOperations(CC, l1, 2, 3, 4, "", "", 1, 3));
            Assert.Empty(acc.GetLevelFive(CC, l1, 2, 3, 4, 5).Rows);
            Assert.Equal(0, acc.LevelOneOperations(CC, l1, "x", "", 1, 9));              // unknown operation: error folded to 0
            // Level one and level five report an unknown operation differently: 0 and -1.
            Assert.Equal(-1, acc.LevelFiveOperations(CC, l1, 2, 3, 4, 5, "x", "I", 1, "", 1, 9));
        }

        [Fact]
        public void ChequeBook_IssueDuplicateSearchAndBind()
        {
            long bankAcc;
            int bank = Bank(out bankAcc);
            // Nothing overlaps before the book is issued.
            Assert.Empty(acc.CheckAccountDup(CC, bank, "USD", 100, 105).Rows);
            // Leaf numbers 100 to 105 are inclusive, so six leaves are created.
            Assert.Equal(6, acc.ChequeProcess(CC, bank, "USD", 100, 105, 1, 1));
            // The range 104..110 overlaps the issued book at 104 and 105, giving two rows.
            Assert.Equal(2, acc.CheckAccountDup(CC, bank, "USD", 104, 110).Rows.Count);   // the clash
            // An overlapping range is refused as a whole; no leaves from 106 to 110 are added.
            Assert.Equal(0, acc.ChequeProcess(CC, bank, "USD", 104, 110, 1, 1));
            Assert.Equal(6, acc.SearchAccount(CC, 0, 1, bank, "USD").Rows.Count);
            // Looking up leaf 102 with an empty currency still returns its bank name.
            Assert.Equal("Bank " + bank, acc.SearchAccount(CC, 102, 0, bank, "").Rows[0]["RBANK_NAME"]);
            // Table 0 holds the chosen leaf 103, and table 1 holds all six leaves of the book.
            DataSet ds = acc.BindCheque(CC, bank, "USD", 103);
            Assert.Equal(103, ds.Tables[0].Rows[0]["CHQ_CHQNO"]);
            Assert.Equal(6, ds.Tables[1].Rows.Count);
            // All six leaves are still unused, so both leaf lists for the bank account return six
            // rows.
            Assert.Equal(6, acc.GetCashWithdrawalChequeDetls(CC, bankAcc).Rows.Count);
            Assert.Equal(6, acc.PvGetChequeDetails(CC, bankAcc, "USD").Rows.Count);
        }

        [Fact]
        public void JournalVoucher_SaveFetchApprove_AndRules()
        {
            long dr = Account("E"), cr = Account("C");
            // Each grid row is one ledger line: account, debit, credit, remark.
            string[] cols = { "JVD_ACC", "JVD_DRAMT", "JVD_CRAMT", "JVD_RMRK" };
            // Balanced lines: a 250 debit to dr and a 250 credit to cr.
            DataTable lines = Grid(cols, new object[] { dr, 250, 0, "Rent" }, new object[] { cr, 0, 250, "Cash" });
            // Operation "I" saves a new voucher and returns its reference. Passing 0 as the
            // reference marks it as new.
            long jv = acc.JVProcess(CC, "1", 0, Day, 0, 1, 1, "March rent", 1, 1, "I", lines);
            Assert.True(jv > 0);
            DataSet ds = acc.GetJournalVoucherData(CC, jv);
            Assert.Equal("March rent", ds.Tables[0].Rows[0]["JVM_REMARKS"]);
            Assert.Equal(250m, ds.Tables[1].Rows[0]["JVD_DRAMT"]);
            // The date window from the day before Day up to Day includes the voucher.
            DataRow row = acc.GetJournalVoucherDetails(CC, jv, 0, 1, Day.AddDays(-1), Day).Rows[0];
            Assert.Equal(250m, row["JVM_AMT"]);
            // A 100 debit against a 90 credit does not balance and is refused with 0.
            Assert.Equal(0, acc.JVProcess(CC, "1", 0, Day, 0, 1, 1, "Unbalanced", 1, 1, "I",
                Grid(cols, new object[] { dr, 100, 0, "" }, new object[] { cr, 0, 90, "" })));
            // Operation "U" on an existing reference returns that same reference.
            Assert.Equal(jv, acc.JVProcess(CC, "1", 0, Day, jv, 1, 1, "Rent", 1, 1, "U", lines));
            // A second voucher of 40 is left unapproved, so the trial balance can show that
            // pending vouchers are not posted.
            Assert.True(acc.JVProcess(CC, "1", 0, Day, 0, 1, 1, "Pending", 1, 1, "I",
                Grid(cols, new object[] { dr, 40, 0, "" }, new object[] { cr, 0, 40, "" })) > 0);
            // Status 2 with "A" approves the voucher.
            Assert.Equal(3, acc.ApproveJV(CC, jv, 2, "A", 7));                              // the voucher and its two ledger lines
            Assert.Equal(0, acc.ApproveJV(CC, jv, 3, "R", 7));                              // not pending any more
            Assert.Equal(0, acc.ApproveJV(CC, jv, 2, "A", 7));                              // posted once
            Report rpt = new Report();
            // The trial balance up to Day reflects only approved postings.
            DataTable tb = rpt.FetchTrialBalance(CC, 1, Day);
            Assert.Equal(250m, Rows(tb, "SGL_ACC", dr).Single()["DEBIT"]);                   // not the pending 40
            // The balance is debit minus credit, so the credited account shows -250.
            Assert.Equal(-250m, Rows(tb, "SGL_ACC", cr).Single()["BALANCE"]);
            // The GL fetch takes its date bounds as strings. The single row is cr's credit line,
            // carrying its remark.
            DataRow gl = rpt.FetchGLAccount(CC, 1, cr, "2026-03-10", "2026-03-10").Rows.Cast<DataRow>().Single();
            Assert.Equal(250m, gl["CREDIT"]);
            Assert.Equal("Cash", gl["SGL_NARR"]);
            // After approval the voucher's status reads 2.
            Assert.Equal(2, acc.GetJournalVoucherData(CC, jv).Tables[0].Rows[0]["JVM_STATUS"]);
            Assert.Equal(0, acc.JVProcess(CC, "1", 0, Day, jv, 1, 1, "", 1, 1, "D", lines)); // approved: kept
            Assert.Equal(0, acc.JVProcess(CC, "1", 0, Day, 0, 1, 1, "", 1, 1, "X", lines));  // unknown operation
            // Table 0 of the popups lists dr and table 1 lists cr.
            DataSet pop = acc.GetReceptAndPaymentPoups(CC, 1, 1, 1);
            Assert.Single(Rows(pop.Tables[1], "COA5_ACCODE", cr));                           // cash credited
            Assert.Single(Rows(pop.Tables[0], "COA5_ACCODE", dr));
        }

        [Fact]
        public void CashDepositAndWithdrawal_SaveFetchApprove()
        {
            long bankAcc;
            int bank = Bank(out bankAcc);
            long cash = Account("C");
            // Saves a 500 USD deposit from the cash account into the bank account and returns its
            // reference.
            long cd = acc.CashDepositProcess(CC, 1, 0, Day, "USD", 500m, bankAcc, cash, "Till cash", 1, 1, 1, "I");
            Assert.True(cd > 0);
            Assert.Single(acc.GetCashDepRetrivePopupDetails(CC, cd.ToString(), "USD", "", "", Day, Day).Rows);
            Assert.Equal(500m, acc.GetCashDepositDetails(CC, cd.ToString()).Rows[0]["CD_AMT"]);
            // Approves with operation "A" and status 2. The 600 passed here does not become the
            // posted amount; the balances below are 500 / 1.25 = 400.
            Assert.Equal(cd, acc.CashDepositProcess(CC, 1, cd, Day, "USD", 600m, bankAcc, cash, "Till cash", 2, 1, 0, "A"));
            Assert.Equal(2, acc.GetCashDepositDetails(CC, cd.ToString()).Rows[0]["CD_STATUS"]);
            // Re-runs the trial balance on each call, so it reflects later operations. Single
            // requires exactly one row for the account.
            Func<long, object> balance = a => Rows(new Report().FetchTrialBalance(CC, 1, Day), "SGL_ACC", a).Single()["BALANCE"];
            Assert.Equal(400m, balance(bankAcc));                                          // the 500 USD as posted, at 1.25
            Assert.Equal(-400m, balance(cash));
            // Unlike an approved journal voucher, an approved deposit can be deleted, and the
            // delete reverses its postings.
            Assert.Equal(cd, acc.CashDepositProcess(CC, 1, cd, Day, "USD", 600m, bankAcc, cash, "", 1, 1, 0, "D"));
            Assert.Equal(0m, balance(bankAcc));                                            // deleted: taken back
            Assert.Equal(0m, balance(cash));
            // An unknown operation returns -1.
            Assert.Equal(-1, acc.CashDepositProcess(CC, 1, 0, Day, "USD", 1m, bankAcc, cash, "", 1, 1, 1, "Z"));
            Assert.Single(Rows(acc.GetCashdepositPoups(CC, "USD", "USD", 0).Tables[2], "RBANK_CODE", bank));

            // Issues leaves 1..3 on the same bank for the withdrawal below.
            Assert.Equal(3, acc.ChequeProcess(CC, bank, "USD", 1, 3, 1, 1));
            // The withdrawal draws on leaf 2, passed as the cheque-number argument.
            long cw = acc.CashWithdrawalProces(CC, 1, 0, Day, "USD", 80m, cash, bankAcc, 2, Day, "Petty", 1, 1, 1, "I");
            Assert.True(cw > 0);
            Assert.Equal(2, acc.SearchAccount(CC, 2, 0, bank, "USD").Rows[0]["CHQ_STAT"]);   // leaf used
            // One of three leaves is used, so two remain listed.
            Assert.Equal(2, acc.GetCashWithdrawalChequeDetls(CC, bankAcc).Rows.Count);
            Assert.Single(acc.GetCashWithdrawalDetails(CC, cw.ToString(), "", "", bankAcc.ToString(), Day, Day).Rows);
            // Operation "U" changes the amount to 90 and keeps the reference.
            Assert.Equal(cw, acc.CashWithdrawalProces(CC, 1, cw, Day, "USD", 90m, cash, bankAcc, 2, Day, "Petty", 1, 1, 0, "U"));
            // This overload takes the reference as a long and returns only that withdrawal.
            Assert.Equal(90m, acc.GetCashWithdrawalDetails(CC, cw).Rows[0]["CW_AMT"]);
            // After "D" the withdrawal no longer comes back.
            Assert.Equal(cw, acc.CashWithdrawalProces(CC, 1, cw, Day, "USD", 0m, cash, bankAcc, 0, Day, "", 1, 1, 0, "D"));
            Assert.Empty(acc.GetCashWithdrawalDetails(CC, cw).Rows);
        }

        [Fact]
        public void ChequeLeaves_AUsedLeafOfTheCurrencyIsRefused_DeleteOrChangeGivesItBack()
        {
            long bankAcc;
            int bank = Bank(out bankAcc);
            long exp = Account("E");
            // Issues USD leaves 1..3. The test then tracks which leaves a withdrawal and a payment
            // voucher hold.
            Assert.Equal(3, acc.ChequeProcess(CC, bank, "USD", 1, 3, 1, 1));
            // The withdrawal takes USD leaf 1.
            long cw = acc.CashWithdrawalProces(CC, 1, 0, Day, "USD", 80m, exp, bankAcc, 1, Day, "Petty", 1, 1, 1, "I");
            Assert.True(cw > 0);
            // A second withdrawal on the same USD leaf 1 is refused with 0.
            Assert.Equal(0, acc.CashWithdrawalProces(CC, 1, 0, Day, "USD", 80m, exp, bankAcc, 1, Day, "Again", 1, 1, 1, "I"));
            // Both calls must return 1 for the product to be 1. The same bank code is registered
            // again for GBP, with a one-leaf GBP book.
            Assert.Equal(1, acc.BankReconciliationInsert(CC, bank, "Bank GBP", bankAcc, "GBP", 1, 1) * acc.ChequeProcess(CC, bank, "GBP", 1, 1, 1, 1));
            // GBP leaf 1 is accepted even though USD leaf 1 is taken, so leaves are kept per
            // currency.
            Assert.True(acc.CashWithdrawalProces(CC, 1, 0, Day, "GBP", 80m, exp, bankAcc, 1, Day, "GBP book", 1, 1, 1, "I") > 0);   // its own leaf 1
            // A payment voucher is also refused USD leaf 1 while the withdrawal holds it.
            Assert.Equal(0, acc.PaymentVaucherProces(CC, 1, 0, Day, "Q", "USD", 50m, bankAcc, exp, "Payee", 1, Day, "", 1, 1, "I", 1, 0, 0, 1));
            long pv = acc.PaymentVaucherProces(CC, 1, 0, Day, "Q", "USD", 50m, bankAcc, exp, "Payee", 2, Day, "", 1, 1, "I", 1, 0, 0, 1);
            // Updating the voucher onto the taken leaf 1 is refused.
            Assert.Equal(0, acc.PaymentVaucherProces(CC, 1, pv, Day, "Q", "USD", 50m, bankAcc, exp, "Payee", 1, Day, "", 1, 1, "U", 0, 0, 0, 1));
            // Moving the voucher to leaf 3 succeeds and releases leaf 2.
            Assert.Equal(pv, acc.PaymentVaucherProces(CC, 1, pv, Day, "Q", "USD", 50m, bankAcc, exp, "Payee", 3, Day, "", 1, 1, "U", 0, 0, 0, 1));
            // Deleting the withdrawal releases USD leaf 1.
            Assert.Equal(cw, acc.CashWithdrawalProces(CC, 1, cw, Day, "USD", 80m, exp, bankAcc, 1, Day, "", 1, 1, 0, "D"));
            // Leaf 1 is back from the delete and leaf 2 from the change; leaf 3 is held by the
            // voucher.
            Assert.Equal(new[] { 1, 2 }, acc.PvGetChequeDetails(CC, bankAcc, "USD").Rows.Cast<DataRow>().Select(r => (int)r["CHQ_CHQNO"]));
            Assert.Empty(acc.PvGetChequeDetails(CC, bankAcc, "GBP").Rows);   // the USD leaf given back, not the GBP one
        }

        [Fact]
        public void PaymentAndReceiptVouchers_ThenChequeDepositAndReturn()
        {
            long bankAcc;
            int bank = Bank(out bankAcc);
            long exp = Account("E");
            int en = Next();
            // Issues leaves 7 and 8.
            Assert.Equal(2, acc.ChequeProcess(CC, bank, "USD", 7, 8, 1, 1));
            // A cheque payment on leaf 7. The value en is passed as the voucher's last argument
            // and reused for the receipt below.
            long pv = acc.PaymentVaucherProces(CC, 1, 0, Day, "Q", "USD", 120m, bankAcc, exp, "Landlord", 7, Day, "Rent",
                1, 1, "I", 1, 0, 0, en);
            Assert.True(pv > 0);
            Assert.Equal("Landlord", acc.GetPaymentVaucherDetails(CC, pv).Rows[0]["PVM_PAYTO"]);
            // Date bounds are passed as strings.
            Assert.Single(acc.FetchPaymentVouvherRETRIVEpopupDtls(CC, pv, "USD", 0, bankAcc, "09/03/2026", "2026-03-11", 1).Rows);
            // Only leaf 8 is left unused.
            Assert.Single(acc.PvGetChequeDetails(CC, bankAcc, "USD").Rows);                   // leaf 7 used
            // Operation "A" with status 2 approves the voucher and returns its reference.
            Assert.Equal(pv, acc.PaymentVaucherProces(CC, 1, pv, Day, "Q", "USD", 120m, bankAcc, exp, "Landlord", 7, Day,
                "Rent", 2, 1, "A", 0, 0, 0, en));
            // Operation "Q" is not recognised and returns -1.
            Assert.Equal(-1, acc.PaymentVaucherProces(CC, 1, 0, Day, "C", "USD", 1m, bankAcc, exp, "", 0, Day, "", 1, 1,
                "Q", 1, 0, 0, en));

            // A cheque receipt of 300 carrying cheque number 445566. It stays in hand until
            // deposited.
            long rv = acc.ReceiptVaucherProces(CC, 0, "Q", "USD", 300m, 300m, 0m, exp, "Acme", bankAcc, "445566", "City Bank",
                "Main", Day, "Refund", 1, 1, 1, "I", 0, en, Day, 0);
            Assert.True(rv > 0);
            Assert.Equal("Acme", acc.GetReciptVouvherDetails(CC, rv).Rows[0]["RVM_RVDFRM"]);
            Assert.Single(Rows(acc.FetchReciptVouvherRETRIVEpopupDtls(CC, Day, Day), "RVM_REF", rv));
            // The cheque in hand is listed by the value en and Day.
            DataRow chq = acc.GetChequeDetails(CC, en, Day).Rows.Cast<DataRow>().Single();   // the cheque in hand
            Assert.Equal("445566", chq["RCH_CHQNO"]);

            // The deposit grid names the receipt reference of each cheque to deposit.
            DataTable dep = Grid(new[] { "RCH_REF" }, new object[] { rv });
            long chqdm = acc.ChequeDepositeSubmit(CC, 1, 0, Day, 1, bank, Day, "Deposit", 1, 1, 1, 2, dep);
            Assert.True(chqdm > 0);
            // Submitting the same cheque again is refused, because it is no longer in hand.
            Assert.Equal(0, acc.ChequeDepositeSubmit(CC, 1, 0, Day, 1, bank, Day, "Again", 1, 1, 1, 2, dep));
            Assert.Empty(acc.GetChequeDetails(CC, en, Day).Rows);
            DataSet ds = acc.ChequeDepositBasedOnRef(CC, 1, chqdm);
            Assert.Equal("Deposit", ds.Tables[0].Rows[0]["CHQDM_REMARK"]);
            // The deposited cheque's status is 2.
            Assert.Equal(2, ds.Tables[1].Rows[0]["RCH_STATUS"]);
            Assert.Single(acc.RecChkReturnReturnChqRetrieve(rv, 0, "Acme", "", bank, "USD", "", "", CC).Rows);

            // Records the return of the deposited cheque with net 290 against 300, and returns the
            // return reference.
            long ret = acc.RecChkRetOperations(CC, 1, 1, 0, 1, rv, 300m, 290m, 300m, 1);
            Assert.True(ret > 0);
            // A cheque can be returned only once.
            Assert.Equal(0, acc.RecChkRetOperations(CC, 1, 1, 0, 1, rv, 300m, 290m, 300m, 1));   // already returned
            // The returned cheque's status is 3.
            Assert.Equal(3, acc.RecChkReturnReturnPageFetch(CC, ret).Rows[0]["RCH_STATUS"]);
            // The popup window is built around DateTime.Today, not Day.
            Assert.Single(acc.RecChkReturnRetrievePopup(CC, ret, DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1)).Rows);
            // Passing the return reference with last argument 2 updates it. The net amount becomes
            // 280.
            Assert.Equal(ret, acc.RecChkRetOperations(CC, 1, 1, ret, 1, rv, 300m, 280m, 300m, 2));
            Assert.Equal(280m, acc.RecChkReturnReturnPageFetch(CC, ret).Rows[0]["CHREF_NETAMT"]);
            Assert.Equal("London High Street", acc.PvGetBranchDetails(CC, 900).Rows[0]["EN_NAME"]);   // seeded entity
            Assert.True(acc.GetClientDetails(CC, exp).Columns.Contains("REM_CODE"));   // the clients' list, by client code
            Assert.Single(Rows(acc.ChequeDepositBankDetails(CC, "USD"), "RBANK_CODE", bank));
        }

        [Fact]
        public void PaymentClientsAndDepositCashAccount_FollowTheSentAccount()
        {
            long ledger = Account("A"), cash = Account("C");
            // Another "C" account exists besides cash, so the single row in the cash popup at the
            // end shows the lookup follows the sent account.
            Account("C");
            // A company code away from CC, so the client lists read below hold only this test's
            // two clients.
            int cc = 4000000 + Next();
            long[] cust = new long[2];
            for (int i = 0; i < 2; i++)
                cust[i] = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC143REM (REM_CCODE, REM_FNAME) VALUES (@p0, 'Client'); SELECT LAST_INSERT_ID();", cc));
            // A cash receipt of 75 tied to the second client, not yet approved.
            long rv = acc.ReceiptVaucherProces(cc, 0, "C", "USD", 75m, 75m, 0m, ledger, "Client", cash, "", "", "", Day, "Deposit", 1, 1, 1, "I", (int)cust[1], 1, Day, 0);
            Assert.Empty(acc.GetClientDetails(cc, ledger).Rows);   // not yet approved: nothing posted
            // Approval with "A" and status 2 posts the receipt, after which the client appears
            // under the ledger account.
            acc.ReceiptVaucherProces(cc, rv, "C", "USD", 75m, 75m, 0m, ledger, "Client", cash, "", "", "", Day, "Deposit", 2, 1, 1, "A", (int)cust[1], 1, Day, 0);
            Assert.Equal(cust[1], Convert.ToInt64(acc.GetClientDetails(cc, ledger).Rows.Cast<DataRow>().Single()["REM_CODE"]));
            // With account 0 the client list is not narrowed to an account and returns both
            // clients.
            Assert.Equal(2, acc.GetClientDetails(cc, 0).Rows.Count);
            Assert.Equal(cash, Convert.ToInt64(acc.GetCashdepositPoups(CC, "USD", "USD", cash).Tables[1].Rows.Cast<DataRow>().Single()["COA5_ACCODE"]));
        }

        [Fact]
        public void Budgets_SubmitFetchAndAnalyse()
        {
            long exp = Account("E"), cash = Account("C");
            int en = Next();
            DateTime yr = new DateTime(2026, 1, 1);
            // Twelve monthly figures follow the 'E' flag: 100, 100 and 300 for the first three
            // months, then 50 in the last. A new key returns 1.
            Assert.Equal(1, acc.IEBudgetingSubmit(CC, en, 1, exp, yr, 'E', 100, 100, 300, 0, 0, 0, 0, 0, 0, 0, 0, 50));
            // The same key returns 2 and replaces the figures; the third month becomes 200.
            Assert.Equal(2, acc.IEBudgetingSubmit(CC, en, 1, exp, yr, 'E', 100, 100, 200, 0, 0, 0, 0, 0, 0, 0, 0, 50));
            DataRow b = Rows(acc.IEBudgetingRetrive(CC, en, 2026, 'E'), "COA5_ACCODE", exp).Single();
            Assert.Equal(200m, b["IEBUD_MAR"]);
            // The grid's column names differ from the other journal voucher test, yet the voucher
            // saves and posts 150.
            long jv = acc.JVProcess(CC, en.ToString(), 0, Day, 0, 1, 1, "", 1, 1, "I", Grid(new[] { "a", "d", "c" },
                new object[] { exp, 150, 0 }, new object[] { cash, 0, 150 }));
            Assert.Equal(3, acc.ApproveJV(CC, jv, 2, "A", 1));
            // For month "3" the budget is 200 and the actual is the approved 150.
            DataRow an = Rows(acc.TEBudgetAnalRetrive(CC, 2026, "3", 'E'), "IEBUD_ACC", exp).Single();
            Assert.Equal(200m, an["BUDGET"]);
            Assert.Equal(150m, an["ACTUAL"]);
            // Yearly budget: 100 + 100 + 200 + 50 = 450.
            Assert.Equal(450m, acc.YearlyBudgetAnalRetrive(CC, 2026, en).Rows[0]["BUDGET"]);
            DataRow m = acc.MothlyBudgetAnalRetrive(CC, 2026, en, 3).Rows[0];
            // Year to date through month 3: 100 + 100 + 200 = 400.
            Assert.Equal(400m, m["YTD_BUDGET"]);
            Assert.Equal(150m, m["YTD_ACTUAL"]);

            // Same insert-then-update pattern: 1 for the first save of the key, 2 for the second,
            // which leaves quantity 12.
            Assert.Equal(1, acc.RemiSubmit(CC, en, 1, "USD", 2026, 4, 10, 1000, 20, 5000));
            Assert.Equal(2, acc.RemiSubmit(CC, en, 1, "USD", 2026, 4, 12, 1200, 20, 5000));
            Assert.Equal(12L, acc.RemiBudgetingRetrive(CC, en, 2026, 4).Rows[0]["RMBUD_DDQTY"]);
        }

        [Fact]
        public void FixedDeposit_MasterInterestVoucherAndApproval()
        {
            long bankAcc;
            int bank = Bank(out bankAcc);
            long intAcc = Account("I");
            DateTime dod = new DateTime(2026, 1, 1), dom = new DateTime(2027, 1, 1);
            // Saves a deposit of 36500 at rate 10, posting interest to intAcc. op is the operation
            // and mat the maturity date.
            Func<int, DateTime, long> save = (op, mat) => acc.FDMASTEROperations(CC, 1, 1, 0, dod, "FD " + bank, bank, "USD",
                2.0, "*", 36500, 36500, dod, mat, 10, intAcc, dod, 0, 0, dod, 0, 0, "", 1, op, dod, 1);
            long fd = save(1, dom);
            Assert.True(fd > 0);
            // A maturity on the deposit day is refused.
            Assert.Equal(0, save(1, dod));                                   // matures on the deposit day
            // Operation 9 returns -1.
            Assert.Equal(-1, save(9, dom));
            Assert.Equal("FD " + bank, acc.FDMretrive(CC, fd).Rows[0]["FDM_NAME"]);
            Assert.Single(acc.FDmasterRetrivePopup(CC, fd).Rows);
            Assert.Single(Rows(acc.GetFDbank(CC), "RBANK_CODE", bank));

            DataRow due = Rows(acc.FDJVRetrive(CC, new DateTime(2026, 1, 31)), "FDM_REF", fd).Single();
            Assert.Equal(300m, Convert.ToDecimal(due["INT_FC"]));            // 36500 * 10% * 30 / 365
            // 600 is the 300 foreign-currency interest times the 2.0 passed to save.
            Assert.Equal(600m, Convert.ToDecimal(due["INT_LC"]));
            DataTable grid = Grid(new[] { "FDM_REF", "INT_FC", "INT_LC" }, new object[] { fd, 300, 600 });
            // Books the interest grid as an interest voucher and returns its reference.
            long jv = acc.FDJVOperations(CC, 1, new DateTime(2026, 1, 31), "Jan interest", 1, 1, 1, grid);
            Assert.True(jv > 0);
            // Once booked, the deposit is no longer listed as due for that month end.
            Assert.Empty(Rows(acc.FDJVRetrive(CC, new DateTime(2026, 1, 31)), "FDM_REF", fd));   // booked
            Assert.Single(Rows(acc.FDJVapproveRetrivePopup(CC, 1), "FDJV_REF", jv));
            Assert.Equal(300m, acc.FDJVapproveRetrive(CC, jv).Rows[0]["FDJVD_FC"]);
            // Status 3 rejects the voucher, which makes the interest due again.
            Assert.Equal(jv, acc.FDJVapprove(CC, jv, 3, 2, 1));                 // rejected: interest due again
            Assert.Single(Rows(acc.FDJVRetrive(CC, new DateTime(2026, 1, 31)), "FDM_REF", fd));
            // A rejected voucher cannot then be approved.
            Assert.Equal(0, acc.FDJVapprove(CC, jv, 2, 2, 1));
            // Operation 5 returns -1.
            Assert.Equal(-1, acc.FDJVOperations(CC, 1, dod, "", 1, 1, 5, grid));
            jv = acc.FDJVOperations(CC, 1, new DateTime(2026, 1, 31), "Jan interest", 1, 1, 1, grid);
            Assert.Equal(jv, acc.FDJVapprove(CC, jv, 2, 2, 1));                 // posted under the interest vouchers' own source
            // DataTable.Select filters on source 9 and the voucher reference. The local-currency
            // interest of 600 appears as the debit.
            Assert.Equal(600m, new Report().FetchDailyJournelExp(CC, 1, dod, dom).Select("SGL_SRC = 9 AND SGL_SRCREF = " + jv).Single()["DEBIT"]);
        }

        [Fact]
        public void BankReconciliation_StatementApproveAutoMatchAndReports()
        {
            int code = Next();
            long bankAcc = Account("B"), cash = Account("C");
            // Before it is linked to a reconciliation bank, the bank ledger account is listed as
            // unchecked.
            Assert.Single(Rows(acc.BankReciliationUnchecked(CC), "COA5_ACCODE", bankAcc));
            Assert.Equal(1, acc.BankReconciliationInsert(CC, code, "Recon " + code, bankAcc, "EUR", 1, 1));
            // Linking it removes it from the unchecked list.
            Assert.Empty(Rows(acc.BankReciliationUnchecked(CC), "COA5_ACCODE", bankAcc));
            Assert.Single(Rows(acc.BankReconciliationRetrive(CC, 2), "RBANK_CODE", code));
            Assert.Single(Rows(acc.GetPDFReciliationBank(CC), "RBANK_CODE", code));
            Assert.Equal("EUR", acc.GetPDFReciliationCurrency(CC, code.ToString()).Rows[0]["RBANK_CURR"]);
            Assert.Equal(bankAcc, acc.GetStmtAccounts(CC, code, "EUR").Rows[0]["RBANK_ACC"]);
            Assert.Single(Rows(acc.GetIBSbank(CC, "EUR"), "RBANK_CODE", code));
            Assert.Single(Rows(acc.GetStmtEntryBank(CC), "RBANK_CODE", code));

            long cd = acc.CashDepositProcess(CC, 1, 0, Day, "EUR", 500m, bankAcc, cash, "Deposit", 1, 1, 1, "I");
            acc.CashDepositProcess(CC, 1, cd, Day, "EUR", 500m, bankAcc, cash, "", 2, 1, 0, "A");
            // Preparing the same account, currency and day a second time returns 0.
            Assert.Equal(1, acc.PrepReconInsert(CC, Day, bankAcc, "EUR"));
            Assert.Equal(0, acc.PrepReconInsert(CC, Day, bankAcc, "EUR"));                 // already prepared

            string[] cols = { "BSTD_DATE", "BSTD_DESC", "BSTD_DR", "BSTD_CR" };
            // The statement shows the 500 deposit as a credit and a 20 fee as a debit, so the
            // closing balance is 0 + 500 - 20 = 480.
            DataTable lines = Grid(cols, new object[] { "2026-03-10", "Cash in", 0, 500 }, new object[] { "2026-03-11", "Fee", 20, 0 });
            DateTime frm = new DateTime(2026, 3, 1), to = new DateTime(2026, 3, 31);
            // Returns the statement reference for this bank, currency and period.
            int st = acc.ImportBnkStmtInsert(CC, 1, 0, code, bankAcc, "EUR", frm, to, 0m, 480m, 1, "I", "March", lines);
            Assert.True(st > 0);
            // A second statement for the same period is refused.
            Assert.Equal(0, acc.ImportBnkStmtInsert(CC, 1, 0, code, bankAcc, "EUR", frm, to, 0m, 480m, 1, "I", "", lines));
            Assert.Equal(-1, acc.ImportBnkStmtInsert(CC, 1, st, code, bankAcc, "EUR", frm, to, 0m, 0m, 1, "Q", "", lines));
            Assert.Single(acc.StmtEntryRetrivePopup(CC, st, code, 1, "EUR").Rows);
            Assert.Single(acc.ImportBnkStmtRetreve(CC, "EUR", code).Rows);
            Assert.Equal(2, acc.BankStatementEntryRetrive(CC, st).Rows.Count);
            // The bank is not offered for auto-reconciliation until its statement is approved.
            Assert.Empty(Rows(acc.AutoReconBank(CC), "RBANK_CODE", code));
            Assert.Equal(1, acc.StmtEntryApprove(CC, 1, st, 2));
            // Approving an already approved statement returns 0.
            Assert.Equal(0, acc.StmtEntryApprove(CC, 1, st, 2));
            Assert.Single(Rows(acc.AutoReconBank(CC), "RBANK_CODE", code));
            Assert.Single(acc.FILLTEXTDATAFORRECON(CC, code, "EUR").Rows);
            // Their book holds the two statement lines; our book holds only the approved deposit.
            Assert.Equal(2, acc.FETCHTHEIRBOOK(CC, st, "EUR", bankAcc).Rows.Count);
            Assert.Single(acc.FETCHOURBOOK(CC, "EUR", bankAcc, to).Rows);
            Assert.Empty(acc.ChkForAutoProcess(CC, st).Rows);

            // Matching runs once. A second run finds nothing left to match and returns 0.
            Assert.True(acc.AutoReconFinalApproval(CC, 1, st, bankAcc, "EUR") > 0);        // rows matched and marked
            Assert.Equal(0, acc.AutoReconFinalApproval(CC, 1, st, bankAcc, "EUR"));
            Assert.Single(acc.ChkForAutoProcess(CC, st).Rows);
            int mr = (int)acc.MatchNoRetreive(CC, st).Rows.Cast<DataRow>().Single()["RECOM_MRNO"];
            // The deposit matched the "Cash in" line.
            Assert.Equal("Cash in", acc.MatchedEntryRetreive(CC, st, "EUR", code).Rows[0]["BSTD_DESC"]);
            Assert.Single(acc.MatchedEntryReport(CC, st, "EUR", code, mr, DateTime.Today.AddDays(1)).Rows);
            Assert.Single(Rows(acc.MatchedEntryBank(CC), "RBANK_CODE", code));
            Assert.Single(Rows(acc.ReconciliationBank(CC), "RBANK_CODE", code));
            // The fee has no book entry, so it is the only open item and sits on the bank side.
            DataRow open = acc.Reconciliation_Report(CC, code, "EUR", to).Rows.Cast<DataRow>().Single();   // the fee
            Assert.Equal("BANK", open["SIDE"]);
            Assert.Equal(st, acc.fill_AsOn(CC, code, "EUR").Rows[0]["ASONCODE"]);
            DataSet bal = acc.Find_OurTheirBalance(CC, st);
            // Our book carries no debit, while the statement carries the 20 fee as a debit.
            Assert.Equal(0m, bal.Tables[0].Rows[0]["OUR_DR"]);
            Assert.Equal(20m, bal.Tables[1].Rows[0]["THEIR_DR"]);
        }
    }
}
