using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using Xunit;

namespace TALTAREL.Tests
{
    /// <summary>Back-office jobs of AMLCls (anti-money-laundering) and Cashier.</summary>
    public class BackOfficeAmlCashierTests
    {
        static int counter = Environment.TickCount & 0xFFFFF;
        static int Next() { return Interlocked.Increment(ref counter); }
        /// <summary>A company code of its own, for the lists that are approved or deleted per company.</summary>
        static int Company() { return 2000000 + Next(); }

        static DataTable Table(string[] columns, params object[][] rows)
        {
            DataTable dt = new DataTable("dt");
            foreach (string c in columns) dt.Columns.Add(c);
            foreach (object[] r in rows) dt.Rows.Add(r);
            return dt;
        }


        static DataRow One(DataTable t)
        {
            Assert.Single(t.Rows);
            return t.Rows[0];
        }

        static DataRow[] Rows(DataTable t, string col, object value)
        {
            return t.Rows.Cast<DataRow>().Where(r => Convert.ToString(r[col]) == Convert.ToString(value)).ToArray();
        }

        // ---- AMLCls ----

        [Fact]
        public void SuspectSourceAndEntry_SaveSearchUpdateApprove()
        {
            AMLCls aml = new AMLCls();
            string src = "Sanctions " + Next(), name = "John Suspect " + Next();
            int srno = aml.SuspectSrcProcess(100, src, 1, 1, 7, 0, "Insert");
            Assert.True(srno > 0);
            Assert.Equal(src, aml.SelectSuspectSrc(100, srno).Rows[0]["SUSSRC_NME"]);
            Assert.Single(aml.SelectSuspectSrcAll(100, 0, src, 0, 0).Rows);
            Assert.Contains(aml.SelectSuspectDBTypeDLL(100).Rows.Cast<DataRow>(), r => (string)r["SUSTYP_NME"] == "Name");

            int slno = aml.SuspectDBProcess(100, srno, 1, name, 1, 0, 7, 0, "Insert");
            Assert.True(slno > 0);
            DataTable found = aml.SelectSuspectDBAll(100, 0, name, 1, 0, 0);
            Assert.Equal(src, One(found)["SUSSRC_NME"]);
            Assert.Equal(slno, aml.SuspectDBProcess(100, srno, 1, name + " Jr", 1, 0, 7, slno, "Update"));
            Assert.Equal(slno, aml.SuspectDBProcess(100, srno, 1, null, 0, 0, 8, slno, "Approve"));
            DataRow row = aml.SelectSuspectDB(100, slno).Rows[0];
            Assert.Equal(name + " Jr", row["SUS_VALUE"]);
            Assert.Equal(2, row["SUS_STATE"]);

            Assert.Equal(srno, aml.SuspectSrcProcess(100, src, 1, 0, 8, srno, "Approve"));
            Assert.Contains(aml.FillSanList(100).Rows.Cast<DataRow>(), r => (string)r["SUSSRC_NME"] == src);
        }

        [Fact]
        public void SuspectRules_DuplicateGivesZero_UnknownOperationGivesMinusOne()
        {
            AMLCls aml = new AMLCls();
            string src = "List " + Next(), name = "Jane Doe " + Next();
            int srno = aml.SuspectSrcProcess(100, src, 1, 1, 7, 0, "Insert");
            Assert.Equal(0, aml.SuspectSrcProcess(100, src, 1, 1, 7, 0, "Insert"));
            Assert.True(aml.SuspectDBProcess(100, srno, 1, name, 1, 0, 7, 0, "Insert") > 0);
            Assert.Equal(0, aml.SuspectDBProcess(100, srno, 1, name, 1, 0, 7, 0, "Insert"));
            Assert.Equal(0, aml.SuspectDBProcess(100, srno, 1, name, 1, 0, 7, 999999, "Delete"));
            Assert.Equal(-1, aml.SuspectDBProcess(100, srno, 1, name, 1, 0, 7, 0, "Bogus"));
        }

        [Fact]
        public void SuspectControl_SaveFetchDuplicateDelete()
        {
            AMLCls aml = new AMLCls();
            int cc = Company();
            int srno = aml.SuspectSrcProcess(cc, "Source", 1, 1, 7, 0, "Insert");
            Assert.Single(aml.SelectSuspectCtrlDLL(cc).Rows);
            int ctl = aml.SuspectCtrlProcess(cc, srno, 1, 2, 0, 1, "Hold on a name hit", 1, 1, 7, 0, "Insert");
            Assert.True(ctl > 0);
            Assert.Equal(0, aml.SuspectCtrlProcess(cc, srno, 1, 2, 0, 1, "again", 1, 1, 7, 0, "Insert"));
            Assert.Equal("Hold on a name hit", aml.SelectSuspectCtrl(cc, ctl).Rows[0]["SUSCTL_DESC"]);
            Assert.Equal(1L, Convert.ToInt64(aml.DelSuspectCtrl(cc, ctl).Rows[0]["DELETED"]));
            Assert.Empty(aml.SelectSuspectCtrl(cc, ctl).Rows);
        }

        [Fact]
        public void AmlRule_SaveWithTableParametersSearchFetchApprove()
        {
            AMLCls aml = new AMLCls();
            string name = "Rule " + Next();
            DataTable countries = Table(new[] { "COU", "FLAG" }, new object[] { "GB", "1" }, new object[] { "PH", "0" });
            DataTable currencies = Table(new[] { "CURR" }, new object[] { "USD" });
            int no = aml.AmlRuleProcess(100, 0, name, "Many sends", 1, 3, 0, 0, 5, 1500.25m, "Too many", "Hold", 7, 1, 1,
                countries, currencies, "Insert", 1);
            Assert.True(no > 0);
            Assert.Equal(0, aml.AmlRuleProcess(100, 0, name, "x", 1, 3, 0, 0, 5, 1m, "", "", 7, 1, 1, countries, currencies, "Insert", 1));
            Assert.Single(aml.RuleRetrivePopup(100, 0, name, 1, 0, 0).Rows);
            DataSet rule = aml.GetAmlByRefNo(100, no);
            Assert.Equal(1500.25m, rule.Tables[0].Rows[0]["AMLRD_MAXTRANAMT"]);
            Assert.Equal(new[] { "GB", "PH" }, rule.Tables[1].Rows.Cast<DataRow>().Select(r => (string)r["AMLRLD_COL1"]));
            Assert.Equal("USD", rule.Tables[2].Rows[0]["AMLRLD_COL1"]);
            Assert.Equal(no, aml.AmlRuleProcess(100, no, name, null, 0, 0, 0, 0, 0, 0m, null, null, 8, 0, 0, null, null, "Approve", 1));
            Assert.Equal(2, aml.GetAmlByRefNo(100, no).Tables[0].Rows[0]["AMLRD_STATE"]);
            DataSet defaults = aml.GetDefaultAmlVal(100);
            Assert.True(Convert.ToInt32(defaults.Tables[0].Rows[0]["AMLRD_NO"]) > no);
            Assert.NotEmpty(Rows(defaults.Tables[1], "COU_CODE", "GB"));
        }

        [Fact]
        public void ScreeningResults_ListWordsDetailsAndClear()
        {
            AMLCls aml = new AMLCls();
            int cc = Company();
            long cust = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC143REM (REM_CCODE, REM_FULLNAME) VALUES (@p0, 'Ali Test'); SELECT LAST_INSERT_ID();", cc));
            long txn = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC147RM (RM_CCODE, RM_REM, RM_CURR, RM_FCAMT) VALUES (@p0, @p1, 'LKR', 5000); SELECT LAST_INSERT_ID();", cc, cust));
            long sus = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC354SUSRD (SUSRD_CCODE, SUSRD_SOURCE, SUSRD_CHKLOC, SUSRD_REF, SUSRD_NAME) VALUES (@p0, 3, 1, @p1, 'Ali Test'); SELECT LAST_INSERT_ID();", cc, txn));
            TestEnv.Sql("INSERT INTO PBC354SUSRDW (SUSRDW_SLNO, SUSRDW_NO, SUSRDW_TYPE, SUSRDW_WORD) VALUES (@p0, 1, 1, 'ALI'), (@p0, 2, 2, 'TEST')", sus);
            long viol = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC353AMLRM (AMLRM_CCODE, AMLRM_SOURCE, AMLRM_CHKLOC, AMLRM_REF, AMLRM_REM, AMLRM_VIOLMSG) VALUES (@p0, 3, 1, @p1, @p2, 'Over limit'); SELECT LAST_INSERT_ID();", cc, txn, cust));

            Assert.Equal(2L, Convert.ToInt64(One(aml.GetSusResultMng(cc, 3, 1).Tables[0])["MATCHES"]));
            Assert.Equal("TEST", One(aml.GetSusResultWord(cc, sus, 1, 2).Tables[1])["SUSRDW_WORD"]);
            Assert.Single(aml.GetAmlResultMng(cc, 3, 1).Tables[0].Rows);
            DataSet det = aml.GetAmlDetails(cc, viol);
            Assert.Equal("Ali Test", det.Tables[0].Rows[0]["REM_FULLNAME"]);
            Assert.Equal(txn, Convert.ToInt64(One(det.Tables[1])["RM_REF"]));
            Assert.Single(aml.GetSusChkClr(cc, 1, txn, 0).Tables[0].Rows);

            DataTable items = Table(new[] { "SLNO", "TYP", "REMARKS", "USERID" }, new object[] { sus, 1, "False match", 7 }, new object[] { viol, 2, "Known customer", 7 });
            Assert.True(aml.GetSusChkOpr(cc, items, "Clear") > 0);
            Assert.Empty(aml.GetSusResultMng(cc, 3, 1).Tables[0].Rows);
            Assert.Empty(aml.GetAmlResultMng(cc, 3, 1).Tables[0].Rows);
            Assert.Single(aml.GetSusChkClr(cc, 2, 0, viol).Tables[1].Rows);
            Assert.Equal(0, aml.GetSusChkOpr(cc, items, "Clear"));        // nothing pending any more
            Assert.Equal(-1, aml.GetSusChkOpr(cc, items, "Bogus"));
        }

        [Fact]
        public void BlacklistedCountries_MakerChecker()
        {
            AMLCls aml = new AMLCls();
            int cc = Company();
            Assert.True(aml.InsUpSusp(cc, "GB", 3, 1, 1, 1, "High risk", 1, 7, "Insert") > 0);
            Assert.Equal(0, aml.InsUpSusp(cc, "GB", 3, 1, 1, 1, "again", 1, 7, "Insert"));
            Assert.True(aml.InsUpSusp(cc, "PH", 2, 1, 0, 0, "", 1, 7, "Insert") > 0);
            Assert.Equal(2, aml.GetSusp(cc).Tables[0].Rows.Count);
            Assert.Empty(aml.FILLBLCOU(cc).Rows);
            Assert.Equal(1, aml.ApproveSusp(cc, 8, 1, "Approve"));
            Assert.Equal(2, aml.FILLBLCOU(cc).Rows.Count);
            aml.InsUpSusp(cc, "PH", 1, 1, 0, 0, "lower", 1, 7, "Update");
            Assert.Equal(1, aml.RejectSusp(cc, 8, 1, "Reject"));
            Assert.Equal(3, Rows(aml.GetSusp(cc).Tables[0], "BLCOU_CODE", "PH")[0]["BLCOU_STATE"]);
            Assert.Equal(1, aml.DeleteSusp(cc, 8, 1, "Delete"));
            Assert.Equal("GB", One(aml.GetSusp(cc).Tables[0])["BLCOU_CODE"]);
        }

        [Fact]
        public void BlockedWords_DuplicateCheckAndMakerChecker()
        {
            AMLCls aml = new AMLCls();
            int cc = Company();
            int slno = aml.InsUpBlk(cc, "0", "OSAMA", 1, 1, 0, "", 1, 7, "Insert");
            Assert.True(slno > 0);
            Assert.Single(aml.CheckBlkDup(cc, "OSAMA", "0", "Insert").Tables[0].Rows);
            Assert.Empty(aml.CheckBlkDup(cc, "OSAMA", slno.ToString(), "Update").Tables[0].Rows);
            Assert.Equal(0, aml.InsUpBlk(cc, "0", "OSAMA", 1, 1, 0, "", 1, 7, "Insert"));
            Assert.Equal(1, aml.ApproveBlk(cc, 8, 1, "Approve"));
            Assert.Equal(2, aml.GetBlk(cc).Tables[0].Rows[0]["BLK_STATE"]);
            Assert.Equal(slno, aml.InsUpBlk(cc, slno.ToString(), "OSAMA B", 1, 1, 1, "", 1, 7, "Update"));
            Assert.Equal(1, aml.RejectBlk(cc, 8, 1, "Reject"));
            Assert.Equal(1, aml.DeleteBlk(cc, 8, 1, "Delete"));
            Assert.Empty(aml.GetBlk(cc).Tables[0].Rows);
        }

        [Fact]
        public void CheckList_SaveFetchApproveDelete()
        {
            AMLCls aml = new AMLCls();
            int cc = Company();
            int refNo = aml.InsUpChkLst(cc, 1, "CHK", "2026", "1", 1, 0, 1, 2, 0, "GB", "LK", 1, "LK", "LKR", 1, "REM_FULLNAME", "BEN_NAME", "", 7, "Insert");
            Assert.True(refNo > 0);
            Assert.Equal("LKR", aml.GetChkLst(cc, refNo).Tables[0].Rows[0]["CHK_CURR"]);
            Assert.Equal(1, aml.InsUpChkLst(cc, 1, "CHK", "2026", "1", 1, refNo, 1, 2, 0, "GB", "PH", 1, "PH", "PHP", 1, "REM_FULLNAME", "", "", 7, "Update"));
            Assert.Single(aml.GetChkLstPopUp(cc, 0, 2, 1, 0).Tables[0].Rows);
            Assert.Equal(1, aml.ApproveChkLst(cc, refNo, 8, 1, "Approve"));
            DataRow row = aml.GetChkLst(cc, refNo).Tables[0].Rows[0];
            Assert.Equal(2, row["CHK_STATE"]);
            Assert.Equal("PHP", row["CHK_CURR"]);
            Assert.Equal(1, aml.RejectChkLst(cc, refNo, 8, 1, "Reject"));
            Assert.Equal(1, aml.DeleteChkLst(cc, refNo, 8, 1, "Delete"));
            Assert.Empty(aml.GetChkLst(cc, refNo).Tables[0].Rows);
        }

        [Fact]
        public void ScreeningRiskConfig_OnePerCompany_ApprovedWeightsFillRiskList()
        {
            AMLCls aml = new AMLCls();
            int cc = Company();
            Assert.Equal(1, aml.InsUpSCR(cc, 1, 1, "word", 1, "10", "70", 1, 2, 3, 4, 5, 6, 7, 8, 9, "R", "B", "T", "", 1, 7, "Insert"));
            Assert.Equal(0, aml.InsUpSCR(cc, 1, 1, "word", 1, "10", "70", 1, 2, 3, 4, 5, 6, 7, 8, 9, "R", "B", "T", "", 1, 7, "Insert"));
            Assert.Equal(2, aml.InsUpSCR(cc, 1, 1, "word", 1, "15", "80", 1, 2, 3, 4, 5, 6, 7, 8, 9, "R", "B", "T", "", 1, 7, "Update"));
            Assert.Equal(1, aml.ApproveSCR(cc, 8, 1, "Approve"));
            Assert.Equal("80", aml.GetSCR(cc).Tables[0].Rows[0]["SCR_HRISK"]);
            Assert.Equal(6, Rows(aml.FILLRISKWGH(cc), "RISK_NAME", "High")[0]["BEN_WEIGHT"]);
            Assert.Equal(1, aml.RejectSCR(cc, 8, 1, "Reject"));   // nothing entered: no change
            Assert.Equal(2, aml.GetSCR(cc).Tables[0].Rows[0]["SCR_STATE"]);
            Assert.Equal(1, aml.DeleteSCR(cc, 8, 1, "Delete"));
            Assert.Empty(aml.GetSCR(cc).Tables[0].Rows);
        }

        [Fact]
        public void CheckFields_SaveFromTheFieldList()
        {
            AMLCls aml = new AMLCls();
            int cc = Company();
            string fields = string.Join(",", aml.FillChkFld(cc).Rows.Cast<DataRow>().Take(2).Select(r => (string)r["FLD_CODE"]));
            Assert.Equal(1, aml.SuspChkFld(cc, fields, "", 1, 7, "Insert"));
            Assert.Equal(2, aml.SuspChkFld(cc, fields + ",BEN_NAME", "", 1, 7, "Update"));
            Assert.Equal(fields + ",BEN_NAME", aml.SuspChkFldFetch(cc).Tables[0].Rows[0]["FLD_LIST1"]);
        }

        [Fact]
        public void LookUps_FillFromStoredRows()
        {
            AMLCls aml = new AMLCls();
            Assert.NotEmpty(Rows(aml.FillCustNat(100), "COU_CODE", "GB"));
            Assert.NotEmpty(Rows(aml.FillBenNat(100), "COU_CODE", "LK"));
            Assert.NotEmpty(Rows(aml.FillDestCou(100), "COU_CODE", "PH"));
            Assert.NotEmpty(Rows(aml.FillCurrency(100), "CM_CODE", "GBP"));
            Assert.NotEmpty(Rows(aml.FillService(100), "PDT_CODE", 1));
            int cc = Company();
            TestEnv.Sql("INSERT INTO PBC123BM (BM_CCODE, BM_CODE, BM_NME) VALUES (@p0, 1, 'Gulf Bank')", cc);
            Assert.Equal("Gulf Bank", One(aml.FillCorrBank(cc))["BM_NME"]);
        }

        // ---- Cashier ----

        static DataTable Denominations(params object[][] rows) { return Table(new[] { "DENO", "QTY" }, rows); }
        static DataTable Amounts(params object[][] rows) { return Table(new[] { "CURR", "QTY" }, rows); }

        /// <summary>A cashier (user) of company cc holding 4000 LKR, entered on the balance-entry screen.</summary>
        static int CashierWithFloat(int cc)
        {
            int emp = 900000 + Next();
            TestEnv.Sql("INSERT INTO PBC106UM (UM_CCODE, UM_EMP, UM_NAME, UM_CASHSTAT) VALUES (@p0, @p1, @p2, '1')", cc, emp, "cashier" + emp);
            Assert.True(new Cashier().BalanceEntryUpdate(1, emp, 1, "LKR", Denominations(new object[] { 1000, 3 }, new object[] { 500, 2 }), 2, cc) > 0);
            return emp;
        }

        [Fact]
        public void BalanceEntry_TellerPosition()
        {
            Cashier cash = new Cashier();
            int emp = CashierWithFloat(100);
            DataTable entry = cash.GETCashierBalEntryOperations(100, 1, emp, 1, "LKR", 1);
            Assert.Equal(2, entry.Rows.Count);
            Assert.Equal(4000m, entry.Rows[0]["FCLC_AMT"]);
            DataRow pos = One(cash.TLRPOSITIONretrive(100, 1, emp, "GBP"));
            Assert.Equal(4000m, pos["BALANCE"]);
            Assert.Equal(10.5125m, pos["BCAMOUNT"]);              // at the teller rate 380.50 LKR a GBP
            Assert.Equal(4000m, One(new TALTAREL.Commonclasses.ReportCls().FetchVouUMBAL(100, emp, "GBP", 1, "2026-12-31"))["BALANCE"]);
            Assert.Equal(4000m, cash.GetBalQtyBulk(100, 1, emp, "LKR", 1));
            Assert.True(cash.BalanceEntryUpdate(1, emp, 1, "LKR", Denominations(new object[] { 100, 5 }), 2, 100) > 0);
            Assert.Equal(500m, cash.GetBalQtyBulk(100, 1, emp, "LKR", 1));
            Assert.Null(cash.GETCashierBalEntryOperations(100, 1, emp, 1, "LKR", 9));   // unknown operation: procedure error
        }

        [Fact]
        public void BulkTransfer_SaveApproveReceive_RefusesMoreThanHeld()
        {
            Cashier cash = new Cashier();
            int cc = Company(), from = CashierWithFloat(cc), to = CashierWithFloat(cc);
            Assert.NotEmpty(Rows(cash.GETTOCASHIER(cc, 1, from), "UM_EMP", to));
            Assert.Empty(Rows(cash.GETTOCASHIER(cc, 1, from), "UM_EMP", from));
            Assert.Equal(4000m, One(cash.BulkTranFetchGrid(cc, 1, from))["BALANCE"]);

            Assert.Equal(0, cash.BulkTransferProces(cc, 1, 7, 0, from, to, "float", 1, "Insert", Amounts(new object[] { "LKR", 5000 })));
            Assert.Equal(0, cash.BulkTransferProces(cc, 1, 7, 0, from, from, "float", 1, "Insert", Amounts(new object[] { "LKR", 100 })));
            Assert.Equal(-1, cash.BulkTransferProces(cc, 1, 7, 0, from, to, "float", 1, "Bogus", Amounts(new object[] { "LKR", 100 })));
            long refNo = cash.BulkTransferProces(cc, 1, 7, 0, from, to, "float", 1, "Insert", Amounts(new object[] { "LKR", 1500 }));
            Assert.True(refNo > 0);
            Assert.Equal(1500m, cash.BulkTranFetchRetrive(cc, refNo).Tables[1].Rows[0]["BLTRD_QTY"]);
            Assert.Single(cash.BulkTranFetchRetrivePopup(cc, 0, from, to, DateTime.Today, DateTime.Today).Rows);

            Assert.Equal(1, cash.ApproveBLTRM(cc, refNo, 2, 8));
            Assert.Equal(0, cash.ApproveBLTRM(cc, refNo, 2, 8));                  // already approved
            Assert.Equal(2500m, cash.GetBalQtyBulk(cc, 1, from, "LKR", 1));
            Assert.Equal(refNo, Convert.ToInt64(One(cash.FetchBulkToTillRef(cc, from, to))["BLTRM_REF"]));
            Assert.Single(cash.RefNoDetails(cc, "", to, refNo, from, to, 1).Rows);
            Assert.True(cash.BulkReceiptApprove(cc, "counted", to, refNo, from, to, 2) > 0);
            Assert.Equal(0, cash.BulkReceiptApprove(cc, "again", to, refNo, from, to, 2));
            Assert.Equal(5500m, cash.GetBalQtyBulk(cc, 1, to, "LKR", 1));
            Assert.Empty(cash.FetchBulkToTillRef(cc, from, to).Rows);
        }

        [Fact]
        public void TillTransfer_SaveApproveReceivePartly()
        {
            Cashier cash = new Cashier();
            int cc = Company(), from = CashierWithFloat(cc), to = CashierWithFloat(cc);
            long refNo = cash.TillierTransferProces(cc, 1, 7, 0, from, to, "till", "", 1, "Insert", Amounts(new object[] { "LKR", 1000 }));
            Assert.True(refNo > 0);
            Assert.Equal(to, Convert.ToInt32(cash.TellierTransferRetrive(cc, refNo).Tables[0].Rows[0]["TLTRM_TO"]));
            Assert.Single(cash.TellierTransferRetrivePopup(cc, refNo, 0, 0, DateTime.Today, DateTime.Today).Rows);
            Assert.True(cash.TellierTransferApprove(cc, refNo, 2, 8) > 0);
            Assert.Single(cash.GerToCashierRef(cc, to).Rows);
            Assert.Single(cash.GetBulckREcDetails(cc, "", to, refNo, from, to, 1).Rows);
            Assert.Equal(0, cash.TillTransferOperation(cc, "", to, refNo, from, to, 1, 1200m, 2));   // more than was sent
            Assert.Equal(1, cash.TillTransferOperation(cc, "", to, refNo, from, to, 1, 900m, 2));
            Assert.True(cash.TillTransferOperation(cc, "short by 100", to, refNo, from, to, 0, 0m, 3) > 0);
            Assert.Equal(4900m, cash.GetBalQtyBulk(cc, 1, to, "LKR", 1));
            Assert.Equal(3100m, cash.GetBalQtyBulk(cc, 1, from, "LKR", 1));    // the 100 not received went back
            Assert.Empty(cash.GerToCashierRef(cc, to).Rows);
        }

        [Fact]
        public void CustomerPayment_PaysUpToTheBalance()
        {
            Cashier cash = new Cashier();
            int cc = Company();
            long cust = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC143REM (REM_CCODE, REM_FULLNAME) VALUES (@p0, 'Mary Payee'); SELECT LAST_INSERT_ID();", cc));
            long rm = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC147RM (RM_CCODE, RM_REM, RM_CURR, RM_LCAMT) VALUES (@p0, @p1, 'LKR', 200); SELECT LAST_INSERT_ID();", cc, cust));
            DataRow details = One(cash.GETREFNODETAILS(cc, rm, 1));
            Assert.Equal("Mary Payee", details["CUSNAME"]);
            Assert.Equal(0, cash.CPCHECKTRANEXIST(cc, rm));
            Assert.Equal(1, cash.CPApproveProces(cc, 1, 1, rm, "Mary Payee", 200m, 150m, 50m, "", 1, 7, 1));
            Assert.Equal(0, cash.CPApproveProces(cc, 1, 1, rm, "Mary Payee", 200m, 100m, -50m, "", 1, 7, 1));   // more than the rest
            Assert.Equal(1, cash.CPCHECKTRANEXIST(cc, rm));
            Assert.Equal(50m, One(cash.GETREFNODETAILS(cc, rm, 1))["BALANCE"]);
            Assert.Empty(cash.CPGetbalanceDetails(cc, 1, 7).Rows);                                   // not approved yet
            Assert.Equal(3, cash.CPApproveProces(cc, 1, 1, rm, "", 0m, 0m, 0m, "", 2, 8, 2));   // the payment and its two ledger lines
            Assert.Equal(-150m, One(cash.CPGetbalanceDetails(cc, 1, 7))["FCBALANCE"]);            // paid out of cashier 7's till
        }

        [Fact]
        public void CustomerReceipts_SingleAndBulk_OneReceiptPerRemittance()
        {
            Cashier cash = new Cashier();
            int cc = Company();
            long cust = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC143REM (REM_CCODE, REM_FULLNAME) VALUES (@p0, 'Sam Sender'); SELECT LAST_INSERT_ID();", cc));
            long[] rm = new long[3];
            for (int i = 0; i < 3; i++)
                rm[i] = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC147RM (RM_CCODE, RM_REM, RM_CURR, RM_LCAMT, RM_CHARGE) VALUES (@p0, @p1, 'LKR', 100, 5); SELECT LAST_INSERT_ID();", cc, cust));
            Assert.Equal(3, cash.BulckTTRetrive(cc, (int)cust, 1, 1).Rows.Count);

            DataTable items = Table(new[] { "MODE", "AMT" }, new object[] { "CASH", "105" });
            long single = cash.CRApproveProces(cc, 1, 7, rm[0], 1, 105m, 0m, 0m, 0m, 105m, "CASH", "", 1, "Insert", items, "Sam Sender");
            Assert.True(single > 0);
            Assert.Equal(0, cash.CRApproveProces(cc, 1, 7, rm[0], 1, 105m, 0m, 0m, 0m, 105m, "CASH", "", 1, "Insert", items, "Sam Sender"));
            Assert.Equal(2, cash.BulckTTRetrive(cc, (int)cust, 1, 1).Rows.Count);

            DataTable receipts = Table(new[] { "RM_REF", "AMT" }, new object[] { rm[1], "105" }, new object[] { rm[2], "105" });
            DataTable cheques = Table(new[] { "CHQNO", "BANK", "AMT" }, new object[] { "000123", "1", "110" });
            long bulk = cash.BTTRecApproveProces(cc, 1, "CHEQUE", 210m, "", 0m, 100m, 110m, 0m, 7, "Sam Sender", "Insert", receipts, cheques);
            Assert.True(bulk > single);
            Assert.Empty(cash.BulckTTRetrive(cc, (int)cust, 1, 1).Rows);
            Assert.Equal(0, cash.BTTRecApproveProces(cc, 1, "CHEQUE", 210m, "", 0m, 100m, 110m, 0m, 7, "Sam Sender", "Insert", receipts, cheques));
            Assert.Equal(-1, cash.BTTRecApproveProces(cc, 1, "CHEQUE", 210m, "", 0m, 100m, 110m, 0m, 7, "Sam Sender", "Bogus", receipts, cheques));
        }

        [Fact]
        public void CurrencyByType_ListsTheCurrenciesOfThatType()
        {
            int cc = Company();
            TestEnv.Sql("INSERT INTO PBC117CM (CM_CCODE, CM_CODE, CM_NAME, CM_FCALLOWED) VALUES (@p0, 'USD', 'US Dollar', 1), (@p0, 'EUR', 'Euro', 0)", cc);
            Assert.Equal("USD", One(new Cashier().GETCURRENCYBYTYPE(cc, 1))["CM_CODE"]);
            Assert.Equal(2, new Cashier().GETCURRENCYBYTYPE(cc, 0).Rows.Count);
        }
    }
}
