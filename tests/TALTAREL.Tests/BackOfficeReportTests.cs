/*
 * Tests that the Report class's back-office report fetchers return exactly the stored rows their
 * filters select. Each test takes a fresh company code and seeds rows, mostly with direct INSERTs
 * through TestEnv.Sql and sometimes through InterfaceCls or EntityCls. It then calls report
 * methods and checks row counts, single rows and column values in the returned DataTable or
 * DataSet. Seeded dates fall inside and outside March 2025, so one set of rows checks both that
 * in-period rows are included and that others are left out. Calls with another company, branch,
 * bank, type or reference confirm that the result is empty.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using TALTAREL.Commonclasses;
using Xunit;
using static TALTAREL.Tests.TestEnv;

namespace TALTAREL.Tests
{
    /// <summary>Back-office report jobs (Report): each report shows the stored rows its filters
    /// match and none outside them. Every test works in a company code of its own.</summary>
    public class BackOfficeReportTests
    {
        /// <summary>
        /// Adds Next() to 3000000, so a Next() of 42 gives company 3000042. Every seeded row and
        /// every report call carries this code, which keeps rows written by other tests out of the
        /// asserted counts.
        /// </summary>
        static int Company() { return 3000000 + Next(); }

        /// <summary>
        /// xUnit builds a new class instance for each Fact, so each test gets its own Report.
        /// </summary>
        readonly Report rpt = new Report();
        /// <summary>
        /// Mar1 and Mar31 bound the reporting period used throughout. Mar10 lies inside it, while
        /// the December, April, May and June dates used elsewhere lie outside it.
        /// </summary>
        static readonly DateTime Mar1 = new DateTime(2025, 3, 1), Mar10 = new DateTime(2025, 3, 10), Mar31 = new DateTime(2025, 3, 31);


        /// <summary>
        /// Appends LAST_INSERT_ID() to the insert in the same command text, so the value that Sql
        /// returns is read as the generated key of the row just inserted and converted to long.
        /// </summary>
        static long Id(string text, params object[] values) { return Convert.ToInt64(TestEnv.Sql(text + "; SELECT LAST_INSERT_ID();", values)); }

        // A ledger posting (PBC189SGL): entity 1, local amount signed (+ debit, - credit).
        static void Gl(int cc, DateTime dt, long acc, string typ, decimal lc, int gltype = 1, object cust = null, object bank = null,
            string curr = "GBP", decimal? fc = null, int src = 1, long srcref = 11, object user = null)
        {
            // Values bind to @p0..@p12 in argument order. The foreign amount falls back to the
            // local amount when fc is null, so Gl(..., 500, ..., "USD", 625m) stores FC 625 and LC
            // 500, while Gl(..., -200, ...) stores both as -200.
            TestEnv.Sql("INSERT INTO PBC189SGL (SGL_CCODE, SGL_EN, SGL_DATE, SGL_ACC, SGL_ACCTYP, SGL_GLTYPE, SGL_CUST, SGL_BANK, SGL_CURR,"
                + " SGL_FCAMT, SGL_LCAMT, SGL_SRC, SGL_SRCREF, SGL_USER, SGL_NARR) VALUES (@p0, 1, @p1, @p2, @p3, @p4, @p5, @p6, @p7,"
                + " @p8, @p9, @p10, @p11, @p12, 'Test posting')", cc, dt, acc, typ, gltype, cust, bank, curr, fc ?? lc, lc, src, srcref, user);
        }

        // An FC (bank-note) transaction of one currency line (PBC170FCM + PBC170FCMD), branch 1.
        static long Fc(int cc, DateTime dt, int typ, int cashier, int cust, int status, decimal fc, decimal lc)
        {
            // The one reference from Next() keys both the header row and its single detail line.
            long r = Next();
            // The rate is stored as lc / fc, so 800 local for 1000 USD gives 0.8. An fc of zero
            // throws DivideByZeroException before any SQL runs.
            TestEnv.Sql("INSERT INTO PBC170FCM (FCM_CCODE, FCM_REF, FCM_BRCODE, FCM_DATE, FCM_TYP, FCM_MADEBY, FCM_CARDNO, FCM_NAME, FCM_STATUS)"
                + " VALUES (@p0, @p1, 1, @p2, @p3, @p4, @p5, 'Walk In', @p6);"
                + " INSERT INTO PBC170FCMD (FCMD_CCODE, FCMD_REF, FCMD_SLNO, FCMD_CURR, FCMD_FCAMT, FCMD_RATE, FCMD_LCAMT)"
                + " VALUES (@p0, @p1, 1, 'USD', @p7, @p8, @p9)", cc, r, dt, typ, cashier, cust, status, fc, lc / fc, lc);
            return r;
        }

        /// <summary>
        /// Convert.ToDecimal throws on DBNull, so a null report column fails the test here instead
        /// of comparing as zero.
        /// </summary>
        static decimal D(DataRow r, string col) { return Convert.ToDecimal(r[col]); }
        /// <summary>
        /// Fails unless the table exists and holds exactly one row. A report that returns extra
        /// rows from outside its filters is caught by this check.
        /// </summary>
        static DataRow One(DataTable t) { Assert.NotNull(t); Assert.Single(t.Rows); return t.Rows[0]; }
        /// <summary>
        /// Compares string forms so that an int argument matches a long or string column, for
        /// example 5001 against "5001". Single throws when no row matches or when several do.
        /// </summary>
        static DataRow Row(DataTable t, string col, object v) { return t.Rows.Cast<DataRow>().Single(r => Convert.ToString(r[col]) == Convert.ToString(v)); }

        [Fact]
        public void FinancialAndAccountsReports_ShowTheLedgerPostingsOfTheirDates()
        {
            int cc = Company();
            // The generated key of this income account becomes the account number used for the
            // income side of each posting.
            long inc = Id("INSERT INTO PBC138COA5 (COA5_CCODE, COA5_COA1, COA5_COA2, COA5_COA3, COA5_COA4, COA5_NO, COA5_NAME, COA5_TYP)"
                + " VALUES (@p0, 3, 1, 1, 1, 1, 'Commission income', 'I')", cc);
            // This December pair sits before the period. It feeds only the cumulative reports
            // (trial balance, balance sheet, ledger), not the period ones.
            Gl(cc, new DateTime(2024, 12, 31), 5001, "A", 30); Gl(cc, new DateTime(2024, 12, 31), inc, "I", -30);
            // The March pair is the only one inside the period. The debit carries GL type 2,
            // customer 900 and user 7 for the sub-ledger and audit-trail checks.
            Gl(cc, Mar10, 5001, "A", 100, 2, 900, null, "GBP", null, 1, 11, 7); Gl(cc, Mar10, inc, "I", -100);
            // The June pair lies after every date asked for, so any 50 in a result would mean a
            // report ignored its end date.
            Gl(cc, new DateTime(2025, 6, 1), 5001, "A", 50, 2, 900); Gl(cc, new DateTime(2025, 6, 1), inc, "I", -50);

            // The March debit is 100, with December's 30 and June's 50 both excluded.
            DataRow soa = One(rpt.FetchStatementOfAccount(cc, 1, 5001, "GBP", 0, 0, 0, "", Mar1, Mar31));
            Assert.Equal(100m, D(soa, "DEBIT"));
            // The cumulative balance at Mar31 is 30 + 100 = 130, with June left out.
            Assert.Equal(130m, D(Row(rpt.FetchTrialBalance(cc, 1, Mar31), "SGL_ACC", 5001), "BALANCE"));
            Assert.Equal(130m, D(One(rpt.FetchBalanceSheet(cc, 1, "2025-03-31")), "BALANCE"));
            // Period profit and loss picks up only the March income of 100, not December's 30. The
            // account name comes from the inserted chart-of-accounts row.
            DataRow pl = One(rpt.FetchPerProfitAndLoss(cc, 1, "2025-03-01", "2025-03-31"));
            Assert.Equal(100m, D(pl, "AMOUNT"));
            Assert.Equal("Commission income", pl["ACCNAME"]);
            Assert.Equal(100m, D(One(rpt.FetchProfitAndLoss(cc, 1, "2025-03-31", "")), "AMOUNT"));
            // The month number 3 comes from the Mar31 date argument.
            Assert.Equal(3, Convert.ToInt32(One(rpt.FetchYrToDtProfAndLoss(cc, 1, "2025-03-31", ""))["MONTHNO"]));
            Assert.Equal(100m, D(One(rpt.FetchProvProfitLoss(cc, 1, "2025-03-31", "")), "AMOUNT"));
            Assert.Equal(100m, D(One(rpt.FetchYearEndJV(cc, 1, "2025-03-31")), "AMOUNT"));
            // Four postings fall on or before Mar31: the two December ones and the two March ones.
            Assert.Equal(4, rpt.FetchGenLedger(cc, 1, "2025-03-31").Rows.Count);
            // The daily journal covers March only, so it has the two March postings.
            Assert.Equal(2, rpt.FetchDailyJournel(cc, 1, Mar1, Mar31).Rows.Count);
            Assert.Equal(100m, D(One(rpt.FetchDailyJournelExp(cc, 1, Mar1, Mar31)), "CREDIT"));
            Assert.Equal(100m, D(One(rpt.FetchGLAccount(cc, 1, inc, "2025-03-01", "2025-03-31")), "CREDIT"));
            Assert.Equal(2, rpt.FetchSupplimentary(cc, 1, "2025-03-31").Rows.Count);
            Assert.Equal(130m, D(One(rpt.FetchUCB1(cc, 1, "2025-03-31")), "LCBALANCE"));
            Assert.Equal(100m, D(One(rpt.FetchUCB2(cc, 1, "2025-03-31")), "AMOUNT"));
            // Customer 900 with GL type 2 has 100 in March and 50 in June. Only the 100 falls on
            // or before Mar31.
            Assert.Equal(100m, D(One(rpt.FetchClientSubLedger(cc, 1, 900, 2, "2025-03-31")), "SGL_LCAMT"));
            // The audit trail selects by user 7 and returns the default source reference 11 that
            // Gl writes.
            Assert.Equal(11L, Convert.ToInt64(One(rpt.FetchAuditTrial(cc, 1, 7, 1, "2025-03-01", "2025-03-31"))["SGL_SRCREF"]));
            // Every posting here has SGL_EN 1, and with 2 in place of 1 the statement returns no
            // rows.
            Assert.Empty(rpt.FetchStatementOfAccount(cc, 2, 5001, "GBP", 0, 0, 0, "", Mar1, Mar31).Rows);
        }

        [Fact]
        public void BankAndCentralBankReturns_ShowTheBalancesAndMastersOfTheirDate()
        {
            int cc = Company(), due = Next(), vostro = Next();
            TestEnv.Sql("INSERT INTO PBC123BM (BM_CCODE, BM_CODE, BM_NME, BM_COU, BM_STATUS) VALUES (@p0, @p1, 'Due Bank', 'XX', 1), (@p0, @p2, 'Vostro Bank', 'YY', 1)", cc, due, vostro);
            // This USD asset posting on the due bank stores LC 500 and FC 625, which is 1.25 to
            // the pound.
            Gl(cc, Mar10, 7001, "A", 500, 3, null, due, "USD", 625m);
            Gl(cc, Mar10, 7002, "L", -200, 3, null, vostro);
            // The April posting falls after the Mar31 cut-off for the dated reports.
            // FetchCurrReval takes no date and still includes it.
            Gl(cc, new DateTime(2025, 4, 2), 7001, "A", 999, 3, null, due, "USD", 999m);
            // USD to GBP at 1.25 is the rate that revaluation divides foreign balances by.
            TestEnv.Sql("INSERT INTO PBC118CRMT (CRMT_CCODE, CRMT_CR, CRMT_BC, CRMT_NOR, CRMT_STATUS) VALUES (@p0, 'USD', 'GBP', 1.25, 1)", cc);

            Assert.Equal(2, rpt.FetchBankBalance(cc, 1, "2025-03-01", "2025-03-31").Rows.Count);
            // The asset-side posting (7001, type "A") belongs to the due bank, and only that bank
            // is returned.
            Assert.Equal(due, Convert.ToInt32(One(rpt.FetchCB3(cc, 1, "2025-03-31"))["SGL_BANK"]));
            // The liability posting (7002, type "L") belongs to the vostro bank.
            Assert.Equal(vostro, Convert.ToInt32(One(rpt.FetchCB12(cc, 1, "2025-03-31"))["SGL_BANK"]));
            Assert.Equal(2, rpt.FetchCB10(cc, 1, "2025-03-31").Rows.Count);
            Assert.Empty(rpt.FetchCB11(cc, 1, "2025-03-31").Rows);
            // The FC balance is 625 because the April 999 falls after the date.
            Assert.Equal(625m, D(Row(rpt.FetchCB13(cc, 1, "2025-03-31"), "SGL_CURR", "USD"), "FCBALANCE"));
            DataRow reval = Row(rpt.FetchCurrReval(cc, 1, 3, 7001), "SGL_CURR", "USD");
            // The worked value is FC 625 + 999 = 1624, divided by 1.25 to give 1299.2, less LC 500
            // + 999 = 1499, for a gain/loss of -199.8.
            Assert.Equal(1624m / 1.25m - 1499m, D(reval, "GAINLOSS"));

            // One deposit matures at the end of 2025 and one at the end of 2024, so at Mar31 only
            // the first is running.
            TestEnv.Sql("INSERT INTO PBC261FDM (FDM_CCODE, FDM_NAME, FDM_BANK, FDM_CURR, FDM_DEPAMT, FDM_DOD, FDM_DOM) VALUES"
                + " (@p0, 'Running', @p1, 'USD', 1000, '2025-01-01', '2025-12-31'), (@p0, 'Matured', @p1, 'USD', 1000, '2024-01-01', '2024-12-31')", cc, due);
            Assert.Equal("Running", One(rpt.FetchCB4(cc, 1, "2025-03-31"))["FDM_NAME"]);
            InterfaceCls inf = new InterfaceCls();
            // The loans run 2025 to 2026 and 2023 to 2024. Only the first is current at Mar31.
            inf.BorrowalProcess(cc, 0, "Current loan", 10m, "Overdraft", new DateTime(2025, 1, 1), "WC", new DateTime(2026, 1, 1), 0m, 1, 1, 1);
            inf.BorrowalProcess(cc, 0, "Repaid loan", 10m, "Overdraft", new DateTime(2023, 1, 1), "WC", new DateTime(2024, 1, 1), 0m, 1, 1, 1);
            Assert.Equal("Current loan", One(rpt.FetchCB5(cc, 1, "2025-03-31"))["NAMELOC"]);
            // The guarantees expire in 2026 and 2024. The surviving row carries the due bank's
            // name from the bank master.
            inf.GuaranteeProcess(cc, 0, "LG-1", new DateTime(2026, 1, 1), due, "Landlord", 50m, "Lease", 0m, 1, 1, 1);
            inf.GuaranteeProcess(cc, 0, "LG-0", new DateTime(2024, 1, 1), due, "Old", 50m, "Lease", 0m, 1, 1, 1);
            Assert.Equal("Due Bank", One(rpt.FetchCB8(cc, 1, "2025-03-31"))["BM_NME"]);
            TestEnv.Sql("INSERT INTO PBC105EM (EM_CCODE, EM_NO, EM_FNME) VALUES (@p0, 1, 'Teller')", cc);
            Assert.Equal("Teller", One(rpt.FetchCB9(cc, 1, "2025-03-31"))["EM_FNME"]);
            new EntityCls().EntityProcess(cc, 0, "B" + cc, 1, "Main Branch", "ACC1", "Road 2", "", "", "Bob", "", "AR1", "RG1", "172", "",
                "br@x.example", 0, 0, 0, 0, 1, 0, 1, 1, "I");
            Assert.Equal("Main Branch", One(rpt.FetchCB15(cc, 1, "2025-03-31"))["EN_NAME"]);
            // The two offices differ in the flag before the last two arguments (1 against 0) and
            // in date. Only Dubai Office is returned.
            inf.BIAProcess(cc, 0, "Dubai Office", "1 Creek Rd", "Branch", new DateTime(2020, 5, 1), "Owned", "Remittance", "CB", 1, 1, 1);
            inf.BIAProcess(cc, 0, "Closed Office", "2 Creek Rd", "Branch", new DateTime(2010, 5, 1), "Owned", "Remittance", "CB", 0, 1, 1);
            Assert.Equal("Dubai Office", One(rpt.FetchCB16(cc, 1, "2025-03-31"))["NAME"]);

            // Two pay orders fall in March and one in May. The May one must not appear in the
            // March summaries.
            TestEnv.Sql("INSERT INTO PBC159POM (POM_CCODE, POM_BR, POM_DATE, POM_BANK, POM_CURR, POM_AMT) VALUES"
                + " (@p0, 1, '2025-03-10', @p1, 'USD', 300), (@p0, 1, '2025-03-12', @p1, 'USD', 200), (@p0, 1, '2025-05-01', @p1, 'USD', 999)", cc, due);
            Assert.Equal(2, rpt.FetchDrawSummary(cc, 1, due, "USD", "2025-03-01", "2025-03-31").Rows.Count);
            Assert.Equal(2, rpt.FetchDrawSummaryDet(cc, 1, due, "USD", "2025-03-01", "2025-03-31").Rows.Count);
            // The pay orders are all on the due bank, so asking for the vostro bank returns
            // nothing.
            Assert.Empty(rpt.FetchDrawSummary(cc, 1, vostro, "USD", "2025-03-01", "2025-03-31").Rows);
        }

        [Fact]
        public void CorrespondentAndStockReports_FollowTheSentDateBranchGroupAndType()
        {
            int cc = Company(), used = Next(), idle = Next(), late = Next();
            // Later Bank's made-date is in May, after the report date.
            TestEnv.Sql("INSERT INTO PBC123BM (BM_CCODE, BM_CODE, BM_NME, BM_STATUS, BM_MADEDT) VALUES (@p0, @p1, 'Used Bank', 1, '2025-01-01'),"
                + " (@p0, @p2, 'Idle Bank', 1, '2025-01-01'), (@p0, @p3, 'Later Bank', 1, '2025-05-01')", cc, used, idle, late);
            // The only remittance is on Used Bank in March, branch 1.
            TestEnv.Sql("INSERT INTO PBC147RM (RM_CCODE, RM_REM, RM_BR, RM_DATE, RM_BANK, RM_CURR, RM_FCAMT) VALUES (@p0, 0, 1, @p1, @p2, 'LKR', 100)", cc, Mar10, used);
            Assert.Equal(used, Convert.ToInt32(One(rpt.FetchCB7(cc, 1, "2025-03-31"))["BM_CODE"]));   // branch 1's correspondents
            // With 0 in the branch position, both banks made in January are listed and the May
            // bank is not.
            Assert.Equal(2, rpt.FetchCB17(cc, 0, "2025-03-31").Rows.Count);                          // not yet the later bank

            new EntityCls().EntityProcess(cc, 0, "B" + cc, 5, "Group Branch", "ACC1", "Road 2", "", "", "Bob", "", "AR1", "RG1", "172", "",
                "br@x.example", 0, 0, 0, 0, 1, 0, 1, 1, "I");                                       // branch 1 in group 5
            // A buy of 1000 (type 1) less a sale of 300 (type 2) leaves a stock of 700.
            Fc(cc, Mar10, 1, 7, 0, 1, 1000, 800);
            Fc(cc, Mar10, 2, 7, 0, 1, 300, 240);
            Assert.Equal(700m, D(One(rpt.FetchStockPosAnalysis(cc, 0, "USD", "5", "2025-03-31", "")), "STOCKFC"));
            // The branch sits in group 5, so filtering by group "6" finds nothing.
            Assert.Empty(rpt.FetchStockPosAnalysis(cc, 0, "USD", "6", "2025-03-31", "").Rows);
            Assert.Equal(1000m, D(One(rpt.FetchStockPosAnalysis(cc, 0, "USD", "0", "2025-03-31", "1")), "STOCKFC"));   // buys only
        }

        [Fact]
        public void ForeignCurrencyAndCashierReports_ShowTheTransactionsOfTheirPeriodAndCashier()
        {
            int cc = Company();
            // The customer's transaction limit is 500, which the exceed-amount checks below
            // measure against.
            int cust = (int)Id("INSERT INTO PBC143REM (REM_CCODE, REM_FULLNAME, REM_TXNLIMIT) VALUES (@p0, 'Fx Customer', 500)", cc);
            // A March buy of 1000 at 0.8 is 800 local, cashier 7, status 1.
            Fc(cc, new DateTime(2025, 3, 5), 1, 7, cust, 1, 1000, 800);
            // A March sale of 500 at 0.9 is 450 local, status 0.
            Fc(cc, Mar10, 2, 7, cust, 0, 500, 450);
            // An April buy of 300 by cashier 8 for a walk-in customer lies outside March and
            // outside cashier 7's rows.
            Fc(cc, new DateTime(2025, 4, 10), 1, 8, 0, 1, 300, 240);

            DataRow gain = One(rpt.FetchPerExchGainAnal(cc, 1, "2025-03-01", "2025-03-31"));
            // The gain is 50, matching the 450 received for the 500 sold less its 400 cost at the
            // buy rate of 0.8.
            Assert.Equal(50m, D(gain, "GAIN"));
            Assert.Equal(1000m, D(One(rpt.FetchSummRptWithVal(cc, 1, "2025-03-01", "2025-03-31")), "BUYFC"));
            Assert.Equal(450m, D(One(rpt.FetchBankSummary(cc, 1, "2025-03-01", "2025-03-31")), "SALELC"));
            Assert.Equal(500m, D(One(rpt.FetchFCConsolidated(cc, 1, "2025-03-01", "2025-03-31")), "SALEFC"));
            Assert.Equal(500m, D(One(rpt.FetchExchGainSumm(cc, 1, "2", "2025-03-10")), "FCAMT"));
            Assert.Single(rpt.FetchExchGainSummDet(cc, 1, "", "2025-03-10").Rows);
            // March stock is 1000 bought less 500 sold, which is 500.
            Assert.Equal(500m, D(One(rpt.FetchStockPosAnalysis(cc, 1, "USD", "0", "2025-03-31", "")), "STOCKFC"));
            // Through April the stock is 1000 - 500 + 300 = 800.
            Assert.Equal(800m, D(One(rpt.FetchGlobalStock(cc, 1, "USD", "2025-04-30")), "STOCKFC"));
            Assert.Equal(500m, D(One(rpt.FetchCustExposure(cc, 1, cust, "2025-03-31")), "SALEFC"));
            Assert.Equal(1000m, D(One(rpt.FetchCurrExposure(cc, 1, cust, "2025-03-31", "", "", "")), "BUYFC"));
            // Through April cashier 7 bought only the 1000. The 300 buy belongs to cashier 8.
            Assert.Equal(1000m, D(One(rpt.FetchCashierCurrPosition(cc, 1, 7, "USD", "2025-03-01", "2025-04-30", "", "GBP", "0", "0")), "BUYFC"));
            Assert.Equal(2, rpt.FetchCashierReport(cc, 1, 7, "2025-03-01", "2025-04-30").Rows.Count);
            Assert.Equal(450m, D(One(rpt.FetchSalePurAnalysis(cc, 1, 0, "USD", "0", "S", "2025-03-01", "2025-04-30")), "LCAMT"));
            // January to April holds all three transactions.
            Assert.Equal(3, rpt.FetchYTDSalePurchase(cc, 1, 0, "USD", "0", "", "2025-01-01", "2025-04-30").Rows.Count);
            // Type 1 sums the March 1000 and the April 300, giving 1300.
            Assert.Equal(1300m, D(Row(rpt.FetchYTDSalePurchaseSumm(cc, 1, 0, "USD", "0", "", "2025-01-01", "2025-04-30"), "FCM_TYP", 1), "FCAMT"));
            Assert.Equal(450m, D(One(rpt.FetchCashierSummary(cc, 1, 7, "2025-03-01", "2025-03-31")), "SALELC"));
            // BRANCHNAME comes back as the "Main" value passed in.
            Assert.Equal("Main", One(rpt.FetchTellerSummary(cc, 1, 7, "2025-03-31", "2025-03-01", "2025-03-31", "Co", "Main", "me", "B1", "Ann"))["BRANCHNAME"]);
            Assert.Equal(2, rpt.FetchTellerSummDetail(cc, 1, 7, "2025-03-31", "2025-03-01", "2025-03-31", "Co", "Main", "me", "B1", "Ann").Rows.Count);
            // With a threshold of 700, only the 800 local amount qualifies. The 450 and 240 rows
            // are below it.
            Assert.Equal(800m, D(One(rpt.FetchFCAmtWiseRpt(cc, 1, "2025-03-01", "2025-04-30", 700)), "FCMD_LCAMT"));
            // With "1" the 800 buy appears. With "2" nothing does, because the only type-2 row's
            // 450 is below the customer's 500 limit.
            Assert.Equal(800m, D(One(rpt.FetchExceedAmt(cc, "1", "2025-03-01", "2025-03-31", 1)), "TOTALLC"));
            Assert.Empty(rpt.FetchExceedAmt(cc, "2", "2025-03-01", "2025-03-31", 1).Rows);
            // The unfixed transaction is the status-0 row, which is the sale (type 2).
            Assert.Equal(2, Convert.ToInt32(One(rpt.FetchCustWiseUnfixTxn(cc, "USD", cust, "2025-03-01", "2025-03-31"))["FCM_TYP"]));
            Assert.Equal(1000m, D(One(rpt.FetchCB14(cc, 1, "2025-03-01", "2025-03-31")), "BUYFC"));
        }

        [Fact]
        public void RemittanceCommissionAndOnlineReports_ShowTheCustomersRowsOfTheirPeriod()
        {
            int cc = Company(), bank = Next(), bbank = Next();
            long pdt = Next();
            // This customer's ID expires in 10 days and the next customer's in 100. A 30-day
            // window keeps only this one.
            int cust = (int)Id("INSERT INTO PBC143REM (REM_CCODE, REM_FULLNAME, REM_TYPE, REM_EXPDATE) VALUES (@p0, 'Rem Customer', 1, CURDATE() + INTERVAL 10 DAY)", cc);
            TestEnv.Sql("INSERT INTO PBC143REM (REM_CCODE, REM_FULLNAME, REM_EXPDATE) VALUES (@p0, 'Later Expiry', CURDATE() + INTERVAL 100 DAY)", cc);
            TestEnv.Sql("INSERT INTO PBC123BM (BM_CCODE, BM_CODE, BM_NME, BM_STATUS) VALUES (@p0, @p1, 'Corr Bank', 1)", cc, bank);
            TestEnv.Sql("INSERT INTO PBC142PDT (PDT_CCODE, PDT_CODE, PDT_NAME, PDT_CURR, PDT_DESTCNTRY, PDT_CORRBNK) VALUES (@p0, @p1, 'LK Account', 'LKR', 'LK', @p2)", cc, pdt, bank);
            int ben = (int)Id("INSERT INTO PBC144BENE (BEN_CCODE, BEN_REM, BEN_FNAME, BEN_DDBBANKC, BEN_DDACCNO) VALUES (@p0, @p1, 'Nimal', @p2, '12345')", cc, cust, bbank);
            // The March remittance is 38050 LKR for 100 local, with charge 5 and purpose FAM.
            long rm = Id("INSERT INTO PBC147RM (RM_CCODE, RM_BR, RM_REM, RM_BENSLNO, RM_DATE, RM_PRODUCT, RM_CURR, RM_FCAMT, RM_LCAMT, RM_CHARGE, RM_POT, RM_STATUS)"
                + " VALUES (@p0, 1, @p1, @p2, '2025-03-10', @p3, 'LKR', 38050, 100, 5, 'FAM', '1')", cc, cust, ben, pdt);
            // The May remittance is 19025 LKR for 50 local with charge 5. It lies outside March
            // but inside the March to May commission range.
            long later = Id("INSERT INTO PBC147RM (RM_CCODE, RM_BR, RM_REM, RM_BENSLNO, RM_DATE, RM_PRODUCT, RM_CURR, RM_FCAMT, RM_LCAMT, RM_CHARGE, RM_POT, RM_STATUS)"
                + " VALUES (@p0, 1, @p1, @p2, '2025-05-10', @p3, 'LKR', 19025, 50, 5, 'EDU', '1')", cc, cust, ben, pdt);
            TestEnv.Sql("INSERT INTO PBC118CRMT (CRMT_CCODE, CRMT_CR, CRMT_BC, CRMT_NOR, CRMT_STATUS) VALUES (@p0, 'LKR', 'GBP', 380.5, 1)", cc);

            Assert.Equal(1, Convert.ToInt32(One(rpt.RemitCustListRpt(cc, "2025-03-01", "2025-03-31", 1, cust.ToString()))["TXNCOUNT"]));
            Assert.Equal("FAM", One(rpt.FetchRemPurpSummary(cc, 1, "LKR", "2025-03-01", "2025-03-31"))["RM_POT"]);
            Assert.Equal(rm, Convert.ToInt64(One(rpt.FetchAccountTransfer(cc, cust, bbank, 1, "2025-03-01", "2025-03-31"))["RM_REF"]));
            // In mode 1 with ISO dates, March holds one charge of 5.
            Assert.Equal(5m, D(One(rpt.COMMISSIONREPORT(cc, bank.ToString(), "2025-03-01", "2025-03-31", 1)), "COMMISSION"));
            // In mode 2 the dates are passed as day/month/year, and March to May covers both
            // charges, 5 + 5 = 10.
            Assert.Equal(10m, D(One(rpt.COMMISSIONREPORT(cc, bank.ToString(), "01/03/2025", "31/05/2025", 2)), "COMMISSION"));
            Assert.Equal("Corr Bank", One(rpt.FillCOMMISIONBANKDETAILS(cc))["BM_NME"]);
            Assert.Equal(1, Convert.ToInt32(One(rpt.FetchCB6(cc, 1, "2025-03-31"))["TXNCOUNT"]));
            // At 380.5, the 38050 LKR is worth exactly 100, so the expected gain/loss against LC
            // 100 is 0.
            Assert.Equal(Math.Round(100m - 38050m / 380.5m, 4), D(One(rpt.FetchCurrRevalTT(cc, 1, 0, rm)), "GAINLOSS"));
            Assert.Equal(later, Convert.ToInt64(One(rpt.FetchCurrRevalTTDet(cc, 1, 0, later))["RM_REF"]));
            // The print set holds the customer, that customer's one beneficiary, and both
            // remittances.
            DataSet print = rpt.GETCUSTOMERPRINT(cc, cust);
            Assert.Equal("Rem Customer", One(print.Tables[0])["REM_FULLNAME"]);
            Assert.Single(print.Tables[1].Rows);
            Assert.Equal(2, print.Tables[2].Rows.Count);

            // This seeds points from two remittances, one in March and one in May, plus a 20-point
            // birthday entry in March.
            TestEnv.Sql("INSERT INTO PBC485LPCUST (LPC_CCODE, LPC_REMCODE, LPC_SRC, LPC_TXNREF, LPC_COLLPTS, LPC_DATE) VALUES"
                + " (@p0, @p1, 'Remittance', @p2, 5, '2025-03-10'), (@p0, @p1, 'Remittance', @p3, 5, '2025-05-10'), (@p0, @p1, 'DOB', NULL, 20, '2025-03-15')", cc, cust, rm, later);
            // Only the March remittance's points fall in the period.
            Assert.Equal(rm, Convert.ToInt64(One(rpt.LOYALTYPOINTREPORT(cc, bank.ToString(), "2025-03-01", "2025-03-31"))["LPC_TXNREF"]));
            // The customer's March rows are the March remittance points and the birthday points.
            Assert.Equal(2, rpt.ONLINELOYALTYPOINTREPORT(cc, "2025-03-01", "2025-03-31", cust.ToString()).Rows.Count);
            Assert.Equal(20m, D(One(rpt.ONLINEBIRTHADYPOINTREPORT(cc, "2025-03-01", "2025-03-31")), "LPC_COLLPTS"));
            Assert.Equal(cust, Convert.ToInt32(One(rpt.ONLINEIDEXPIRYREPORT(cc, 30))["REM_CODE"]));
            // Of the three failures, only one is type 1 at branch B1.
            TestEnv.Sql("INSERT INTO PBC106LOGFAIL (LF_CCODE, LF_TYPE, LF_USER, LF_BRANCH, LF_DATE) VALUES"
                + " (@p0, 1, 'clerk', 'B1', '2025-03-10'), (@p0, 2, 'online', 'B1', '2025-03-10'), (@p0, 1, 'clerk', 'B2', '2025-03-10')", cc);
            Assert.Equal("clerk", One(rpt.LOGINFAILEDREPORT(cc, 1, "2025-03-01", "2025-03-31", "B1"))["LF_USER"]);
        }

        [Fact]
        public void VoucherPrints_ShowTheVoucherOfTheirReference()
        {
            int cc = Company();
            long ir = Id("INSERT INTO PBC164IR (IR_CCODE, IR_RFNAME, IR_BFNAME) VALUES (@p0, 'Sender', 'Receiver')", cc);
            long irst = Id("INSERT INTO PBC166IRST (IRST_CCODE, IRST_IRREF, IRST_AMT) VALUES (@p0, @p1, 75)", cc, ir);
            // The settlement row reaches the inward remittance through IRST_IRREF and shows its
            // beneficiary name.
            Assert.Equal("Receiver", One(rpt.FetchVouIRSett(irst, cc))["IR_BFNAME"]);
            int cust = (int)Id("INSERT INTO PBC143REM (REM_CCODE, REM_FULLNAME) VALUES (@p0, 'Wps Worker')", cc);
            long xpr = Id("INSERT INTO PBC270XPR (XPR_CCODE, XPR_TYPE, XPR_CUST, XPR_PAYTO, XPR_AMT) VALUES (@p0, 1, @p1, 'Payee', 40)", cc, cust);
            Assert.Equal("Payee", One(rpt.FetchVouExpPay(xpr, cc))["XPR_PAYTO"]);
            // With 0 as the last argument, the WPS voucher has no customer-name column.
            // FetchVouWPSPay2 with 1 includes it.
            Assert.False(rpt.FetchVouWPSPay(xpr, cc, 0).Columns.Contains("REM_FULLNAME"));
            Assert.Equal("Wps Worker", One(rpt.FetchVouWPSPay2(xpr, cc, 1))["REM_FULLNAME"]);
            long top = Next();
            TestEnv.Sql("INSERT INTO PBC274APITREFUND (APIT_CCODE, APIT_TXNREF, APIT_CUST, APIT_AMT) VALUES (@p0, @p1, @p2, 12)", cc, top, cust);
            Assert.Equal(12m, D(One(rpt.FetchVouTopUpRefund(top, cc)), "APIT_AMT"));
            long ccpay = Id("INSERT INTO PBC322CCPAY (CCPAY_CCODE, CCPAY_CUST, CCPAY_AMT) VALUES (@p0, @p1, 33)", cc, cust);
            Assert.Equal(33m, D(One(rpt.FetchVouCCPayRefund(ccpay, cc)), "CCPAY_AMT"));
            long ibt = Id("INSERT INTO PBC167IBT (IBT_CCODE, IBT_DATE, IBT_RFNAME, IBT_BFNAME, IBT_AGNAME, IBT_RWR, IBT_CURR, IBT_AMT) VALUES"
                + " (@p0, '2025-03-10', 'Kamal', 'Sunil', 'Agent One', 'AG-1', 'USD', 100)", cc);
            long ibst = Id("INSERT INTO PBC169IBST (IBST_CCODE, IBST_IBTTREF, IBST_AMT) VALUES (@p0, @p1, 100)", cc, ibt);
            Assert.Equal("Sunil", One(rpt.FetchVouSettIBTT(ibst, ibt, cc))["IBT_BFNAME"]);
            // "Kam" matches the sender Kamal together with agent AG-1 and the March dates.
            Assert.Equal(ibt, Convert.ToInt64(One(rpt.FetchVouIBTTQuery(cc, 0, "Kam", "", "AG-1", "", "USD", "2025-03-01", "2025-03-31"))["IBT_REF"]));
            // The same sender with April dates returns nothing.
            Assert.Empty(rpt.FetchVouIBTTQuery(cc, 0, "Kam", "", "", "", "USD", "2025-04-01", "2025-04-30").Rows);
            long deal = Next();
            TestEnv.Sql("INSERT INTO PBC175TTDL (TTDL_CCODE, TTDL_REF, TTDL_DLCUR, TTDL_DLAMT) VALUES (@p0, @p1, 'USD', 5000)", cc, deal);
            Assert.Equal(5000m, D(One(rpt.FetchVouTTDeal(deal, cc)), "TTDL_DLAMT"));
            long pacc = Next();
            TestEnv.Sql("INSERT INTO PBC241PACC (PACC_CCODE, PACC_REF, PACC_HNAME, PACC_AMT) VALUES (@p0, @p1, 'Holder', 60)", cc, pacc);
            Assert.Equal("Holder", One(rpt.FetchVouPOSTxn(pacc, cc))["PACC_HNAME"]);
            long jv = Id("INSERT INTO PBC181JVM (JVM_CCODE, JVM_DATE, JVM_STATUS, JVM_REMARKS) VALUES (@p0, '2025-03-10', 2, 'Accrual')", cc);
            // The journal voucher has two lines, one with a zero debit, and both are printed.
            TestEnv.Sql("INSERT INTO PBC182JVD (JVD_CCODE, JVD_REF, JVD_SNO, JVD_ACC, JVD_DRAMT) VALUES (@p0, @p1, 1, 100001, 10), (@p0, @p1, 2, 100002, 0)", cc, jv);
            Assert.Equal(2, rpt.FetchVouJV(jv, cc).Rows.Count);
            long cw = Id("INSERT INTO PBC184CW (CW_CCODE, CW_CURR, CW_AMT, CW_CHQNO) VALUES (@p0, 'GBP', 250, 77)", cc);
            Assert.Equal(250m, D(One(rpt.FetchVouCashWithdraw(cw, cc)), "CW_AMT"));
            // The same reference under another company returns no rows.
            Assert.Empty(rpt.FetchVouCashWithdraw(cw, cc + 1).Rows);
            Assert.Empty(rpt.FetchVouExpPay(xpr + 1000000, cc).Rows);
        }

        [Fact]
        public void VoucherPrintsThroughTheAccountsAndTransactionProcedures_ShowTheirVoucher()
        {
            int cc = Company();
            long cd = Id("INSERT INTO PBC183CD (CD_CCODE, CD_CURR, CD_AMT, CD_STATUS) VALUES (@p0, 'USD', 600, 1)", cc);
            Assert.Equal(600m, D(One(rpt.FetchVouCashDep(cd, cc)), "CD_AMT"));
            long pv = Id("INSERT INTO PBC185PVM (PVM_CCODE, PVM_TYP, PVM_CURR, PVM_AMT) VALUES (@p0, 'C', 'USD', 70)", cc);
            Assert.Equal(70m, D(One(rpt.FetchVouPV(pv, cc)), "PVM_AMT"));
            long rm = Id("INSERT INTO PBC147RM (RM_CCODE, RM_REM, RM_CURR, RM_FCAMT, RM_STATUS) VALUES (@p0, 0, 'LKR', 9000, '4')", cc);
            // The refund points at the remittance through TRF_TTREF, and the voucher shows that
            // remittance's FC amount.
            long trf = Id("INSERT INTO PBC162TRF (TRF_CCODE, TRF_TTREF, TRF_RFNET, TRF_STATUS) VALUES (@p0, @p1, 25, 1)", cc, rm);
            Assert.Equal(9000m, D(One(rpt.FetchVouTTRefund(trf, cc)), "RM_FCAMT"));
            long tsp = Id("INSERT INTO PBC161TSP (TSP_CCODE, TSP_TTREF, TSP_SPCHARGS, TSP_STATUS) VALUES (@p0, @p1, 3, 1)", cc, rm);
            Assert.Equal(3m, D(One(rpt.FetchVouStopPay(tsp, cc)), "TSP_SPCHARGS"));
            // The stop-payment reference under another company returns no rows.
            Assert.Empty(rpt.FetchVouStopPay(tsp, cc + 1).Rows);
            long ibt = Id("INSERT INTO PBC167IBT (IBT_CCODE, IBT_RFNAME, IBT_CURR, IBT_AMT, IBT_STATUS) VALUES (@p0, 'Kamal', 'USD', 100, 1)", cc);
            Assert.Equal("Kamal", One(rpt.FetchVouSaleIBTT(ibt, cc))["IBT_RFNAME"]);
        }
    }
}
