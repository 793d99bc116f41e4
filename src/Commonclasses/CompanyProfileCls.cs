/*
 * Wraps the company-profile stored procedures. Each method builds a SqlCommand of named parameters
 * and then either passes it with a procedure name to the shared commonclass helper or, for saves,
 * runs it on a connection taken from that helper. Reads return a DataTable or null. The duplicate
 * check returns an integer or -1, and saves read their outcome from the @Newno output parameter.
 * The only shared state is the helper field, and no call order is required.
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
    public class CompanyProfileCls
    {
        /// <summary>
        /// Created with each CompanyProfileCls object and used by every method here for connections
        /// and procedure execution.
        /// </summary>
        commonclass objComCls = new commonclass();
        // Fetch Company Details of the Company Code Given
        public DataTable GetCmpDetails(long ccode, long Code)
        {
            try
            {
                // The command carries only its type and parameters; no connection or command text
                // is set, since the procedure name is handed to SpDtTbl separately.
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@CODE", Code);
                return objComCls.SpDtTbl("GETCMPDETAILS", cmd);
            }
            catch (System.Exception)
            {
                // Any exception yields null rather than an empty table, so a caller must check for
                // null before reading rows.
                return null;
            }
        }

        // Processing Query for Add, Modify and Authorization in Company Profile Page
        public int CompanyProcess(long ccode, string cmpName, string address1, string address2, string address3, string city, string country, string phone, string fax, string email, string web, string contact1, string contact2, string LC, double UsdRate, int ModiBy, int Status, int Code, string operation)
        {
            // An exception reaches the caller, so a refused save is not read as the procedure's
            // -1 for a duplicate record.
            try
            {
                SqlConnection cn;
                SqlCommand cmd = new SqlCommand();
                // The connection is attached to the command below and disposed by the using block
                // after execution.
                cn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CP_NAME", cmpName);
                cmd.Parameters.AddWithValue("@CP_ADD1", address1);
                cmd.Parameters.AddWithValue("@CP_ADD2", address2);
                cmd.Parameters.AddWithValue("@CP_ADD3", address3);
                cmd.Parameters.AddWithValue("@CP_CITY", city);
                cmd.Parameters.AddWithValue("@CP_CON", country);
                cmd.Parameters.AddWithValue("@CP_PHONE", phone);
                cmd.Parameters.AddWithValue("@CP_FAX", fax);
                cmd.Parameters.AddWithValue("@CP_EMAIL", email);
                cmd.Parameters.AddWithValue("@CP_WEB", web);
                cmd.Parameters.AddWithValue("@CP_CONTACT1", contact1);
                cmd.Parameters.AddWithValue("@CP_CONTACT2", contact2);
                cmd.Parameters.AddWithValue("@CP_LC", LC);
                // The rate goes out as @CP_BCLC; AddWithValue maps a double to a SQL float
                // parameter.
                cmd.Parameters.AddWithValue("@CP_BCLC", UsdRate);
                cmd.Parameters.AddWithValue("@COMP_MODIBY", ModiBy);
                cmd.Parameters.AddWithValue("@CP_STATUS", Status);
                cmd.Parameters.AddWithValue("@CP_CCODE", ccode);
                cmd.Parameters.AddWithValue("@CP_CODE", Code);
                cmd.Parameters.AddWithValue("@Operation", operation);
                // @Newno carries no input value; as an Int output parameter it receives the
                // procedure's result code.
                SqlParameter o = new SqlParameter("@Newno", SqlDbType.Int);
                o.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(o);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sp_PBC103_UpdateCP";
                cmd.Connection = cn;
                // Disposal happens even when ExecuteNonQuery throws; output values stay on the
                // parameter object, so @Newno can still be read after the block.
                using (cn)
                {
                    cmd.ExecuteNonQuery();
                }
                // NewID = -1, Record Duplicated
                // NewID = -2, Record Already in Use
                // NewID = Else New Code
                int NewID = int.Parse(cmd.Parameters["@Newno"].Value.ToString());
                // If the procedure left @Newno unset, its value is DBNull, whose text does not
                // parse, so int.Parse above throws and the exception goes to the caller.
                return NewID;
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Passes the code, name and status filters unchanged; the result is null on any exception.
        /// </summary>
        public DataTable SearchCmpDetails(int code, string cNAme, int status)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CODE", code);
                cmd.Parameters.AddWithValue("@CNAME", cNAme);
                cmd.Parameters.AddWithValue("@STATUS", status);
                return objComCls.SpDtTbl("SP_SEARCHCOMPANY", cmd);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        // Query for checking Duplicate Record
        public int CheckCmpDup(int ccode, string CmpName, string Country, string Operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@CMPNAME", CmpName);
                cmd.Parameters.AddWithValue("@COUNTRY", Country);
                // Whatever integer exeReader yields for the name and country is returned as is; an
                // exception anywhere becomes -1.
                return objComCls.exeReader("SP_CHKCMPDUP", cmd);
            }
            catch (System.Exception)
            {
                return -1;
            }
        }
    }
}
