/*
 * Integration tests that save, find and change complaints, bill products and registrations, school
 * records, fixed assets and test-key tables against the database under company code 100. Where no
 * class method creates a needed row (a customer, a bill transaction, a bank, a payment order), the
 * test inserts it with TestEnv.Sql and reads back its generated key. Most operations return a
 * positive reference on success, 0 when a rule refuses or the record is not found, and -1 for an
 * unknown operation or a procedure failure. Keys and names are offset by Next() values, such as
 * 700000 + Next(), so tests stay apart.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using SOLVIDEX;
using TALTAREL.Commonclasses;
using Xunit;
using static TALTAREL.Tests.TestEnv;

namespace TALTAREL.Tests
{
    /// <summary>Back-office jobs of CRMcls, BillProductCLS, SchoolCLS, FixedAssetCls and TestKeyCls.</summary>
    public class BackOfficeMiscTests
    {
        // ---- CRMcls: customer complaints ----

        static DataSet Complaint(string[][] lines, string[][] responses)
        {
            // Packs complaint lines into "table1" (type, text) and responses into "table2" (line
            // number, text). Both tables go in even when empty, because a DataSet without them
            // makes the save return -1.
            DataSet ds = new DataSet();
            DataTable t1 = Grid(new[] { "CMPLD_TYPE", "CMPLD_TEXT" }, Array.ConvertAll(lines, l => (object[])l));
            t1.TableName = "table1";
            DataTable t2 = Grid(new[] { "CMPLD_LINE", "CMPLD_TEXT" }, Array.ConvertAll(responses, r => (object[])r));
            t2.TableName = "table2";
            ds.Tables.Add(t1);
            ds.Tables.Add(t2);
            return ds;
        }

        [Fact]
        public void Complaint_SaveSearchFetchRespondAndClose()
        {
            CRMcls crm = new CRMcls();
            long cust = 700000 + Next();
            // Reference 0 with "I" saves a new complaint. The 5000 + cust argument is a second
            // key, which the last assertion uses to fetch the complaint with reference 0.
            long refNo = crm.CRMOperations(100, 1, "I", 0, DateTime.Today, 1, 2, 5000 + cust, "Late payout", "Delay", 7,
                Complaint(new[] { new[] { "Delay", "Paid out two days late" } }, new string[0][]), cust);
            Assert.True(refNo > 0);
            // Here the from date is passed as yyyy-MM-dd and the to date as dd/MM/yyyy; the search
            // still finds the complaint.
            DataSet found = crm.CMRSearch(100, 0, 2, 0, DateTime.Today.ToString("yyyy-MM-dd"), DateTime.Today.ToString("dd/MM/yyyy"), cust);
            Assert.Equal(refNo, Convert.ToInt64(found.Tables[0].Rows[0]["CMPLM_REF"]));
            DataSet complaint = crm.FetchCRM(refNo, 0, 100);
            Assert.Equal("Delay", complaint.Tables[0].Rows[0]["CMPL_Header"]);
            Assert.Equal("Paid out two days late", complaint.Tables[1].Rows[0]["CMPLD_TEXT"]);

            Assert.Equal(refNo, crm.CRMOperations(100, 1, "U", refNo, DateTime.Today, 1, 2, 5000 + cust, null, null, 7,
                Complaint(new string[0][], new[] { new[] { "1", "Refunded the charge" } }), cust));
            Assert.Equal("Refunded the charge", crm.FetchCRMresponce(refNo, 1, 100).Rows[0]["CMPLD_TEXT"]);
            Assert.Single(crm.FetchCRM(refNo, 0, 100).Tables[1].Rows);

            // "C" closes the complaint. Fetching by the second key then shows CMPLM_STATUS 2.
            Assert.Equal(refNo, crm.CRMOperations(100, 1, "C", refNo, DateTime.Today, 1, 2, 0, null, null, 7, Complaint(new string[0][], new string[0][]), cust));
            Assert.Equal(2, Convert.ToInt32(crm.FetchCRM(0, 5000 + cust, 100).Tables[0].Rows[0]["CMPLM_STATUS"]));
        }

        [Fact]
        public void Complaint_UnknownReferenceIsZero_AndAProcedureErrorIsMinusOne()
        {
            CRMcls crm = new CRMcls();
            DataSet none = Complaint(new string[0][], new string[0][]);
            // Updating a reference that does not exist gives 0. An unknown letter or a DataSet
            // lacking its tables gives -1.
            Assert.Equal(0, crm.CRMOperations(100, 1, "U", 999999999, DateTime.Today, 1, 1, 0, "x", "x", 7, none, 1));
            Assert.Equal(-1, crm.CRMOperations(100, 1, "Z", 0, DateTime.Today, 1, 1, 0, "x", "x", 7, none, 1));
            Assert.Equal(-1, crm.CRMOperations(100, 1, "I", 0, DateTime.Today, 1, 1, 0, "x", "x", 7, new DataSet(), 1));
            Assert.Empty(crm.CMRSearch(100, 0, 0, 1, "", "", 1).Tables[0].Rows);
        }
            // ---- BillProductCLS: bill-payment products, bill registrations, cancellations ----

        static long NewCustomer(string first)
        {
            // Inserts a bare customer and reads its key back by first name. Callers pass a first
            // name unique to the test, so the lookup hits only this row.
            TestEnv.Sql("INSERT INTO PBC143REM (REM_CCODE, REM_FNAME, REM_LNAME, REM_LMOBILE, REM_NATIONALITY) VALUES (100, @p0, 'Tester', '0500000', 'AE')", first);
            return Convert.ToInt64(TestEnv.Sql("SELECT REM_CODE FROM PBC143REM WHERE REM_FNAME = @p0", first));
        }

        static long NewProduct(BillProductCLS bill, string name, int provider)
        {
            // A single slab from 0 to 500 with charge 5. Code 0 with "I" registers a new product
            // for provider.
            DataTable slabs = Grid(new[] { "FROMAMT", "TOAMT", "CHARGE" }, new object[] { "0", "500", "5" });
            return bill.BillProdRegOperations(100, 1, "I", 0, 3, 1, 1, provider, name, 1, 1, 10m, 1, 1, 2m, 1, 1000m, 5m, 0m,
                "AED", 1101, "AED", 0m, 1102, "new", 7, slabs);
        }

        [Fact]
        public void BillProduct_RegisterSearchRetriveAndApprove()
        {
            BillProductCLS bill = new BillProductCLS();
            int provider = 900 + Next() % 100000;
            string name = "Power " + provider;
            long code = NewProduct(bill, name, provider);
            Assert.True(code > 0);
            Assert.Equal(code, Convert.ToInt64(bill.BillProdRegRetrivePopup(100, "", 3, 0, 0, provider, "Power").Rows[0]["BLPRD_Code"]));
            DataSet product = bill.BillProdRegRetrive(100, code);
            Assert.Equal(name, product.Tables[0].Rows[0]["BLPRD_PrdName"]);
            // Slab values come back positionally, as strings: BLPRDD_COL2 holds the second grid
            // column, the to-amount "500".
            Assert.Equal("500", product.Tables[1].Rows[0]["BLPRDD_COL2"]);
            // An unapproved product is not offered for its provider.
            Assert.Empty(bill.GetBillProduct(100, 3, provider).Rows);
            // "A" approves the product. The slab grid passed here has one column and no rows, and
            // after approval GetBillProduct lists the product.
            Assert.Equal(code, bill.BillProdRegOperations(100, 1, "A", code, 3, 1, 1, provider, name, 1, 1, 10m, 1, 1, 2m, 1, 1000m, 5m, 0m,
                "AED", 1101, "AED", 0m, 1102, "ok", 7, Grid(new[] { "FROMAMT" })));
            Assert.Equal(name, bill.GetBillProduct(100, 3, provider).Rows[0]["BLPRD_PrdName"]);
        }

        [Fact]
        public void BillRegistration_SaveFetchAndShortNameDuplicate()
        {
            BillProductCLS bill = new BillProductCLS();
            string first = "Bill" + Next();
            long cust = NewCustomer(first);
            Assert.Equal(cust, Convert.ToInt64(bill.CustRetrivePopup(100, 0, first, "", "", "AE", "", "").Rows[0]["REM_CODE"]));
            // The short name is free for this customer before registration.
            Assert.Empty(bill.CheckPRDTShortname(100, "Home power", cust).Rows);
            DataTable bills = Grid(new[] { "CBEB_PrdCode", "CBEB_ShortName", "CBEB_AccNo" }, new object[] { "1", "Home power", "ACC-1" });
            // Registers the customer's bills from the grid. The registration fetch then returns
            // the customer in table 0 and the bill accounts in table 2.
            long reg = bill.CustBillRegOperations(cust, "home bills", 1, 7, 100, 1, "I", bills);
            Assert.True(reg > 0);
            DataSet saved = bill.GetBillRegCustomer(100, cust);
            Assert.Equal(first, saved.Tables[0].Rows[0]["REM_FNAME"]);
            Assert.Equal("ACC-1", saved.Tables[2].Rows[0]["CBEB_AccNo"]);
            // Once registered, the short name is taken for this customer.
            Assert.Single(bill.CheckPRDTShortname(100, "Home power", cust).Rows);
            // A customer number that does not exist gives 0.
            Assert.Equal(0, bill.CustBillRegOperations(int.MaxValue, "", 1, 7, 100, 1, "I", bills));
        }

        [Fact]
        public void BillCancellation_CancelOncePaidBill_AndUndoIt()
        {
            BillProductCLS bill = new BillProductCLS();
            string first = "Cancel" + Next();
            long cust = NewCustomer(first);
            long tran = 900000 + Next();
            // Seeds a paid bill transaction with status 1, which the cancellation popup lists
            // under the customer's first name.
            TestEnv.Sql("INSERT INTO PBC964BLTAN (BLTAN_CCODE, BLTAN_REF, BLTAN_DATE, BLTAN_CUSTNO, BLTAN_BILLAMT, BLTAN_TOTAMT, BLTAN_STATUS) VALUES (100, @p0, NOW(), @p1, 100, 105, 1)", tran, cust);
            Assert.Equal(tran, Convert.ToInt64(bill.BillCancelRetrivePopup(100, "", first).Rows[0]["BLTAN_REF"]));
            // Cancelling sets the transaction status to 2 and drops it from the popup. A second
            // cancellation of the same transaction is refused with 0.
            long cancel = bill.CustBillCancelOperations(100, 1, 0, tran, DateTime.Today, 1, cust, 5m, 0m, 100m, "wrong bill", 7, "I");
            Assert.True(cancel > 0);
            Assert.Equal(2, Convert.ToInt32(bill.GetBILLTrans(100, tran).Rows[0]["BLTAN_STATUS"]));
            Assert.Empty(bill.BillCancelRetrivePopup(100, cust.ToString(), "").Rows);
            Assert.Equal(0, bill.CustBillCancelOperations(100, 1, 0, tran, DateTime.Today, 1, cust, 5m, 0m, 100m, "again", 7, "I"));
            // "D" with the cancellation reference undoes it, returning the transaction to status
            // 1.
            Assert.Equal(cancel, bill.CustBillCancelOperations(100, 1, cancel, tran, DateTime.Today, 1, cust, 0m, 0m, 0m, "", 7, "D"));
            Assert.Equal(1, Convert.ToInt32(bill.GetBILLTrans(100, tran).Rows[0]["BLTAN_STATUS"]));
            Assert.Equal(-1, bill.CustBillCancelOperations(100, 1, 0, tran, DateTime.Today, 1, cust, 0m, 0m, 0m, "", 7, "X"));
            // The product save also answers an unknown operation letter with -1.
            Assert.Equal(-1, bill.BillProdRegOperations(100, 1, "X", 0, 3, 1, 1, 1, "x", 1, 1, 0m, 1, 1, 0m, 1, 0m, 0m, 0m, "AED", 0, "AED", 0m, 0, "", 7, Grid(new[] { "A" })));
        }
            // ---- SchoolCLS: school master, fee structures, fee payments, settlements ----

        static long School(SchoolCLS school, string name, string op = "I", long code = 0)
        {
            // Defines a school with fixed contact, account and fee details. Code 0 with "I"
            // inserts; "A" with a code approves. The account name and number are built from the
            // school name, so later lookups can check them.
            return school.Insert_schoolDefine_fee(100, code, name, "مدرسة", "Street 1", "Ms Head", "", "041", "", "050", "", "head@school.example", "",
                "school.example", "", 1, 0, name + " account", "AC-" + name, "B1", "BR1", 1, 5m, 1, 2m, "", 7, 1, 1, op, "1", 1, "SCL", "2026", "1",
                1, 0, 0, 1, 0, 0);
        }

        static int Payment(SchoolCLS school, long code, long parent, string admNo, string op = "I", int refNo = 0)
        {
            // One student row of 300, matching the 300 total passed. The parent number is passed
            // both as long and as int; refNo 0 with "I" inserts.
            DataTable students = Grid(new[] { "STD_ADMNO", "STD_NAME", "STD_STD", "STD_DIV", "STD_AMOUNT" }, new object[] { admNo, "Sam", "5", "A", "300" });
            return school.Insert_SCLFEETRANSACTION(100, 1, "FEE", "2026", "1", 1, refNo, DateTime.Today, 1, (int)code, 1, parent, (int)parent, 1, 0, 0,
                1, 3, 300m, "term 1", 7, op, students, "AE", 1, "784-1", "0501234567");
        }

        [Fact]
        public void School_DefineSearchFetchAndApprove()
        {
            SchoolCLS school = new SchoolCLS();
            string name = "Green Valley " + Next();
            long code = School(school, name);
            // New school codes start at 1000 or above.
            Assert.True(code >= 1000);
            Assert.Equal(code, Convert.ToInt64(school.SearchSchoolMastr(100, 0, name).Rows[0]["SCL_REF"]));
            Assert.Equal(name, school.SFretrivePopup(100, 0, name, "").Rows[0]["SCL_NAME"]);
            Assert.Equal("AC-" + name, school.GetSchoolAccountDetails(100, code).Rows[0]["SCL_ACCNO"]);
            // Defining a second school with the same name is refused with 0.
            Assert.Equal(0, School(school, name));
            Assert.Equal(code, School(school, name, "A", code));
            // After approval, SCL_STATE reads 2. An unknown operation letter gives -1.
            Assert.Equal(2, Convert.ToInt32(school.GetSchoolFeeDetls(100, code).Tables[0].Rows[0]["SCL_STATE"]));
            Assert.Equal(1, Convert.ToInt32(school.SFgetSchool(100, code).Rows[0]["SCL_Monthly"]));
            Assert.Equal(-1, School(school, name, "Q", code));
        }

        [Fact]
        public void FeeStructure_SaveBindAndLookUps()
        {
            SchoolCLS school = new SchoolCLS();
            long code = School(school, "Fee School " + Next());
            // Tuition rows for grades 5 and 6, at 1200 and 1400.
            DataTable fees = Grid(new[] { "SCFD_STD", "SCFD_FEETYPE", "SCFD_AMOUNT" }, new object[] { "5", "Tuition", "1200" }, new object[] { "6", "Tuition", "1400" });
            long structure = school.ScholFeeProcess(100, 1, code, 1, 1, 2026, "year plan", 7, fees, "I");
            Assert.True(structure > 0);
            DataSet bound = school.SFretrive(100, code, 2026);
            // The bound structure has both fee rows, and the grade lookup lists both grades.
            Assert.Equal(2, bound.Tables[1].Rows.Count);
            Assert.Equal(2, school.getSchoolSTD(100, code).Rows.Count);
            Assert.Equal(1400m, Convert.ToDecimal(school.getSchoolFeedeatils(100, code, "6").Rows[0]["SCFD_AMOUNT"]));
            Assert.Equal(1, Convert.ToInt32(school.getSchoolFeeStructure(100, code).Rows[0]["SCL_Annualy"]));
            // A second structure for the same school and year is refused with 0.
            Assert.Equal(0, school.ScholFeeProcess(100, 1, code, 1, 1, 2026, "again", 7, fees, "I"));
            // "A" approves with null remarks, which sets SCF_STATE to 2.
            Assert.Equal(structure, school.ScholFeeProcess(100, 1, code, 1, 1, 2026, null, 7, fees, "A"));
            Assert.Equal(2, Convert.ToInt32(school.SFretrive(100, code, 2026).Tables[0].Rows[0]["SCF_STATE"]));
        }

        [Fact]
        public void FeePayment_SaveFetchSearchStudentsAndAdmissionDuplicate()
        {
            SchoolCLS school = new SchoolCLS();
            string name = "Pay School " + Next();
            long code = School(school, name);
            long parent = 600000 + Next();
            string adm = "ADM" + parent;
            // The admission number is free before the payment records the child.
            Assert.Empty(school.CheckAdmissinNoDuplicate(100, code, adm).Rows);
            int refNo = Payment(school, code, parent, adm);
            Assert.True(refNo > 0);
            DataSet paid = school.GetSchoolFeeTransDetails(100, refNo);
            Assert.Equal(300m, Convert.ToDecimal(paid.Tables[0].Rows[0]["ST_TOTALFEE"]));
            Assert.Equal("Sam", paid.Tables[1].Rows[0]["STD_NAME"]);
            Assert.Equal(refNo, Convert.ToInt32(school.SearchSchoolFeeTrans(100, 0, name).Rows[0]["ST_TXNREFNO"]));
            Assert.Equal(adm, school.fetchStudentDetails(100, parent, code).Rows[0]["CHD_ADMNO"]);
            Assert.Single(school.CheckAdmissinNoDuplicate(100, code, adm).Rows);
            // "A" approves the payment, and ST_STATE then reads 2.
            Assert.Equal(refNo, Payment(school, code, parent, adm, "A", refNo));
            Assert.Equal(2, Convert.ToInt32(school.GetSchoolFeeTransDetails(100, refNo).Tables[0].Rows[0]["ST_STATE"]));
            // Payment to school code 1, not a school made by this test, is refused with 0.
            Assert.Equal(0, Payment(school, 1, parent, adm));
        }

        [Fact]
        public void Settlement_SettlesUnsettledPaymentsOnce()
        {
            SchoolCLS school = new SchoolCLS();
            string name = "Settle School " + Next();
            long code = School(school, name);
            long parent = 600000 + Next();
            int payment = Payment(school, code, parent, "S" + parent);
            DataSet grid = school.SchoolFeeTransDetls(100, (int)code);
            // Unsettled payments of the school are listed in the second table, led here by the one
            // just made.
            Assert.Equal(payment, Convert.ToInt32(grid.Tables[1].Rows[0]["ST_TXNREFNO"]));
            DataTable settled = Grid(new[] { "ST_TXNREFNO" }, new object[] { payment.ToString() });
            // Settles the listed payment for its 300 total. Afterwards the unsettled list is empty
            // and the settlement detail names the payment.
            int settlement = school.Insert_FeeSettlement(100, 1, "SET", "2026", "1", 1, 0, DateTime.Today, 1, 1, code, 300m, 1, 0, 0, DateTime.Today,
                name + " account", "AC-" + name, "B1", "BR1", "July", 7, "I", settled);
            Assert.True(settlement > 0);
            Assert.Equal(payment, Convert.ToInt32(school.Get_SettlementDetails(100, settlement).Tables[1].Rows[0]["ST_TXNREFNO"]));
            Assert.Equal(settlement, Convert.ToInt32(school.SearchFEESETTLEMENT(100, 0, code, "").Rows[0]["SETL_REFNO"]));
            Assert.Empty(school.SchoolFeeTransDetls(100, (int)code).Tables[1].Rows);
            // The same payment cannot be settled twice: the second try returns 0. An unknown
            // operation gives -1.
            Assert.Equal(0, school.Insert_FeeSettlement(100, 1, "SET", "2026", "1", 1, 0, DateTime.Today, 1, 1, code, 300m, 1, 0, 0, DateTime.Today,
                "", "", "", "", "", 7, "I", settled));
            Assert.Equal(-1, school.Insert_FeeSettlement(100, 1, "SET", "2026", "1", 1, settlement, DateTime.Today, 1, 1, code, 0m, 1, 0, 0, DateTime.Today,
                "", "", "", "", "", 7, "?", settled));
        }
            // ---- FixedAssetCls: groups, assets, depreciation vouchers, write-off, sale ----

        static long Asset(FixedAssetCls fa, int branch, string group, DateTime depreciatedTill)
        {
            // Registers a van with cost and book value 36500 and a 10% depreciation rate.
            // depreciatedTill sets the date from which depreciation is next due. The group must
            // exist, or the save returns 0.
            return fa.FixedAssetmasterProces(100, branch, 7, 0, group, "Van " + branch, "Yard", new DateTime(2025, 1, 1), 36500m, new DateTime(2025, 1, 1),
                1, 10m, 0m, depreciatedTill, 36500m, 5101, 5102, 1, "", 1, 0, 0m, 1);
        }

        static string Group(FixedAssetCls fa)
        {
            string code = "G" + Next();
            // Operation 1 inserts the group and returns 1. Repeating the code returns 0, and
            // operation 2 renames it.
            Assert.Equal(1, fa.FAOperations(100, code, "Vehicles", "cars and vans", 7, 1));
            return code;
        }

        [Fact]
        public void AssetGroup_SaveFetchUpdateAndDuplicate()
        {
            FixedAssetCls fa = new FixedAssetCls();
            string code = Group(fa);
            Assert.Equal(0, fa.FAOperations(100, code, "Vehicles again", "", 7, 1));
            Assert.Equal("Vehicles", fa.GetAssetGroupByCode(100, code).Rows[0]["FAG_NAME"]);
            Assert.Equal(1, fa.FAOperations(100, code, "Motor vehicles", null, 7, 2));
            Assert.Single(fa.GetAssetGroup(100).Select("FAG_CODE = '" + code + "' AND FAG_NAME = 'Motor vehicles'"));
            // An unknown operation code gives 0 here, not -1.
            Assert.Equal(0, fa.FAOperations(100, code, "", "", 7, 9));
        }

        [Fact]
        public void Asset_RegisterSearchRetriveAndApprove()
        {
            FixedAssetCls fa = new FixedAssetCls();
            int branch = Next();
            long no = Asset(fa, branch, Group(fa), new DateTime(2025, 1, 1));
            Assert.True(no > 0);
            Assert.Equal(no, Convert.ToInt64(fa.FAmasterDetails(100, branch, "Van", 0).Rows[0]["FAM_FANO"]));
            // Operation 4 approves the asset, and null descriptive fields are accepted. FAM_STATUS
            // then reads 2.
            Assert.Equal(no, fa.FixedAssetmasterProces(100, branch, 7, no, null, null, null, DateTime.Today, 36500m, DateTime.Today, 1, 10m, 0m,
                DateTime.Today, 0m, 5101, 5102, 1, null, 0, 0, 0m, 4));
            DataRow asset = fa.GetFAmasterRrtrive(100, no).Rows[0];
            Assert.Equal(2, Convert.ToInt32(asset["FAM_STATUS"]));
            Assert.Equal("Vehicles", asset["FAG_NAME"]);
            // An asset in a group that does not exist is refused with 0.
            Assert.Equal(0, Asset(fa, branch, "NOGROUP", DateTime.Today));
        }

        [Fact]
        public void DepreciationVoucher_ComputesDueBooksAndReverses()
        {
            FixedAssetCls fa = new FixedAssetCls();
            int branch = Next();
            long no = Asset(fa, branch, Group(fa), new DateTime(2026, 1, 1));
            DateTime jvDate = new DateTime(2026, 1, 11);
            DataRow due = fa.GetFAJournelVoucherDetails(100, branch, jvDate).Rows[0];
            // 36500 at 10% a year is 3650, or 10 a day over 365 days. The ten days from
            // depreciatedTill to the voucher date make 100 due.
            Assert.Equal(100m, Convert.ToDecimal(due["DEP_AMT"]));
            DataTable rows = Grid(new[] { "FAM_FANO", "DEP_AMT" }, new object[] { no.ToString(), "100" });
            // Books the due amount. Book value falls from 36500 to 36400, and nothing is due again
            // for the same date.
            long jv = fa.FAJVprocess(100, branch, 0, 1, jvDate, 7, 1, 1, rows);
            Assert.True(jv > 0);
            Assert.Equal(jv, Convert.ToInt64(fa.GetFAJVrefNo(100, branch).Rows[0]["DEPJVM_REF"]));
            Assert.Equal(no, Convert.ToInt64(fa.GetFAJournelVoucherDetailsByRef(100, jv).Rows[0]["DEPJVD_FANO"]));
            Assert.Equal(36400m, Convert.ToDecimal(fa.GetFAmasterRrtrive(100, no).Rows[0]["FAM_BOOKVAL"]));
            Assert.Empty(fa.GetFAJournelVoucherDetails(100, branch, jvDate).Rows);
            Assert.Equal(jv, fa.FAJVprocess(100, branch, jv, 1, jvDate, 7, 2, 4, rows));   // approved: posted under its own source
            // The approved voucher's journal has exactly one line with source 10 for this
            // reference, a debit of 100.
            Assert.Equal(100m, Assert.Single(new Report().FetchDailyJournelExp(100, branch, jvDate, jvDate).Select("SGL_SRC = 10 AND SGL_SRCREF = " + jv))["DEBIT"]);
            // Operation 3 reverses the voucher with an empty grid, restoring book value to 36500.
            Assert.Equal(jv, fa.FAJVprocess(100, branch, jv, 1, jvDate, 7, 1, 3, Grid(new[] { "FAM_FANO" })));
            Assert.Equal(36500m, Convert.ToDecimal(fa.GetFAmasterRrtrive(100, no).Rows[0]["FAM_BOOKVAL"]));
        }

        [Fact]
        public void WriteOffAndSale_TakeOnlyAnAssetInUse()
        {
            FixedAssetCls fa = new FixedAssetCls();
            int branch = Next();
            long no = Asset(fa, branch, Group(fa), new DateTime(2025, 1, 1));
            // An asset in use is offered for write-off.
            Assert.Single(fa.FAWOFFAssetNo(100, branch).Rows);
            // Writing off sets FAM_ASTATUS to 2. The asset then leaves the sale list, and a sale
            // attempt is refused with 0.
            long wo = fa.FAWriteOffProcess(100, branch, 0, DateTime.Today, 0, (int)no, 5102, 36500m, 5103, "damaged", 1, 2, 7, 1);
            Assert.True(wo > 0);
            Assert.Equal(2, Convert.ToInt32(fa.FAWORetrive(100, wo).Rows[0]["FAM_ASTATUS"]));
            Assert.Single(fa.GetFAWriteOffRef(100, wo).Rows);
            Assert.Empty(fa.FAsaleAssetNo(100, branch).Rows);
            Assert.Equal(0, fa.FASaleProcess(100, branch, 0, DateTime.Today, (int)no, 5102, 20000m, 1, 5104, "", 1, 7, 0, 3, 1));
            // Operation 3 undoes the write-off, after which the same sale goes through.
            Assert.Equal(wo, fa.FAWriteOffProcess(100, branch, wo, DateTime.Today, 0, (int)no, 0, 0m, 0, "", 1, 0, 7, 3));
            long sale = fa.FASaleProcess(100, branch, 0, DateTime.Today, (int)no, 5102, 20000m, 1, 5104, "sold", 1, 7, 0, 3, 1);
            Assert.True(sale > 0);
            Assert.Equal(20000m, Convert.ToDecimal(fa.FASaleRetrive(100, sale).Rows[0]["FASAL_AMT"]));
            Assert.Single(fa.FASaleRetrivePopup(100, sale).Rows);
            // The asset records the sale reference, and an unknown sale operation code gives -1.
            Assert.Equal(sale, Convert.ToInt64(fa.GetFAmasterRrtrive(100, no).Rows[0]["FAM_SALEREF"]));
            Assert.Equal(-1, fa.FASaleProcess(100, branch, sale, DateTime.Today, (int)no, 0, 0m, 1, 0, "", 1, 7, 0, 3, 7));
        }
            // ---- TestKeyCls: per-bank test-key tables and key generation for payment orders ----

        [Fact]
        public void TestKeyTables_SaveAndFetchEachComponentPerBank()
        {
            TestKeyCls tk = new TestKeyCls();
            int bank = 50000 + Next();
            Assert.True(tk.UpdatePrefix(100, 7, bank, 1, 1, 11, "PO") > 0);
            Assert.Equal(11, Convert.ToInt32(tk.FetchPrefix(100, 7, bank, 1, 0, 0, "PO").Rows[0]["YKF_TK"]));
            // A second value for the same month replaces the first, so the fetch shows 45, not 40.
            Assert.True(tk.UpdateFixMonth(100, 7, bank, 1, 3, 40) > 0);
            Assert.True(tk.UpdateFixMonth(100, 7, bank, 1, 3, 45) > 0);
            Assert.Equal(45, Convert.ToInt32(tk.FetchFixMonth(100, 7, bank, 1).Rows[0]["YKM_TK"]));
            Assert.True(tk.UpdateFixDay(100, 7, bank, 1, 2, 4) > 0);
            Assert.Single(tk.FetchFixDay(100, bank, 1).Rows);
            Assert.True(tk.UpdateFixDate(100, 7, bank, 1, 15, 30) > 0);
            Assert.Equal(15, Convert.ToInt32(tk.FetchFixDate(100, bank, 1).Rows[0]["YKD_DT"]));
            Assert.True(tk.UpdateFixCurrency(100, 7, bank, 1, "USD", 500) > 0);
            Assert.Equal("USD", tk.FetchFixCurrency(100, bank, 1).Rows[0]["YKCUR_CUR"]);
            Assert.True(tk.UpdateFixAmount(100, 7, bank, 1, 10000, 6) > 0);
            Assert.Single(tk.FetchFixAmount(100, bank, 1).Rows);
            Assert.True(tk.PrefixUpdate(100, bank, 9, 7, "PO", "I") > 0);
            Assert.Equal(9, Convert.ToInt32(tk.BindUpdatePrefix(100, bank, 0, 7, "PO", "S").Rows[0]["YKFC_PREFIX"]));
            Assert.Single(tk.FetchFixNo(100, bank, 3, 2, 7).Rows);
            // Sets the maximum prefix to 50, which BindSelectKey reports back.
            Assert.True(tk.UpdateTestKey(100, bank, 1, 1, 0, 0, 1, 0, 50, 7, 1) > 0);
            Assert.Equal(50, Convert.ToInt32(tk.BindSelectKey(100, bank, 1).Rows[0]["YKSEL_MAXPREFIX"]));
            // Month 13 is refused with 0. Passing 3 in place of 1 for month 3 removes it, leaving
            // the fetch empty.
            Assert.Equal(0, tk.UpdateFixMonth(100, 7, bank, 1, 13, 1));
            Assert.True(tk.UpdateFixMonth(100, 7, bank, 3, 3, 0) > 0);
            Assert.Empty(tk.FetchFixMonth(100, 7, bank, 1).Rows);
        }

        [Fact]
        public void GenerateTestKey_SumsTheSelectedComponentsForAPaymentOrder()
        {
            TestKeyCls tk = new TestKeyCls();
            int bank = 50000 + Next();
            DateTime day = new DateTime(2026, 3, 15);
            TestEnv.Sql("INSERT INTO PBC123BM (BM_CCODE, BM_CODE, BM_NME, BM_STATUS) VALUES (100, @p0, @p1, 1)", bank, "Corr Bank " + bank);
            TestEnv.Sql("INSERT INTO PBC159POM (POM_CCODE, POM_DATE, POM_BANK, POM_CURR, POM_AMT) VALUES (100, @p0, @p1, 'USD', 5000)", day, bank);
            long po = Convert.ToInt64(TestEnv.Sql("SELECT POM_REF FROM PBC159POM WHERE POM_BANK = @p0", bank));
            tk.UpdatePrefix(100, 7, bank, 1, 1, 11, "PO");
            tk.UpdateFixMonth(100, 7, bank, 1, 3, 200);
            tk.UpdateFixDate(100, 7, bank, 1, 15, 30);
            // System.DayOfWeek counts Sunday as 0, so adding 1 gives the 1-to-7 weekday number
            // stored here.
            tk.UpdateFixDay(100, 7, bank, 1, (int)day.DayOfWeek + 1, 4);
            tk.UpdateFixCurrency(100, 7, bank, 1, "USD", 500);
            tk.UpdateFixAmount(100, 7, bank, 1, 1000, 1);
            tk.UpdateFixAmount(100, 7, bank, 1, 10000, 6);
            tk.PrefixUpdate(100, bank, 9, 7, "PO", "I");
            // Turns on the components used for the key and sets the maximum prefix to 50.
            // FetchBank then shows YKSEL_SET 1 for the bank.
            Assert.True(tk.UpdateTestKey(100, bank, 1, 1, 1, 1, 1, 1, 50, 7, 1) > 0);

            Assert.Equal(1, Convert.ToInt32(tk.FetchBank(100).Select("BM_CODE = " + bank)[0]["YKSEL_SET"]));
            Assert.Single(tk.BindPORefNo(100).Select("POM_REF = " + po));
            Assert.Equal(bank, Convert.ToInt32(tk.BindPORefBank(100, po, "PO").Rows[0]["POM_BANK"]));
            Assert.Equal(5000m, Convert.ToDecimal(tk.BindPORefDetail(100, po).Rows[0]["POM_AMT"]));
            Assert.Equal("USD", tk.TestKeyCurr(100, bank, "G").Rows[0]["YKCUR_CUR"]);
            Assert.Single(tk.BindBnkCurr(100).Tables[1].Select("YKCUR_BANK = " + bank));

            // The key is the sum of the components that apply: prefix 11, month 200, date 30,
            // weekday 4, currency 500, prefix value 9 and amount band 6, totalling 760. The amount
            // of 5000 takes the 10000 band's 6, not the 1000 band's 1.
            Assert.Equal(11 + 200 + 30 + 4 + 500 + 9 + 6, tk.GenerateTestKey(100, "PO", 0, bank, po, "USD", day, 5000m, 1, 0, 1, 7, "PO", 1));
            Assert.Equal(760, Convert.ToInt64(tk.RetrieveTestKey(100, po, bank, "USD", day.AddDays(-1), day.AddDays(1)).Rows[0]["YKG_KEY"]));
            // Once its key is generated, the payment order is no longer offered for a key.
            Assert.Empty(tk.BindPORefNo(100).Select("POM_REF = " + po));
        }

        [Fact]
        public void GenerateTestKey_IsZeroWithoutSetupAMissingComponentOrAPrefixAboveTheMaximum()
        {
            TestKeyCls tk = new TestKeyCls();
            int bank = 50000 + Next();
            DateTime day = new DateTime(2026, 3, 15);
            // With no test-key setup for the bank, the key is 0.
            Assert.Equal(0, tk.GenerateTestKey(100, "PO", 0, bank, 1, "USD", day, 10m, 0, 0, 1, 7, "PO", 1));
            tk.UpdateFixCurrency(100, 7, bank, 1, "USD", 500);
            // Only the currency component is turned on here, with a maximum prefix of 20.
            tk.UpdateTestKey(100, bank, 0, 0, 0, 0, 1, 1, 20, 7, 1);
            Assert.Equal(0, tk.GenerateTestKey(100, "PO", 0, bank, 1, "EUR", day, 10m, 0, 5, 1, 7, "PO", 1));
            Assert.Equal(0, tk.GenerateTestKey(100, "PO", 0, bank, 1, "USD", day, 10m, 0, 21, 1, 7, "PO", 1));
            // EUR has no currency entry and prefix 21 exceeds the maximum, so both give 0. Prefix
            // 20 is allowed and adds to USD's 500 for 520.
            Assert.Equal(520, tk.GenerateTestKey(100, "PO", 0, bank, 1, "USD", day, 10m, 0, 20, 2, 7, "PO", 1));
            Assert.Empty(tk.RetrieveTestKey(100, 0, bank, "", day, day).Rows);
        }
    }
}
