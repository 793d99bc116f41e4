/*
 * Wraps the entity-master stored procedures in the same pattern as the company profile: build a
 * SqlCommand of named parameters, then pass it with a procedure name to the shared commonclass
 * helper, or run it directly on a helper connection for saves. Fetches and searches return a
 * DataTable or null on failure. The duplicate check and the save return an integer, with -1 on any
 * exception. EntityProcess keeps its connection in a local and disposes it in a finally block, so
 * the connection is released whether the save succeeds or fails.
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
using System.Net;

namespace TALTAREL.Commonclasses
{
    public class EntityCls
    {
        /// <summary>
        /// Shared by every method of this object; it supplies the connection for saves and runs the
        /// procedures for reads and checks.
        /// </summary>
        commonclass objComCls = new commonclass();
        /// <summary>
        /// Sends the entity code, name and branch code with the operation; exeReader's integer is
        /// returned as is, and any exception becomes -1.
        /// </summary>
        public int CheckEntDup(int ccode, int enCode, string enName, string operation, string brCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@EN_CCODE", ccode);
                cmd.Parameters.AddWithValue("@EN_CODE", enCode);
                cmd.Parameters.AddWithValue("@EN_NAME", enName);
                cmd.Parameters.AddWithValue("@Operation", operation);
                cmd.Parameters.AddWithValue("@EN_BRCODE", brCode);
                return objComCls.exeReader("SP_CHKENTITYDUP", cmd);
            }
            catch (System.Exception)
            {
                return -1;
            }
        }

        // Processing Query for Add, Modify and Authorization in Entity Master Page
        public int EntityProcess(int ccode, int code, string brCode, int BrGroup, string brName, string brAccNum, string add1, string add2, string add3, string cont1, string cont2, string area, string region, string phone, string fax, string email, int denoFlagLc, int denoFlagFc, int singWin, int status, int Type, int DelBy, int modiBy, int madeBy, string operation)
        {
            // Declared outside the try so the finally block can dispose it; it stays null if
            // NewConnection throws, which the null check there allows for.
            SqlConnection cn = null;
            try
            {
                SqlCommand cmd = new SqlCommand();
                cn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@EN_CODE", code);
                cmd.Parameters.AddWithValue("@EN_NAME", brName);
                cmd.Parameters.AddWithValue("@EN_GROUP", BrGroup);
                cmd.Parameters.AddWithValue("@EN_ADD1", add1);
                cmd.Parameters.AddWithValue("@EN_ADD2", add2);
                cmd.Parameters.AddWithValue("@EN_ADD3", add3);
                cmd.Parameters.AddWithValue("@EN_PHONE", phone);
                cmd.Parameters.AddWithValue("@EN_FAX", fax);
                cmd.Parameters.AddWithValue("@EN_EMAIL", email);
                cmd.Parameters.AddWithValue("@EN_CONTACT1", cont1);
                cmd.Parameters.AddWithValue("@EN_CONTACT2", cont2);
                cmd.Parameters.AddWithValue("@EN_MADEBY", madeBy);
                cmd.Parameters.AddWithValue("@EN_MODIBY", modiBy);
                cmd.Parameters.AddWithValue("@operation", operation);
                cmd.Parameters.AddWithValue("@EN_CCODE", ccode);
                cmd.Parameters.AddWithValue("@EN_BRCODE", brCode);
                // brAccNum goes to @EN_BRACCCODE and brCode to @EN_BRCODE; the order of arguments
                // in the signature differs from the order here, which does not matter because
                // stored-procedure parameters are bound by name.
                cmd.Parameters.AddWithValue("@EN_BRACCCODE", brAccNum);
                cmd.Parameters.AddWithValue("@EN_AREA", area);
                cmd.Parameters.AddWithValue("@EN_REGION", region);
                cmd.Parameters.AddWithValue("@EN_DENOFLAGLC", denoFlagLc);
                cmd.Parameters.AddWithValue("@EN_DENOFLAGFC", denoFlagFc);
                cmd.Parameters.AddWithValue("@EN_SINGLEWIN", singWin);
                cmd.Parameters.AddWithValue("@EN_STATUS", status);
                cmd.Parameters.AddWithValue("@EN_TYPE", Type);
                cmd.Parameters.AddWithValue("@EN_DELBY", DelBy);
                // Output parameter for the procedure's result code, read once ExecuteNonQuery
                // returns.
                SqlParameter o = new SqlParameter("@Newno", SqlDbType.Int);
                o.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(o);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sp_PBC104_InsertEN";
                cmd.Connection = cn;
                // If @Newno comes back DBNull, its text does not parse and int.Parse throws, which
                // the catch below turns into -1.
                cmd.ExecuteNonQuery();
                // NewID = -1, Record Duplicated
                // NewID = -2, Record Already in Use
                // NewID = Else New Code
                int NewID = int.Parse(cmd.Parameters["@Newno"].Value.ToString());
                return NewID;
            }
            catch (System.Exception)
            {
                // Every exception, including a failed connection or an unparsable result, returns
                // -1, the same value the procedure uses for a duplicate record.
                return -1;
            }
            finally
            {
                // Runs on success and on failure, so the connection is released in both paths.
                if (cn != null)
                    cn.Dispose();
            }
        }

        public DataTable FetchEntityDetails(int ccode, int code)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@EN_CCODE", ccode);
                cmd.Parameters.AddWithValue("@EN_CODE", code);
                // Fetches by company code and entity code; null on any exception.
                return objComCls.SpDtTbl("sp_PBC104_FetchEntity", cmd);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        public DataTable SearchEntity(int ccode, string code, string entName, string enCode, int type)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@CODE", code);
                cmd.Parameters.AddWithValue("@NAME", entName);
                cmd.Parameters.AddWithValue("@BRCODE", enCode);
                cmd.Parameters.AddWithValue("@TYPE", type);
                return objComCls.SpDtTbl("SP_FETCHENTITYDETAILS", cmd);
            }
            catch (System.Exception)
            {
                // Null, not an empty table, signals failure.
                return null;
            }
        }
    }
}
