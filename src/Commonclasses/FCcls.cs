/*
 * Wraps a set of SQL Server stored procedures behind typed methods for FC records, FC deals, popup
 * lookups and balances. Each method builds a fresh SqlCommand with named parameters. The read
 * methods pass it, with a procedure name, to the shared commonclass helper. The two save methods
 * open their own connection, run the procedure and read a BigInt output parameter. Apart from the
 * one helper instance, nothing is kept between calls, so no call order is required. Every method
 * catches exceptions and signals failure with a sentinel: null for tables and data sets, 0 from
 * the save methods and -1 from the status updates.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TALTAREL.Commonclasses;


namespace TALTAREL.Commonclasses
{
    /// <summary>
    /// Instances hold only the helper in objComCls. Every method creates its own command, so calls
    /// do not depend on one another.
    /// </summary>
    public class FCCls
    {
        /// <summary>
        /// Shared helper created with the class and used by every method here. It supplies
        /// connections and XML conversion, and it runs the commands of the read methods.
        /// </summary>
        commonclass objComCls = new commonclass();
        /// <summary>
        /// Sends only the company code. CommandText is not set here; the procedure name goes to
        /// SpDsTbl alongside the command. Returns null if building or running the command throws.
        /// </summary>
        public DataSet GetFCDefaultValue(int Ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDsTbl("SPBACKOFF_FILLDEFAULTFCVALUE", cmd);
            }
            catch (Exception)
            { return null; }
        }

        public DataSet GetCurrPopUpValue(int Ccode, int Type)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@TYPE", Type);
                return objComCls.SpDsTbl("SPBACKOFF_FILLCURRPOPUPVALUE", cmd);
            }
            catch (Exception)
            { return null; }
        }
        /// <summary>
        /// Returns a single DataTable through SpDtTbl rather than a DataSet. Any failure gives
        /// null, as in the other readers.
        /// </summary>
        public DataTable GetFCAccDet(int Ccode, int BrCode, int Type)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                // The branch code goes out as @BRANCHCOE, and that name must match the procedure's
                // parameter exactly, because stored-procedure parameters are bound by name.
                cmd.Parameters.AddWithValue("@BRANCHCOE", BrCode);
                cmd.Parameters.AddWithValue("@TYPE", Type);
                return objComCls.SpDtTbl("SP_GETFCCACCDET", cmd);
            }
            catch
            {
                return null;
            }
        }

        public Int64 InterBranchFCProcess(int CCODE, int BrCode, Int64 REF, DateTime DATE, int TYP, string BC, Int64 DACC,
    decimal NTRCV, decimal TOTAMT, decimal CHRG, decimal CRVD, decimal CHRVD, decimal TTLRVD, decimal BTOPY,
    int CARDNO, string NAME, string ADDRESS, string PHONE, string MOBILE, string EMAIL, string NATIONALITY, int IDTYP,
    string IDREF, DateTime IDEXPDT, string PLISS, string POT, string SOI, string FCM_RMRK,
    int STATUS, int MADEBY, int REMTYP, int Operation, Int64 IBPREF, int IBPFLAG, DataTable DtItems, int WalkInCustomer)


        {
            // Declared outside try so that the finally block can dispose it whichever step fails.
            SqlConnection con = null;
            try
            {
                // Serialized before a connection is requested, so a conversion failure returns 0
                // without opening one.
                string xmlString = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand cmd = new SqlCommand();
                // ExecuteNonQuery needs an open connection, so this relies on NewConnection
                // returning one already open. A closed connection makes the call throw, and the
                // method returns 0.
                con = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BrCode", BrCode);
                cmd.Parameters.AddWithValue("@FCM_REF", REF);
                cmd.Parameters.AddWithValue("@FFCM_DATE", DATE);
                cmd.Parameters.AddWithValue("@FCM_TYP", TYP);
                cmd.Parameters.AddWithValue("@FCM_BC", BC);
                cmd.Parameters.AddWithValue("@FCM_DACC", DACC);
                cmd.Parameters.AddWithValue("@FCM_NTRCV", NTRCV);
                cmd.Parameters.AddWithValue("@FCM_TOTAMT", TOTAMT);
                cmd.Parameters.AddWithValue("@FCM_CHRG", CHRG);
                cmd.Parameters.AddWithValue("@FCM_CRVD", CRVD);
                cmd.Parameters.AddWithValue("@FCM_CHRVD", CHRVD);
                cmd.Parameters.AddWithValue("@FCM_TTLRVD", TTLRVD);
                cmd.Parameters.AddWithValue("@FCM_BTOPY", BTOPY);
                cmd.Parameters.AddWithValue("@FCM_CARDNO", CARDNO);
                cmd.Parameters.AddWithValue("@FCM_NAME", NAME);
                cmd.Parameters.AddWithValue("@FCM_ADDR", ADDRESS);
                cmd.Parameters.AddWithValue("@FCM_PH", PHONE);
                cmd.Parameters.AddWithValue("@FCM_MOB", MOBILE);
                cmd.Parameters.AddWithValue("@FCM_EMAIL", EMAIL);
                cmd.Parameters.AddWithValue("@FCM_NAT", NATIONALITY);
                cmd.Parameters.AddWithValue("@FCM_IDTYP", IDTYP);
                cmd.Parameters.AddWithValue("@FCM_IDREF", IDREF);
                cmd.Parameters.AddWithValue("@FCM_IDEXPDT", IDEXPDT);
                cmd.Parameters.AddWithValue("@FCM_PLISS", PLISS);
                cmd.Parameters.AddWithValue("@FCM_POT", POT);
                cmd.Parameters.AddWithValue("@FCM_SOI", SOI);
                cmd.Parameters.AddWithValue("@FCM_RMRK", FCM_RMRK);
                cmd.Parameters.AddWithValue("@FCM_STATUS", STATUS);
                cmd.Parameters.AddWithValue("@FCM_MADEBY", MADEBY);
                // The procedure binds to the suffixed names @FCM_REMTYP1 and @Operation1, not to
                // the C# argument names.
                cmd.Parameters.AddWithValue("@FCM_REMTYP1", REMTYP);
                cmd.Parameters.AddWithValue("@Operation1", Operation);
                // This is added out of signature order, which has no effect because SqlClient
                // matches stored-procedure parameters by name.
                cmd.Parameters.AddWithValue("@FCM_WCUS", WalkInCustomer);
                cmd.Parameters.AddWithValue("@FCM_IBPREF", IBPREF);
                cmd.Parameters.AddWithValue("@FCM_IBPFLAG", IBPFLAG);
                cmd.Parameters.AddWithValue("@xmlString", xmlString);
                // Despite the variable name Brcode, this is the @NewCode output. It is typed
                // BigInt to fit the Int64 return value.
                SqlParameter Brcode = new SqlParameter("@NewCode", SqlDbType.BigInt);
                Brcode.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(Brcode);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sp_PBC170FCMProcedures";
                cmd.Connection = con;
                cmd.ExecuteNonQuery();
                // Read only after ExecuteNonQuery completes. If the procedure leaves it null,
                // DBNull.ToString() gives an empty string, Convert.ToInt64 throws FormatException,
                // and the catch returns 0.
                Int64 BComcode = Convert.ToInt64(cmd.Parameters["@NewCode"].Value.ToString());
                return BComcode;
            }
            catch (Exception)
            { return 0; }
            finally
            { if (con != null) con.Dispose(); }
        }

        public int FcDeleteApprove(int Ccode, Int64 REF, int userID, int Operation)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@FCM_REF", REF);
                cmd.Parameters.AddWithValue("@FCM_MADEBY", userID);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                return objComCls.exeScalarint("sp_PBC170FCM_DeleteApprove", cmd);
            }
            catch (Exception)
            { return -1; }
        }

        /// <summary>
        /// Looks up by company, branch and account number. Returns null on failure, otherwise the
        /// table SpDtTbl gives back for SP_GETFCACCREFNO.
        /// </summary>
        public DataTable GetIBRef(int Ccode, int BranchCode, Int64 AccountNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@BRANCHCODE", BranchCode);
                cmd.Parameters.AddWithValue("@ACCOUNTNO", AccountNo);
                return objComCls.SpDtTbl("SP_GETFCACCREFNO", cmd);
            }
            catch (Exception)
            { return null; }
        }
        public DataTable GetSGLBalance(int CCODE, int BRANCHCODE, int USERID, string CURRENCY, char TYPE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BRANCHCODE", BRANCHCODE);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@CURRENCY", CURRENCY);
                // The char becomes a one-character string, so 'A' is sent as "A" and the parameter
                // goes as text instead of depending on how AddWithValue types a char.
                cmd.Parameters.AddWithValue("@TYPE", TYPE.ToString());
                return objComCls.SpDtTbl("SP_PBC189SGL_GetBalance", cmd);
            }
            catch (Exception)
            { return null; }
        }

        /// <summary>
        /// Returns the DataSet from SpDsTbl for one FC reference, or null on failure.
        /// </summary>
        public DataSet GetFCDetails(int Ccode, Int64 FCref)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@FC_REF", FCref);
                return objComCls.SpDsTbl("SP_FETCHFC", cmd);
            }
            catch (Exception)
            { return null; }
        }

        /// <summary>
        /// Every filter is sent on every call, whatever its value. This method does no defaulting,
        /// so the procedure decides how empty strings, zeros or wide date ranges are treated.
        /// </summary>
        public DataTable FCPopupSearchDetails(int Ccode, Int64 CharRefNo, DateTime Fromdate, DateTime ToDate, int Type, Int64 Account, string Name,
                                                                  string MobileNo, string PhNo, string IDRef, int STAT)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Ccode", Ccode);
                cmd.Parameters.AddWithValue("@CharRefNo", CharRefNo);
                // Passed as DateTime values, so any time-of-day part left in by the caller goes
                // through unchanged.
                cmd.Parameters.AddWithValue("@Fromdate", Fromdate);
                cmd.Parameters.AddWithValue("@ToDate", ToDate);
                cmd.Parameters.AddWithValue("@Type", Type);
                cmd.Parameters.AddWithValue("@Account", Account);
                cmd.Parameters.AddWithValue("@Name", Name);
                cmd.Parameters.AddWithValue("@MobileNo", MobileNo);
                cmd.Parameters.AddWithValue("@PhNo", PhNo);
                cmd.Parameters.AddWithValue("@IDRef", IDRef);
                cmd.Parameters.AddWithValue("@STAT", STAT);
                return objComCls.SpDtTbl("sp_PBC170FCM_SelectProcedure", cmd);
            }
            catch (Exception)
            { return null; }
        }

        public Int64 FCDealProcess(int CCODE, int BrCode, Int64 REF, int Type, int TypeId, DateTime FCDealDate, string Currency,
                                                                              string DlType, decimal FCAmnt, decimal Rate, DateTime ValueDate, decimal MargAdv, int MargType,
                                                                              int Status, string Remark, int UserId, string Operation)
        {
            SqlConnection con = null;
            try
            {

                SqlCommand cmd = new SqlCommand();
                // Opened here and disposed in finally. It must already be open, as in
                // InterBranchFCProcess.
                con = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BrCode", BrCode);
                cmd.Parameters.AddWithValue("@FCDL_REF", REF);
                cmd.Parameters.AddWithValue("@FCDL_DATE", FCDealDate);
                cmd.Parameters.AddWithValue("@FCDL_TYPE", Type);
                cmd.Parameters.AddWithValue("@FCDL_TYPEID", TypeId);
                cmd.Parameters.AddWithValue("@FCDL_CURR", Currency);
                cmd.Parameters.AddWithValue("@FCDL_DLTYPE", DlType);
                cmd.Parameters.AddWithValue("@FCDL_FCAMT", FCAmnt);
                cmd.Parameters.AddWithValue("@FCDL_RATE", Rate);
                cmd.Parameters.AddWithValue("@FCDL_VALDATE", ValueDate);
                cmd.Parameters.AddWithValue("@FCDL_MARGADV", MargAdv);
                cmd.Parameters.AddWithValue("@FCDL_MARGTYPE", MargType);
                cmd.Parameters.AddWithValue("@FCDL_STATUS", Status);
                cmd.Parameters.AddWithValue("@FCDL_REMARK", Remark);
                cmd.Parameters.AddWithValue("@FCDL_MADEBY", UserId);
                cmd.Parameters.AddWithValue("@Operation", Operation);

                // Despite its name, Brcode holds the @NewCode output, not a branch code.
                SqlParameter Brcode = new SqlParameter("@NewCode", SqlDbType.BigInt);
                Brcode.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(Brcode);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SP_PBC177_FCDEALPROCESS";
                cmd.Connection = con;
                cmd.ExecuteNonQuery();
                // A null output reaches Convert.ToInt64 as an empty string and throws, which the
                // catch turns into 0.
                Int64 BComcode = Convert.ToInt64(cmd.Parameters["@NewCode"].Value.ToString());
                return BComcode;
            }
            catch (Exception)
            { return 0; }
            finally
            { if (con != null) con.Dispose(); }
        }

        public DataTable FCDealSearchPopUp(int Ccode, Int64 RefNo, int CustType, int Customer, string Currency,
                                                                         int Status, DateTime FrDate, DateTime ToDate)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Ccode", Ccode);
                cmd.Parameters.AddWithValue("@RefNo", RefNo);
                cmd.Parameters.AddWithValue("@CusType", CustType);
                cmd.Parameters.AddWithValue("@Customer", Customer);
                cmd.Parameters.AddWithValue("@Currency", Currency);
                cmd.Parameters.AddWithValue("@Status", Status);
                cmd.Parameters.AddWithValue("@FrDate", FrDate);
                cmd.Parameters.AddWithValue("@ToDate", ToDate);
                return objComCls.SpDtTbl("SP_PBC177_FCDEALRETRIEVEALL", cmd);
            }
            catch (Exception)
            { return null; }
        }

        /// <summary>
        /// Returns the detail rows for one deal reference, or null on failure.
        /// </summary>
        public DataTable FCDealDetail(int Ccode, Int64 RefNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Ccode", Ccode);
                cmd.Parameters.AddWithValue("@FCDL_REF", RefNo);
                return objComCls.SpDtTbl("SP_PBC177_FCDEALRETRIEVEDET", cmd);
            }
            catch (Exception)
            { return null; }
        }

        public int UpdateFCDeal(int Ccode, Int64 REF, int userID, string Operation, int Status)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@FCDL_REF", REF);
                cmd.Parameters.AddWithValue("@FCDL_MODIBY", userID);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@FCDL_STATUS", Status);
                return objComCls.exeScalarint("SP_PBC177_UPDATEFCDEAL", cmd);
            }
            catch (Exception)
            { return -1; }
        }

        public DataTable BindFCDeal(int Ccode, int CusType, int Customer, DateTime FCDate)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Ccode", Ccode);
                cmd.Parameters.AddWithValue("@FCDL_CUSTYPE", CusType);
                cmd.Parameters.AddWithValue("@FCDL_CUSOMER", Customer);
                cmd.Parameters.AddWithValue("@FCDL_DATE", FCDate);
                return objComCls.SpDtTbl("SP_PBC177_GETDEALREFNO", cmd);
            }
            catch (Exception)
            { return null; }
        }


    }
}
