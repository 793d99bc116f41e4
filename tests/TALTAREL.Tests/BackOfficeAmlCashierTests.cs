/*
 * Drives the AMLCls and Cashier classes against a live database through xunit facts. Each fact
 * builds its inputs with Grid, Next and Sql from TestEnv, calls a save method with an operation
 * word such as "Insert", "Update", "Approve" or "Delete", and reads the result back through the
 * matching fetch methods. Several save methods are checked to return a positive key or count on
 * success, 0 on a duplicate or refused change, and -1 on an operation word they do not know.
 * ApproveBlk, ApproveSusp and the like take no row key and act on every pending row of the company
 * they are given, which is why those facts use a company from Company. Cashier facts first give a
 * user a float with CashierWithFloat, then move, pay out or receive amounts and check the balances
 * with GetBalQtyBulk.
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
    /// <summary>Back-office jobs of AMLCls (anti-money-laundering) and Cashier.</summary>
    public class BackOfficeAmlCashierTests
    {
        /// <summary>A company code of its own, for the lists that are approved or deleted per company.</summary>
        static int Company() { return 2000000 + Next(); }

        /// <summary>
        /// Asserts that the table holds exactly one row and returns it, so a lookup that finds none
        /// or several fails here rather than at a later column read.
        /// </summary>
        static DataRow One(DataTable t)
        {
            Assert.Single(t.Rows);
            return t.Rows[0];
        }

        /// <summary>
        /// Compares both sides in string form, so an int column can be matched with an int or a
        /// string value: a cell holding 1 and a value of 1 both give "1". A DBNull cell gives an
        /// empty string and never matches a non-empty value.
        /// </summary>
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
            // With Insert, the key argument is 0 and the returned value is the new source number,
            // which the later calls pass back as the key.
            int srno = aml.SuspectSrcProcess(100, src, 1, 1, 7, 0, "Insert");
            Assert.True(srno > 0);
            Assert.Equal(src, aml.SelectSuspectSrc(100, srno).Rows[0]["SUSSRC_NME"]);
            Assert.Single(aml.SelectSuspectSrcAll(100, 0, src, 0, 0).Rows);
            // The type list is read for company 100, and only its entry named Name is checked.
            Assert.Contains(aml.SelectSuspectDBTypeDLL(100).Rows.Cast<DataRow>(), r => (string)r["SUSTYP_NME"] == "Name");

            int slno = aml.SuspectDBProcess(100, srno, 1, name, 1, 0, 7, 0, "Insert");
            Assert.True(slno > 0);
            DataTable found = aml.SelectSuspectDBAll(100, 0, name, 1, 0, 0);
            Assert.Equal(src, One(found)["SUSSRC_NME"]);
            // Update and Approve both return the key they acted on rather than a row count.
            Assert.Equal(slno, aml.SuspectDBProcess(100, srno, 1, name + " Jr", 1, 0, 7, slno, "Update"));
            // Approve passes null and zeros for the data. The read below shows the updated value
            // kept and the state set to 2, so approval changes only the state.
            Assert.Equal(slno, aml.SuspectDBProcess(100, srno, 1, null, 0, 0, 8, slno, "Approve"));
            DataRow row = aml.SelectSuspectDB(100, slno).Rows[0];
            Assert.Equal(name + " Jr", row["SUS_VALUE"]);
            Assert.Equal(2, row["SUS_STATE"]);

            Assert.Equal(srno, aml.SuspectSrcProcess(100, src, 1, 0, 8, srno, "Approve"));
            // After approval the source appears among the rows of FillSanList.
            Assert.Contains(aml.FillSanList(100).Rows.Cast<DataRow>(), r => (string)r["SUSSRC_NME"] == src);
        }

        [Fact]
        public void SuspectRules_DuplicateGivesZero_UnknownOperationGivesMinusOne()
        {
            AMLCls aml = new AMLCls();
            string src = "List " + Next(), name = "Jane Doe " + Next();
            int srno = aml.SuspectSrcProcess(100, src, 1, 1, 7, 0, "Insert");
            // The same source name inserted again returns 0 and adds nothing.
            Assert.Equal(0, aml.SuspectSrcProcess(100, src, 1, 1, 7, 0, "Insert"));
            Assert.True(aml.SuspectDBProcess(100, srno, 1, name, 1, 0, 7, 0, "Insert") > 0);
            Assert.Equal(0, aml.SuspectDBProcess(100, srno, 1, name, 1, 0, 7, 0, "Insert"));
            // Deleting a key that does not exist also returns 0, the same value as a duplicate, so
            // 0 alone does not tell the two cases apart.
            Assert.Equal(0, aml.SuspectDBProcess(100, srno, 1, name, 1, 0, 7, 999999, "Delete"));
            // An operation word the method does not know returns -1.
            Assert.Equal(-1, aml.SuspectDBProcess(100, srno, 1, name, 1, 0, 7, 0, "Bogus"));
        }

        [Fact]
        public void SuspectControl_SaveFetchDuplicateDelete()
        {
            AMLCls aml = new AMLCls();
            int cc = Company();
            int srno = aml.SuspectSrcProcess(cc, "Source", 1, 1, 7, 0, "Insert");
            // For a fresh company the list holds exactly one row once its first source exists.
            Assert.Single(aml.SelectSuspectCtrlDLL(cc).Rows);
            int ctl = aml.SuspectCtrlProcess(cc, srno, 1, 2, 0, 1, "Hold on a name hit", 1, 1, 7, 0, "Insert");
            Assert.True(ctl > 0);
            // A second control for the same source and settings returns 0 even with a different
            // description, so the description is not part of the duplicate check.
            Assert.Equal(0, aml.SuspectCtrlProcess(cc, srno, 1, 2, 0, 1, "again", 1, 1, 7, 0, "Insert"));
            Assert.Equal("Hold on a name hit", aml.SelectSuspectCtrl(cc, ctl).Rows[0]["SUSCTL_DESC"]);
            // DELETED holds the count removed. Convert.ToInt64 accepts whatever integer type the
            // column comes back as.
            Assert.Equal(1L, Convert.ToInt64(aml.DelSuspectCtrl(cc, ctl).Rows[0]["DELETED"]));
            Assert.Empty(aml.SelectSuspectCtrl(cc, ctl).Rows);
        }

        [Fact]
        public void AmlRule_SaveWithTableParametersSearchFetchApprove()
        {
            AMLCls aml = new AMLCls();
            string name = "Rule " + Next();
            // Countries go in as a COU/FLAG table and currencies as a CURR table. Both are stored
            // as rule detail rows that are read back through AMLRLD_COL1.
            DataTable countries = Grid(new[] { "COU", "FLAG" }, new object[] { "GB", "1" }, new object[] { "PH", "0" });
            DataTable currencies = Grid(new[] { "CURR" }, new object[] { "USD" });
            int no = aml.AmlRuleProcess(100, 0, name, "Many sends", 1, 3, 0, 0, 5, 1500.25m, "Too many", "Hold", 7, 1, 1,
                countries, currencies, "Insert", 1);
            Assert.True(no > 0);
            // The same rule name returns 0 even though every other field differs.
            Assert.Equal(0, aml.AmlRuleProcess(100, 0, name, "x", 1, 3, 0, 0, 5, 1m, "", "", 7, 1, 1, countries, currencies, "Insert", 1));
            Assert.Single(aml.RuleRetrivePopup(100, 0, name, 1, 0, 0).Rows);
            DataSet rule = aml.GetAmlByRefNo(100, no);
            Assert.Equal(1500.25m, rule.Tables[0].Rows[0]["AMLRD_MAXTRANAMT"]);
            // The country detail rows come back as GB then PH, the order in which they were given.
            Assert.Equal(new[] { "GB", "PH" }, rule.Tables[1].Rows.Cast<DataRow>().Select(r => (string)r["AMLRLD_COL1"]));
            Assert.Equal("USD", rule.Tables[2].Rows[0]["AMLRLD_COL1"]);
            // Approve passes only the key and the name, with nulls and zeros elsewhere. The stored
            // rule keeps its values and its state becomes 2.
            Assert.Equal(no, aml.AmlRuleProcess(100, no, name, null, 0, 0, 0, 0, 0, 0m, null, null, 8, 0, 0, null, null, "Approve", 1));
            Assert.Equal(2, aml.GetAmlByRefNo(100, no).Tables[0].Rows[0]["AMLRD_STATE"]);
            DataSet defaults = aml.GetDefaultAmlVal(100);
            // Only one thing is checked about the default row: its AMLRD_NO must exceed the number
            // just saved.
            Assert.True(Convert.ToInt32(defaults.Tables[0].Rows[0]["AMLRD_NO"]) > no);
            Assert.NotEmpty(Rows(defaults.Tables[1], "COU_CODE", "GB"));
        }

        [Fact]
        public void Screening_SavesAreCheckedThenListedAndCleared()
        {
            AMLCls aml = new AMLCls();
            AdministratorCls adm = new AdministratorCls();
            int cc = Company(), n = Next();
            DateTime d = new DateTime(2026, 1, 1);
            DataTable none = Grid(new[] { "CODE" });
            // Screening is set up for this company by saving and then approving its check fields:
            // the remitter's full name and the beneficiary's account and name.
            aml.SuspChkFld(cc, "REM_FULLNAME,BEN_ACCNO,BEN_NAME", "", 1, 7, "Insert");
            aml.SuspChkFld(cc, "", "", 1, 8, "Approve");
            // Two blocked names are added and then approved with a single call. The customer and
            // beneficiary saved below are named so that they match these.
            aml.InsUpBlk(cc, "0", "ALI KHAN", 1, 0, 1, "", 1, 7, "Insert");
            aml.InsUpBlk(cc, "0", "NIMAL SILVA", 0, 1, 0, "", 1, 7, "Insert");
            aml.ApproveBlk(cc, 8, 1, "Approve");
            // A rule for amounts over 1000 with country LK and currency LKR. It is approved at
            // once so that the transaction below is checked against it.
            int rule = aml.AmlRuleProcess(cc, 0, "Big to LK", "", 1, 0, 0, 0, 0, 1000m, "Over 1000 LKR to LK", "", 7, 1, 1,
                Grid(new[] { "COU", "FLAG" }, new object[] { "LK", "1" }), Grid(new[] { "CURR" }, new object[] { "LKR" }), "Insert", 1);
            aml.AmlRuleProcess(cc, rule, "Big to LK", null, 0, 0, 0, 0, 0, 0m, null, null, 8, 0, 0, null, null, "Approve", 1);

            // InsertCustomer returns 1 on success. The name Ali Khan matches the first blocked
            // name, and "K" + n is the value GetCustomerDetByID uses to find the customer
            // afterwards.
            Assert.Equal(1, adm.InsertCustomer(cc, 1, "REM", "2026", "1", 1, 0, d, d, 1, 1, "IN", 1, "K" + n, "", "IN", "", d, d, 0, "M",
                "Mr", "Ali", "", "Khan", "", "", d, "", "IN", 1, "", "1", "", "", "", "", 1, 0m, 0, 0m, 1, 0, 0m, "", "", "", "", "",
                "", "", "", "", "", "IN", "BH", "", "", "", "39" + n, 1, 1, "", d, 0, "", 1, 1, 1, 0, "I", "", "", 0, "", d, d, "", "",
                "", "", 1, 1, 11, none, none, none, 1, 0, 0, 0, "", none));
            int rem = Convert.ToInt32(adm.GetCustomerDetByID(cc, 0, "", "K" + n).Tables[0].Rows[0]["REM_CODE"]);
            // The beneficiary Nimal Silva, with account ACC + n, matches the second blocked name.
            int ben = adm.InsertBene(cc, rem, 0, "LK", 1, "LKR", 1, "Mr", "Nimal", "", "Silva", "", "", d, "", "", "", "", 1, "", "",
                d, d, "", "", "", "", "LK", "", "ACC" + n, 1, 1, "", "", "", "", "", "", "", d, 0, "", 1, 0, 0, 1, 0, "I", 0, "", "");
            long tt = new Transaction().OTProcess(cc, 0, d, rem, 1, ben, 1, d, 5000m, 380.5m, 13.14m, 0, 0, 0m, 0m, 0m, 13.14m, 1,
                "", 0, 0m, 0m, 0, "", 0, 7, "I", Grid(new[] { "DENO" }), 900);
            // The amount of 5000 is above the rule's 1000, so a rule violation is recorded and
            // read back below.
            Assert.True(ben > 0 && tt > 0);   // a hit does not refuse the save

            // The second argument picks where the hit came from, as the rows read back show: 1
            // gives the customer save, 2 the beneficiary save and 3 the transaction.
            Assert.Equal(rem, Convert.ToInt32(One(aml.GetSusResultMng(cc, 1, 1).Tables[0])["SUSRD_REF"]));
            Assert.Equal("Nimal Silva", One(aml.GetSusResultMng(cc, 2, 1).Tables[0])["SUSRD_NAME"]);   // no middle name: one space
            DataRow sus = One(aml.GetSusResultMng(cc, 3, 1).Tables[0]);   // the transaction's customer
            Assert.Equal(1L, Convert.ToInt64(sus["MATCHES"]));
            // The word table for that hit holds the matched blocked name.
            Assert.Equal("Ali Khan", One(aml.GetSusResultWord(cc, (long)sus["SUSRD_SLNO"], 1, 2).Tables[1])["SUSRDW_WORD"]);
            DataRow viol = One(aml.GetAmlResultMng(cc, 3, 1).Tables[0]);
            Assert.Equal("Big to LK", viol["AMLRD_NAME"]);
            // The first table holds the customer and the second holds the flagged transaction.
            DataSet det = aml.GetAmlDetails(cc, (long)viol["AMLRM_SLNO"]);
            Assert.Equal("Ali Khan", det.Tables[0].Rows[0]["REM_FULLNAME"]);
            Assert.Equal(tt, Convert.ToInt64(One(det.Tables[1])["RM_REF"]));
            // Type 1 with the transaction reference lists one pending hit whose source is 3.
            Assert.Single(aml.GetSusChkClr(cc, 1, tt, 0).Tables[0].Select("SUSRD_SOURCE = 3"));

            // Each row names one pending result by its number and its type: 1 for the name hit and
            // 2 for the rule violation, each with a remark and a user.
            DataTable items = Grid(new[] { "SLNO", "TYP", "REMARKS", "USERID" }, new object[] { sus["SUSRD_SLNO"], 1, "False match", 7 },
                new object[] { viol["AMLRM_SLNO"], 2, "Known customer", 7 });
            // Clear returns a positive count. Afterwards neither list holds the transaction's
            // results.
            Assert.True(aml.GetSusChkOpr(cc, items, "Clear") > 0);
            Assert.Empty(aml.GetSusResultMng(cc, 3, 1).Tables[0].Rows);
            Assert.Empty(aml.GetAmlResultMng(cc, 3, 1).Tables[0].Rows);
            // The cleared violation is found again through type 2 with its number, and the second
            // table holds one row for it.
            Assert.Single(aml.GetSusChkClr(cc, 2, 0, (long)viol["AMLRM_SLNO"]).Tables[1].Rows);
            Assert.Equal(0, aml.GetSusChkOpr(cc, items, "Clear"));        // nothing pending any more
            // An unknown operation word returns -1.
            Assert.Equal(-1, aml.GetSusChkOpr(cc, items, "Bogus"));
        }

        [Fact]
        public void BlacklistedCountries_MakerChecker()
        {
            AMLCls aml = new AMLCls();
            int cc = Company();
            // Insert returns a positive number, and the same country inserted again returns 0.
            Assert.True(aml.InsUpSusp(cc, "GB", 3, 1, 1, 1, "High risk", 1, 7, "Insert") > 0);
            Assert.Equal(0, aml.InsUpSusp(cc, "GB", 3, 1, 1, 1, "again", 1, 7, "Insert"));
            Assert.True(aml.InsUpSusp(cc, "PH", 2, 1, 0, 0, "", 1, 7, "Insert") > 0);
            Assert.Equal(2, aml.GetSusp(cc).Tables[0].Rows.Count);
            // FILLBLCOU lists nothing before approval. A single ApproveSusp returns 1 and puts
            // both pending countries in the list.
            Assert.Empty(aml.FILLBLCOU(cc).Rows);
            Assert.Equal(1, aml.ApproveSusp(cc, 8, 1, "Approve"));
            Assert.Equal(2, aml.FILLBLCOU(cc).Rows.Count);
            // Updating PH leaves a pending change. Reject returns 1 and sets PH's state to 3, and
            // Delete then removes only the PH row, leaving GB.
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
            // On Insert with key "0" the word is found as a duplicate. On Update with the word's
            // own key that row is excluded, so saving a word under its own name is not a
            // duplicate.
            Assert.Single(aml.CheckBlkDup(cc, "OSAMA", "0", "Insert").Tables[0].Rows);
            Assert.Empty(aml.CheckBlkDup(cc, "OSAMA", slno.ToString(), "Update").Tables[0].Rows);
            Assert.Equal(0, aml.InsUpBlk(cc, "0", "OSAMA", 1, 1, 0, "", 1, 7, "Insert"));
            Assert.Equal(1, aml.ApproveBlk(cc, 8, 1, "Approve"));
            // Approval sets the word's state to 2.
            Assert.Equal(2, aml.GetBlk(cc).Tables[0].Rows[0]["BLK_STATE"]);
            // Updating an approved word returns its key. Reject and Delete then return 1 each, and
            // Delete leaves no rows for the company.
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
            // Insert returns the new reference. Update passes it back as the seventh argument and
            // returns 1 rather than the reference.
            int refNo = aml.InsUpChkLst(cc, 1, "CHK", "2026", "1", 1, 0, 1, 2, 0, "GB", "LK", 1, "LK", "LKR", 1, "REM_FULLNAME", "BEN_NAME", "", 7, "Insert");
            Assert.True(refNo > 0);
            Assert.Equal("LKR", aml.GetChkLst(cc, refNo).Tables[0].Rows[0]["CHK_CURR"]);
            Assert.Equal(1, aml.InsUpChkLst(cc, 1, "CHK", "2026", "1", 1, refNo, 1, 2, 0, "GB", "PH", 1, "PH", "PHP", 1, "REM_FULLNAME", "", "", 7, "Update"));
            // The popup search finds the single list of this company.
            Assert.Single(aml.GetChkLstPopUp(cc, 0, 2, 1, 0).Tables[0].Rows);
            Assert.Equal(1, aml.ApproveChkLst(cc, refNo, 8, 1, "Approve"));
            // After approval the row shows state 2 and the currency PHP from the update.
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
            // The first insert returns 1 and a second insert for the same company returns 0, so a
            // company holds one configuration. Update returns 2.
            Assert.Equal(1, aml.InsUpSCR(cc, 1, 1, "word", 1, "10", "70", 1, 2, 3, 4, 5, 6, 7, 8, 9, "R", "B", "T", "", 1, 7, "Insert"));
            Assert.Equal(0, aml.InsUpSCR(cc, 1, 1, "word", 1, "10", "70", 1, 2, 3, 4, 5, 6, 7, 8, 9, "R", "B", "T", "", 1, 7, "Insert"));
            Assert.Equal(2, aml.InsUpSCR(cc, 1, 1, "word", 1, "15", "80", 1, 2, 3, 4, 5, 6, 7, 8, 9, "R", "B", "T", "", 1, 7, "Update"));
            Assert.Equal(1, aml.ApproveSCR(cc, 8, 1, "Approve"));
            Assert.Equal("80", aml.GetSCR(cc).Tables[0].Rows[0]["SCR_HRISK"]);
            // Once approved, FILLRISKWGH gives a High row whose BEN_WEIGHT is 6, one of the values
            // 1 to 9 passed in order.
            Assert.Equal(6, Rows(aml.FILLRISKWGH(cc), "RISK_NAME", "High")[0]["BEN_WEIGHT"]);
            Assert.Equal(1, aml.RejectSCR(cc, 8, 1, "Reject"));   // nothing entered: no change
            // Reject with no pending change returns 1 and leaves the approved state 2.
            Assert.Equal(2, aml.GetSCR(cc).Tables[0].Rows[0]["SCR_STATE"]);
            Assert.Equal(1, aml.DeleteSCR(cc, 8, 1, "Delete"));
            Assert.Empty(aml.GetSCR(cc).Tables[0].Rows);
        }

        [Fact]
        public void CheckFields_AreTheCompanysSavedList()
        {
            AMLCls aml = new AMLCls();
            int cc = Company();
            // Joins the FLD_CODE values of FillChkFld with commas in row order, giving an empty
            // string for a company that has none.
            Func<int, string> list = c => string.Join(",", aml.FillChkFld(c).Rows.Cast<DataRow>().Select(r => (string)r["FLD_CODE"]));
            Assert.Equal("REM_FULLNAME,REM_IDNO,REM_LMOBILE,BEN_NAME,BEN_ACCNO", list(100));   // the seeded defaults
            Assert.Equal("", list(cc));
            // Insert returns 1 and Update returns 2, and the saved list comes back in the order
            // given.
            Assert.Equal(1, aml.SuspChkFld(cc, "REM_FULLNAME,REM_IDNO", "", 1, 7, "Insert"));
            Assert.Equal(2, aml.SuspChkFld(cc, "REM_FULLNAME,REM_IDNO,BEN_NAME", "", 1, 7, "Update"));
            Assert.Equal("REM_FULLNAME,REM_IDNO,BEN_NAME", list(cc));
            // SuspChkFldFetch returns the list as the single comma-joined string it was saved as.
            Assert.Equal("REM_FULLNAME,REM_IDNO,BEN_NAME", aml.SuspChkFldFetch(cc).Tables[0].Rows[0]["FLD_LIST1"]);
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
            // The bank row is written directly with Sql, with the company code bound to @p0.
            TestEnv.Sql("INSERT INTO PBC123BM (BM_CCODE, BM_CODE, BM_NME) VALUES (@p0, 1, 'Gulf Bank')", cc);
            Assert.Equal("Gulf Bank", One(aml.FillCorrBank(cc))["BM_NME"]);
        }

        // ---- Cashier ----

        static DataTable Denominations(params object[][] rows) { return Grid(new[] { "DENO", "QTY" }, rows); }
        /// <summary>
        /// Rows of currency and QTY for the transfer methods. The facts put amounts in QTY, for
        /// example LKR 1500.
        /// </summary>
        static DataTable Amounts(params object[][] rows) { return Grid(new[] { "CURR", "QTY" }, rows); }

        /// <summary>A cashier (user) of company cc holding 4000 LKR, entered on the balance-entry screen.</summary>
        static int CashierWithFloat(int cc)
        {
            int emp = 900000 + Next();
            // The user row is written directly with UM_CASHSTAT '1' before BalanceEntryUpdate is
            // called for it.
            TestEnv.Sql("INSERT INTO PBC106UM (UM_CCODE, UM_EMP, UM_NAME, UM_CASHSTAT) VALUES (@p0, @p1, @p2, '1')", cc, emp, "cashier" + emp);
            // Three 1000 notes and two 500 notes: 3 x 1000 + 2 x 500 = 4000 LKR, the float the
            // cashier facts start from.
            Assert.True(new Cashier().BalanceEntryUpdate(1, emp, 1, "LKR", Denominations(new object[] { 1000, 3 }, new object[] { 500, 2 }), 2, cc) > 0);
            return emp;
        }

        [Fact]
        public void BalanceEntry_TellerPosition()
        {
            Cashier cash = new Cashier();
            int emp = CashierWithFloat(100);
            // Operation 1 returns one row per denomination, two here, and the first row carries
            // the total of 4000 in FCLC_AMT.
            DataTable entry = cash.GETCashierBalEntryOperations(100, 1, emp, 1, "LKR", 1);
            Assert.Equal(2, entry.Rows.Count);
            Assert.Equal(4000m, entry.Rows[0]["FCLC_AMT"]);
            DataRow pos = One(cash.TLRPOSITIONretrive(100, 1, emp, "GBP"));
            Assert.Equal(4000m, pos["BALANCE"]);
            // 4000 / 380.50 = 10.51248..., which gives 10.5125 at four places.
            Assert.Equal(10.5125m, pos["BCAMOUNT"]);              // at the teller rate 380.50 LKR a GBP
            // The date is passed as a yyyy-MM-dd string for today, the day the float was entered.
            Assert.Equal(4000m, One(new TALTAREL.Commonclasses.ReportCls().FetchVouUMBAL(100, emp, "GBP", 1, DateTime.Today.ToString("yyyy-MM-dd")))["BALANCE"]);
            Assert.Equal(4000m, cash.GetBalQtyBulk(100, 1, emp, "LKR", 1));
            // Five 100 notes replace the float rather than adding to it: the balance becomes 500,
            // not 4500.
            Assert.True(cash.BalanceEntryUpdate(1, emp, 1, "LKR", Denominations(new object[] { 100, 5 }), 2, 100) > 0);
            Assert.Equal(500m, cash.GetBalQtyBulk(100, 1, emp, "LKR", 1));
            Assert.Null(cash.GETCashierBalEntryOperations(100, 1, emp, 1, "LKR", 9));   // unknown operation: procedure error
        }

        [Fact]
        public void BulkTransfer_SaveApproveReceive_RefusesMoreThanHeld()
        {
            Cashier cash = new Cashier();
            int cc = Company(), from = CashierWithFloat(cc), to = CashierWithFloat(cc);
            // GETTOCASHIER lists the other cashiers of the company but not the sender.
            Assert.NotEmpty(Rows(cash.GETTOCASHIER(cc, 1, from), "UM_EMP", to));
            Assert.Empty(Rows(cash.GETTOCASHIER(cc, 1, from), "UM_EMP", from));
            Assert.Equal(4000m, One(cash.BulkTranFetchGrid(cc, 1, from))["BALANCE"]);

            // 5000 is more than the 4000 held and is refused with 0. A transfer from the sender to
            // itself is refused the same way.
            Assert.Equal(0, cash.BulkTransferProces(cc, 1, 7, 0, from, to, "float", 1, "Insert", Amounts(new object[] { "LKR", 5000 })));
            Assert.Equal(0, cash.BulkTransferProces(cc, 1, 7, 0, from, from, "float", 1, "Insert", Amounts(new object[] { "LKR", 100 })));
            // An unknown operation word returns -1.
            Assert.Equal(-1, cash.BulkTransferProces(cc, 1, 7, 0, from, to, "float", 1, "Bogus", Amounts(new object[] { "LKR", 100 })));
            long refNo = cash.BulkTransferProces(cc, 1, 7, 0, from, to, "float", 1, "Insert", Amounts(new object[] { "LKR", 1500 }));
            Assert.True(refNo > 0);
            // The saved detail row holds the amount 1500 in BLTRD_QTY.
            Assert.Equal(1500m, cash.BulkTranFetchRetrive(cc, refNo).Tables[1].Rows[0]["BLTRD_QTY"]);
            Assert.Single(cash.BulkTranFetchRetrivePopup(cc, 0, from, to, DateTime.Today, DateTime.Today).Rows);

            // Approval returns 1 the first time and 0 after. It takes the amount from the sender:
            // 4000 - 1500 = 2500.
            Assert.Equal(1, cash.ApproveBLTRM(cc, refNo, 2, 8));
            Assert.Equal(0, cash.ApproveBLTRM(cc, refNo, 2, 8));                  // already approved
            Assert.Equal(2500m, cash.GetBalQtyBulk(cc, 1, from, "LKR", 1));
            // Until the receiver confirms receipt, FetchBulkToTillRef lists this transfer for the
            // pair.
            Assert.Equal(refNo, Convert.ToInt64(One(cash.FetchBulkToTillRef(cc, from, to))["BLTRM_REF"]));
            Assert.Single(cash.RefNoDetails(cc, "", to, refNo, from, to, 1).Rows);
            // Receipt returns a positive value once and 0 on a second try. It adds the amount to
            // the receiver, 4000 + 1500 = 5500, and the transfer stops showing as pending.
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
            // Sends 1000 and returns a reference. After approval the transfer shows for the
            // receiver in GerToCashierRef.
            long refNo = cash.TillierTransferProces(cc, 1, 7, 0, from, to, "till", "", 1, "Insert", Amounts(new object[] { "LKR", 1000 }));
            Assert.True(refNo > 0);
            Assert.Equal(to, Convert.ToInt32(cash.TellierTransferRetrive(cc, refNo).Tables[0].Rows[0]["TLTRM_TO"]));
            Assert.Single(cash.TellierTransferRetrivePopup(cc, refNo, 0, 0, DateTime.Today, DateTime.Today).Rows);
            Assert.True(cash.TellierTransferApprove(cc, refNo, 2, 8) > 0);
            Assert.Single(cash.GerToCashierRef(cc, to).Rows);
            Assert.Single(cash.GetBulckREcDetails(cc, "", to, refNo, from, to, 1).Rows);
            Assert.Equal(0, cash.TillTransferOperation(cc, "", to, refNo, from, to, 1, 1200m, 2));   // more than was sent
            // The last argument picks the step: 2 records 900 received, and 3 closes the transfer
            // with a remark.
            Assert.Equal(1, cash.TillTransferOperation(cc, "", to, refNo, from, to, 1, 900m, 2));
            Assert.True(cash.TillTransferOperation(cc, "short by 100", to, refNo, from, to, 0, 0m, 3) > 0);
            // The receiver gains only 900: 4000 + 900 = 4900. The sender ends at 4000 - 1000 + 100
            // = 3100.
            Assert.Equal(4900m, cash.GetBalQtyBulk(cc, 1, to, "LKR", 1));
            Assert.Equal(3100m, cash.GetBalQtyBulk(cc, 1, from, "LKR", 1));    // the 100 not received went back
            Assert.Empty(cash.GerToCashierRef(cc, to).Rows);
        }

        [Fact]
        public void CustomerPayment_PaysUpToTheBalance()
        {
            Cashier cash = new Cashier();
            int cc = Company();
            // Each Sql call ends with SELECT LAST_INSERT_ID(), and its result is taken as the new
            // row's key.
            long cust = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC143REM (REM_CCODE, REM_FULLNAME) VALUES (@p0, 'Mary Payee'); SELECT LAST_INSERT_ID();", cc));
            long rm = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC147RM (RM_CCODE, RM_REM, RM_CURR, RM_LCAMT) VALUES (@p0, @p1, 'LKR', 200); SELECT LAST_INSERT_ID();", cc, cust));
            DataRow details = One(cash.GETREFNODETAILS(cc, rm, 1));
            Assert.Equal("Mary Payee", details["CUSNAME"]);
            // CPCHECKTRANEXIST returns 0 before any payment and 1 after one.
            Assert.Equal(0, cash.CPCHECKTRANEXIST(cc, rm));
            // Paying 150 against 200 leaves 50. A further 100 would leave -50 and is refused with
            // 0.
            Assert.Equal(1, cash.CPApproveProces(cc, 1, 1, rm, "Mary Payee", 200m, 150m, 50m, "", 1, 7, 1));
            Assert.Equal(0, cash.CPApproveProces(cc, 1, 1, rm, "Mary Payee", 200m, 100m, -50m, "", 1, 7, 1));   // more than the rest
            Assert.Equal(1, cash.CPCHECKTRANEXIST(cc, rm));
            Assert.Equal(50m, One(cash.GETREFNODETAILS(cc, rm, 1))["BALANCE"]);
            // CPGetbalanceDetails for cashier 7 stays empty until the payment is approved with the
            // step 2 call below.
            Assert.Empty(cash.CPGetbalanceDetails(cc, 1, 7).Rows);                                   // not approved yet
            Assert.Equal(3, cash.CPApproveProces(cc, 1, 1, rm, "", 0m, 0m, 0m, "", 2, 8, 2));   // the payment and its two ledger lines
            Assert.Equal(-150m, One(cash.CPGetbalanceDetails(cc, 1, 7))["FCBALANCE"]);            // paid out of cashier 7's till
        }

        [Fact]
        public void CashierLookUps_FollowTheSentDateTypeBranchPayTypeAndSource()
        {
            Cashier cash = new Cashier();
            int cc = Company(), emp = CashierWithFloat(cc);     // LKR 4000 of type 1, counted today
            var rpt = new TALTAREL.Commonclasses.ReportCls();
            // The float is found only for today's date string, not for the day before.
            Assert.Empty(rpt.FetchVouUMBAL(cc, emp, "GBP", 1, DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd")).Rows);
            Assert.Single(rpt.FetchVouUMBAL(cc, emp, "GBP", 1, DateTime.Today.ToString("yyyy-MM-dd")).Rows);
            Assert.Equal(4000m, cash.GetBalQtyBulk(cc, 1, emp, "LKR", 1));
            // The float was entered with type 1, so asking for type 2 gives 0.
            Assert.Equal(0m, cash.GetBalQtyBulk(cc, 1, emp, "LKR", 2));

            long cust = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC143REM (REM_CCODE, REM_FULLNAME) VALUES (@p0, 'Lee Branch'); SELECT LAST_INSERT_ID();", cc));
            long[] rm = new long[3];
            // Three remittances with branch and pay type (1,1), (2,1) and (1,2).
            int[][] brPay = { new[] { 1, 1 }, new[] { 2, 1 }, new[] { 1, 2 } };
            for (int i = 0; i < 3; i++)
                rm[i] = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC147RM (RM_CCODE, RM_REM, RM_CURR, RM_LCAMT, RM_BR, RM_PAYTYPE) VALUES (@p0, @p1, 'LKR', 200, @p2, @p3); SELECT LAST_INSERT_ID();",
                    cc, cust, brPay[i][0], brPay[i][1]));
            // Branch 1 with pay type 1 finds only the first remittance, and branch 2 only the
            // second. The third, with pay type 2, matches neither query.
            Assert.Equal(rm[0], Convert.ToInt64(One(cash.BulckTTRetrive(cc, (int)cust, 1, 1))["RM_REF"]));
            Assert.Equal(rm[1], Convert.ToInt64(One(cash.BulckTTRetrive(cc, (int)cust, 2, 1))["RM_REF"]));

            Assert.Equal(1, cash.CPApproveProces(cc, 1, 1, rm[0], "Lee Branch", 200m, 150m, 50m, "", 1, 7, 1));
            Assert.Equal(150m, One(cash.GETREFNODETAILS(cc, rm[0], 1))["AMTPAID"]);
            Assert.Equal(0m, One(cash.GETREFNODETAILS(cc, rm[0], 2))["AMTPAID"]);     // nothing paid from source 2
        }

        [Fact]
        public void CustomerReceipts_SingleAndBulk_OneReceiptPerRemittance()
        {
            Cashier cash = new Cashier();
            int cc = Company();
            long cust = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC143REM (REM_CCODE, REM_FULLNAME) VALUES (@p0, 'Sam Sender'); SELECT LAST_INSERT_ID();", cc));
            long[] rm = new long[3];
            for (int i = 0; i < 3; i++)
                rm[i] = Convert.ToInt64(TestEnv.Sql("INSERT INTO PBC147RM (RM_CCODE, RM_REM, RM_CURR, RM_LCAMT, RM_CHARGE, RM_BR, RM_PAYTYPE) VALUES (@p0, @p1, 'LKR', 100, 5, 1, 1); SELECT LAST_INSERT_ID();", cc, cust));
            Assert.Equal(3, cash.BulckTTRetrive(cc, (int)cust, 1, 1).Rows.Count);

            DataTable items = Grid(new[] { "MODE", "AMT" }, new object[] { "CASH", "105" });
            // A cash receipt of 105 for the first remittance. A second receipt for it returns 0,
            // and the open list drops to two.
            long single = cash.CRApproveProces(cc, 1, 7, rm[0], 1, 105m, 0m, 0m, 0m, 105m, "CASH", "", 1, "Insert", items, "Sam Sender");
            Assert.True(single > 0);
            Assert.Equal(0, cash.CRApproveProces(cc, 1, 7, rm[0], 1, 105m, 0m, 0m, 0m, 105m, "CASH", "", 1, "Insert", items, "Sam Sender"));
            Assert.Equal(2, cash.BulckTTRetrive(cc, (int)cust, 1, 1).Rows.Count);

            DataTable receipts = Grid(new[] { "RM_REF", "AMT" }, new object[] { rm[1], "105" }, new object[] { rm[2], "105" });
            DataTable cheques = Grid(new[] { "CHQNO", "BANK", "AMT" }, new object[] { "000123", "1", "110" });
            // The 210 due is 105 + 105 for the other two remittances. The 100 and 110 that follow
            // it also sum to 210, and 110 is the amount of the cheque row. The reference returned
            // is above the single receipt's.
            long bulk = cash.BTTRecApproveProces(cc, 1, "CHEQUE", 210m, "", 0m, 100m, 110m, 0m, 7, "Sam Sender", "Insert", receipts, cheques);
            Assert.True(bulk > single);
            Assert.Empty(cash.BulckTTRetrive(cc, (int)cust, 1, 1).Rows);
            // Receiving the same remittances again returns 0, and an unknown operation word
            // returns -1.
            Assert.Equal(0, cash.BTTRecApproveProces(cc, 1, "CHEQUE", 210m, "", 0m, 100m, 110m, 0m, 7, "Sam Sender", "Insert", receipts, cheques));
            Assert.Equal(-1, cash.BTTRecApproveProces(cc, 1, "CHEQUE", 210m, "", 0m, 100m, 110m, 0m, 7, "Sam Sender", "Bogus", receipts, cheques));
        }

        [Fact]
        public void CurrencyByType_ListsTheCurrenciesOfThatType()
        {
            int cc = Company();
            TestEnv.Sql("INSERT INTO PBC117CM (CM_CCODE, CM_CODE, CM_NAME, CM_FCALLOWED) VALUES (@p0, 'USD', 'US Dollar', 1), (@p0, 'EUR', 'Euro', 0)", cc);
            // Type 1 returns only the currency with CM_FCALLOWED 1, while type 0 returns both.
            Assert.Equal("USD", One(new Cashier().GETCURRENCYBYTYPE(cc, 1))["CM_CODE"]);
            Assert.Equal(2, new Cashier().GETCURRENCYBYTYPE(cc, 0).Rows.Count);
        }
    }
}
