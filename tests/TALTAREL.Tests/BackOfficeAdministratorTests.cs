/*
 * Exercises AdministratorCls by saving back-office records (user groups, users, menu rights,
 * employees, banks, branches, regions, customers, beneficiaries and loyalty points) and reading
 * each one back through the matching fetch, search and duplicate-check methods. Private helpers
 * wrap the long insert signatures so that each test changes only the code, name and operation
 * letter it is checking. Values from Next() are added to names, codes and IDs, and each test's
 * first duplicate check expects 0, so the tests depend on those values being new. Some assertions
 * also need reference rows to exist already, such as ID types, chart-of-account numbers, products
 * and beneficiary banks. Where it is tested, an unknown operation answers -1 and an update of a
 * code with no row answers 0.
 */
using System;
using System.Data;
using System.Linq;
using TALTAREL.Commonclasses;
using Xunit;
using static TALTAREL.Tests.TestEnv;

namespace TALTAREL.Tests
{
    public class BackOfficeAdministratorTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so this object is shared by the
        /// helpers and asserts of one test only.
        /// </summary>
        readonly AdministratorCls adm = new AdministratorCls();
        /// <summary>
        /// Column names for every detail grid the saves take. Each row passed with them gives a
        /// code and then a name, and the fetches later return the second value as DET_COL2.
        /// </summary>
        static readonly string[] CodeName = { "CODE", "NAME" };

        /// <summary>
        /// Saves an employee with fixed personal, bank and joining details, so only the number,
        /// code, order number, first name and operation letter change. The e-mail is built from the
        /// first name. The tests expect the employee number back on insert and update, and -1 for
        /// an unknown letter. The one ID-grid row holds PP and P1234, which GetEmployeeDetails
        /// returns later.
        /// </summary>
        int SaveEmployee(int no, string code, int order, string first, string op = "I")
        {
            return adm.InsertEmployee(100, 1, "EMP", "2026", "1", 1, no, order, first, "", "Staff", "M", "", "1990-01-01",
                "IN", "", "Street 1", "", "555", "9000000", first + "@mail.example", "", "", 1, "Ops", "Clerk", "P",
                "2020-01-01", "", "1", "2020-01-01", "Bank", "123", "Main", 1, 1, op, code, Grid(CodeName, new object[] { "PP", "P1234" }));
        }

        // ---------------------------------------------------------------- users, groups, menus

        [Fact]
        public void UserGroup_SaveSearchUpdateDelete_AndDuplicateName()
        {
            string name = "Tellers" + Next();
            int code = adm.InsertGroup(100, name, "Counter staff", 1, 1);
            Assert.True(code > 0);
            // In insert mode, with code 0, the existing name counts as a duplicate. In update mode
            // the group's own code excludes its row, so saving a group under its current name is
            // allowed.
            Assert.Equal(1, adm.CheckGrpDup(100, 0, "I", name));
            Assert.Equal(0, adm.CheckGrpDup(100, code, "U", name));
            Assert.Equal(name, adm.SearchUserGroup(100, 0, name, 1).Rows[0]["UG_NME"]);
            // A successful update answers the group code, and the description is read back as
            // UG_DESC. An update of a code with no row answers 0.
            Assert.Equal(code, adm.UpdateGroup(100, name, "Front office", 2, code, 1));
            Assert.Equal("Front office", adm.FetchUserGroupDet(100, code).Rows[0]["UG_DESC"]);
            // Each save gives its connection back: more open screens than the pool's 100 connections can all save.
            AdministratorCls[] screens = Enumerable.Range(0, 101).Select(i => new AdministratorCls()).ToArray();
            // Each of the 101 separate instances makes one update in turn, and the assert passes
            // only if every one of them answers the code.
            Assert.All(screens, screen => Assert.Equal(code, screen.UpdateGroup(100, name, "Front office", 2, code, 1)));
            Assert.Equal(0, adm.UpdateGroup(100, name, "x", 2, 999999, 1));
            // Once DeleteGroup answers 1, the detail fetch for that code returns no rows.
            Assert.Equal(1, adm.DeleteGroup(100, 1, code));
            Assert.Empty(adm.FetchUserGroupDet(100, code).Rows);
        }

        [Fact]
        public void User_SaveFetchChangePassword_AndDuplicate()
        {
            int emp = Next();
            // E encrypts and D decrypts. The round trip must give back the plain text, and the
            // encrypted form is what UserProcess is given.
            string pwd = adm.GetEncrptPassword("Secret1", "E");
            Assert.Equal("Secret1", adm.GetEncrptPassword(pwd, "D"));
            // A login belongs to an employee number, so the employee is saved first under the same
            // number.
            Assert.Equal(emp, SaveEmployee(emp, "E" + emp, emp, "Anna" + emp));
            Assert.Equal(1, adm.UserProcess(100, emp.ToString(), "anna" + emp, pwd, 1, "N", 1, 1, 1, 0, "I"));
            // CheckUserDup answers 1 when the employee number already has a login, even under
            // another user name. It answers 0 only when both the number and the name are new.
            Assert.Equal(1, adm.CheckUserDup(100, emp, "other"));
            Assert.Equal(0, adm.CheckUserDup(100, Next(), "nobody" + emp));
            Assert.Equal("Anna" + emp, adm.FetchUserDetails(100, emp.ToString(), "").Rows[0]["EM_FNME"]);
            // The lookup goes by the employee's first name and returns the login name.
            Assert.Equal("anna" + emp, adm.GetUserNAme(100, "Anna" + emp).Rows[0]["UM_NAME"]);
            Assert.Equal(1, adm.UpdateUserPwd(100, emp.ToString(), "New1"));
            // The update sends an empty password with the next argument at 0 where the insert sent
            // 1, and it changes the status argument to 2, which is read back as UM_STATUS.
            Assert.Equal(1, adm.UserProcess(100, emp.ToString(), "anna" + emp, "", 0, "N", 2, 1, 1, 0, "U"));
            Assert.Equal(2, adm.FetchUserDetails(100, emp.ToString(), "").Rows[0]["UM_STATUS"]);
            // A second insert for the same employee answers 0 instead of 1.
            Assert.Equal(0, adm.UserProcess(100, emp.ToString(), "anna" + emp, pwd, 1, "N", 1, 1, 1, 0, "I"));
        }

        [Fact]
        public void UserGroupAssignment_SaveSearchDuplicateDelete()
        {
            // No user row is saved for this number; the assignment is checked only against its own
            // rows.
            int user = Next(), grp = adm.InsertGroup(100, "Cashiers" + user, "", 1, 1);
            Assert.Equal(0, adm.CheckUsrGrpDup(100, user, 1, grp, 0, "I"));
            // The sixth argument selects the operation: 1 inserts, 2 updates, 3 removes, and 9 is
            // rejected with -1. The last argument is the row code, which is 0 when inserting. The
            // insert answers the new code.
            int code = adm.InsertUserGrp(100, user, 1, grp, 1, 1, 1, 0);
            Assert.True(code > 0);
            Assert.Equal(1, adm.CheckUsrGrpDup(100, user, 1, grp, 0, "I"));
            // Passing the row's own code in update mode leaves it out of the clash check.
            Assert.Equal(0, adm.CheckUsrGrpDup(100, user, 1, grp, code, "U"));
            Assert.Equal(grp, adm.SearchUserGrp(100, user, 0, 0).Rows[0]["UGD_UG"]);
            // The update changes the second argument from 1 to 2, and that value is read back as
            // UGD_EN.
            Assert.Equal(code, adm.InsertUserGrp(100, user, 2, grp, 1, 2, 1, code));
            Assert.Equal(2, adm.FetchUserGrpDet(100, code.ToString()).Rows[0]["UGD_EN"]);
            // Removal needs only the row code; the user, the group and the other values are sent
            // as zero.
            Assert.Equal(code, adm.InsertUserGrp(100, 0, 0, 0, 1, 3, 0, code));
            Assert.Empty(adm.SearchUserGrp(100, user, 0, 0).Rows);
            Assert.Equal(-1, adm.InsertUserGrp(100, user, 1, grp, 1, 9, 1, 0));
        }

        [Fact]
        public void MenuPrivileges_UpdateThenListed()
        {
            int grp = adm.InsertGroup(100, "Menu" + Next(), "", 1, 1);
            // The first list holds the menus granted and the second list marks which of them get
            // the second privilege. The answer 2 matches the two menus in the first list, and
            // afterwards menu 11 has CHKPRV2 set while menu 12 does not.
            Assert.Equal(2, adm.UpdateUserMenu(100, grp, "11,12", "11", "", "", ""));
            DataTable menu = adm.GetUserMenu(100, grp, 1);
            DataRow users = menu.Select("MNU_NO = 12")[0], groups = menu.Select("MNU_NO = 11")[0];
            Assert.Equal(1, Convert.ToInt32(groups["CHKPRV2"]));
            Assert.Equal(0, Convert.ToInt32(users["CHKPRV2"]));
            // A second update that lists only menu 21 leaves menu 11 with CHKPRV1 at 0, so each
            // update replaces the group's earlier grants.
            Assert.True(adm.UpdateUserMenu(100, grp, "21", "", "", "", "") > 0);
            Assert.Equal(0, Convert.ToInt32(adm.GetUserMenu(100, grp, 1).Select("MNU_NO = 11")[0]["CHKPRV1"]));
        }

        // ------------------------------------------------------------------------------ employees

        [Fact]
        public void Employee_SaveFetchSearchImageDelete_AndOrderClash()
        {
            int emp = Next();
            // The order-number check finds no clash before the save.
            Assert.Equal(0, adm.CheckOrderNo(100, 0, "I", emp, "E" + emp));
            Assert.Equal(emp, SaveEmployee(emp, "E" + emp, emp, "Omar"));
            // After the save, the same order number under another code clashes in insert mode.
            Assert.Equal(1, adm.CheckOrderNo(100, 0, "I", emp, "X"));
            // In update mode the employee's own number excludes its row.
            Assert.Equal(0, adm.CheckOrderNo(100, emp, "U", emp, "E" + emp));
            Assert.Equal(1, adm.EmployeeImage(100, emp, "photo.png", new byte[] { 1, 2, 3 }, 0, 1, DateTime.Now));
            // The data set holds the employee row in table 0, the ID grid in table 1 and the
            // stored image bytes in table 2.
            DataSet ds = adm.GetEmployeeDetails(100, emp);
            Assert.Equal("Omar", ds.Tables[0].Rows[0]["EM_FNME"]);
            Assert.Equal("P1234", ds.Tables[1].Rows[0]["DET_COL2"]);
            Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])ds.Tables[2].Rows[0]["IMG_PICTURE"]);
            // The update keeps the number, code and order and changes only the first name, which
            // the search by first name then finds.
            Assert.Equal(emp, SaveEmployee(emp, "E" + emp, emp, "Omar2", "U"));
            Assert.Equal("Omar2", adm.SearchEmployee(100, 0, "", "Omar2", "", 0).Rows[0]["EM_FNME"]);
            // An empty filter returns every ID type, and the first row is expected to be Passport.
            Assert.Equal("Passport", adm.GetIdDetails(100, "").Rows[0]["ID_NAME"]);
            Assert.Equal(1, adm.DeleteEmployee(100, emp, 1));
            // After DeleteEmployee answers 1, a search by the employee number finds nothing.
            Assert.Empty(adm.SearchEmployee(100, emp, "", "", "", 0).Rows);
            Assert.Equal(-1, SaveEmployee(emp, "E" + emp, emp, "Omar", "Z"));
        }
        // -------------------------------------------------------- banks, branches, branch groups

        int SaveBank(int code, string name, string assign, string op)
        {
            // Saves a bank with one currency row and one contact row. Code 0 inserts and returns
            // the new code. An update returns the code when the row exists and 0 when it does not.
            // An unknown letter answers -1.
            return adm.InsertBank(100, 1, "BNK", "2026", "1", 1, code, name, assign, "SB", "Addr 1", "", "", "RG1", "IN",
                "ST1", "DS1", "CT1", "555", "", "bank@mail.example", "", "Ravi", "", "", 1, "", 1, 1, "SWIFT1", 1, "R1",
                0, op, Grid(CodeName, new object[] { "INR", "Indian Rupee" }), 0, Grid(CodeName, new object[] { "Ravi", "555" }), "I");
        }

        int SaveBenBank(int code, string name, string op)
        {
            // Saves a beneficiary bank whose detail grid has only the CODE and NAME columns. The
            // second string is the bank name with A in front.
            return adm.InsertBenBank(100, 1, "BBM", "2026", "1", 1, code, name, "A" + name, "SBI", "Addr", "", "", "RG1", "IN",
                "ST1", "DS1", "CT1", "555", "", "", "", "", "", "", "", 1, 1, "SBIN", 1, "IFSC", op, Grid(CodeName), 1, 0);
        }

        int SaveBranch(int code, string name, int bank, string op)
        {
            // Saves a branch under the bank number, which is passed as text. Code 0 inserts, and D
            // with the branch code deletes it.
            return adm.InsertBenBranch(100, code, name, "BR" + name, bank.ToString(), "Addr", "", "", "RG1", "IN", "ST1",
                "DS1", "CT1", "555", "", "", "", "", "", "", "", 1, 1, "SBINBR", 1, "IFSC1", op, Grid(CodeName, new object[] { "A", "B" }));
        }

        [Fact]
        public void Bank_SaveFetchSearchUpdate_AndDuplicate()
        {
            string name = "Gulf Bank " + Next();
            Assert.Equal(0, adm.CheckBankDup(100, name, "I", 0, ""));
            // The text in the fourth argument is only used on insert; the update below sends it
            // empty.
            int code = SaveBank(0, name, "GB" + name.GetHashCode(), "I");
            Assert.True(code > 0);
            // Insert mode now finds the name; update mode with the bank's own code does not.
            Assert.Equal(1, adm.CheckBankDup(100, name, "I", 0, ""));
            Assert.Equal(0, adm.CheckBankDup(100, name, "U", code, ""));
            // Table 1 holds the currency grid row and table 2 holds the contact grid row, each in
            // the order it was saved.
            DataSet bank = adm.GetBankDetails(100, code);
            Assert.Equal(name, bank.Tables[0].Rows[0]["BM_NME"]);
            Assert.Equal("Indian Rupee", bank.Tables[1].Rows[0]["DET_COL2"]);
            Assert.Equal("Ravi", bank.Tables[2].Rows[0]["DET_COL1"]);
            // A search by name and country code returns exactly this bank.
            Assert.Single(adm.SearchBank(100, "", name, "", "", "", "", "", "", "", "IN").Rows);
            Assert.Equal(code, SaveBank(code, name + " Ltd", "", "U"));
            Assert.Equal(name + " Ltd", adm.GetBankDetails(100, code).Tables[0].Rows[0]["BM_NME"]);
            Assert.Equal(0, SaveBank(999999, name, "", "U"));
            Assert.Equal(-1, SaveBank(0, name, "", "?"));
        }

        [Fact]
        public void BankAccounts_OfferedUntilABankHoldsThem()
        {
            // Both calls start from the same two reference accounts. The second call is the one
            // that narrows its list once a bank's grid holds an account.
            DataTable all = adm.GETCOAACCTNOALL(100, 9901, 110);
            Assert.Equal(2, all.Rows.Count);
            string held = Convert.ToString(all.Rows[1]["COA5_ACCODE"]);
            Assert.Equal(2, adm.GETCOAACCTNO(100, 9901, 110).Rows.Count);
            // The held account code goes in the second column of the bank's currency grid, where
            // the account lists look for it.
            Assert.True(adm.InsertBank(100, 1, "BNK", "2026", "1", 1, 0, "Nostro Bank " + Next(), "", "", "", "", "", "", "LK",
                "", "", "", "", "", "", "", "", "", "", 1, "", 1, 1, "", 1, "", 0, "I", Grid(CodeName, new object[] { "USD", held }), 0, Grid(CodeName), "I") > 0);
            // Once the second account is taken, only the first one is still offered.
            Assert.Equal(all.Rows[0]["COA5_ACCODE"], adm.GETCOAACCTNO(100, 9901, 110).Rows[0]["COA5_ACCODE"]);
            // With a third argument of 0, one account is offered while the unfiltered list still
            // returns both.
            Assert.Single(adm.GETCOAACCTNO(100, 9901, 0).Rows);
            Assert.Equal(2, adm.GETCOAACCTNOALL(100, 9901, 0).Rows.Count);
        }

        [Fact]
        public void BeneficiaryBankAndBranch_SaveFetchSearchLookUps_AndDuplicates()
        {
            string name = "Bank" + Next();
            int bank = SaveBenBank(0, name, "I");
            Assert.True(bank > 0);
            // Insert mode with code 0 finds the saved name; the bank's own code in update mode
            // does not.
            Assert.Equal(1, adm.CheckBenBnkDup(100, 0, name, "I"));
            Assert.Equal(0, adm.CheckBenBnkDup(100, bank, name, "U"));
            Assert.Equal(name, adm.SearchBenBank(100, bank.ToString(), "", "", "", "", "", "", "", "IN", 1).Rows[0]["BBM_BNAME"]);
            Assert.Equal(bank, SaveBenBank(bank, name, "U"));

            int branch = SaveBranch(0, "Kochi" + bank, bank, "I");
            Assert.True(branch > 0);
            // This check has no mode letter: code 0 finds the branch name under the bank, and the
            // branch's own code excludes it.
            Assert.Equal(1, adm.CheckBenBranchDup(100, 0, "Kochi" + bank, bank));
            Assert.Equal(0, adm.CheckBenBranchDup(100, branch, "Kochi" + bank, bank));
            // The branch fetch carries the parent bank's name in table 0.
            Assert.Equal(name, adm.GetBenBranchDet(100, branch).Tables[0].Rows[0]["BBM_BNAME"]);
            Assert.Single(adm.SearchBenBranch(100, "", "Kochi" + bank, "", "", "", "", "", 0, bank.ToString()).Rows);
            // The bank fetch lists its branches in table 2.
            Assert.Equal("Kochi" + bank, adm.GetBenBankDetails(100, bank).Tables[2].Rows[0]["BBR_NAME"]);
            // The delete needs only the branch code and the bank, answers the branch code, and
            // leaves the bank with no branches in the search.
            Assert.Equal(branch, SaveBranch(branch, "", bank, "D"));
            Assert.Empty(adm.SearchBenBranch(100, "", "", "", "", "", "", "", 0, bank.ToString()).Rows);
        }

        [Fact]
        public void RegionAndBranchGroup_SaveFetchSearchDelete_AndDuplicate()
        {
            string rg = "R" + Next();
            // The first insert of a region code answers 1, and inserting the same code again
            // answers 0.
            Assert.Equal(1, adm.RegionProcess(100, rg, "Region " + rg, "", 1, 0, "I"));
            Assert.Equal(0, adm.RegionProcess(100, rg, "Region " + rg, "", 1, 0, "I"));

            string name = "North" + Next();
            // The branch-group duplicate check takes only the name, with no mode or code.
            Assert.Equal(0, adm.BranchGroupChkDup(100, name));
            int grp = adm.BranchGroupProcess(100, 0, name, "Northern branches", 1, 1, "I");
            Assert.True(grp > 0);
            Assert.Equal(1, adm.BranchGroupChkDup(100, name));
            Assert.Equal(grp, adm.BranchGroupProcess(100, grp, name, "All north", 2, 1, "U"));
            Assert.Equal("All north", adm.BranchGroupFetch(100, grp).Rows[0]["BG_DESC"]);
            Assert.Single(adm.BranchGroupDetails(100, 0, name, 1).Rows);
            // The delete answers the group code, and the fetch then returns no rows.
            Assert.Equal(grp, adm.BranchGroupProcess(100, grp, "", "", 1, 1, "D"));
            Assert.Empty(adm.BranchGroupFetch(100, grp).Rows);
            Assert.Equal(-1, adm.BranchGroupProcess(100, 0, name, "", 1, 1, "X"));
        }
        // ------------------------------------------------------------------ customers (KYC)

        int SaveCustomer(int code, string first, string idNo, string mobile, string email, string op, int category = 1)
        {
            // Saves a customer with one ID row, one country row (IN), one more IN row and one
            // document row (PP, passport.pdf). The tests expect 1 on a successful insert or
            // update, 0 for a duplicate ID or a missing code, and -1 for an unknown letter.
            DateTime d = new DateTime(2026, 1, 1), dob = new DateTime(1990, 5, 1);
            return adm.InsertCustomer(100, 1, "REM", "2026", "1", 1, code, d, d, category, 1, "IN", 1, idNo, "", "IN", "Police",
                d, d.AddYears(5), 0, "M", "Mr", first, "", "Nair", "", "", dob, "Kochi", "IN", 1, email, "1", "", "Acme", "",
                "", 1, 1000m, 0, 0m, 1, 2, 500m, "", "", "", "", "", "", "Manama", "", "", "", "IN", "BH", "", "17000000",
                "", mobile, 1, 1, "", d, 0, "", 1, 1, 1, 0, op, "", "", 0, "", d, d, "", "", "", "", 1, 1, 11,
                Grid(CodeName, new object[] { "1", idNo }), Grid(CodeName, new object[] { "IN", "India" }),
                Grid(CodeName, new object[] { "IN", "1" }), 1, 0, 0, 0, "", Grid(CodeName, new object[] { "PP", "passport.pdf" }));
        }

        // A new customer, found by its ID number: the save answers 1, not the customer's number.
        int NewCustomer(string first, string idNo, string mobile = "", string email = "", int category = 1)
        {
            Assert.Equal(1, SaveCustomer(0, first, idNo, mobile, email, "I", category));
            // Zero for the code and an empty string, with the ID number as the last argument,
            // locate the row just inserted.
            return Convert.ToInt32(adm.GetCustomerDetByID(100, 0, "", idNo).Tables[0].Rows[0]["REM_CODE"]);
        }

        [Fact]
        public void Customer_SaveFetchSearchUpdate_AndDuplicates()
        {
            int n = Next();
            string id = "ID" + n, mob = "97" + n, mail = "c" + n + "@mail.example";
            Assert.Equal(0, adm.CheckCustDup(100, 1, id, "I", 0));
            int code = NewCustomer("Ravi", id, mob, mail);
            Assert.True(code > 0);
            // Table 0 is the customer row, table 1 the ID grid and table 4 the document grid.
            DataSet cust = adm.GetCustomerDet(100, code, "");
            Assert.Equal(id, cust.Tables[0].Rows[0]["REM_IDNO"]);
            Assert.Equal(id, cust.Tables[1].Rows[0]["DET_COL2"]);
            Assert.Equal("passport.pdf", cust.Tables[4].Rows[0]["DET_COL2"]);
            Assert.Single(adm.SearchCustomer(100, "", "", "Ravi", "", "", "", mob, "", "", "").Rows);

            Assert.Equal(1, adm.CheckCustDup(100, 1, id, "I", 0));
            Assert.Equal(0, adm.CheckCustDup(100, 1, id, "U", code));
            // E-mail and phone clashes follow the same rule: code 0 sees the existing value and
            // the customer's own code excludes it.
            Assert.Equal(1, adm.CheckEmailDup(100, 0, mail));
            Assert.Equal(0, adm.CheckEmailDup(100, code, mail));
            Assert.Equal(1, adm.CheckPhoneDup(100, 0, mob));
            Assert.Single(adm.CustMobleDuplication(100, 0, mob).Tables[0].Rows);
            // The copy uses the same ID number but a new mobile and e-mail, and it is rejected
            // with 0, so the ID number alone is enough to block the insert.
            Assert.Equal(0, SaveCustomer(0, "Copy", id, "1", "x@mail.example", "I"));
            Assert.NotEqual(code, NewCustomer("Other", "X" + id));   // another ID: another customer, the save answering 1 again

            Assert.Equal(1, SaveCustomer(code, "Ravindran", id, mob, mail, "U"));
            // REM_FULLNAME reads back as the updated first name and the last name joined by one
            // space.
            Assert.Equal("Ravindran Nair", adm.GetCustomerDet(100, code, "").Tables[0].Rows[0]["REM_FULLNAME"]);
            Assert.Equal(0, SaveCustomer(999999, "Nobody", "NONE" + n, "", "", "U"));
            Assert.Equal(-1, SaveCustomer(0, "Bad", "B" + n, "", "", "?"));
        }

        [Fact]
        public void IdTypeAndKycDocumentLists_FollowTheSentTypeSourceAndCategory()
        {
            // Filtering by type code 2 leaves a single ID type.
            Assert.Equal("National ID card", adm.GetIdDetails(100, "2").Rows.Cast<DataRow>().Single()["ID_NAME"]);
            int n = Next();
            // Category 2 is passed so that the customer is not an individual.
            int corp = NewCustomer("Corp" + n, "C" + n, category: 2);
            Assert.Equal("PP", adm.GETKYCDOCLIST(100, corp, 1, 2).Rows.Cast<DataRow>().Single()["DOC_TYPE"]);   // the back-office grid
            Assert.Empty(adm.GETKYCDOCLIST(100, corp, 2, 2).Rows);      // none uploaded through the app
            Assert.Empty(adm.GETKYCDOCLIST(100, corp, 1, 1).Rows);      // not an individual customer
        }

        [Fact]
        public void CustomerScreenLookUps_FillFromStoredRows()
        {
            int n = Next();
            Assert.Equal("Employee", adm.GetProfessional(100).Tables[0].Rows[0]["PROF_NAME"]);
            // These counts and the first country code depend on the reference rows already
            // present.
            Assert.Equal(2, adm.GetPrimeAct(100).Rows.Count);
            Assert.Equal(2, adm.GetSecAct(100, 1).Rows.Count);
            Assert.Equal("LK", adm.GetCountryPrdt(100).Rows[0]["COU_CODE"]);
            int corp = NewCustomer("Corp" + n, "C" + n, category: 2);
            // The corporate-entity list includes the category-2 customer just saved.
            Assert.Single(adm.GetCorporateEntity(100).Select("REM_CODE = " + corp));
            Assert.Equal("PP", adm.GETKYCDOCLIST(100, corp, 1, 2).Rows[0]["DOC_TYPE"]);

            // A customer holding a staff member's ID is related to that employee.
            int emp = Next();
            // A bare employee whose ID grid holds type 1 and the number S followed by the employee
            // number. GETRELATEDSTAFF matches that type and number and returns the employee
            // number, or 0 when no employee holds them.
            adm.InsertEmployee(100, 1, "EMP", "2026", "1", 1, emp, emp, "Staff", "", "", "M", "", "", "IN", "", "", "", "", "",
                "", "", "", 1, "", "", "", "", "", "1", "", "", "", "", 1, 1, "I", "E" + emp, Grid(CodeName, new object[] { "1", "S" + emp }));
            Assert.Equal(emp, adm.GETRELATEDSTAFF(100, 1, "S" + emp));
            Assert.Equal(0, adm.GETRELATEDSTAFF(100, 1, "NOBODY"));
        }

        [Fact]
        public void Activation_OnlineThenLogin_MobileStatusAndPassword()
        {
            int n = Next();
            string mail = "a" + n + "@mail.example";
            int code = NewCustomer("Asha", "A" + n, "96" + n, mail);
            // Online activation answers a row with the generated password, which then signs the
            // customer in by e-mail.
            DataRow online = adm.ProcessOActivate(100, code, 1, mail, "96" + n).Tables[0].Rows[0];
            string pwd = (string)online["REM_PASSWORD"];
            Assert.Equal(code, adm.AuthenticateUser(100, mail, pwd).Rows[0]["REM_CODE"]);
            Assert.Empty(adm.AuthenticateUser(100, mail, "wrong").Rows);
            // The same credentials under 200 instead of 100 find no customer.
            Assert.Empty(adm.AuthenticateUser(200, mail, pwd).Rows);

            // The PIN change answers 0 until mobile activation has set REM_MSTATUS to 1, and 1
            // after that.
            Assert.Equal(0, adm.ProcessMActivateChange(100, code, "pin1"));
            DataRow mobile = adm.ProcessMActivate(100, code, 1, 1, mail, "96" + n, 1).Tables[0].Rows[0];
            Assert.Equal(1, Convert.ToInt32(mobile["REM_MSTATUS"]));
            Assert.Equal(1, adm.ProcessMActivateChange(100, code, "pin1"));
            Assert.Equal(1, Convert.ToInt32(adm.SearchCustomerActivate(100).Select("REM_CODE = " + code)[0]["REM_MSTATUS"]));
            // An unknown customer code gives an empty table rather than a null data set.
            Assert.Empty(adm.ProcessMActivate(100, 999999, 1, 1, "", "", 1).Tables[0].Rows);

            // A mobile user without a push token is no push target.
            Assert.Empty(adm.FCMLIST(100, code).Rows);
            Assert.Empty(adm.USERLIST(100).Select("MUSR_REMCODE = " + code));
            Assert.Empty(adm.SEARCHPUSHCUSTOMER(100, code.ToString(), "", "", "", "", "", "", "", "", "").Rows);
        }
        // ------------------------------------------------------- beneficiaries and their look-ups

        int SaveBene(int rem, int slno, string first, string op)
        {
            DateTime d = new DateTime(2026, 1, 1);
            // Saves a beneficiary for the customer rem. Serial 0 inserts and returns the new
            // serial, U and D act on an existing serial, and the tests expect 0 when the customer
            // does not exist. The bank and branch numbers 1 resolve to the reference branch that
            // GetBeneByCode returns.
            return adm.InsertBene(100, rem, slno, "LK", 1, "LKR", 1, "Mr", first, "", "Perera", "", "", new DateTime(1985, 1, 1),
                "9477" + rem, "", "", "", 1, "N" + rem, "", d, d.AddYears(5), "Colombo", "Colombo", "", "", "LK", first + " Perera",
                "1234567890", 1, 1, "", "", "", "", "", "", "", d, 0, "", 1, 0, 0, 1, 0, op, 0, "Kamal", "");
        }

        [Fact]
        public void BeneficiaryComboLookUps_FillFromProductsBanksAndBranches()
        {
            Assert.Equal("Bank transfer", adm.FillDelType(100, "LK", "LKR").Rows[0]["DEL_NAME"]);
            Assert.Equal("LKR", adm.FillPrdtCurrency(100, "LK").Rows[0]["CM_CODE"]);
            // The fourth argument filters products by delivery type, so type 1 finds product 1 and
            // type 99 finds none.
            Assert.Equal(1L, Convert.ToInt64(adm.GetProductByCurr(100, "LKR", "LK", 1).Rows[0]["PDT_CODE"]));
            Assert.Empty(adm.GetProductByCurr(100, "LKR", "LK", 99).Rows);   // no product of that delivery type
            Assert.Equal("Bank of Ceylon", adm.GetBenBankByCntry(100, "LK").Rows[0]["BBM_BNAME"]);
            Assert.Equal("Bank of Ceylon", adm.GetBenBankByPrdt(100, 1, "").Rows[0]["BBM_BNAME"]);
            Assert.Equal("Colombo Fort", adm.GetBenBranchByBnk(100, 1).Rows[0]["BBR_NAME"]);
            Assert.Empty(adm.GetCorrBnkByPrdt(100, 1).Rows);
            // With customer 0 the beneficiary countries come from the reference data and include
            // LK.
            Assert.Equal("LK", adm.FILLBENECOUNTRY(100, 0).Rows[0]["COU_CODE"]);
            int n = Next();
            int rem = NewCustomer("Only", "O" + n);   // its country grid lists only IN
            // For a real customer the list is limited to the countries in that customer's grid,
            // and IN does not match the product countries.
            Assert.Empty(adm.FILLBENECOUNTRY(100, rem).Rows);
        }

        [Fact]
        public void Beneficiary_SaveSearchFetchUpdateDelete()
        {
            int n = Next();
            int rem = NewCustomer("Sender", "S" + n);
            int ben = SaveBene(rem, 0, "Kamal", "I");
            Assert.True(ben > 0);
            // The search matches a prefix of the first name.
            Assert.Equal("Kamal", adm.SearchBene(100, rem, 0, "Kam", "", "", "", "").Rows[0]["BEN_FNAME"]);
            DataRow row = adm.GetBeneByCode(100, rem, ben).Rows[0];
            Assert.Equal("Colombo Fort", row["BBR_NAME"]);
            Assert.Equal("N" + rem, row["BEN_IDNO"]);
            Assert.Equal(ben, SaveBene(rem, ben, "Kamala", "U"));
            Assert.Equal("Kamala", adm.GetBeneByCode(100, rem, ben).Rows[0]["BEN_FNAME"]);
            // Insert for a customer number with no customer row answers 0.
            Assert.Equal(0, SaveBene(999999, 0, "Nobody", "I"));
            // The delete answers the serial, and the customer then has no beneficiaries.
            Assert.Equal(ben, SaveBene(rem, ben, "", "D"));
            Assert.Empty(adm.SearchBene(100, rem, 0, "", "", "", "", "").Rows);
        }

        [Fact]
        public void BeneficiaryParameters_FetchUpdateThenControls()
        {
            // Next() is used as the category, so the parameter set starts out new. The later fetch
            // with the same keys gives back the same BP_CODE.
            int cat = Next();
            DataSet ps = adm.FetchBeneficiaryParameters(100, "LK", "LKR", 1, 1, 0, cat, 1);
            int code = Convert.ToInt32(ps.Tables[0].Rows[0]["BP_CODE"]);
            DataTable fields = ps.Tables[1];
            // Four field rows are expected, and only BEN_MOB has its flag changed before the table
            // is sent back.
            Assert.Equal(4, fields.Rows.Count);
            foreach (DataRow f in fields.Rows)
                if ((string)f["FLD_ID"] == "BEN_MOB") f["MBEN_FLAG"] = 1;
            fields.TableName = "dt";
            Assert.Equal(code, adm.UpdateBeneficiaryParameters(100, code, fields, 1));
            DataRow mob = adm.GetBeneficiaryControls(100, "LK", "LKR", 1, 1, 0, cat).Select("FLD_ID = 'BEN_MOB'")[0];
            Assert.Equal(1, Convert.ToInt32(mob["MBEN_FLAG"]));
            // A different category still has the flag at 0, so the parameters are kept per
            // category.
            Assert.Equal(0, Convert.ToInt32(adm.GetBeneficiaryControls(100, "LK", "LKR", 1, 1, 0, cat + 1)
                .Select("FLD_ID = 'BEN_MOB'")[0]["MBEN_FLAG"]));
            Assert.Equal(code, Convert.ToInt32(adm.FetchBeneficiaryParameters(100, "LK", "LKR", 1, 1, 0, cat, 1).Tables[0].Rows[0]["BP_CODE"]));
            // An unknown parameter code answers 0 even with a valid field table.
            Assert.Equal(0, adm.UpdateBeneficiaryParameters(100, 999999, fields, 1));
        }

        // -------------------------------------------------------------------------- loyalty

        [Fact]
        public void Loyalty_AddRedeemBalance_AndSourcePoints()
        {
            int n = Next();
            int rem = NewCustomer("Loyal", "L" + n);
            // ADD answers the running total, which starts from 0 for a new customer.
            Assert.Equal(50L, Convert.ToInt64(adm.PromoOperations(100, rem, "ADD", "PROMO", "Welcome", 50, 1).Tables[0].Rows[0]["TOTALPTS"]));
            DataSet after = adm.PromoOperations(100, rem, "REDEEM", "SHOP", "Voucher", 20, 1);
            Assert.Equal(30L, Convert.ToInt64(after.Tables[0].Rows[0]["TOTALPTS"]));
            // After the redeem, table 1 holds two history rows: the add and the redeem.
            Assert.Equal(2, after.Tables[1].Rows.Count);
            // Redeeming more than the 30-point balance, or acting for an unknown customer, answers
            // null instead of a data set.
            Assert.Null(adm.PromoOperations(100, rem, "REDEEM", "SHOP", "Too much", 100, 1));
            Assert.Null(adm.PromoOperations(100, 999999, "ADD", "PROMO", "", 5, 1));

            // This call sets the points for source 2, and GetLoyaltySource then shows the same
            // value. An unknown source returns an empty table.
            Assert.Equal(15, Convert.ToInt32(adm.PromoOperationsSource(100, 2, 15, 1).Rows[0]["LPS_POINTS"]));
            Assert.Equal(15, Convert.ToInt32(adm.GetLoyaltySource(100, 1).Select("LP_CODE = 2")[0]["LPS_POINTS"]));
            Assert.Empty(adm.PromoOperationsSource(100, 99, 1, 1).Rows);
        }
    }
}
