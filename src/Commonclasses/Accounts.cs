/*
 * Wraps the accounting module's stored procedures behind one method each: cheques, journal
 * vouchers, cash deposits and withdrawals, payment and receipt vouchers, budgets, fixed deposits,
 * bank statements, reconciliation and the chart of accounts. Read methods copy their arguments
 * into a new SqlCommand as named parameters and pass the procedure name to the shared commonclass
 * helper, using SpDtTbl for one table or SpDsTbl for a DataSet, and return null if anything
 * throws. Write methods take one of two paths. Some hand the command to ExecuteQuery or
 * IdentityProRETREF. Others bind a connection from NewConnection themselves, add a BigInt output
 * parameter, run ExecuteNonQuery, return the number the procedure wrote back and dispose the
 * connection in finally. Row batches such as voucher lines or statement entries travel as one XML
 * string built by ConvertDataTableToXML. Every public method catches all exceptions, so callers
 * learn of failure only through null, 0 or -1.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json;


namespace TALTAREL.Commonclasses
{
    /// <summary>
    /// Holds no state except objComCls, and each call builds its own SqlCommand, so calls do not
    /// depend on each other's order. Failure signals depend on the return type. Methods returning
    /// DataTable or DataSet give null. Int writes built on ExecuteQuery give the positive count, 0
    /// or -1. Long writes give the procedure's output number, or -1 on failure;
    /// ChequeDepositeSubmit gives 0 instead.
    /// </summary>
    public class Accounts
    {
        /// <summary>
        /// The single helper through which every method reaches the database: it creates
        /// connections, fetches tables and datasets, runs non-queries and turns DataTables into
        /// XML. It is created with the Accounts object and never reassigned in this class.
        /// </summary>
        commonclass objComCls = new commonclass();

        #region Cheque
        #region Bind Cheque detailes
        public DataTable CheckAccountDup(int Ccode, int BnkCode, string Currency, int ChqNoFrom, int ChqNoTo)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CHQ_BANK", BnkCode);
                SqlCom.Parameters.AddWithValue("@CHQ_CUR", Currency);
                SqlCom.Parameters.AddWithValue("@CHQFROM", ChqNoFrom);
                SqlCom.Parameters.AddWithValue("@CHQTO", ChqNoTo);
                SqlCom.Parameters.AddWithValue("@CCODE", Ccode);
                // Whatever table SpDtTbl returns is passed straight back. A table with no rows
                // means no match, which is different from null.
                DataTable dt = objComCls.SpDtTbl("SP_PBC139CHQ_Cheque_Duplicate", SqlCom);
                return dt;
            }
            catch (Exception ex)
            {
                // The exception object is dropped, so callers see only null and cannot tell a
                // connection failure from a procedure error.
                return null;
            }
        }
        #endregion
        #region Cheque Process
        /// <summary>
        /// Registers a cheque range with its status and maker through SP_PBC139CHQ_Cheque_Insert,
        /// which runs via ExecuteQuery. The result falls into one of three bands: the positive
        /// value from ExecuteQuery unchanged, 0 for any zero or negative value, and -1 only when an
        /// exception is caught.
        /// </summary>
        public int ChequeProcess(int Ccode,int BnkCode, string Currency, int ChqNoFrom, int ChqNoTo, int Status, int MadeBy)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlConnection SqlCon = objComCls.NewConnection();
                SqlCom.Parameters.AddWithValue("@CHQ_BANK", BnkCode);
                SqlCom.Parameters.AddWithValue("@CHQ_CUR", Currency);
                SqlCom.Parameters.AddWithValue("@CHQ_CHQNOFROM", ChqNoFrom);
                SqlCom.Parameters.AddWithValue("@CHQ_CHQNOTO", ChqNoTo);
                SqlCom.Parameters.AddWithValue("@CHQ_STAT", Status);
                SqlCom.Parameters.AddWithValue("@CHQ_MADEBY", MadeBy);
                SqlCom.Parameters.AddWithValue("@CCODE", Ccode);
                int Status1 = objComCls.ExecuteQuery("SP_PBC139CHQ_Cheque_Insert", SqlCom);
                // Trace: ExecuteQuery returns 1, so the method returns 1. If it returns 0 or -1,
                // the method returns 0. A -1 from this method therefore always comes from the
                // catch block.
                if (Status1 > 0)
                {
                    return Status1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        #endregion

        #region Cheque Search
        /// <summary>
        /// Sends cheque number, status, bank and currency as filters to SP_PBC139CHQ_Cheque_Fetch.
        /// Every filter is always bound as a value. Whether a value such as 0 means "any" is
        /// decided inside the procedure, not here.
        /// </summary>
        public DataTable SearchAccount(int Ccode, int ChqNo, int ChqStatus, int ChqBank, string Currency)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CHQ_CHQNO", ChqNo);
                SqlCom.Parameters.AddWithValue("@CHQ_STAT", ChqStatus);
                SqlCom.Parameters.AddWithValue("@CHQ_BANK", ChqBank);  
                SqlCom.Parameters.AddWithValue("@CHQ_CUR", Currency);
                SqlCom.Parameters.AddWithValue("@CCODE", Ccode);
                DataTable dt = objComCls.SpDtTbl("SP_PBC139CHQ_Cheque_Fetch", SqlCom);
                return dt;
            }
            catch (Exception ex)
            {

                return null;

            }
        }
        #endregion 
        #region Bind Check
        /// <summary>
        /// Loads the data for one cheque, identified by company, bank, currency and number, from
        /// SP_PBC139CHQ_BindCheck as a DataSet. The procedure may return several result tables, and
        /// callers index them in the order it emits them. Returns null on any exception.
        /// </summary>
        public DataSet BindCheque(int Ccode,int BnkCode, string Currency, int ChqNo)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", Ccode);
                SqlCom.Parameters.AddWithValue("@CHQ_BANK", BnkCode);
                SqlCom.Parameters.AddWithValue("@CHQ_CUR", Currency);
                SqlCom.Parameters.AddWithValue("@CHQ_CHQNO", ChqNo);
                DataSet DS = objComCls.SpDsTbl("SP_PBC139CHQ_BindCheck", SqlCom);
                return DS;
            }
            catch (Exception ex)
            {
                return null;

            }
        }
        #endregion
        #endregion
        #region Journal Voucher
        /// <summary>
        /// Returns the debit and credit account lists for a company from SP_FILLDEBITCREDITACCOUNT
        /// as a DataSet. Table positions come from the procedure, so callers that read Tables[0]
        /// and Tables[1] rely on its output order.
        /// </summary>
        public DataSet CreditAndDebitAccuontDtls(int CCODE)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                DataSet DS = objComCls.SpDsTbl("SP_FILLDEBITCREDITACCOUNT", SqlCom);
                return DS;

            }
            catch (Exception ex)
            {
                return null;

            }
        }
        /// <summary>
        /// Returns the single table produced by sp_GETintrestACC for the company, or null if the
        /// call throws. The local variable is named DS but holds a DataTable.
        /// </summary>
        public DataTable GETintrestACC(int CCODE)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                DataTable DS = objComCls.SpDtTbl("sp_GETintrestACC", SqlCom);
                return DS;
            }
            catch (Exception ex)
            {
                return null;

            }
        }
        /// <summary>
        /// Fills the receipt and payment popups. Entity, payment type and voucher type are sent
        /// with the company to SP_GETDEBITCREITACC, and the returned DataSet can carry one table
        /// per list.
        /// </summary>
        public DataSet GetReceptAndPaymentPoups(int CCODE, int ENTITY, int PAYTYPE, int VOCHERTYPE)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@ENTITY", ENTITY);
                SqlCom.Parameters.AddWithValue("@PAYTYPE", PAYTYPE);
                SqlCom.Parameters.AddWithValue("@VOCHERTYPE", VOCHERTYPE);
                DataSet DS = objComCls.SpDsTbl("SP_GETDEBITCREITACC", SqlCom);
                return DS;

            }
            catch (Exception ex)
            {
                return null;

            }
        }
        /// <summary>
        /// Searches journal vouchers by reference, type, status and a date window through
        /// sp_PBC181_FetchJVDetail. DateTime cannot be null, so both ends of the window are always
        /// sent and an open-ended search has to be expressed with concrete dates.
        /// </summary>
        public DataTable GetJournalVoucherDetails(int Ccode, long REF, int Type, int STATUS, DateTime DateFrm, DateTime DateTo)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", Ccode);
                SqlCom.Parameters.AddWithValue("@JVM_REF", REF);
                SqlCom.Parameters.AddWithValue("@JVM_TYPE", Type);
                SqlCom.Parameters.AddWithValue("@JVM_STATUS", STATUS);
                SqlCom.Parameters.AddWithValue("@JVM_DATEFRM", DateFrm);
                SqlCom.Parameters.AddWithValue("@JVM_DATETO", DateTo);
                DataTable dt = objComCls.SpDtTbl("sp_PBC181_FetchJVDetail", SqlCom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {

            }
        }
        public long JVProcess(int Ccode, string Entity, long JVRefNo, DateTime JVDate, long RefNo,
           int Type, int Status, string Remark, int JVType, int UserId, string Operation, DataTable DtItems)
        {
            try
            {
                // The XML is built first, inside the try, so an exception from
                // ConvertDataTableToXML also ends in -1 before any database work starts.
                string xmlString = objComCls.ConvertDataTableToXML(DtItems);

                SqlCommand SqlCom = new SqlCommand();
                SqlConnection SqlCon = objComCls.NewConnection();

                SqlCom.Parameters.AddWithValue("@CCODE", Ccode);
                // Two references are sent: RefNo as @JVM_REF and JVRefNo as @JVM_JVMREF. Both are
                // long, so swapping them at a call site compiles and is not detected here.
                SqlCom.Parameters.AddWithValue("@JVM_REF", RefNo);
                SqlCom.Parameters.AddWithValue("@JVM_JVMREF", JVRefNo);
                SqlCom.Parameters.AddWithValue("@JVM_DATE", JVDate);
                SqlCom.Parameters.AddWithValue("@JVM_TYPE", Type);
                SqlCom.Parameters.AddWithValue("@JVM_JVMTYPE", JVType);
                SqlCom.Parameters.AddWithValue("@JVM_STATUS", Status);
                SqlCom.Parameters.AddWithValue("@JVM_REMARKS", Remark);
                // Entity is a string and is bound as @BR, unlike the int branch codes other write
                // methods send as @BrCode.
                SqlCom.Parameters.AddWithValue("@BR", Entity);
                SqlCom.Parameters.AddWithValue("@JVM_MADEBY", UserId);
                SqlCom.Parameters.AddWithValue("@operation", Operation);
                SqlCom.Parameters.AddWithValue("@xmlString", xmlString);
                // IdentityProRETREF receives only the procedure name and the command. Its result
                // is returned without range checks, so a 0 or negative value from the helper
                // reaches the caller as it is.
                long Status1 = objComCls.IdentityProRETREF("sp_PBC182_InsertJVD", SqlCom);

                return Status1;

            }
            catch (Exception ex)
            {
                return -1;

            }
        }
        /// <summary>
        /// Loads one journal voucher by company and reference from sp_PBC181_FetchJV as a DataSet,
        /// which can hold header and line tables separately. Returns null on any exception.
        /// </summary>
        public DataSet GetJournalVoucherData(int Ccode, long REF)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", Ccode);
                SqlCom.Parameters.AddWithValue("@JVM_REF", REF);
                DataSet ds = objComCls.SpDsTbl("sp_PBC181_FetchJV", SqlCom);
                return ds;

            }
            catch (Exception ex)
            {
                return null;

            }
        }
        /// <summary>
        /// Changes one journal voucher's status and records the approver through
        /// sp_PBC182_ApproveJVD. It returns the positive ExecuteQuery value, 0 when that value is
        /// not positive, and -1 when an exception is caught.
        /// </summary>
        public int ApproveJV(int Ccode, long RefNo, int Status, string Operation, int UserId)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlConnection SqlCon = objComCls.NewConnection();

                SqlCom.Parameters.AddWithValue("@JVM_REF", RefNo);
                SqlCom.Parameters.AddWithValue("@JVM_STATUS", Status);
                SqlCom.Parameters.AddWithValue("@JVM_APPBY", UserId);
                SqlCom.Parameters.AddWithValue("@CCODE", Ccode);
                // Uses Parameters.Add(string, object) instead of AddWithValue. A string argument
                // cannot convert to SqlDbType, so this resolves to the name-and-value overload and
                // binds the parameter the same way.
                SqlCom.Parameters.Add("@operation", Operation);
                int Status1 = objComCls.ExecuteQuery("sp_PBC182_ApproveJVD", SqlCom);
                if (Status1 > 0)
                {
                    return Status1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                return -1;

            }
        }

        #endregion
        #region Cash Deposite
        public DataTable GetCashDepRetrivePopupDetails(int Ccode, string REF, string CURR, string DACC, string CACC,
         DateTime DateFrm, DateTime DateTo)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;

                SqlCom.Parameters.AddWithValue("@CCODE", Ccode);
                SqlCom.Parameters.AddWithValue("@CD_REF", REF);
                SqlCom.Parameters.AddWithValue("@CD_CURR", CURR);
                SqlCom.Parameters.AddWithValue("@CD_DACC1", DACC);
                SqlCom.Parameters.AddWithValue("@CD_CACC1", CACC);
                SqlCom.Parameters.AddWithValue("@fromdate", DateFrm);
                SqlCom.Parameters.AddWithValue("@todate", DateTo);
                DataTable dt = objComCls.SpDtTbl("SP_PBC183CD_Retrivepopup", SqlCom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {

            }
        }
        /// <summary>
        /// Fills the cash deposit popups for a base currency, a local currency and one account
        /// code. LCACC is a long, so AddWithValue binds it as BigInt. The DataSet's table order is
        /// set by SP_CASHDEPOSITpopups.
        /// </summary>
        public DataSet GetCashdepositPoups(int CCODE, string BASECURR, string LOCALCURR, long LCACC)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;

                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@BASECURR", BASECURR);
                SqlCom.Parameters.AddWithValue("@LOCALCURR", LOCALCURR);
                SqlCom.Parameters.AddWithValue("@LCACC", LCACC);
                DataSet DS = objComCls.SpDsTbl("SP_CASHDEPOSITpopups", SqlCom);
                return DS;

            }
            catch (Exception ex)
            {
                return null;

            }
        }
        public long CashDepositProcess(int CCODE, int BrCode, long REF, DateTime DATE, string CURR, decimal AMT, long DACC, long CACC,
          string RMRK, int STATUS, int MADEBY, int INSERT, string operation)
        {
            // Declared before the try so finally can reach it. It stays null if NewConnection
            // throws, which the null check in finally handles.
            SqlConnection SqlCon = null;
            try
            {
                SqlCommand SqlCom = new SqlCommand();

                SqlCon = objComCls.NewConnection();

                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@BrCode", BrCode);
                SqlCom.Parameters.AddWithValue("@CD_REF", REF);
                SqlCom.Parameters.AddWithValue("@CD_DATE", DATE);
                SqlCom.Parameters.AddWithValue("@CD_CURR", CURR);
                // AMT is a decimal, so AddWithValue binds it as a SQL decimal and no binary
                // floating-point rounding happens on the way.
                SqlCom.Parameters.AddWithValue("@CD_AMT", AMT);
                SqlCom.Parameters.AddWithValue("@CD_DACC", DACC);
                SqlCom.Parameters.AddWithValue("@CD_CACC", CACC);
                SqlCom.Parameters.AddWithValue("@CD_RMRK", RMRK);
                SqlCom.Parameters.AddWithValue("@CD_STATUS", STATUS);
                SqlCom.Parameters.AddWithValue("@CD_MADEBY", MADEBY);
                SqlCom.Parameters.AddWithValue("@CD_INSERT", INSERT);
                SqlCom.Parameters.AddWithValue("@operation", operation);
                // BigInt output parameter that the procedure assigns. Its value can be read only
                // after ExecuteNonQuery has returned.
                SqlParameter param1 = new SqlParameter("@NewCode", SqlDbType.BigInt);
                param1.Direction = ParameterDirection.Output;
                SqlCom.Parameters.Add(param1);
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.CommandText = "Sp_PBC183CD_CashDeposite";
                // ExecuteNonQuery needs this connection to be open. If it is not, ADO.NET throws
                // InvalidOperationException, which the catch turns into -1.
                SqlCom.Connection = SqlCon;
                SqlCom.ExecuteNonQuery();
                // Trace: the procedure sets @NewCode to 1045, so Value is the long 1045, ToString
                // gives "1045" and ToInt64 returns 1045. If the procedure never assigns it, Value
                // is DBNull, its text cannot be parsed, ToInt64 throws FormatException and the
                // method returns -1.
                long result = Convert.ToInt64(SqlCom.Parameters["@NewCode"].Value.ToString());
                return result;
            }
            catch (Exception ex)
            {

                return -1;
            }
            finally
            {
                // Runs on both the success path and the -1 path, so the connection is released
                // either way.
                if (SqlCon != null) SqlCon.Dispose();
            }
        }
        public DataTable GetCashDepositDetails(int Ccode, string REF)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", Ccode);
                SqlCom.Parameters.AddWithValue("@CD_REF", REF);
                DataTable dt = objComCls.SpDtTbl("SP_PBC183CD_Retrive", SqlCom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {

            }
        }

        #endregion
        #region Cheque Deposite.
        /// <summary>
        /// Lists the banks for the cheque deposit popup in one base currency via
        /// SP_ChequeDepositBankpopup. Returns null on any exception.
        /// </summary>
        public DataTable ChequeDepositBankDetails(int Ccode, string BASECURR)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;

                SqlCom.Parameters.AddWithValue("@CCODE", Ccode);
                SqlCom.Parameters.AddWithValue("@BASECURR", BASECURR);
                DataTable dt = objComCls.SpDtTbl("SP_ChequeDepositBankpopup", SqlCom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GetChequeDetails(int Ccode, int BranchCode, DateTime SubmitDT)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", Ccode);
                SqlCom.Parameters.AddWithValue("@RCH_EN", BranchCode);
                SqlCom.Parameters.AddWithValue("@RCH_MATDT", SubmitDT);
                DataTable DT = objComCls.SpDtTbl("Sp_PBC155RCH_ChequeDeposite", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public long ChequeDepositeSubmit(int CCODE, int BrCode, long REF, DateTime DATE, int TYPE, int BANK, DateTime SUBDT,
           string REMARK, int CHQDMstatus, int userId, int INSERT, int STATUS, DataTable DtItems)
        {
            SqlConnection SqlCon = null;
            try
            {
                // The XML is built before NewConnection is called. A conversion exception
                // therefore leaves SqlCon null, and finally has nothing to dispose.
                string xmlString = objComCls.ConvertDataTableToXML(DtItems);

                SqlCommand SqlCom = new SqlCommand();


                SqlCon = objComCls.NewConnection();
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@BrCode", BrCode);
                SqlCom.Parameters.AddWithValue("@CHQDM_REF", REF);
                SqlCom.Parameters.AddWithValue("@CHQDM_DATE", DATE);
                SqlCom.Parameters.AddWithValue("@CHQDM_TYPE", TYPE);
                SqlCom.Parameters.AddWithValue("@CHQDM_BANK", BANK);
                SqlCom.Parameters.AddWithValue("@CHQDM_SUBDT", SUBDT);
                SqlCom.Parameters.AddWithValue("@CHQDM_REMARK", REMARK);
                SqlCom.Parameters.AddWithValue("@CHQDM_STATUS", CHQDMstatus);
                SqlCom.Parameters.AddWithValue("@CHQDM_MADEBY", userId);
                SqlCom.Parameters.AddWithValue("@CHQDM_INSERT", INSERT);
                SqlCom.Parameters.AddWithValue("@RCH_STATUS", STATUS);
                SqlCom.Parameters.AddWithValue("@xmlString", xmlString);
                SqlParameter param = new SqlParameter("@NewCode", SqlDbType.BigInt);
                param.Direction = ParameterDirection.Output;
                SqlCom.Parameters.Add(param);
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.CommandText = "SP_PBC155RCH_ChequeDeposite_Submit";
                SqlCom.Connection = SqlCon;
                SqlCom.ExecuteNonQuery();
                // If the procedure leaves @NewCode unassigned, this conversion throws, and this
                // method reports that as 0.
                long result = Convert.ToInt64(SqlCom.Parameters["@NewCode"].Value.ToString());
                return result;
            }
            catch (Exception ex)
            {
                // On failure this method returns 0, while the other output-parameter writes in
                // this class return -1. Callers must treat 0 as a failure for this method.
                return 0;
            }
            finally
            {
                if (SqlCon != null) SqlCon.Dispose();
            }
        }

        #endregion
        #region Cash Withdrawal

        public DataTable GetCashWithdrawalChequeDetls(int CCODE, long CrAccCode)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@BM_ACCCODE", CrAccCode);
                DataTable dt = objComCls.SpDtTbl("SP_PBC139CHQpopup", SqlCom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GetCashWithdrawalDetails(int Ccode, string REF,string CURR, string DACC, string CACC,
       DateTime DateFrm, DateTime DateTo)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;

                SqlCom.Parameters.AddWithValue("@CW_CCODE", Ccode);
                SqlCom.Parameters.AddWithValue("@CW_REF1", REF);
                SqlCom.Parameters.AddWithValue("@CW_CURR", CURR);
                SqlCom.Parameters.AddWithValue("@CW_DACC1", DACC);
                SqlCom.Parameters.AddWithValue("@CW_CACC1", CACC);
                SqlCom.Parameters.AddWithValue("@fromdate", DateFrm);
                SqlCom.Parameters.AddWithValue("@todate", DateTo);
                DataTable dt = objComCls.SpDtTbl("SP_PBC184CW_Retrivepopup", SqlCom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {

            }
        }
        public long CashWithdrawalProces(int CCODE, int BrCode, long REF, DateTime DATE, string CURR, decimal AMT, long DACC,
            long CACC, int CHQNO, DateTime CHQDT, string RMRK, int STATUS, int MADEBY, int INSERT, string operation)
        {
            SqlConnection SqlCon = null;
            try
            {
                SqlCommand SqlCom = new SqlCommand();

                SqlCon = objComCls.NewConnection();
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@BrCode", BrCode);
                SqlCom.Parameters.AddWithValue("@CW_REF", REF);
                SqlCom.Parameters.AddWithValue("@CW_DATE", DATE);
                SqlCom.Parameters.AddWithValue("@CW_CURR", CURR);
                SqlCom.Parameters.AddWithValue("@CW_AMT", AMT);
                SqlCom.Parameters.AddWithValue("@CW_DACC", DACC);
                SqlCom.Parameters.AddWithValue("@CW_CACC", CACC);
                SqlCom.Parameters.AddWithValue("@CW_CHQNO", CHQNO);
                // CHQDT is a non-nullable DateTime, so a date is always sent even when the
                // withdrawal has no real cheque date. How the procedure reads that value is
                // decided on the server.
                SqlCom.Parameters.AddWithValue("@CW_CHQDT", CHQDT);
                SqlCom.Parameters.AddWithValue("@CW_RMRK", RMRK);
                SqlCom.Parameters.AddWithValue("@CW_STATUS", STATUS);
                // The maker is bound as @MADEBY, without the CW_ prefix its neighbours use.
                // Procedure parameter names must match this spelling exactly.
                SqlCom.Parameters.AddWithValue("@MADEBY", MADEBY);
                SqlCom.Parameters.AddWithValue("@CW_INSERT", INSERT);
                SqlCom.Parameters.AddWithValue("@operation", operation);
                SqlParameter param1 = new SqlParameter("@NewCode", SqlDbType.BigInt);
                param1.Direction = ParameterDirection.Output;
                SqlCom.Parameters.Add(param1);
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.CommandText = "Sp_PBC184CW_CashWithdrawal";
                SqlCom.Connection = SqlCon;
                SqlCom.ExecuteNonQuery();
                long result = Convert.ToInt64(SqlCom.Parameters["@NewCode"].Value.ToString());
                return result;
            }
            catch (Exception ex)
            {

                return -1;
            }
            finally
            {
                if (SqlCon != null) SqlCon.Dispose();
            }
        }
        public DataTable GetCashWithdrawalDetails(int Ccode, long REF)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", Ccode);
                SqlCom.Parameters.AddWithValue("@CW_REF", REF);
                DataTable dt = objComCls.SpDtTbl("SP_PBC184CW_Retrive1", SqlCom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {

            }
        }
        #endregion
        #region Payment Voucher 
        public DataTable FetchPaymentVouvherRETRIVEpopupDtls(int ccode, long REF, string CURR, long DACC, long CACC,
            string fromdate, string todate, int STATUS)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();
                sqlcom.CommandType = CommandType.StoredProcedure;

                sqlcom.Parameters.AddWithValue("@CCODE", ccode);
                sqlcom.Parameters.AddWithValue("@PVM_REF", REF);
                sqlcom.Parameters.AddWithValue("@PVM_CURR", CURR);
                sqlcom.Parameters.AddWithValue("@PVM_DACC", DACC);
                sqlcom.Parameters.AddWithValue("@PVM_CACC", CACC);
                sqlcom.Parameters.AddWithValue("@fromdate", fromdate);
                sqlcom.Parameters.AddWithValue("@todate", todate);
                sqlcom.Parameters.AddWithValue("@PVM_STATUS", STATUS);
                DataTable dt = objComCls.SpDtTbl("SP_PBC185PVM_Retrivepopup", sqlcom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {

            }
        }
        /// <summary>
        /// Returns the branch rows from SP_PvFillBranch for one company and BrCode. Returns null on
        /// any exception.
        /// </summary>
        public DataTable PvGetBranchDetails(int Ccode, int BrCode)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();
                sqlcom.CommandType = CommandType.StoredProcedure;
                sqlcom.Parameters.AddWithValue("@CCODE", Ccode);
                sqlcom.Parameters.AddWithValue("@BrCode", BrCode);
                DataTable dt = objComCls.SpDtTbl("SP_PvFillBranch", sqlcom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {

            }
        }
        public DataTable GetClientDetails(int Ccode, long DebitAccCode)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();
                sqlcom.CommandType = CommandType.StoredProcedure;
                sqlcom.Parameters.AddWithValue("@CCODE", Ccode);
                sqlcom.Parameters.AddWithValue("@DebitAccCode", DebitAccCode);
                DataTable dt = objComCls.SpDtTbl("SP_ACCFILLCLIENT", sqlcom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {

            }
        }
        /// <summary>
        /// Returns the cheque rows from SP_FILLChequeNoPV for a credit account and currency. The
        /// arguments are bound in a different order from the signature, which is harmless because
        /// binding is by name.
        /// </summary>
        public DataTable PvGetChequeDetails(int Ccode, long CreAccCode, string CurrencyCde)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();
                sqlcom.CommandType = CommandType.StoredProcedure;

                sqlcom.Parameters.AddWithValue("@CCODE", Ccode);
                sqlcom.Parameters.AddWithValue("@CurrencyCde", CurrencyCde);
                sqlcom.Parameters.AddWithValue("@CreAccCode", CreAccCode);
                DataTable dt = objComCls.SpDtTbl("SP_FILLChequeNoPV", sqlcom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {

            }
        }
        public long PaymentVaucherProces(int CCODE, int BrCode, long REF, DateTime DATE, string TYP, string CurrCde, decimal AMT, long CrACC, long DrACC, string PAYTO, int CHQNO, DateTime CHQDT, string RMRK, int STATUS, int MADEBY, string operation, int INSERT, int DELETE, int CUS, int EntityCde)
        {
            SqlConnection SqlCon = null;
            try
            {
                SqlCommand SqlCom = new SqlCommand();


                SqlCon = objComCls.NewConnection();
                // The company is bound as @PVM_CCODE here, while the payment voucher fetch methods
                // send @CCODE.
                SqlCom.Parameters.AddWithValue("@PVM_CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@BrCode", BrCode);
                SqlCom.Parameters.AddWithValue("@PVM_REF", REF);
                SqlCom.Parameters.AddWithValue("@PVM_DATE", DATE);
                SqlCom.Parameters.AddWithValue("@PVM_TYP", TYP);
                SqlCom.Parameters.AddWithValue("@PVM_CURR", CurrCde);
                SqlCom.Parameters.AddWithValue("@PVM_AMT", AMT);
                // CrACC goes to @PVM_CACC and DrACC to @PVM_DACC. The signature lists credit
                // before debit, the reverse of FetchPaymentVouvherRETRIVEpopupDtls, so argument
                // order at call sites needs care.
                SqlCom.Parameters.AddWithValue("@PVM_CACC", CrACC);
                SqlCom.Parameters.AddWithValue("@PVM_DACC", DrACC);
                SqlCom.Parameters.AddWithValue("@PVM_PAYTO", PAYTO);
                // CHQNO is an int here, so a cheque number written with leading zeros loses them
                // before it is sent.
                SqlCom.Parameters.AddWithValue("@PVM_CHQNO", CHQNO);
                SqlCom.Parameters.AddWithValue("@PVM_CHQDT", CHQDT);
                SqlCom.Parameters.AddWithValue("@PVM_RMRK", RMRK);
                SqlCom.Parameters.AddWithValue("@PVM_STAT", STATUS);
                SqlCom.Parameters.AddWithValue("@PVM_MADEBY", MADEBY);
                SqlCom.Parameters.AddWithValue("@operation", operation);
                SqlCom.Parameters.AddWithValue("@PVM_INSERT", INSERT);
                SqlCom.Parameters.AddWithValue("@PVM_DELETE", DELETE);
                SqlCom.Parameters.AddWithValue("@PVM_CUS", CUS);
                SqlCom.Parameters.AddWithValue("@PVM_ENT", EntityCde);
                SqlParameter param1 = new SqlParameter("@NewCode", SqlDbType.BigInt);
                param1.Direction = ParameterDirection.Output;
                SqlCom.Parameters.Add(param1);
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.CommandText = "Sp_PBC185PVM_PVM";
                SqlCom.Connection = SqlCon;
                SqlCom.ExecuteNonQuery();
                long result = Convert.ToInt64(SqlCom.Parameters["@NewCode"].Value.ToString());
                return result;
            }
            catch (Exception ex)
            {

                return -1;
            }
            finally
            {
                if (SqlCon != null) SqlCon.Dispose();
            }
        }
        /// <summary>
        /// Loads one payment voucher by company and reference from SP_PBC185PVM_Retrive. Returns
        /// null on any exception.
        /// </summary>
        public DataTable GetPaymentVaucherDetails(int Ccode, long REF)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();
                sqlcom.CommandType = CommandType.StoredProcedure;
                sqlcom.Parameters.AddWithValue("@CCODE", Ccode);
                sqlcom.Parameters.AddWithValue("@PVM_REF", REF);
                DataTable dt = objComCls.SpDtTbl("SP_PBC185PVM_Retrive", sqlcom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Payment-voucher counterpart of CreditAndDebitAccuontDtls: it reads
        /// SP_PVFILLDEBITCREDITACCOUNT into a DataSet whose table order the procedure sets.
        /// </summary>
        public DataSet PVDEBITCREDITACCOUNT(int CCODE)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                DataSet DS = objComCls.SpDsTbl("SP_PVFILLDEBITCREDITACCOUNT", SqlCom);
                return DS;

            }
            catch (Exception ex)
            {
                return null;

            }
        }
        #endregion Payment Vaucher Ends
        #region ReceiptV
        public long ReceiptVaucherProces(int CCODE, long REF, string TYP, string CURR, decimal AMT, decimal RVMAMT, decimal CHRG, long CACC, string RecivedFRM, long DACC, string CHQNO, string ReceiptBANK, string ReceiptBRANCH,
           DateTime CHQDT, string RMRK, int STAT, int UserId, int INSERT, string operation, int ClientCode, int Entity, DateTime Date, long PVREF)
        {
            SqlConnection SqlCon = null;
            try
            {
                SqlCommand SqlCom = new SqlCommand();


                SqlCon = objComCls.NewConnection();
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@RVM_REF", REF);
                SqlCom.Parameters.AddWithValue("@RVM_TYP", TYP);
                SqlCom.Parameters.AddWithValue("@RVM_CURR", CURR);
                // No arithmetic is done on the amounts here. Any rule relating AMT, RVMAMT and
                // CHRG is left to the procedure.
                SqlCom.Parameters.AddWithValue("@RVM_AMT", AMT);
                SqlCom.Parameters.AddWithValue("@RVM_RVMAMT", RVMAMT);
                SqlCom.Parameters.AddWithValue("@RVM_CHRG", CHRG);
                SqlCom.Parameters.AddWithValue("@RVM_CACC", CACC);
                SqlCom.Parameters.AddWithValue("@RVM_RVDFRM", RecivedFRM);
                SqlCom.Parameters.AddWithValue("@RVM_DACC", DACC);
                // CHQNO is a string for receipts, unlike the int cheque numbers of payments and
                // withdrawals, so a number such as "000123" reaches the database with its leading
                // zeros intact.
                SqlCom.Parameters.AddWithValue("@RVM_CHQNO", CHQNO);
                SqlCom.Parameters.AddWithValue("@RVM_BANK", ReceiptBANK);
                SqlCom.Parameters.AddWithValue("@RVM_BR", ReceiptBRANCH);
                SqlCom.Parameters.AddWithValue("@RVM_CHQDT", CHQDT);
                SqlCom.Parameters.AddWithValue("@RVM_RMRK", RMRK);
                SqlCom.Parameters.AddWithValue("@RVM_STAT", STAT);
                SqlCom.Parameters.AddWithValue("@RVM_MADEBY", UserId);
                SqlCom.Parameters.AddWithValue("@RVM_INSERT", INSERT);
                SqlCom.Parameters.AddWithValue("@RVM_CUS", ClientCode);
                SqlCom.Parameters.AddWithValue("@operation", operation);
                SqlCom.Parameters.AddWithValue("@RVM_ENT", Entity);
                SqlCom.Parameters.AddWithValue("@RVM_DATE", Date);
                SqlCom.Parameters.AddWithValue("@RVM_PVREF", PVREF);
                SqlParameter param1 = new SqlParameter("@NewCode", SqlDbType.BigInt);
                param1.Direction = ParameterDirection.Output;
                SqlCom.Parameters.Add(param1);
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.CommandText = "SP_PBC187_Cash_Cheque_Receipt_Voucher";
                SqlCom.Connection = SqlCon;
                SqlCom.ExecuteNonQuery();
                long result = Convert.ToInt64(SqlCom.Parameters["@NewCode"].Value.ToString());
                return result;
            }
            catch (Exception ex)
            {

                return -1;
            }
            finally
            {
                if (SqlCon != null) SqlCon.Dispose();
            }
        }
        /// <summary>
        /// Searches receipt vouchers using only a company and a DateTime window, via
        /// SP_PBC187RVM_Retrivepopup. Returns null on any exception.
        /// </summary>
        public DataTable FetchReciptVouvherRETRIVEpopupDtls(int Ccode, DateTime FrmDate, DateTime ToDate)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();
                sqlcom.CommandType = CommandType.StoredProcedure;

                sqlcom.Parameters.AddWithValue("@CCODE", Ccode);
                sqlcom.Parameters.AddWithValue("@fromdate", FrmDate);
                sqlcom.Parameters.AddWithValue("@todate", ToDate);
                DataTable dt = objComCls.SpDtTbl("SP_PBC187RVM_Retrivepopup", sqlcom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {

            }
        }
        /// <summary>
        /// Loads one receipt voucher by company and reference from SP_PBC187RVM_Retrive. Returns
        /// null on any exception.
        /// </summary>
        public DataTable GetReciptVouvherDetails(int Ccode, long Ref)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();
                sqlcom.CommandType = CommandType.StoredProcedure;
                sqlcom.Parameters.AddWithValue("@CCODE", Ccode);
                sqlcom.Parameters.AddWithValue("@RVM_REF", Ref);
                DataTable dt = objComCls.SpDtTbl("SP_PBC187RVM_Retrive", sqlcom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        #endregion

        #region Income And Expense Budgeting.

        public DataTable IEBudgetingRetrive(int CCODE, int BrCode, int YEAR, char TYPE)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();
                sqlcom.CommandType = CommandType.StoredProcedure;

                sqlcom.Parameters.AddWithValue("@CCODE", CCODE);
                sqlcom.Parameters.AddWithValue("@EN", BrCode);
                // The char is converted to a one-character string, so 'X' is sent as the text "X".
                sqlcom.Parameters.AddWithValue("@TYPE", TYPE.ToString());
                sqlcom.Parameters.AddWithValue("@YEAR", YEAR);
                DataTable dt = objComCls.SpDtTbl("PBC263IEBUD_IncomeExp", sqlcom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }

            finally
            {

            }
        }
        /// <summary>
        /// Saves twelve monthly figures for one account, branch, year and type in one call to
        /// PBC263IEBUD_InsertIncExp, with the usual result bands: positive count, 0 or -1. Year is
        /// a full DateTime here, while IEBudgetingRetrive takes an int year, so callers build a
        /// date to save and a number to read.
        /// </summary>
        public int IEBudgetingSubmit(int CCODE, int BrCode, int UserId, long Account, DateTime Year, char Type, decimal JAN, decimal FEB, decimal MAR, decimal APR, decimal MAY, decimal JUN, decimal JUL, decimal AUG, decimal SEP, decimal OCT, decimal NOV, decimal DEC)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();

                SqlConnection sqlcon = objComCls.NewConnection();
                sqlcom.Parameters.AddWithValue("@CCODE", CCODE);
                sqlcom.Parameters.AddWithValue("@IEBUD_EN", BrCode);
                sqlcom.Parameters.AddWithValue("@IEBUD_MADEBY", UserId);
                sqlcom.Parameters.AddWithValue("@IEBUD_ACC", Account);
                sqlcom.Parameters.AddWithValue("@IEBUD_YR", Year);
                sqlcom.Parameters.AddWithValue("@IEBUD_TYP ", Type.ToString());
                // Each month has its own decimal parameter. No yearly total is computed or sent by
                // this method.
                sqlcom.Parameters.AddWithValue("@IEBUD_JAN", JAN);
                sqlcom.Parameters.AddWithValue("@IEBUD_FEB", FEB);
                sqlcom.Parameters.AddWithValue("@IEBUD_MAR", MAR);
                sqlcom.Parameters.AddWithValue("@IEBUD_APR", APR);
                sqlcom.Parameters.AddWithValue("@IEBUD_MAY", MAY);
                sqlcom.Parameters.AddWithValue("@IEBUD_JUN ", JUN);
                sqlcom.Parameters.AddWithValue("@IEBUD_JUL", JUL);
                sqlcom.Parameters.AddWithValue("@IEBUD_AUG", AUG);
                sqlcom.Parameters.AddWithValue("@IEBUD_SEP", SEP);
                sqlcom.Parameters.AddWithValue("@IEBUD_OCT", OCT);
                sqlcom.Parameters.AddWithValue("@IEBUD_NOV", NOV);
                sqlcom.Parameters.AddWithValue("@IEBUD_DEC ", DEC);
                int Status1 = objComCls.ExecuteQuery("PBC263IEBUD_InsertIncExp", sqlcom);
                if (Status1 > 0)
                {
                    return Status1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        #endregion
        #region Remortance Budgeting.
        public DataTable RemiBudgetingRetrive(int CCODE, int BrCode, int YEAR, int MONTH)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();
                sqlcom.CommandType = CommandType.StoredProcedure;
                sqlcom.Parameters.AddWithValue("@CCODE", CCODE);
                sqlcom.Parameters.AddWithValue("@YEAR", YEAR);
                sqlcom.Parameters.AddWithValue("@MONTH", MONTH);
                sqlcom.Parameters.AddWithValue("@EN", BrCode);
                DataTable dt = objComCls.SpDtTbl("PBC264RMBUD_Fetch", sqlcom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {

            }
        }
        /// <summary>
        /// Stores one month's DD and TT quantities and amounts for a currency, branch and year
        /// through PBC264RMBUD_INSERT. The amounts are doubles, so AddWithValue binds them as SQL
        /// float, and a value such as 0.1 is not stored exactly. Result: positive count, 0 or -1.
        /// </summary>
        public int RemiSubmit(int CCODE, int BrCode, int UserId, string CURR, int Year, int Month, long DDQTY, double DDAMT, long TTQTY, double TTAMT)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();

                SqlConnection sqlcon = objComCls.NewConnection();
                sqlcom.Parameters.AddWithValue("@CCODE", CCODE);
                sqlcom.Parameters.AddWithValue("@UserId", UserId);
                sqlcom.Parameters.AddWithValue("@RMBUD_EN", BrCode);
                sqlcom.Parameters.AddWithValue("@RMBUD_CURR", CURR);
                sqlcom.Parameters.AddWithValue("@RMBUD_YR", Year);
                sqlcom.Parameters.AddWithValue("@RMBUD_MN", Month);
                sqlcom.Parameters.AddWithValue("@RMBUD_DDQTY", DDQTY);
                sqlcom.Parameters.AddWithValue("@RMBUD_DDAMT", DDAMT);
                sqlcom.Parameters.AddWithValue("@RMBUD_TTQTY", TTQTY);
                sqlcom.Parameters.AddWithValue("@RMBUD_TTAMT", TTAMT);
                int Status1 = objComCls.ExecuteQuery("PBC264RMBUD_INSERT", sqlcom);
                if (Status1 > 0)
                {
                    return Status1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        #endregion
        #region TEBudgetAnalysis
        /// <summary>
        /// Budget analysis rows for a year, month and TYPE char from PBC263IEBUD_BUDAnalysis. MONTH
        /// is a string here, unlike the int month in RemiBudgetingRetrive and
        /// MothlyBudgetAnalRetrive, and is sent as text.
        /// </summary>
        public DataTable TEBudgetAnalRetrive(int CCODE, int YEAR, string MONTH, char TYPE)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();
                sqlcom.CommandType = CommandType.StoredProcedure;
                sqlcom.Parameters.AddWithValue("@CCODE", CCODE);
                sqlcom.Parameters.AddWithValue("@YEAR", YEAR);
                sqlcom.Parameters.AddWithValue("@MONTH", MONTH);
                sqlcom.Parameters.AddWithValue("@TYPE", TYPE.ToString());
                DataTable dt = objComCls.SpDtTbl("PBC263IEBUD_BUDAnalysis", sqlcom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {

            }
        }
        #endregion
        #region Receipt cheque[REC-CHK]
        #region ReceiptChequeOperations
        public long RecChkRetOperations(int CCODE, int BrCode, int UserId, long REFNO, int SRC, long SRCREF,
        decimal SRCAMT, decimal NETAMT, decimal CHQAMT, int STATUS)
        {
            SqlConnection sqlcon = null;
            try
            {
                SqlCommand sqlcom = new SqlCommand();

                sqlcon = objComCls.NewConnection();
                sqlcom.Parameters.AddWithValue("@CCODE ", CCODE);
                sqlcom.Parameters.AddWithValue("@BrCode ", BrCode);
                sqlcom.Parameters.AddWithValue("@CHREF_REFNO", REFNO);
                sqlcom.Parameters.AddWithValue("@CHREF_SRC", SRC);
                sqlcom.Parameters.AddWithValue("@CHREF_SRCREF", SRCREF);
                sqlcom.Parameters.AddWithValue("@CHREF_SRCAMT", SRCAMT);
                sqlcom.Parameters.AddWithValue("@CHREF_NETAMT", NETAMT);
                sqlcom.Parameters.AddWithValue("@CHREF_CHQAMT", CHQAMT);
                sqlcom.Parameters.AddWithValue("@CHREF_STATUS", STATUS);
                sqlcom.Parameters.AddWithValue("@CHREF_MADEBY", UserId);
                // The output here is named @Newno, not @NewCode. The name read back after
                // execution must match exactly; otherwise the collection indexer throws and the
                // method returns -1.
                SqlParameter param1 = new SqlParameter("@Newno", SqlDbType.BigInt);
                param1.Direction = ParameterDirection.Output;
                sqlcom.Parameters.Add(param1);
                sqlcom.CommandType = CommandType.StoredProcedure;
                sqlcom.CommandText = "SP_PBC225CHREF";
                sqlcom.Connection = sqlcon;
                sqlcom.ExecuteNonQuery();
                long result = Convert.ToInt64(sqlcom.Parameters["@Newno"].Value.ToString());
                return result;
            }
            catch (Exception ex)
            {

                return -1;
            }
            finally
            {
                if (sqlcon != null) sqlcon.Dispose();
            }
        }
        #endregion
        public DataSet ChequeDepositBasedOnRef(int CCODE, int BrCode, long REF)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@RCH_REF", REF);
                SqlCom.Parameters.AddWithValue("@RCH_EN", BrCode);
                DataSet DT = objComCls.SpDsTbl("Sp_PBC155RCH_ChequeDepositBasedOnRef", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Searches CHREF records by reference and a DateTime window through
        /// SP_PBC225CHREF_Retrieve. Returns null on any exception.
        /// </summary>
        public DataTable RecChkReturnRetrievePopup(int CCODE, long Ref, DateTime Fromdate, DateTime Todate)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@ref", Ref);
                SqlCom.Parameters.AddWithValue("@fromdate", Fromdate);
                SqlCom.Parameters.AddWithValue("@todate", Todate);
                DataTable DT = objComCls.SpDtTbl("SP_PBC225CHREF_Retrieve", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Feeds SP_PBC162TRFReturnChq_Retrieve with a reference, TT reference, two names, bank and
        /// currency, plus a date window passed as text. CCODE is the last argument in the signature
        /// but the first parameter bound. Binding is by name, so the order does not matter to the
        /// procedure.
        /// </summary>
        public DataTable RecChkReturnReturnChqRetrieve(long REF, long TTREF, string RFNAME, string BFNAME,
         int BANK, string CURR, string fromdate, string todate, int CCODE)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@REF", REF);
                SqlCom.Parameters.AddWithValue("@TRF_TTREF", TTREF);
                SqlCom.Parameters.AddWithValue("@TRF_RFNAME", RFNAME);
                SqlCom.Parameters.AddWithValue("@TRF_BFNAME", BFNAME);
                SqlCom.Parameters.AddWithValue("@TRF_BANK", BANK);
                SqlCom.Parameters.AddWithValue("@TRF_CURR", CURR);
                SqlCom.Parameters.AddWithValue("@fromdate", fromdate);
                SqlCom.Parameters.AddWithValue("@todate", todate);
                DataTable DT = objComCls.SpDtTbl("SP_PBC162TRFReturnChq_Retrieve", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;

            }
        }
        /// <summary>
        /// Loads one CHREF record's page data by company and reference from
        /// SP_PBC225CHREF_PageRetrieve.
        /// </summary>
        public DataTable RecChkReturnReturnPageFetch(int CCODE, long REF)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@ref", REF);

                DataTable DT = objComCls.SpDtTbl("SP_PBC225CHREF_PageRetrieve", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
        #region FixedDeposite
        public long FDJVOperations(int CCODE, int BrCode, DateTime DATE, string RMRK, int STATUS, int MADEBY, int Operation, DataTable DtItems)
        {
            SqlConnection sqlcon = null;
            try
            {
                SqlCommand sqlcom = new SqlCommand();

                sqlcon = objComCls.NewConnection();
                // The XML is built after NewConnection, so if conversion throws, a connection
                // already exists and finally disposes it.
                string xmlString = objComCls.ConvertDataTableToXML(DtItems);

                sqlcom.Parameters.AddWithValue("@CCODE ", CCODE);
                sqlcom.Parameters.AddWithValue("@BrCode ", BrCode);
                sqlcom.Parameters.AddWithValue("@FDJV_DATE", DATE);
                sqlcom.Parameters.AddWithValue("@xmlString", xmlString);
                sqlcom.Parameters.AddWithValue("@FDJV_RMRK", RMRK);
                sqlcom.Parameters.AddWithValue("@FDJV_STATUS", STATUS);
                sqlcom.Parameters.AddWithValue("@FDJV_MADEBY", MADEBY);
                sqlcom.Parameters.AddWithValue("@Operation", Operation);
                SqlParameter param1 = new SqlParameter("@Newno", SqlDbType.BigInt);
                param1.Direction = ParameterDirection.Output;
                sqlcom.Parameters.Add(param1);
                sqlcom.CommandType = CommandType.StoredProcedure;
                sqlcom.CommandText = "sp_PBC262FDJVProcedures";
                sqlcom.Connection = sqlcon;
                sqlcom.ExecuteNonQuery();
                long result = Convert.ToInt64(sqlcom.Parameters["@Newno"].Value.ToString());
                return result;
            }
            catch (Exception ex)
            {

                return -1;
            }
            finally
            {
                if (sqlcon != null) sqlcon.Dispose();
            }
        }
        public DataTable FDJVRetrive(int CCODE, DateTime FDJVDate)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();
                sqlcom.CommandType = CommandType.StoredProcedure;
                sqlcom.Parameters.AddWithValue("@CCODE", CCODE);
                sqlcom.Parameters.AddWithValue("@FDJV_DATE", FDJVDate);
                DataTable dt = objComCls.SpDtTbl("sp_PBC262FDJVRetrive", sqlcom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        public DataTable FDJVapproveRetrive(int CCODE, long RefNo)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@FDJV_REF", RefNo);
                DataTable DT = objComCls.SpDtTbl("SP_FDJVapproveRetrive", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Lists the rows SP_FDJVapproveRetrivePopup returns for one company and branch. Returns
        /// null on any exception.
        /// </summary>
        public DataTable FDJVapproveRetrivePopup(int CCODE, int BrCode)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@Brcode", BrCode);
                DataTable DT = objComCls.SpDtTbl("SP_FDJVapproveRetrivePopup", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public long FDJVapprove(int CCODE, long Ref, int Status, int AppBy, int Operation)
        {
            SqlConnection SqlCon = null;
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCon = objComCls.NewConnection();
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@FDJV_REF", Ref);
                SqlCom.Parameters.AddWithValue("@FDJV_STATUS", Status);
                SqlCom.Parameters.AddWithValue("@FDJV_APPBY", AppBy);
                SqlCom.Parameters.AddWithValue("@Operation", Operation);
                SqlParameter param1 = new SqlParameter("@Newno", SqlDbType.BigInt);
                param1.Direction = ParameterDirection.Output;
                SqlCom.Parameters.Add(param1);
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.CommandText = "SP_FDJV_APPROVE";
                SqlCom.Connection = SqlCon;
                SqlCom.ExecuteNonQuery();
                long result = Convert.ToInt64(SqlCom.Parameters["@Newno"].Value.ToString());
                return result;
            }
            catch (Exception ex)
            {
                return -1;
            }
            finally
            {
                if (SqlCon != null) SqlCon.Dispose();
            }
        }
        public long FDMASTEROperations(int CCODE, int BrCode, int UserId, long REF, DateTime DATE, string NAME,
            long BankCde, string CurrCde, double RATE, string Operator, double DepositAmt, double DepositVal,
            DateTime DtOfDeposit, DateTime DtOfMaturity, double RateOfInterest, long IntAccount, DateTime OpTilltDt,
            double OpTillFC, double OpTillLC, DateTime CALCTILL, double CalcFC, double CalcLC, string Remark,
            int Status, int Operation, DateTime IntdateofDeposite, int type)
        {
            SqlConnection sqlcon = null;
            try
            {
                SqlCommand sqlcom = new SqlCommand();

                sqlcon = objComCls.NewConnection();

                sqlcom.Parameters.AddWithValue("@CCODE ", CCODE);
                sqlcom.Parameters.AddWithValue("@BrCode ", BrCode);
                sqlcom.Parameters.AddWithValue("@FDM_REF", REF);
                sqlcom.Parameters.AddWithValue("@FDM_DATE", DATE);
                sqlcom.Parameters.AddWithValue("@FDM_NAME", NAME);
                sqlcom.Parameters.AddWithValue("@FDM_BANK", BankCde);
                sqlcom.Parameters.AddWithValue("@FDM_CURR", CurrCde);
                // DepositVal is sent as given; it is not derived here from DepositAmt, RATE and
                // Operator.
                sqlcom.Parameters.AddWithValue("@FDM_RATE", RATE);
                sqlcom.Parameters.AddWithValue("@FDM_OPR", Operator);
                sqlcom.Parameters.AddWithValue("@FDM_DEPAMT", DepositAmt);
                sqlcom.Parameters.AddWithValue("@FDM_DEPVAL", DepositVal);
                sqlcom.Parameters.AddWithValue("@FDM_DOD", DtOfDeposit);
                sqlcom.Parameters.AddWithValue("@FDM_DOM", DtOfMaturity);
                sqlcom.Parameters.AddWithValue("@FDM_ROI", RateOfInterest);
                sqlcom.Parameters.AddWithValue("@FDM_INTACC", IntAccount);
                sqlcom.Parameters.AddWithValue("@FDM_OPITILL", OpTilltDt);
                sqlcom.Parameters.AddWithValue("@FDM_OPIFC", OpTillFC);
                sqlcom.Parameters.AddWithValue("@FDM_OPILC", OpTillLC);
                sqlcom.Parameters.AddWithValue("@FDM_CALCTILL", CALCTILL);
                sqlcom.Parameters.AddWithValue("@FDM_CALCFC", CalcFC);
                sqlcom.Parameters.AddWithValue("@FDM_CALCLC", CalcLC);
                sqlcom.Parameters.AddWithValue("@FDM_RMRK", Remark);
                sqlcom.Parameters.AddWithValue("@FDM_STATUS", Status);
                sqlcom.Parameters.AddWithValue("@FDM_MADEBY", UserId);
                sqlcom.Parameters.AddWithValue("@Operation", Operation);
                // type and IntdateofDeposite are the last two arguments in the signature but are
                // bound in the opposite order, as @FDM_DEPTYP then @FDM_INDT. This is harmless
                // because binding is by name.
                sqlcom.Parameters.AddWithValue("@FDM_DEPTYP", type);
                sqlcom.Parameters.AddWithValue("@FDM_INDT", IntdateofDeposite);
                
                SqlParameter param1 = new SqlParameter("@NewCode", SqlDbType.BigInt);
                param1.Direction = ParameterDirection.Output;
                sqlcom.Parameters.Add(param1);
                sqlcom.CommandType = CommandType.StoredProcedure;
                sqlcom.CommandText = "sp_PBC261FDMProcedures";
                sqlcom.Connection = sqlcon;
                sqlcom.ExecuteNonQuery();
                long result = Convert.ToInt64(sqlcom.Parameters["@NewCode"].Value.ToString());
                return result;
            }
            catch (Exception ex)
            {

                return -1;
            }
            finally
            {
                if (sqlcon != null) sqlcon.Dispose();
            }
        }
        /// <summary>
        /// Returns the bank list sp_FDMgetBank yields for a company. Returns null on any exception.
        /// </summary>
        public DataTable GetFDbank(int CCODE)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                DataTable DT = objComCls.SpDtTbl("sp_FDMgetBank", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FDMretrive(int CCODE, long RefNo)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@FDM_REF", RefNo);
                DataTable DT = objComCls.SpDtTbl("sp_FDMretrive", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FDmasterRetrivePopup(int CCODE, long FDMno)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;

                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@FDMNo", FDMno);
                DataTable DT = objComCls.SpDtTbl("sp_GetFDmasterRetrivePopup", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {

                return null;

            }
        }
        #endregion
        #region BankReconsilation.
        /// <summary>
        /// Returns the rows SP_BankReciliation_Unchecked yields for a company. Returns null on any
        /// exception.
        /// </summary>
        public DataTable BankReciliationUnchecked(int CCODE)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                DataTable DT = objComCls.SpDtTbl("SP_BankReciliation_Unchecked", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {

                return null;

            }

        }
        /// <summary>
        /// Reads SP_Bank_Reconciliation_PBC230RBANK with an int Case code that tells the procedure
        /// which set of rows to return.
        /// </summary>
        public DataTable BankReconciliationRetrive(int CCODE, int Case)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();
                sqlcom.CommandType = CommandType.StoredProcedure;
                sqlcom.Parameters.AddWithValue("@CCODE", CCODE);
                sqlcom.Parameters.AddWithValue("@Case", Case);
                DataTable dt = objComCls.SpDtTbl("SP_Bank_Reconciliation_PBC230RBANK", sqlcom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Registers a bank with code, name, account, currency, status and maker through
        /// sp_PBC230RBANK_InsertRBNK. Result: the positive count from ExecuteQuery, 0 when it is
        /// not positive, -1 when an exception is caught.
        /// </summary>
        public int BankReconciliationInsert(int CCODE, long RBCODE, string NAME, long ACC, string CURRcode, int STATUS, int UserID)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();
                SqlConnection sqlcon = objComCls.NewConnection();
                sqlcom.Parameters.AddWithValue("@CCODE", CCODE);
                sqlcom.Parameters.AddWithValue("@RBANK_CODE", RBCODE);
                sqlcom.Parameters.AddWithValue("@RBANK_NAME", NAME);
                sqlcom.Parameters.AddWithValue("@RBANK_ACC", ACC);
                sqlcom.Parameters.AddWithValue("@RBANK_CURR", CURRcode);
                sqlcom.Parameters.AddWithValue("@RBANK_STATUS", STATUS);
                sqlcom.Parameters.AddWithValue("@RBANK_MADEBY", UserID);
                int Status1 = objComCls.ExecuteQuery("sp_PBC230RBANK_InsertRBNK", sqlcom);
                if (Status1 > 0)
                {
                    return Status1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }

        }
        #endregion
        #region PrepareBankReconsilation.
        /// <summary>
        /// Returns the bank list SP_GetPDFReciliationBank yields for a company. Returns null on any
        /// exception.
        /// </summary>
        public DataTable GetPDFReciliationBank(int CCODE)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                DataTable DT = objComCls.SpDtTbl("SP_GetPDFReciliationBank", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {

                return null;

            }
        }
        public DataTable GetPDFReciliationCurrency(int CCODE, string BnkCde)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@RBANK_CODE", BnkCde);
                DataTable DT = objComCls.SpDtTbl("SP_GetPDFReciliationCurrency", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {

                return null;

            }
        }
        public int PrepReconInsert(int CCODE, DateTime PRDdate, long BankAcc, string Curr)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();

                SqlConnection SqlCon = objComCls.NewConnection();
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@SGL_DT", PRDdate);
                SqlCom.Parameters.AddWithValue("@BankAcc", BankAcc);
                SqlCom.Parameters.AddWithValue("@Curr", Curr);
                int Status1 = objComCls.ExecuteQuery("SP_PBC231ROGLA_PrepRecon", SqlCom);
                if (Status1 > 0)
                {
                    return Status1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        #endregion
        #region ImportBankStatement.
        public DataTable GetIBSbank(int CCODE, string CurrCde)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@BSTM_CURR", CurrCde);
                DataTable DT = objComCls.SpDtTbl("SP_GetIBSbank", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {

                return null;

            }
        }
        /// <summary>
        /// Reads SP_GetImportBnkStmtRetreve for a company, bank and currency. Returns null on any
        /// exception.
        /// </summary>
        public DataTable ImportBnkStmtRetreve(int CCODE, string CurrCde, int BankCde)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@BankCde", BankCde);
                SqlCom.Parameters.AddWithValue("@CurrCde", CurrCde);
                DataTable DT = objComCls.SpDtTbl("SP_GetImportBnkStmtRetreve", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public int ImportBnkStmtInsert(int CCODE, int UserId, int STNO, int BankCde, long AccCde, string Curr, DateTime FrmDate, DateTime ToDate, decimal OpenBal, decimal ClosingBal, int Status, string Operation, string Remarks, DataTable DtItems)
        {
            SqlConnection sqlcon = null;
            try
            {
                SqlCommand sqlcom = new SqlCommand();

                sqlcon = objComCls.NewConnection();
                // The XML is built after the connection is created, so a conversion exception
                // still leaves a connection for finally to dispose.
                string xmlString = objComCls.ConvertDataTableToXML(DtItems);
                sqlcom.Parameters.AddWithValue("@CCODE", CCODE);
                sqlcom.Parameters.AddWithValue("@BSTM_STNO", STNO);
                sqlcom.Parameters.AddWithValue("@BSTM_BANK", BankCde);
                sqlcom.Parameters.AddWithValue("@BSTM_ACC", AccCde);
                sqlcom.Parameters.AddWithValue("@BSTM_CURR", Curr);
                sqlcom.Parameters.AddWithValue("@BSTM_FRM", FrmDate);
                sqlcom.Parameters.AddWithValue("@BSTM_TO", ToDate);
                sqlcom.Parameters.AddWithValue("@BSTM_OPBAL", OpenBal);
                sqlcom.Parameters.AddWithValue("@BSTM_CLBAL", ClosingBal);
                sqlcom.Parameters.AddWithValue("@BSTM_STATUS", Status);
                sqlcom.Parameters.AddWithValue("@BSTM_MADEBY", UserId);
                sqlcom.Parameters.AddWithValue("@BSTM_RMRK", Remarks);
                sqlcom.Parameters.AddWithValue("@operation", Operation);
                sqlcom.Parameters.AddWithValue("@xmlString", xmlString);
                SqlParameter param1 = new SqlParameter("@Newno", SqlDbType.BigInt);
                param1.Direction = ParameterDirection.Output;
                sqlcom.Parameters.Add(param1);
                sqlcom.CommandType = CommandType.StoredProcedure;
                sqlcom.CommandText = "sp_PBC235RBSTM_PBC236RBSTD_INS";
                sqlcom.Connection = sqlcon;
                sqlcom.ExecuteNonQuery();
                // Narrowed with ToInt32: a BigInt output above 2,147,483,647 makes the conversion
                // throw OverflowException, and the method returns -1.
                int result = Convert.ToInt32(sqlcom.Parameters["@Newno"].Value.ToString());
                return result;
            }
            catch (Exception ex)
            {

                return -1;
            }
            finally
            {
                if (sqlcon != null) sqlcon.Dispose();
            }
        }
        #endregion
        #region BankStatement.
        /// <summary>
        /// Searches statements by number, bank, status and currency through sp_PBC235RBSTM_Fetch.
        /// Returns null on any exception.
        /// </summary>
        public DataTable StmtEntryRetrivePopup(int CCODE, int StNo, int BmCde, int status, string curr)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();

                SqlCom.CommandType = CommandType.StoredProcedure;

                SqlCom.Parameters.AddWithValue("@BSTM_STNO", StNo);
                SqlCom.Parameters.AddWithValue("@BSTM_BANK", BmCde);
                SqlCom.Parameters.AddWithValue("@BSTM_STATUS", status);
                SqlCom.Parameters.AddWithValue("@BSTM_CURR", curr);
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                DataTable DT = objComCls.SpDtTbl("sp_PBC235RBSTM_Fetch", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {

                return null;

            }
        }
        /// <summary>
        /// Returns the banks sp_GetStmtEntryBank lists for a company. Returns null on any
        /// exception.
        /// </summary>
        public DataTable GetStmtEntryBank(int CCODE)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                DataTable DT = objComCls.SpDtTbl("sp_GetStmtEntryBank", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {

                return null;

            }
        }
        /// <summary>
        /// Returns the accounts sp_GetStmtAccounts lists for one bank and currency. Returns null on
        /// any exception.
        /// </summary>
        public DataTable GetStmtAccounts(int CCODE, int BmCde, string Curr)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@Currency", Curr);
                SqlCom.Parameters.AddWithValue("@BmCde", BmCde);
                DataTable DT = objComCls.SpDtTbl("sp_GetStmtAccounts", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {

                return null;

            }
        }
        public DataTable BankStatementEntryRetrive(int CCODE, int STNO)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@BSTM_STNO", STNO);

                DataTable DT = objComCls.SpDtTbl("sp_PBC235RBSTM_RBSTM_Fetch_MAster", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Sets a statement's status and approver through sp_PBC235RBSTM_Approve. Result: positive
        /// count, 0 when it is not positive, -1 when an exception is caught.
        /// </summary>
        public int StmtEntryApprove(int CCODE, int UserId, int StNo, int status)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlConnection SqlCon = objComCls.NewConnection();
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@BSTM_STNO", StNo);
                SqlCom.Parameters.AddWithValue("@BSTM_STATUS", status);
                SqlCom.Parameters.AddWithValue("@BSTM_APPBY", UserId);
                int Status1 = objComCls.ExecuteQuery("sp_PBC235RBSTM_Approve", SqlCom);
                if (Status1 > 0)
                {
                    return Status1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        #endregion
        #region AutoReconcilation
        /// <summary>
        /// Returns the banks sp_GetAutoRecBank lists for a company. Returns null on any exception.
        /// </summary>
        public DataTable AutoReconBank(int CCODE)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                DataTable DT = objComCls.SpDtTbl("sp_GetAutoRecBank", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FILLTEXTDATAFORRECON(int CCODE, int BnkCde, string CurrCde)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@RBANK_CODE", BnkCde);
                SqlCom.Parameters.AddWithValue("@RBANK_CURR", CurrCde);
                DataTable DT = objComCls.SpDtTbl("FILLTEXTDATA_FOR_RECON", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;

            }
        }
        /// <summary>
        /// Returns rows from PBC238RBGLA_THEIRBOOK_BINDGRID for a statement reference, account and
        /// currency. FETCHOURBOOK takes the same account and currency but a cut-off date instead of
        /// the statement reference.
        /// </summary>
        public DataTable FETCHTHEIRBOOK(int CCODE, int STMref, string CurrCde, long AccCde)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@BGL_ACC", AccCde);
                SqlCom.Parameters.AddWithValue("@BGL_CURR", CurrCde);
                SqlCom.Parameters.AddWithValue("@BGL_STM", STMref);
                DataTable DT = objComCls.SpDtTbl("PBC238RBGLA_THEIRBOOK_BINDGRID", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FETCHOURBOOK(int CCODE, string CurrCde, long AccCde, DateTime ToDate)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@OGL_ACC", AccCde);
                SqlCom.Parameters.AddWithValue("@OGL_CURR", CurrCde);
                SqlCom.Parameters.AddWithValue("@OGL_DT", ToDate);
                DataTable DT = objComCls.SpDtTbl("PBC238ROGLB_OURBOOK_BINDGRID", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable ChkForAutoProcess(int CCODE, int STMref)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@Ref", STMref);
                DataTable DT = objComCls.SpDtTbl("SP_ChkForAutoProcess", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public int AutoReconFinalApproval(int CCODE, int UserId, int RefNo, long AccountCde, string CurrCde)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlConnection SqlCon = objComCls.NewConnection();
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@BGL_STM", RefNo);
                SqlCom.Parameters.AddWithValue("@BGL_ACC", AccountCde);
                SqlCom.Parameters.AddWithValue("@BGL_CURR", CurrCde);
                SqlCom.Parameters.AddWithValue("@AppBy", UserId);
                int Status1 = objComCls.ExecuteQuery("AUTORECON_FINAL_APPROVAL", SqlCom);
                if (Status1 > 0)
                {
                    return Status1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        #endregion

        #region BudgetAnalysis
        public DataTable YearlyBudgetAnalRetrive(int CCODE, int YEAR, int ENTITY)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();
                sqlcom.CommandType = CommandType.StoredProcedure;
                sqlcom.Parameters.AddWithValue("@CCODE", CCODE);
                sqlcom.Parameters.AddWithValue("@YR1", YEAR);
                sqlcom.Parameters.AddWithValue("@en", ENTITY);
                DataTable dt = objComCls.SpDtTbl("YRBUDSP1", sqlcom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        public DataTable MothlyBudgetAnalRetrive(int CCODE, int YEAR, int ENTITY, int MONTH)
        {
            try
            {
                SqlCommand sqlcom = new SqlCommand();
                sqlcom.CommandType = CommandType.StoredProcedure;
                sqlcom.Parameters.AddWithValue("@CCODE", CCODE);
                sqlcom.Parameters.AddWithValue("@en", ENTITY);
                sqlcom.Parameters.AddWithValue("@CYear", YEAR);
                sqlcom.Parameters.AddWithValue("@CMon", MONTH);
                sqlcom.Parameters.AddWithValue("@cot", string.Empty);
                DataTable dt = objComCls.SpDtTbl("BUDGETSP", sqlcom);
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
        #region ChartOfAccount
        /// <summary>
        /// Reads sp_GetChartOfAccLvlOne for one top-level code. Each deeper level's fetch below
        /// takes the codes of every level above it plus its own.
        /// </summary>
        public DataTable GetLevelOne(int CCODE, int CODE)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@CODE", CODE);

                DataTable DT = objComCls.SpDtTbl("sp_GetChartOfAccLvlOne", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        public DataTable GetLevelTwo(int CCODE, int LvOneCde, int LvTwoCde)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;

                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@LvOneCde", LvOneCde);
                SqlCom.Parameters.AddWithValue("@LvTwoCde", LvTwoCde);

                DataTable DT = objComCls.SpDtTbl("sp_GetChartOfAccLvlTwo", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// Level-three fetch; the three codes must describe one path down the chart, with each code
        /// under the one before it.
        /// </summary>
        public DataTable GetLevelThree(int CCODE, int LvOneCde, int LvTwoCde, int LvThreeCde)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;

                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@LvOneCde", LvOneCde);
                SqlCom.Parameters.AddWithValue("@LvTwoCde", LvTwoCde);
                SqlCom.Parameters.AddWithValue("@LvThreeCde", LvThreeCde);
                DataTable DT = objComCls.SpDtTbl("sp_GetChartOfAccLvlThree", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        public DataTable GetLevelFour(int CCODE, int LvOneCde, int LvTwoCde, int LvThreeCde, int LvFourCde)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@LvOneCde", LvOneCde);
                SqlCom.Parameters.AddWithValue("@LvTwoCde", LvTwoCde);
                SqlCom.Parameters.AddWithValue("@LvThreeCde", LvThreeCde);
                SqlCom.Parameters.AddWithValue("@LvFourCde", LvFourCde);
                DataTable DT = objComCls.SpDtTbl("sp_GetChartOfAccLvlFour", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// Level-five fetch, the deepest level, keyed by all five codes.
        /// </summary>
        public DataTable GetLevelFive(int CCODE, int LvOneCde, int LvTwoCde, int LvThreeCde, int LvFourCde, int LvFiveCde)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@LvOneCde", LvOneCde);
                SqlCom.Parameters.AddWithValue("@LvTwoCde", LvTwoCde);
                SqlCom.Parameters.AddWithValue("@LvThreeCde", LvThreeCde);
                SqlCom.Parameters.AddWithValue("@LvFourCde", LvFourCde);
                SqlCom.Parameters.AddWithValue("@LvFiveCde", LvFiveCde);
                DataTable DT = objComCls.SpDtTbl("sp_GetChartOfAccLvlFive", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// Returns the whole chart grid from Sp_GetChartOfAccGridRetrive for a company.
        /// </summary>
        public DataTable GetChartOfAccGridRetrive(int CCODE)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);

                DataTable DT = objComCls.SpDtTbl("Sp_GetChartOfAccGridRetrive", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {

                return null;

            }
        }
        public int LevelOneOperations(int CCODE, int CODE, string NAME, string Discription, int UserID, int operation)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();

                SqlConnection SqlCon = objComCls.NewConnection();

                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@COA1_CODE", CODE);
                SqlCom.Parameters.AddWithValue("@COA1_NAME", NAME);
                SqlCom.Parameters.AddWithValue("@COA1_DESC", Discription);
                SqlCom.Parameters.AddWithValue("@COA1_MADEBY", UserID);
                SqlCom.Parameters.AddWithValue("@Operation1", operation);
                int Status = objComCls.ExecuteQuery("sp_PBC134ProceduresCOA1", SqlCom);
                if (Status > 0)
                {
                    return Status;
                }
                else
                {
                    return 0;
                }

            }
            catch (Exception ex)
            {
                return -1;

            }
        }
        public int LevelTwoOperations(int CCODE, int LvOneCde, int LvTwoCde, string NAME, string Discription,
            int UserID, int operation)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();

                SqlConnection SqlCon = objComCls.NewConnection();
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@COA2_COA1", LvOneCde);
                SqlCom.Parameters.AddWithValue("@COA2_NO", LvTwoCde);
                SqlCom.Parameters.AddWithValue("@COA2_NAME", NAME);
                SqlCom.Parameters.AddWithValue("@COA2_DESC", Discription);
                SqlCom.Parameters.AddWithValue("@COA2_MADEBY", UserID);
                SqlCom.Parameters.AddWithValue("@Operation2", operation);
                int Status = objComCls.ExecuteQuery("sp_PBC135ProceduresCOA2", SqlCom);
                if (Status > 0)
                {
                    return Status;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                return -1;

            }
        }
        public int LevelThreeOperations(int CCODE, int LvOneCde, int LvTwoCde, int LvThreeCde, string NAME,
            int Status, string Discription, int UserID, int operation)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();

                SqlConnection SqlCon = objComCls.NewConnection();
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@COA3_COA1", LvOneCde);
                SqlCom.Parameters.AddWithValue("@COA3_COA2", LvTwoCde);
                SqlCom.Parameters.AddWithValue("@COA3_NO", LvThreeCde);
                SqlCom.Parameters.AddWithValue("@COA3_NAME", NAME);
                SqlCom.Parameters.AddWithValue("@COA3_4STAT", Status);
                SqlCom.Parameters.AddWithValue("@COA3_REMARK", Discription);
                SqlCom.Parameters.AddWithValue("@COA3_MADEBY", UserID);
                SqlCom.Parameters.AddWithValue("@Operation3", operation);
                int Status1 = objComCls.ExecuteQuery("sp_PBC136ProceduresCOA3", SqlCom);
                if (Status1 > 0)
                {
                    return Status1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                return -1;

            }
        }
        public int LevelFourOperations(int CCODE, int LvOneCde, int LvTwoCde, int LvThreeCde, int LvFourCde,
            string NAME, string Discription, int UserID, int operation)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();

                SqlConnection SqlCon = objComCls.NewConnection();
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@COA4_COA1", LvOneCde);
                SqlCom.Parameters.AddWithValue("@COA4_COA2", LvTwoCde);
                SqlCom.Parameters.AddWithValue("@COA4_COA3", LvThreeCde);
                SqlCom.Parameters.AddWithValue("@COA4_NO", LvFourCde);
                SqlCom.Parameters.AddWithValue("@COA4_NAME", NAME);
                SqlCom.Parameters.AddWithValue("@COA4_REMARK", Discription);
                SqlCom.Parameters.AddWithValue("@COA4_MADEBY", UserID);
                SqlCom.Parameters.AddWithValue("@Operation4", operation);
                int Status1 = objComCls.ExecuteQuery("sp_PBC137ProceduresCOA4", SqlCom);
                if (Status1 > 0)
                {
                    return Status1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                return -1;

            }
        }
        public long LevelFiveOperations(int CCODE, int LvOneCde, int LvTwoCde, int LvThreeCde, int LvFourCde,
            int LvFiveCde, string NAME, string Type, int Status, string Discription, int UserID, int operation)
        {
            SqlConnection SqlCon = null;
            try
            {
                SqlCommand SqlCom = new SqlCommand();

                SqlCon = objComCls.NewConnection();
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@COA5_COA1", LvOneCde);
                SqlCom.Parameters.AddWithValue("@COA5_COA2", LvTwoCde);
                SqlCom.Parameters.AddWithValue("@COA5_COA3", LvThreeCde);
                SqlCom.Parameters.AddWithValue("@COA5_COA4", LvFourCde);
                SqlCom.Parameters.AddWithValue("@COA5_NO", LvFiveCde);
                SqlCom.Parameters.AddWithValue("@COA5_NAME", NAME);
                SqlCom.Parameters.AddWithValue("@COA5_TYP", Type);
                SqlCom.Parameters.AddWithValue("@COA5_STAT", Status);
                SqlCom.Parameters.AddWithValue("@COA5_REMARK", Discription);
                SqlCom.Parameters.AddWithValue("@COA5_MADEBY", UserID);
                SqlCom.Parameters.AddWithValue("@Operation5", operation);
                SqlParameter param1 = new SqlParameter("@Newno", SqlDbType.BigInt);
                param1.Direction = ParameterDirection.Output;
                SqlCom.Parameters.Add(param1);
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.CommandText = "sp_PBC138ProceduresCOA5";
                SqlCom.Connection = SqlCon;
                SqlCom.ExecuteNonQuery();
                long result = Convert.ToInt64(SqlCom.Parameters["@Newno"].Value.ToString());
                return result;
            }
            catch (Exception ex)
            {

                return -1;
            }
            finally
            {
                if (SqlCon != null) SqlCon.Dispose();
            }
        }
        #endregion

        #region Match Recon
        public DataTable MatchedEntryRetreive(int CCODE, int StatementCode, string Currency, int BanckCode)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@RECOM_ST", StatementCode);
                SqlCom.Parameters.AddWithValue("@RECOM_CURR", Currency);
                SqlCom.Parameters.AddWithValue("@RECOM_BANK", BanckCode);
                DataTable DT = objComCls.SpDtTbl("PBC237RECOM_MATCHDETAILS_RETRIEVE", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable MatchNoRetreive(int CCODE, int StatementCode)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@STATECODE", StatementCode);
                DataTable DT = objComCls.SpDtTbl("PBC240RECOMATCHNO_RETRIEVE", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable MatchedEntryReport(int CCODE, int StatementCode, string Currency, int BanckCode, int MatchNo, DateTime AsOn)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@RECOM_ST", StatementCode);
                SqlCom.Parameters.AddWithValue("@RECOM_CURR", Currency);
                SqlCom.Parameters.AddWithValue("@RECOM_BANK", BanckCode);
                SqlCom.Parameters.AddWithValue("@RECOM_MRNO", MatchNo);
                SqlCom.Parameters.AddWithValue("@RECOM_TO", AsOn);
                DataTable DT = objComCls.SpDtTbl("PBC237RECOM_MATCHDETAILS_REPORT", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
        #region Reconciliation
        /// <summary>
        /// Returns the bank list the MatchedEntryBank procedure yields for a company. Returns null
        /// on any exception.
        /// </summary>
        public DataTable MatchedEntryBank(int CCODE)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                DataTable DT = objComCls.SpDtTbl("MatchedEntryBank", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        /// <summary>
        /// Returns the banks ReconciliationBankSearch lists for a company. Returns null on any
        /// exception.
        /// </summary>
        public DataTable ReconciliationBank(int CCODE)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);

                DataTable DT = objComCls.SpDtTbl("ReconciliationBankSearch", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        /// <summary>
        /// Returns rows from RECONCILIATION_REPORT for a bank and currency. Returns null on any
        /// exception.
        /// </summary>
        public DataTable Reconciliation_Report(int CCODE, int Bank, string Currency, DateTime fromdate)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;


                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);

                SqlCom.Parameters.AddWithValue("@bank", Bank);
                SqlCom.Parameters.AddWithValue("@curr", Currency);
                SqlCom.Parameters.AddWithValue("@from", fromdate);
                SqlCom.Parameters.AddWithValue("@to", fromdate);
                DataTable DT = objComCls.SpDtTbl("RECONCILIATION_REPORT", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {

                return null;

            }
        }
        /// <summary>
        /// Returns the rows FindReconciliationAsON yields for one bank and currency. Returns null
        /// on any exception.
        /// </summary>
        public DataTable fill_AsOn(int CCODE, int BANK, string CURR)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;

                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@BANK", BANK);

                SqlCom.Parameters.AddWithValue("@CURR", CURR);
                DataTable DT = objComCls.SpDtTbl("FindReconciliationAsON", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        /// <summary>
        /// Takes an int ASONCODE and returns the DataSet from FindOurTheirCrDrBalance. Callers read
        /// its tables in the order the procedure emits them.
        /// </summary>
        public DataSet Find_OurTheirBalance(int CCODE, int ASONCODE)
        {
            try
            {
                SqlCommand SqlCom = new SqlCommand();
                SqlCom.CommandType = CommandType.StoredProcedure;
                SqlCom.Parameters.AddWithValue("@CCODE", CCODE);
                SqlCom.Parameters.AddWithValue("@ASONCODE", ASONCODE);
                DataSet DT = objComCls.SpDsTbl("FindOurTheirCrDrBalance", SqlCom);
                return DT;
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        #endregion
    }
}
