/*
 * Packs caller values into SqlCommand parameters and hands them to stored procedures. IRProcess is
 * the only write: it runs its procedure on a connection from the shared commonclass helper and
 * reads back a bigint output code. Each read method only builds a parameterised command and passes
 * it, with a procedure name, to objComCls.SpDtTbl or SpDsTbl. Nothing but the helper instance is
 * kept between calls, so the methods can be called in any order. Exceptions never reach the
 * caller: IRProcess returns 0 and the read methods return null, so callers must check for those
 * values.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TALTAREL.Commonclasses
{
    public class IRCls
    {
        /// <summary>
        /// One helper per IRCls instance, shared by every method. It supplies the SqlConnection,
        /// the DataTable-to-XML conversion and the execute-and-fill calls that return DataTable or
        /// DataSet results.
        /// </summary>
        commonclass objComCls = new commonclass();

        public long IRProcess(int CCODE, int BrCODE, long irREF, DateTime DATE, decimal COMM, decimal NET, string RFNAME
            , string RMNAME, string RLNAME, string RCOU, string RPHONE, string RMOB, string RRMRK, string POT, int BCARD
            , string BFNAME, string BMNAME, string BLNAME, string BNAT, int BIDTYP, string BIDREF, string BIDATE, string BEXPDATE
            , string BPH, string BMOB, string BRMRK, decimal SETTAMT, int CEN, int STATUS, int MADEBY, string operation,DataTable DtAgent)
        {
            // Both are declared outside the try so the finally block can dispose whatever was
            // created before a failure. The null checks cover a throw at the XML conversion, where
            // neither object exists yet.
            SqlCommand sqlComd = null;
            SqlConnection conn = null;
            try
            {
                // Conversion runs first, so a DtAgent that cannot be converted fails the call
                // before any connection is requested.
                string xmlString = objComCls.ConvertDataTableToXML(DtAgent);
                sqlComd = new SqlCommand();
                conn = objComCls.NewConnection();
                // Stored procedure parameters bind by name, so the order of these calls does not
                // matter. AddWithValue infers the SQL type from the .NET type, so DATE goes as a
                // datetime while BIDATE and BEXPDATE go as text.
                sqlComd.Parameters.AddWithValue("@CCODE", CCODE);
                sqlComd.Parameters.AddWithValue("@BrCODE", BrCODE);
                sqlComd.Parameters.AddWithValue("@IR_REF", irREF);
                sqlComd.Parameters.AddWithValue("@IR_DATE", DATE);
                sqlComd.Parameters.AddWithValue("@IR_COMM", COMM);
                sqlComd.Parameters.AddWithValue("@IR_NET", NET);
                sqlComd.Parameters.AddWithValue("@IR_RFNAME", RFNAME);
                sqlComd.Parameters.AddWithValue("@IR_RMNAME", RMNAME);
                sqlComd.Parameters.AddWithValue("@IR_RLNAME", RLNAME);
                sqlComd.Parameters.AddWithValue("@IR_RCOU", RCOU);
                sqlComd.Parameters.AddWithValue("@IR_RPHONE", RPHONE);
                sqlComd.Parameters.AddWithValue("@IR_RMOB", RMOB);
                sqlComd.Parameters.AddWithValue("@IR_RRMRK", RRMRK);
                sqlComd.Parameters.AddWithValue("@IR_POT", POT);
                sqlComd.Parameters.AddWithValue("@IR_BCARD", BCARD);
                sqlComd.Parameters.AddWithValue("@IR_BFNAME", BFNAME);
                sqlComd.Parameters.AddWithValue("@IR_BMNAME", BMNAME);
                sqlComd.Parameters.AddWithValue("@IR_BLNAME", BLNAME);
                sqlComd.Parameters.AddWithValue("@IR_BNAT", BNAT);
                sqlComd.Parameters.AddWithValue("@IR_BIDTYP ", BIDTYP);
                sqlComd.Parameters.AddWithValue("@IR_BIDREF", BIDREF);
                sqlComd.Parameters.AddWithValue("@IR_BIDATE", BIDATE);
                sqlComd.Parameters.AddWithValue("@IR_BEXPDATE", BEXPDATE);
                sqlComd.Parameters.AddWithValue("@IR_BPH", BPH);
                sqlComd.Parameters.AddWithValue("@IR_BMOB", BMOB);
                sqlComd.Parameters.AddWithValue("@IR_BRMRK", BRMRK);
                sqlComd.Parameters.AddWithValue("@IR_SETTAMT", SETTAMT);
                sqlComd.Parameters.AddWithValue("@IR_CEN", CEN);
                sqlComd.Parameters.AddWithValue("@IR_STATUS", STATUS);
                sqlComd.Parameters.AddWithValue("@IR_MADEBY", MADEBY);
                sqlComd.Parameters.AddWithValue("@operation", operation);
                sqlComd.Parameters.AddWithValue("@xmlString", xmlString);

                // The output parameter must be in the collection before ExecuteNonQuery so the
                // server can fill it. It is read only after the call returns.
                SqlParameter parm = new SqlParameter("@NewCode", SqlDbType.BigInt);
                parm.Direction = ParameterDirection.Output;
                sqlComd.Parameters.Add(parm);

                sqlComd.CommandType = System.Data.CommandType.StoredProcedure;
                sqlComd.CommandText = "Sp_PBC164IR_InwardRemittance";
                sqlComd.Connection = conn;
                // ExecuteNonQuery throws InvalidOperationException if the connection is not open.
                // That lands in the catch and the method returns 0.
                sqlComd.ExecuteNonQuery();

                // The value is converted through its string form. A DBNull output becomes an empty
                // string, Convert.ToInt64 then throws FormatException, and the method returns 0.
                // An output of 1523 comes back as the long 1523.
                long NewCode = Convert.ToInt64(sqlComd.Parameters["@NewCode"].Value.ToString());
                return NewCode;
            }
            catch (Exception)
            {
                // Zero is the failure marker, so a caller cannot tell a failed call from a
                // procedure that set @NewCode to 0.
                return 0;
            }
            finally
            {
                // The finally block runs after the return in both the try and the catch, so the
                // command and the connection are released on every path.
                if (sqlComd != null) sqlComd.Dispose();
                if (conn != null) conn.Dispose();
            }
        }

        /// <summary>
        /// Builds a search command from the remitter fields and passes it, with the procedure name,
        /// to SpDtTbl. How blank or partial values filter is up to sp_PBC143REM_IRfetch. No
        /// connection or CommandText is set here. Returns null if building or running the command
        /// throws.
        /// </summary>
        public DataTable BenePopupRetrive(int cCode, string RemCODE, string RemCARDNO, string RemFNAME, string RemMNAME, string RemLNAME, string RemHOMPHNE, string RemHOMMOBILE, string RemIDNO)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@REM_CCODE", cCode);
                sqlComd.Parameters.AddWithValue("@REM_CODE", RemCODE);
                sqlComd.Parameters.AddWithValue("@REM_CARDNO", RemCARDNO);
                sqlComd.Parameters.AddWithValue("@REM_FNAME", RemFNAME);
                sqlComd.Parameters.AddWithValue("@REM_MNAME", RemMNAME);
                sqlComd.Parameters.AddWithValue("@REM_LNAME", RemLNAME);
                sqlComd.Parameters.AddWithValue("@REM_HOMPHNE", RemHOMPHNE);
                sqlComd.Parameters.AddWithValue("@REM_HOMMOBILE", RemHOMMOBILE);
                sqlComd.Parameters.AddWithValue("@REM_IDNO", RemIDNO);
                return objComCls.SpDtTbl("sp_PBC143REM_IRfetch", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Lookup by company code and remitter code through SP_FetchIRBene. Returns null on any
        /// exception.
        /// </summary>
        public DataTable BenePopupRetriveFetch(int cCode, string RemCODE)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@REM_CCODE", cCode);
                sqlComd.Parameters.AddWithValue("@REM_CODE", RemCODE);
                return objComCls.SpDtTbl("SP_FetchIRBene", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Returns the result of Sp_PBC266EXM_Getagent for one company code, or null on any
        /// exception.
        /// </summary>
        public DataTable GetIrAgent( int cCode)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@CCODE", cCode);
                return objComCls.SpDtTbl("Sp_PBC266EXM_Getagent", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }


        //get all details by ir ref
        public DataSet IRRETRIVE(int cCode, long IRref)
        {
            // SpDsTbl returns a DataSet rather than a single DataTable, so callers pick tables out
            // of it by index. A failure gives null, not an empty DataSet.
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@IR_CCODE", cCode);
                sqlComd.Parameters.AddWithValue("@IR_REF", IRref);
                return objComCls.SpDsTbl("SP_PBC164IR_RetriveOne", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable IRsettlRETRIVEpopup(int CCODE, long REF, string RFNAME, string BFNAME, DateTime fromdate, DateTime todate)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@IR_REF", REF);
                sqlComd.Parameters.AddWithValue("@IR_RFNAME", RFNAME);
                sqlComd.Parameters.AddWithValue("@IR_BFNAME", BFNAME);
                sqlComd.Parameters.AddWithValue("@fromdate", fromdate);
                sqlComd.Parameters.AddWithValue("@todate", todate);
                sqlComd.Parameters.AddWithValue("@IRST_CCODE", CCODE);
                return objComCls.SpDtTbl("SP_PBC166IR_Retrive", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable IRrefRETRIVEpopup(int CCODE,int Brcode, long REF, string RFNAME, string BFNAME, string AGENT, string fromdate, string todate)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@IR_REF", REF);
                sqlComd.Parameters.AddWithValue("@IR_RFNAME", RFNAME);
                sqlComd.Parameters.AddWithValue("@IR_BFNAME", BFNAME);
                sqlComd.Parameters.AddWithValue("@IR_AGENT", AGENT);
                sqlComd.Parameters.AddWithValue("@IR_CEN", Brcode);
                sqlComd.Parameters.AddWithValue("@fromdate", fromdate);
                sqlComd.Parameters.AddWithValue("@todate", todate);
                sqlComd.Parameters.AddWithValue("@IR_CCODE", CCODE);
                return objComCls.SpDtTbl("SP_PBC164IR_TransRetrive_1", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the same two parameters to the same procedure as IRRETRIVE, so both return the
        /// same DataSet for a given cCode and IRref.
        /// </summary>
        public DataSet IRRETRIVEbyRef(int cCode, long IRref)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@IR_CCODE", cCode);
                sqlComd.Parameters.AddWithValue("@IR_REF", IRref);
                return objComCls.SpDsTbl("SP_PBC164IR_RetriveOne", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataSet IRsettlRETRIVE(int cCode, long IRSTref)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@CCODE", cCode);
                sqlComd.Parameters.AddWithValue("@IRST_REF", IRSTref);
                return objComCls.SpDsTbl("SP_PBC166IRST_RetriveOne1", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
