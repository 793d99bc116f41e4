/*
 * Wraps bill-payment stored procedures for product registration, customer bill registration, bill
 * cancellation and several lookups. Each write method builds a SqlCommand with input parameters
 * and a BigInt output "@Newno", runs it on a connection from the shared helper, and returns that
 * output as the new reference, or -1 when anything throws. Each read method only fills a command's
 * parameters and passes it, with a procedure name, to the helper's SpDtTbl or SpDsTbl, returning
 * null on any exception. Item rows for two of the write procedures travel as one XML string built
 * from a DataTable. Every method takes CCODE first and binds it as "@CCODE".
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Data;

namespace TALTAREL
{
    public class BillProductCLS
    {
        /// <summary>
        /// A single helper instance shared by every method of this object; connections, XML
        /// conversion and procedure execution for the lookups all go through it.
        /// </summary>
        Commonclasses.commonclass objComCls = new Commonclasses.commonclass();

        #region Bill Product Registration

        public long BillProdRegOperations(int CCODE, int BRcde, string Operation, long Ref, int BillType, int SrvType, int Status, long SrvProvider, string PrdName, int collFrmCustFlag, int State, decimal MinBillAmtRec,
                                            int CustType, int ProviderChrgTyp, decimal ProviderCharge, int CostDedType, decimal MaxBillAmtRec, decimal CustCharge, decimal CostDedAmt,
                                            string SettlCurr, long SettlCurrACCNT, string ChrgSettlCurr, decimal ChrgSettlCurrAmt, long ExchCommACCNT, string Remarks, int MadeBy, System.Data.DataTable DtItems)
        {
            // Declared outside the try so that the finally block can still reach it and dispose it
            // after an exception.
            SqlConnection Conn = null;
            try
            {
                // Conversion runs before any connection exists, so a failure here goes straight to
                // the catch with nothing to dispose.
                string strXml = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand cmd = new SqlCommand();
                Conn = objComCls.NewConnection();

                cmd.CommandType = CommandType.StoredProcedure;

                // AddWithValue infers each SQL type from the CLR type of the argument, so int,
                // long, decimal and string map to their usual SQL counterparts. A null string
                // leaves the parameter value null, and ADO.NET does not send such a parameter, so
                // the procedure falls back on its own default or raises an error, which returns
                // -1.
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BRcde", BRcde);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@BLPRD_Code", Ref);
                cmd.Parameters.AddWithValue("@BLPRD_Type", BillType);
                cmd.Parameters.AddWithValue("@BLPRD_SrvType", SrvType);
                cmd.Parameters.AddWithValue("@BLPRD_Status", Status);
                cmd.Parameters.AddWithValue("@BLPRD_SrvProvider", SrvProvider);
                cmd.Parameters.AddWithValue("@BLPRD_PrdName", PrdName);
                cmd.Parameters.AddWithValue("@BLPRD_collFrmCustFlag", collFrmCustFlag);
                cmd.Parameters.AddWithValue("@BLPRD_State", State);
                cmd.Parameters.AddWithValue("@BLPRD_MinBillAmtRec", MinBillAmtRec);
                cmd.Parameters.AddWithValue("@BLPRD_CustType", CustType);
                cmd.Parameters.AddWithValue("@BLPRD_ProviderChrgTyp", ProviderChrgTyp);
                cmd.Parameters.AddWithValue("@BLPRD_CostDedType", CostDedType);
                cmd.Parameters.AddWithValue("@BLPRD_MaxBillAmtRec", MaxBillAmtRec);
                cmd.Parameters.AddWithValue("@BLPRD_CustCharge", CustCharge);
                cmd.Parameters.AddWithValue("@BLPRD_ProviderCharge", ProviderCharge);
                cmd.Parameters.AddWithValue("@BLPRD_CostDedAmt", CostDedAmt);
                cmd.Parameters.AddWithValue("@BLPRD_SettlCurr", SettlCurr);
                cmd.Parameters.AddWithValue("@BLPRD_SettlCurrACCNT", SettlCurrACCNT);
                cmd.Parameters.AddWithValue("@BLPRD_ChrgSettlCurr", ChrgSettlCurr);
                cmd.Parameters.AddWithValue("@BLPRD_ChrgSettlCurrAmt", ChrgSettlCurrAmt);
                cmd.Parameters.AddWithValue("@BLPRD_ExchCommACCNT", ExchCommACCNT);
                cmd.Parameters.AddWithValue("@BLPRD_Remarks", Remarks);
                cmd.Parameters.AddWithValue("@BLPRD_MadeBy", MadeBy);
                cmd.Parameters.AddWithValue("@xmlString", strXml);

                // This output parameter must be set by the procedure; its value is read back only
                // after execution.
                SqlParameter outPutVal = new SqlParameter("@Newno", SqlDbType.BigInt);
                outPutVal.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(outPutVal);
                #region Function Calling
                // Binding is by parameter name because the command is a stored-procedure call, so
                // the order of the Add calls above does not matter.
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "PBC962_Operations";
                cmd.Connection = Conn;
                // Any SQL error raised here is caught below and reported only as -1.
                cmd.ExecuteNonQuery();
                // The output is converted through its string form. If the procedure leaves it
                // unset, the value is DBNull, its string is empty, long.Parse throws and the
                // method returns -1. For example, an output of 1042 becomes "1042" and then 1042L.
                long NewRefno = long.Parse(cmd.Parameters["@Newno"].Value.ToString());
                return NewRefno;
                #endregion
            }
            catch (Exception e)
            {
                // -1 is the only failure signal; the exception itself is discarded.
                return -1;
            }
            finally
            {
                // Runs on both paths, so the connection is released whether the method returns the
                // new number or -1.
                if (Conn != null) Conn.Dispose();
            }
        }

        /// <summary>
        /// A filtered search for a popup list. BillCode is a string here, while BillProdRegRetrive
        /// takes a long. The command carries parameters only; SpDtTbl receives the procedure name.
        /// Returns null on any exception, so callers must check for null before binding.
        /// </summary>
        public DataTable BillProdRegRetrivePopup(int CCODE, string BillCode, int BillType, int SrvType, int Status, long SrvProvider, string PrdName)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BillCode", BillCode);
                cmd.Parameters.AddWithValue("@BillType", BillType);
                cmd.Parameters.AddWithValue("@BLPRD_SrvType", SrvType);
                cmd.Parameters.AddWithValue("@BLPRD_Status", Status);
                cmd.Parameters.AddWithValue("@BLPRD_SrvProvider", SrvProvider);
                cmd.Parameters.AddWithValue("@BLPRD_PrdName", PrdName);

                return objComCls.SpDtTbl("PBC962_RetrivePopup", cmd);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads one bill product by numeric code into a DataSet, which can hold more than one
        /// result set from the procedure. Returns null on exception.
        /// </summary>
        public DataSet BillProdRegRetrive(int CCODE, long BillCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BillCode", BillCode);

                return objComCls.SpDsTbl("PBC962_Retrive", cmd);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        #endregion

        #region Cust Bill Registration

        public long CustBillRegOperations(long CustCode, string Remarks, int Status, int MadeBy,
                                        int CCODE, int BRcde, string Operation, System.Data.DataTable DtItems)
        {
            SqlConnection Conn = null;
            try
            {
                string strXml = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand cmd = new SqlCommand();
                Conn = objComCls.NewConnection();

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BRcde", BRcde);
                cmd.Parameters.AddWithValue("@CBR_Ref", Operation);

                cmd.Parameters.AddWithValue("@CBR_Remarks", Remarks);
                cmd.Parameters.AddWithValue("@CBR_CustCode", CustCode);
                cmd.Parameters.AddWithValue("@CBR_Status", Status);
                cmd.Parameters.AddWithValue("@CBR_MadeBy", MadeBy);
                cmd.Parameters.AddWithValue("@xmlString", strXml);

                SqlParameter outPutVal = new SqlParameter("@Newno", SqlDbType.BigInt);
                outPutVal.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(outPutVal);

                #region Function Calling
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "PBC963_Operations";
                cmd.Connection = Conn;
                cmd.ExecuteNonQuery();
                // As above, a missing output value makes the parse throw and turns into -1 rather
                // than a zero or an empty reference.
                long NewRefno = long.Parse(cmd.Parameters["@Newno"].Value.ToString());
                return NewRefno;
                #endregion
            }
            catch (Exception e)
            {
                return -1;
            }
            finally
            {
                if (Conn != null) Conn.Dispose();
            }
        }

        /// <summary>
        /// A customer search for a popup. The name parts, nationality and phone numbers go in as
        /// strings and CustCode as a long. Returns null on exception.
        /// </summary>
        public DataTable CustRetrivePopup(int CCODE, long CustCode, string FNAME, string MNAME, string LNAME, string Nationalty,
                                         string MobileNo, string PhoneNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@CustCode", CustCode);
                cmd.Parameters.AddWithValue("@REM_FNAME", FNAME);
                cmd.Parameters.AddWithValue("@REM_MNAME", MNAME);
                cmd.Parameters.AddWithValue("@REM_LNAME", LNAME);
                cmd.Parameters.AddWithValue("@Nationalty", Nationalty);
                cmd.Parameters.AddWithValue("@MobileNo", MobileNo);
                cmd.Parameters.AddWithValue("@PhoneNo", PhoneNo);

                // This lookup calls a procedure from a different name family than the bill
                // procedures used elsewhere in the class.
                return objComCls.SpDtTbl("143REM_CustRetrivePopup", cmd);
            }
            catch (Exception e)
            {
                return null;
            }

        }
        #endregion

        /// <summary>
        /// Lists products for a bill type and provider. SrvProvider is an int here, although
        /// product registration and search pass it as a long.
        /// </summary>
        public DataTable GetBillProduct(int CCODE, int BillType, int SrvProvider)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BillType", BillType);
                cmd.Parameters.AddWithValue("@SrvProvider", SrvProvider);

                return objComCls.SpDtTbl("PBC962_GetProduct", cmd);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the customer's bill registration as a DataSet, so it can carry several result
        /// tables. Returns null on exception.
        /// </summary>
        public DataSet GetBillRegCustomer(int CCODE, long CustCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@CustCode", CustCode);
                return objComCls.SpDsTbl("143REM_GetBillRegCust", cmd);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends a short name with a customer code to the procedure and returns its rows. The
        /// caller decides what a returned or empty table means, and must also handle null, which
        /// signals an exception.
        /// </summary>
        public DataTable CheckPRDTShortname(int CCODE, string ShortName, long CustCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@CBEB_ShortName", ShortName);
                cmd.Parameters.AddWithValue("@CustCode", CustCode);
                return objComCls.SpDtTbl("PBC963_CHKshortNME", cmd);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public DataTable BillCancelRetrivePopup(int CCODE, string CustCode, string custFNAME)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@custCDE", CustCode);
                cmd.Parameters.AddWithValue("@CustNME", custFNAME);
                return objComCls.SpDtTbl("PBC964_BillCancelRetrivePopup", cmd);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads the bill transaction rows for one transaction reference. Returns null on
        /// exception.
        /// </summary>
        public DataTable GetBILLTrans(int CCODE, long TransRef)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BLTAN_REF", TransRef);
                return objComCls.SpDtTbl("964BLTAN_GetTrans", cmd);
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public long CustBillCancelOperations(int CCODE, int BRcde, long CancelRef, long TranRref, DateTime DATE, int status,
                                            long CUSTNO, decimal RefundCharge, decimal PaybackCharge, decimal RefundAmount, string Remarks, int MadeBy, string Operation)
        {
            SqlConnection Conn = null;
            try
            {
                SqlCommand cmd = new SqlCommand();
                Conn = objComCls.NewConnection();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BR", BRcde);
                cmd.Parameters.AddWithValue("@BLCAN_CancelRef", CancelRef);
                cmd.Parameters.AddWithValue("@BLCAN_TranRref", TranRref);
                // AddWithValue maps a DateTime argument to SqlDbType.DateTime, which cannot hold
                // dates before 1753. Passing default(DateTime) therefore raises an overflow before
                // execution, and the method returns -1.
                cmd.Parameters.AddWithValue("@BLCAN_DATE", DATE);
                cmd.Parameters.AddWithValue("@BLCAN_status", status);
                cmd.Parameters.AddWithValue("@BLCAN_CUSTNO", CUSTNO);
                cmd.Parameters.AddWithValue("@BLCAN_RefundCharge", RefundCharge);
                // RefundAmount is added before PaybackCharge, unlike the signature; name binding
                // makes this order irrelevant.
                cmd.Parameters.AddWithValue("@BLCAN_RefundAmount", RefundAmount);
                cmd.Parameters.AddWithValue("@BLCAN_PaybackCharge", PaybackCharge);
                cmd.Parameters.AddWithValue("@BLCAN_Remarks", Remarks);
                cmd.Parameters.AddWithValue("@MadeBy", MadeBy);
                cmd.Parameters.AddWithValue("@Operation", Operation);

                SqlParameter outPutVal = new SqlParameter("@Newno", SqlDbType.BigInt);
                outPutVal.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(outPutVal);

                #region Function Calling
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "965BLCAN_Operations";
                cmd.Connection = Conn;
                cmd.ExecuteNonQuery();
                // The parsed output is the only value returned on success; the command is not
                // reused after this point.
                long NewRefno = long.Parse(cmd.Parameters["@Newno"].Value.ToString());
                return NewRefno;
                #endregion
            }
            catch (Exception e)
            {
                return -1;
            }
            finally
            {
                // The connection is disposed on every exit path, just as in the other two
                // operations methods.
                if (Conn != null) Conn.Dispose();
            }
        }

    }
}
