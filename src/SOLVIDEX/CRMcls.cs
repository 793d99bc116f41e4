/*
 * Wraps stored procedures for CRM complaint records: searching them, saving one record with two
 * item tables, and fetching a record or one response line. Each method builds its own SqlCommand
 * with named parameters and uses the shared commonclass helper. Only CRMOperations opens its own
 * connection and reads an output parameter. Failures are caught and reported as null for reads and
 * -1 for the save.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using TALTAREL.Commonclasses;

namespace SOLVIDEX
{
    public class CRMcls
    {
        commonclass objComCls = new commonclass();
        /// <summary>
        /// The dates are passed through as strings, so their format must be one the procedure can
        /// convert. Parameters are bound by name, so their order differing from the signature has
        /// no effect.
        /// </summary>
        public DataSet CMRSearch(int Ccode, long RefNo, int CRM_Type, int CRM_NoTrans, string FROMDATE, string TODATE, long CustID)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CRM_REF", RefNo);
                cmd.Parameters.AddWithValue("@CRM_Type", CRM_Type);
                cmd.Parameters.AddWithValue("@CRM_NoTrans", CRM_NoTrans);
                cmd.Parameters.AddWithValue("@FRMDT", FROMDATE);
                cmd.Parameters.AddWithValue("@TODT", TODATE);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@CustID", CustID);
                return objComCls.SpDsTbl("Sp_CRMCOMPLAINTSEARCH", cmd);
            }
            catch (Exception)
            { return null; }
        }

        public Int64 CRMOperations(int CCODE, int BR, string Operation, Int64 CMPLM_REF, DateTime CMPLM_DT, int CMPL_EN, int CMPL_TRTYP, Int64 CMPL_TRREF, string CMPL_REMARKS, string CMPL_Header, int CMPLD_MADEBY, DataSet DsItems, long CMPL_CusCode)
        {
            SqlConnection con = null;
            try
            {
                DataTable dt1 = DsItems.Tables["table1"];
                DataTable dt2 = DsItems.Tables["table2"];
                string xmlString1 = objComCls.ConvertDataTableToXML(dt1);
                string xmlString2 = objComCls.ConvertDataTableToXML(dt2);
                SqlCommand cmd = new SqlCommand();
                con = objComCls.NewConnection();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@CMPLM_REF", CMPLM_REF);
                cmd.Parameters.AddWithValue("@CMPLM_DT", CMPLM_DT);
                cmd.Parameters.AddWithValue("@CMPL_EN", CMPL_EN);
                cmd.Parameters.AddWithValue("@CMPL_TRTYP", CMPL_TRTYP);
                cmd.Parameters.AddWithValue("@CMPL_TRREF", CMPL_TRREF);
                cmd.Parameters.AddWithValue("@CMPL_REMARKS", CMPL_REMARKS);
                cmd.Parameters.AddWithValue("@CMPL_Header", CMPL_Header);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                // table1 goes as @xmlString and table2 as @xmlString1, so swapping these lines
                // would hand each table to the other procedure parameter.
                cmd.Parameters.AddWithValue("@xmlString", xmlString1);
                cmd.Parameters.AddWithValue("@xmlString1", xmlString2);
                cmd.Parameters.AddWithValue("@CMPLD_MADEBY", CMPLD_MADEBY);
                cmd.Parameters.AddWithValue("@BR", BR);
                cmd.Parameters.AddWithValue("@CusCode", CMPL_CusCode);
                SqlParameter Brcode = new SqlParameter("@Newno", SqlDbType.BigInt);
                Brcode.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(Brcode);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SP_CRM_Operations";
                cmd.Connection = con;
                cmd.ExecuteNonQuery();
                // A null output becomes an empty string, Int64.Parse throws FormatException, and
                // the method returns -1.
                Int64 BComcode = Int64.Parse(cmd.Parameters["@Newno"].Value.ToString());
                return BComcode;
            }
            catch (Exception)
            { return -1; }
            finally
            {
                if (con != null) con.Dispose();
            }
        }

        /// <summary>
        /// Fetches by both REF and TRANSREF, returning null on failure.
        /// </summary>
        public DataSet FetchCRM(long REF, long TRANSREF, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@REF", REF);
                cmd.Parameters.AddWithValue("@TRANSREF", TRANSREF);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDsTbl("PBC281FetchCRM", cmd);
            }
            catch (Exception)
            { return null; }
        }

        public DataTable FetchCRMresponce(long REF,int SlNo, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@REF", REF);
                cmd.Parameters.AddWithValue("@slNo", SlNo);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("PBC281FetchCRMresponce", cmd);
            }
            catch (Exception)
            { return null; }
        }

    }
}
