/*
 * Drives the back-office company, entity, login and report calls against the shared database and
 * asserts on their return codes and DataTables. Company and Entity wrap the long process calls and
 * fix every field except the name, the code and the operation letter. Staff writes its employee
 * and user rows directly through TestEnv.Sql. Uniq and Next keep names and numbers distinct, so
 * each test can add rows without meeting those of another test or an earlier run.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using TALTAREL.Commonclasses;
using Xunit;
using static TALTAREL.Tests.TestEnv;

namespace TALTAREL.Tests
{
    public class BackOfficeCompanyTests
    {
        /// <summary>
        /// Appends the first 10 hex digits of a new GUID: Uniq("Co") gives "Co" plus 10 characters,
        /// 12 in all.
        /// </summary>
        static string Uniq(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 10); }

        readonly CompanyProfileCls cmp = new CompanyProfileCls();
        readonly EntityCls ent = new EntityCls();
        readonly LoginCls login = new LoginCls();

        int Company(string name, int code, string op)
        {
            return cmp.CompanyProcess(0, name, "Street 1", "", "", "Manama", "BH", "171", "", "co@x.example", "", "Ann", "",
                "BHD", 0.376, 1, 0, code, op);
        }

        int Entity(int code, string br, string name, string op)
        {
            return ent.EntityProcess(100, code, br, 1, name, "ACC1", "Road 2", "", "", "Bob", "", "AR1", "RG1", "172", "",
                "br@x.example", 0, 0, 0, 0, 1, 0, 1, 1, op);
        }

        // A staff user (employee + login) as the user master screen leaves it; returns the employee number.
        static int Staff(string user, string pwd)
        {
            // The same 100 written here as EM_CCODE and UM_CCODE is the first argument of the
            // login calls below, so they find this user.
            int emp = Next();
            TestEnv.Sql("INSERT INTO PBC105EM (EM_CCODE, EM_NO, EM_FNME, EM_EMAIL, EM_MOB) VALUES (100, @p0, 'Staff', @p1, '3900')", emp, user + "@x.example");
            TestEnv.Sql("INSERT INTO PBC106UM (UM_CCODE, UM_EMP, UM_NAME, UM_PWD, UM_STATUS) VALUES (100, @p0, @p1, @p2, 1)", emp, user, pwd);
            return emp;
        }

        [Fact]
        public void CompanyProfile_AddApproveSearchAndDuplicate()
        {
            string name = Uniq("Co");
            // CheckCmpDup gives 0 before the insert and 1 after it. With the company's own code
            // and "U" it gives 0, so a company is not counted against itself.
            Assert.Equal(0, cmp.CheckCmpDup(0, name, "BH", "I"));
            int code = Company(name, 0, "I");
            Assert.True(code > 0);
            Assert.Equal("Manama", cmp.GetCmpDetails(0, code).Rows[0]["CP_CITY"]);
            Assert.Equal(1, cmp.CheckCmpDup(0, name, "BH", "I"));
            Assert.Equal(0, cmp.CheckCmpDup(code, name, "BH", "U"));
            Assert.Equal(-1, Company(name, 0, "I"));
            Assert.Equal(code, Company(name, code, "A"));
            // Substring(2) drops the "Co" prefix, so the search works on a part of the name.
            Assert.Equal(1, cmp.SearchCmpDetails(code, name.Substring(2), 1).Rows[0]["CP_STATUS"]);
        }

        [Fact]
        public void Entity_AddFetchSearchDuplicateAndDelete()
        {
            string name = Uniq("Br"), br = Uniq("B");
            int code = Entity(0, br, name, "I");
            Assert.True(code > 0);
            Assert.Equal(br, ent.FetchEntityDetails(100, code).Rows[0]["EN_BRCODE"]);
            Assert.Single(ent.SearchEntity(100, "", "", br, 1).Rows);
            // This gives 1 even under the different name "Other", so the branch code alone counts
            // as a duplicate.
            Assert.Equal(1, ent.CheckEntDup(100, 0, "Other", "I", br));
            Assert.Equal(0, ent.CheckEntDup(100, code, name, "U", br));
            // A new branch code with a name already in use is still refused with -1.
            Assert.Equal(-1, Entity(0, Uniq("B"), name, "I"));
            Assert.Equal(code, Entity(code, br, name, "D"));
            Assert.Empty(ent.FetchEntityDetails(100, code).Rows);
        }

        [Fact]
        public void Saves_AProcedureErrorIsReported()
        {
            // A name longer than the profile's column is refused, and not taken for a duplicate (-1).
            Assert.ThrowsAny<SqlException>(() => Company(Uniq("Co") + new string('x', 200), 0, "I"));
            // An unknown operation letter also returns -1.
            Assert.Equal(-1, Entity(0, Uniq("B"), Uniq("Br"), "X"));
        }

        [Fact]
        public void StaffLogin_ThenVerifyTheOtp_AndFetchTheSession()
        {
            string user = Uniq("u");
            int emp = Staff(user, "Secret1");
            DataTable auth = login.UserAuthentication(100, user, "Secret1", "1");
            int otp = Convert.ToInt32(auth.Rows[0]["OTP"]);
            Assert.Single(login.BOEmpVerifyOTP(emp, 100, otp).Rows);
            // The second check of the same OTP returns no row, so an OTP can be used only once.
            Assert.Empty(login.BOEmpVerifyOTP(emp, 100, otp).Rows);
            Assert.Equal(emp, login.LogFetch(100, user, 1).Rows[0]["UM_EMP"]);
        }

        [Fact]
        public void StaffLogin_WrongPasswordAndWrongOtpAreRefused_ResendGivesANewOtp()
        {
            string user = Uniq("u");
            int emp = Staff(user, "Secret1");
            // Only the first letter's case differs from the stored "Secret1", and the login is
            // refused.
            Assert.Empty(login.UserAuthentication(100, user, "secret1", "1").Rows);
            int otp = Convert.ToInt32(login.BOEmpResendOTP(emp, 100, 5, "1").Rows[0]["OTP"]);
            // The guess is otp + 1, except that 999999 becomes 100000, so it always differs from
            // the real OTP.
            Assert.Empty(login.BOEmpVerifyOTP(emp, 100, otp == 999999 ? 100000 : otp + 1).Rows);
            Assert.Single(login.BOEmpVerifyOTP(emp, 100, otp).Rows);
            // Next() gives an employee number that has no user, so no OTP row comes back.
            Assert.Empty(login.BOEmpResendOTP(Next(), 100, 5, "1").Rows);
        }

        [Fact]
        public void RefusedLogIns_AreListedByTheFailedLoginReport()
        {
            string user = Uniq("u"), mail = Uniq("m") + "@x.example";
            Staff(user, "Secret1");
            Assert.Empty(login.UserAuthentication(100, user, "wrong", "7").Rows);
            Assert.Empty(new AdministratorCls().AuthenticateUser(100, mail, "wrong").Rows);
            Report rpt = new Report();
            // "7" here matches the last argument of the refused UserAuthentication. Report type 1
            // lists staff logins and type 2 lists the AdministratorCls attempt by mail.
            // DataTable.Select filters on LF_USER.
            Assert.Single(rpt.LOGINFAILEDREPORT(100, 1, "", "", "7").Select("LF_USER = '" + user + "'"));
            Assert.Single(rpt.LOGINFAILEDREPORT(100, 2, "", "", "").Select("LF_USER = '" + mail + "'"));
        }

        [Fact]
        public void PasswordRecoveryAndReset()
        {
            string user = Uniq("u");
            int emp = Staff(user, "Secret1");
            Assert.Equal(user + "@x.example", login.CheckUser(100, user).Rows[0]["EM_EMAIL"]);
            Assert.Equal("Secret1", login.GetUserPassEmail(100, emp).Rows[0]["UM_PWD"]);
            Assert.Equal(1, login.UpdatePassword(100, user, "Secret2"));
            Assert.Empty(login.UserAuthentication(100, user, "Secret1", "1").Rows);
            Assert.Single(login.UserAuthentication(100, user, "Secret2", "1").Rows);
            Assert.Equal(0, login.UpdatePassword(100, Uniq("nobody"), "x"));
        }
    }
}
