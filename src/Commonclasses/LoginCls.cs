/*
 * Wraps the login, one-time-password and password-reset stored procedures. Each method builds a
 * SqlCommand with named parameters and hands it, with a procedure name, to the shared commonclass
 * helper. Table-returning methods give null on any exception. UpdatePassword maps the helper's
 * integer to a positive value, 0 or -1. The methods share only the helper field and need no call
 * order within this class.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace TALTAREL.Commonclasses
{
    public class LoginCls
    {
        /// <summary>
        /// Shared by all methods of this object for running procedures and obtaining connections.
        /// </summary>
        commonclass objComCls = new commonclass();
        // Check User Authentication and get the User Name, Password, Company Code and Branch
        public DataTable UserAuthentication(long ccode, string userName, string password, string branch)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@UserName", userName);
                cmd.Parameters.AddWithValue("@Password", password);
                cmd.Parameters.AddWithValue("@Branch", branch);
                // Company code, user name, password and branch are sent as given; null comes back
                // on any exception, so a caller must tell null apart from an empty table.
                return objComCls.SpDtTbl("SPBACKOFF_PBC106UMUserAuthentication", cmd);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public DataTable BOEmpVerifyOTP(int EmpID, int cCode, int OTP)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@EMPID", EmpID);
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@OTP", OTP);
                // The employee id, company code and one-time code are all sent as integers.
                return objComCls.SpDtTbl("SPBACKOFF_VERIFYOTP", cmd);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public DataTable BOEmpResendOTP(int EmpID, int cCode, int OTPLIMIT, string branch)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                // The same employee id travels as @UM_EMP here, not as @EMPID as in the verify
                // call.
                cmd.Parameters.AddWithValue("@UM_EMP", EmpID);
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@OTPLIMIT", OTPLIMIT);
                cmd.Parameters.AddWithValue("@Branch", branch);
                return objComCls.SpDtTbl("SPBACKOFF_RESENDOTP", cmd);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public DataTable LogFetch(long ccode, string userName, int branch)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@UID", userName);
                // Branch is an int here and goes to @ENCODE, whereas UserAuthentication takes the
                // branch as a string.
                cmd.Parameters.AddWithValue("@ENCODE", branch);
                return objComCls.SpDtTbl("SPBACKOFF_LOGINFETCH", cmd);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public DataTable CheckUser(long ccode, string userName)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@USER", userName);
                // Checks a user name within a company; null on failure.
                return objComCls.SpDtTbl("SP_CHECKUSER", cmd);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public int UpdatePassword(int Ccode, string Name, string Password)
        {
            try
            {
                SqlConnection cn;
                SqlCommand cmd = new SqlCommand();
                cn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@UM_NAME", Name);
                cmd.Parameters.AddWithValue("@UM_PWD", Password);
                cmd.Parameters.AddWithValue("@UM_CCODE", Ccode);

                int NewID = objComCls.ExecuteQuery("SPBACKOFF_RESETPWD", cmd);
                // For example, a helper result of 1 returns 1, a result of 0 or -1 returns 0, and
                // an exception anywhere returns -1, so only positive values mean success.
                if (NewID > 0)
                {
                    return NewID;
                }
                else
                    return 0;
            }
            catch (System.Exception)
            {
                // A failure stays distinct from the helper's non-positive results, which are
                // folded into 0 above.
                return -1;
            }
        }

        public DataTable GetUserPassEmail(long ccode, int EMP_CODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@EMP_CODE", EMP_CODE);
                // Passes the company and employee codes; null on failure.
                return objComCls.SpDtTbl("PBC105EM_GETPASSWORDEMAIL", cmd);
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
