/*
 * Binds named parameters for SQL Server stored procedures that handle receipts, customer payments,
 * cashier balance entries, and till and bulk transfers between cashiers, then returns what the
 * procedures give back. Methods that read data hand a bare SqlCommand and a procedure name to the
 * shared objComCls helper and return its DataTable or DataSet. Methods that write pass their
 * DataTable rows as one XML string. Those that need an output value open a connection from
 * NewConnection, run ExecuteNonQuery themselves and read the output parameter back. Every method
 * catches all exceptions and returns null for tables or -1 for numbers, so callers must test for
 * these values before using a result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace TALTAREL
{
    public class Cashier
    {

        /// <summary>
        /// Each Cashier instance holds one helper, and every method uses it. The helper opens
        /// connections, converts tables to XML and runs the commands. The class keeps no other
        /// state, so its methods can be called in any order.
        /// </summary>
        TALTAREL.Commonclasses.commonclass objComCls = new Commonclasses.commonclass();

        /// <summary>
        /// Looks up a cashier reference for the given CCODE and ToCashierREF through
        /// SP_PBC192TLTRM_GetCashierRef. It returns null instead of throwing when anything fails,
        /// including a failure inside SpDtTbl, so a null result means an error rather than an empty
        /// result.
        /// </summary>
        public DataTable GerToCashierRef(int Ccode,int ToCashierREF)
        {
            try
            {
                // The command has no connection or command text of its own here. The procedure
                // name travels to SpDtTbl as a separate argument, so the helper must attach both
                // before running it.
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@ToCashierREF", ToCashierREF);

                return objComCls.SpDtTbl("SP_PBC192TLTRM_GetCashierRef", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }



        public long CRApproveProces(int CCODE, int BrCode, int UserId, long RefNo, int sourceCde, decimal CashAmt, decimal ChequeAmt,
          decimal CreditAmt, decimal Balance, decimal AmtReceived, string PayType, string Remark, int status, string Operation, DataTable DtItems,string CusName)
        {

            try
            {
                // The item table is turned into XML before the command is built. A failure in the
                // conversion therefore skips the database call entirely and returns -1.
                string dtItemsStr = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand cmd = new SqlCommand();

                SqlConnection con = objComCls.NewConnection();


                // These names are bound to the stored procedure by name, because the command type
                // is StoredProcedure, so the order in which the parameters are added does not
                // matter.
                cmd.Parameters.AddWithValue("@CCODE ", CCODE);

                cmd.Parameters.AddWithValue("@BrCode ", BrCode);
                cmd.Parameters.AddWithValue("@CREG_MADEBY ", UserId);
                cmd.Parameters.AddWithValue("@RCPT_REF ", RefNo);
                cmd.Parameters.AddWithValue("@RCPT_SRC ", sourceCde);
                cmd.Parameters.AddWithValue("@CREG_CAMT ", CashAmt);
                cmd.Parameters.AddWithValue("@CREG_CHQAMT ", ChequeAmt);
                cmd.Parameters.AddWithValue("@CREG_CCAMT ", CreditAmt);
                cmd.Parameters.AddWithValue("@CREG_BAL ", Balance);
                cmd.Parameters.AddWithValue("@CREG_RCVD ", AmtReceived);
                cmd.Parameters.AddWithValue("@CREG_PAYTYPE ", PayType);
                cmd.Parameters.AddWithValue("@CREG_RMRK ", Remark);
                cmd.Parameters.AddWithValue("@RCPT_STATUS ", status);
                cmd.Parameters.AddWithValue("@Operation ", Operation);
                cmd.Parameters.AddWithValue("@CusName", CusName);
                cmd.Parameters.AddWithValue("@xmlString", dtItemsStr);


                // The BigInt output parameter is the only channel for the new code. The caller
                // gets it only after ExecuteNonQuery has returned.
                SqlParameter outputNewCode = new SqlParameter("@NewCode", SqlDbType.BigInt);
                outputNewCode.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(outputNewCode);



                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SP_SingleReceipt_DbOperationNew";
                cmd.Connection = con;

                // ExecuteNonQuery needs an open connection, so this path relies on NewConnection
                // handing one back open; a closed one would throw InvalidOperationException and
                // fall to -1. The using block closes the connection as soon as the call finishes.
                // The output value has already been copied into cmd.Parameters by then, so reading
                // it afterwards still works.
                using (con)
                {
                    cmd.ExecuteNonQuery();
                }



                // The value goes through a string before conversion. If the procedure leaves
                // @NewCode unset, its DBNull value cannot convert, and the catch returns -1
                // instead of a code.
                long NewCode = Convert.ToInt64(cmd.Parameters["@NewCode"].Value.ToString());


                return NewCode;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        public DataTable TLRPOSITIONretrive(int Ccode,int BrCode, int cashierID,string baseCurr)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@CID", cashierID);
                cmd.Parameters.AddWithValue("@BC", baseCurr);
                cmd.Parameters.AddWithValue("@EN", BrCode);


                return objComCls.SpDtTbl("TLRPOSITION", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Reads balance details for one user in one branch from SP_GETSGLBALANCE. It returns null
        /// on any failure, so a null result is not the same as a zero balance.
        /// </summary>
        public DataTable CPGetbalanceDetails(int Ccode,int BrCode,int UserId)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@brCode", BrCode);
                cmd.Parameters.AddWithValue("@userId", UserId);


                return objComCls.SpDtTbl("SP_GETSGLBALANCE", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Asks SP_CHECKTRANEXIST whether a transaction with this reference number exists and
        /// returns the integer scalar from exeScalarint unchanged. The meaning of each returned
        /// value is decided by the procedure. The method itself adds only -1, for an exception.
        /// </summary>
        public int CPCHECKTRANEXIST(int Ccode,long RefNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@REFNO", RefNo);
               
                return objComCls.exeScalarint("SP_CHECKTRANEXIST", cmd);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Runs a customer payment operation through SP_PBC172CPMNT_DBOperations. Operation is
        /// passed as an int here, whereas CRApproveProces takes a string. The raw result of
        /// ExecuteQuery is folded into three outcomes: a positive count, 0, or -1.
        /// </summary>
        public int CPApproveProces(int CCODE, int BrCode, int SOURCE, long Ref, string CUS, decimal Amt, decimal AmtPaid,
            decimal Balance, string RMRK, int Status, int UserId, int Operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection con = objComCls.NewConnection();


                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@CPMNT_EN", BrCode);
                cmd.Parameters.AddWithValue("@CPMNT_SOURCE", SOURCE);
                cmd.Parameters.AddWithValue("@CPMNT_REF", Ref);
                cmd.Parameters.AddWithValue("@CPMNT_CUS", CUS);
                cmd.Parameters.AddWithValue("@CPMNT_AMT", Amt);
                cmd.Parameters.AddWithValue("@CPMNT_AMTPAID", AmtPaid);
                cmd.Parameters.AddWithValue("@CPMNT_BALANCE", Balance);
                cmd.Parameters.AddWithValue("@CPMNT_RMRK", RMRK);
                cmd.Parameters.AddWithValue("@CPMNT_STATUS", Status);
                cmd.Parameters.AddWithValue("@CPMNT_MADEBY", UserId);
                cmd.Parameters.AddWithValue("@Operation", Operation);



                int result = objComCls.ExecuteQuery("SP_PBC172CPMNT_DBOperations", cmd);

                // Any result that is not positive collapses to 0. For example, a result of -3
                // comes back as 0, so -1 from this method can only mean that an exception was
                // caught.
                if (result > 0)
                {
                    return result;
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


        /// <summary>
        /// Fetches the details for a reference number from SP_GETREFNODETAILS, narrowed by SOURCE.
        /// It returns null on failure.
        /// </summary>
        public DataTable GETREFNODETAILS(int Ccode,long RefNo, int SOURCE)
        {
            try
            {


                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@REFNO", RefNo);
                cmd.Parameters.AddWithValue("@SOURCE", SOURCE);
           

                return objComCls.SpDtTbl("SP_GETREFNODETAILS", cmd);

            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Returns the currencies of one type, as SPBACKOFF_GETCURRENCYBYTYPE sees them, or null on
        /// failure.
        /// </summary>
        public DataTable GETCURRENCYBYTYPE(int Ccode,int Type)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@TYPE", Type);
             

                return objComCls.SpDtTbl("SPBACKOFF_GETCURRENCYBYTYPE", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Reads cashier balance entries for one employee, currency type and currency code from
        /// PBC311FCLC_DbOperations. BalanceEntryUpdate writes through the same procedure, and the
        /// Operation value is what tells the two calls apart there. The connection created in this
        /// method is never attached to the command; SpDtTbl receives only the command and the
        /// procedure name.
        /// </summary>
        public DataTable GETCashierBalEntryOperations(int Ccode, int EntityCde, int CashierID, int CurrType,string CurrCde,int Operation)
        {
            try
            {
              

                SqlCommand cmd = new SqlCommand();
                SqlConnection con = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@FCLC_EMP", CashierID);
                cmd.Parameters.AddWithValue("@FCLC_TYP", CurrType);
                cmd.Parameters.AddWithValue("@FCLC_CURR", CurrCde);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                
              

                return objComCls.SpDtTbl("PBC311FCLC_DbOperations", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }



        /// <summary>
        /// Writes balance entry rows for one employee, currency type and currency through
        /// PBC311FCLC_DbOperations, with the rows sent as XML. It returns the positive ExecuteQuery
        /// result, 0 for a result of zero or below, or -1 for an exception.
        /// </summary>
        public int BalanceEntryUpdate(int BrCode,int UserId,int TYP,string CURR,DataTable dtItems, int Operation,int CCODE)
        {
            try
            {


                SqlCommand cmd = new SqlCommand();
                SqlConnection con = objComCls.NewConnection();

                // The row table is serialized before any parameter is added, so a table that
                // cannot be converted never reaches the database.
                string dtItemsStr = objComCls.ConvertDataTableToXML(dtItems);

                cmd.Parameters.AddWithValue("@FCLC_EN", BrCode);
                cmd.Parameters.AddWithValue("@FCLC_EMP", UserId);
                cmd.Parameters.AddWithValue("@FCLC_TYP", TYP);
                cmd.Parameters.AddWithValue("@FCLC_CURR", CURR);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@CCODE ", CCODE);
                cmd.Parameters.AddWithValue("@xmlString", dtItemsStr);




                int result = objComCls.ExecuteQuery("PBC311FCLC_DbOperations", cmd);

                if (result > 0)
                {
                    return result;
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





        /// <summary>
        /// Lists bulk transfers for a lookup popup, filtered by reference, sending cashier,
        /// receiving cashier and a date range. The DateTime values are bound as they are; whether
        /// both ends of the range are inclusive is decided by sp_PBC196_FetchBulkTransDetails.
        /// </summary>
        public DataTable BulkTranFetchRetrivePopup(int Ccode,long REF, int CashierFrm, int ToCashier, DateTime DateFrm, DateTime DateTo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@BLTRM_REF", REF);
                cmd.Parameters.AddWithValue("@BLTRM_FRM", CashierFrm);
                cmd.Parameters.AddWithValue("@BLTRM_TO", ToCashier);
                cmd.Parameters.AddWithValue("@DateFrm", DateFrm);
                cmd.Parameters.AddWithValue("@DateTo", DateTo);

                return objComCls.SpDtTbl("sp_PBC196_FetchBulkTransDetails", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        public DataSet BulkTranFetchRetrive(int Ccode,long REF)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@BLTRM_CCODE", Ccode);
                cmd.Parameters.AddWithValue("@BLTRM_REF", REF);
             

                return objComCls.SpDsTbl("sp_PBC196_FetchBulkTrans", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        public DataTable BulkTranFetchGrid(int Ccode,int BrCode, int UserId)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@ENTITY", BrCode);
                cmd.Parameters.AddWithValue("@USERID", UserId);


                return objComCls.SpDtTbl("sp_PBC196_FetchGrid", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Lists the cashiers that can receive a transfer, given a cash status and the sending
        /// cashier, through SP_GETTOCASHIER.
        /// </summary>
        public DataTable GETTOCASHIER(int Ccode,int Cashstatus, int FrmCashier)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@CashStatus", Cashstatus);
                cmd.Parameters.AddWithValue("@FrmCashier", FrmCashier);


                return objComCls.SpDtTbl("SP_GETTOCASHIER", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        public long BulkTransferProces(int CCODE, int BrCode, int UserId, long RefNo, int CashierFrm, int CashierTo,
      string Remark, int status, string Operation, DataTable DtItems)
        {
            try
            {
                string dtItemsStr = objComCls.ConvertDataTableToXML(DtItems);

                SqlCommand cmd = new SqlCommand();
                SqlConnection con = objComCls.NewConnection();
               

                cmd.Parameters.AddWithValue("@BLTRM_REF ", RefNo);
                cmd.Parameters.AddWithValue("@BLTRM_FRM ", CashierFrm);
                cmd.Parameters.AddWithValue("@BLTRM_TO ", CashierTo);
                cmd.Parameters.AddWithValue("@BLTRM_TRNMARK ", Remark);
                // The same Remark argument fills both @BLTRM_TRNMARK and @BLTRM_RRMRK.
                // TillierTransferProces, by contrast, takes two separate remark arguments.
                cmd.Parameters.AddWithValue("@BLTRM_RRMRK ", Remark);
                cmd.Parameters.AddWithValue("@BLTRM_STAT ", status);
                cmd.Parameters.AddWithValue("@BLTRM_MADEBY ", UserId);
                cmd.Parameters.AddWithValue("@Operation ", Operation);
                cmd.Parameters.AddWithValue("@xmlString", dtItemsStr);
                cmd.Parameters.AddWithValue("@BrCode ", BrCode);
                cmd.Parameters.AddWithValue("@CCODE ", CCODE);


                SqlParameter outputNewCode = new SqlParameter("@NewCode", SqlDbType.BigInt);
                outputNewCode.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(outputNewCode);



                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sp_PBC196_InsertBLTRM";
                cmd.Connection = con;

                using (con)
                {
                    cmd.ExecuteNonQuery();
                }


                long NewCode = Convert.ToInt64(cmd.Parameters["@NewCode"].Value.ToString());

                return NewCode;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }


        public decimal GetBalQtyBulk(int CCODE, int BrCode, int UserId,string Curr, int Type)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection con = objComCls.NewConnection();


                cmd.Parameters.AddWithValue("@CCODE ", CCODE);
                cmd.Parameters.AddWithValue("@Entity ", BrCode);
                cmd.Parameters.AddWithValue("@UserID ", UserId);
                cmd.Parameters.AddWithValue("@Curr ", Curr);
                cmd.Parameters.AddWithValue("@Typ ", Type);



                // The output parameter is declared as BigInt, so only whole numbers can come back,
                // even though the method returns a decimal.
                SqlParameter outputqty = new SqlParameter("@Balqty", SqlDbType.BigInt);
                outputqty.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(outputqty);



                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "GetBalQty_Bulk";
                cmd.Connection = con;

                using (con)
                {
                    cmd.ExecuteNonQuery();
                }


                // The value is converted to Int64 first and then widened to decimal. A returned 12
                // becomes 12m. A DBNull value fails the conversion and gives -1.
                decimal Balqty = (decimal)Convert.ToInt64(cmd.Parameters["@Balqty"].Value.ToString());

                return Balqty;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }


        public int ApproveBLTRM(int Ccode,long RefNo,int STATUS,int UserId)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@BLTRM_REF", RefNo);
                cmd.Parameters.AddWithValue("@BLTRM_APPBY", UserId);
                cmd.Parameters.AddWithValue("@BLTRM_STAT", STATUS);

                return objComCls.exeScalarint("sp_PBC196_ApproveBLTRM", cmd);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }


        public long TillierTransferProces(int CCODE, int BrCode, int UserId, long RefNo, int CashierFrm, int CashierTo,string TrnRemark,
      string Remark, int status, string Operation, DataTable DtItems)
        {
            try
            {
                string dtItemsStr = objComCls.ConvertDataTableToXML(DtItems);

                SqlCommand cmd = new SqlCommand();
                SqlConnection con = objComCls.NewConnection();


                cmd.Parameters.AddWithValue("@CCODE ", CCODE);
                cmd.Parameters.AddWithValue("@BRCODE ", BrCode);
                cmd.Parameters.AddWithValue("@TLTRM_MADEBY", UserId);
                cmd.Parameters.AddWithValue("@TLTRM_REF", RefNo);
                cmd.Parameters.AddWithValue("@TLTRM_FRM", CashierFrm);
                cmd.Parameters.AddWithValue("@TLTRM_TO", CashierTo);
                cmd.Parameters.AddWithValue("@TLTRM_TRNMARK", TrnRemark);
                cmd.Parameters.AddWithValue("@TLTRM_RRMRK", Remark);
                cmd.Parameters.AddWithValue("@operation", Operation);
                cmd.Parameters.AddWithValue("@TLTRM_STAT", status);
                cmd.Parameters.AddWithValue("@xmlString", dtItemsStr);

           

               


                SqlParameter outputNewCode = new SqlParameter("@NewCode", SqlDbType.BigInt);
                outputNewCode.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(outputNewCode);



                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "sp_PBC192_InsertTLTRMD";
                cmd.Connection = con;

                using (con)
                {
                    cmd.ExecuteNonQuery();
                }


                long NewCode = Convert.ToInt64(cmd.Parameters["@NewCode"].Value.ToString());

                return NewCode;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }


        public DataSet TellierTransferRetrive(int Ccode,long RefNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@TLTRM_CCODE", Ccode);
                cmd.Parameters.AddWithValue("@TLTRM_REF", RefNo);
                

                return objComCls.SpDsTbl("sp_PBC192_FetchTranToTill", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Lists till transfers for a lookup popup, filtered by reference, both cashiers and a date
        /// range, from sp_PBC192_FetchTranToTillDetail.
        /// </summary>
        public DataTable TellierTransferRetrivePopup(int Ccode, long RefNo, int FrmCashier, int ToCashier ,DateTime DateFrm, DateTime DateTo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@TLTRM_REF", RefNo);
                cmd.Parameters.AddWithValue("@TLTRM_FRM", FrmCashier);
                cmd.Parameters.AddWithValue("@TLTRM_TO", ToCashier);
                cmd.Parameters.AddWithValue("@DateFrm", DateFrm);
                cmd.Parameters.AddWithValue("@DateTo", DateTo);

                return objComCls.SpDtTbl("sp_PBC192_FetchTranToTillDetail", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Sets the status of a till transfer and records the approver through
        /// sp_PBC192_ApproveTLTRMD. It uses the same positive, 0, -1 result mapping as
        /// CPApproveProces.
        /// </summary>
        public int TellierTransferApprove(int CCODE, long Ref, int Status, int AppBy)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection con = objComCls.NewConnection();


                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@TLTRM_REF", Ref);
                cmd.Parameters.AddWithValue("@TLTRM_STAT", Status);
                cmd.Parameters.AddWithValue("@TLTRM_APPBY", AppBy);


               

                int result = objComCls.ExecuteQuery("sp_PBC192_ApproveTLTRMD", cmd);

                if (result > 0)
                {
                    return result;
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


        /// <summary>
        /// Records the receiving cashier's approval and remark on a bulk transfer through
        /// SP_PBC196BLTRM_DBOperations. RefNoDetails sends the same parameters to the same
        /// procedure but reads the result as a table; this method keeps only the positive
        /// ExecuteQuery result, or else 0 or -1.
        /// </summary>
        public int BulkReceiptApprove(int CCODE, string RvcRmrk, int UserId, long RefNo, int CashierFrm, int CashierTo,int Operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection con = objComCls.NewConnection();


                cmd.Parameters.AddWithValue("@CCODE ", CCODE);
                cmd.Parameters.AddWithValue("@BLTRM_RAPPBY", UserId);
                cmd.Parameters.AddWithValue("@BLTRM_REF ", RefNo);
                cmd.Parameters.AddWithValue("@BLTRM_FRM", CashierFrm);
                cmd.Parameters.AddWithValue("@BLTRM_TO", CashierTo);
                cmd.Parameters.AddWithValue("@BLTRM_RRMRK", RvcRmrk);
                cmd.Parameters.AddWithValue("@operation", Operation);



                int result = objComCls.ExecuteQuery("SP_PBC196BLTRM_DBOperations", cmd);

                if (result > 0)
                {
                    return result;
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
        /// <summary>
        /// Sends the same parameter set as BulkReceiptApprove to SP_PBC196BLTRM_DBOperations and
        /// returns the rows as a table instead of a count. Operation is the only argument callers
        /// would normally vary between the two calls.
        /// </summary>
        public DataTable RefNoDetails(int CCODE,string RvcRmrk, int UserId,long RefNo,int CashierFrm,int CashierTo,int Operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE ", CCODE);
                cmd.Parameters.AddWithValue("@BLTRM_RAPPBY", UserId);
                cmd.Parameters.AddWithValue("@BLTRM_REF ", RefNo);
                cmd.Parameters.AddWithValue("@BLTRM_FRM", CashierFrm);
                cmd.Parameters.AddWithValue("@BLTRM_TO", CashierTo);
                cmd.Parameters.AddWithValue("@BLTRM_RRMRK", RvcRmrk);
                cmd.Parameters.AddWithValue("@operation", Operation);


                return objComCls.SpDtTbl("SP_PBC196BLTRM_DBOperations", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Fetches the bulk transfer references that lead into a till transfer between two
        /// cashiers. ToCashier is bound before FromCashier, which does not matter, because stored
        /// procedure parameters are matched by name.
        /// </summary>
        public DataTable FetchBulkToTillRef(int CCODE, int FromCashier, int ToCashier)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@TLTRM_CCODE ", CCODE);
                cmd.Parameters.AddWithValue("@BLTRM_TO", ToCashier);
                cmd.Parameters.AddWithValue("@BLTRM_FRM", FromCashier);

                return objComCls.SpDtTbl("sp_PBC192_FetchBulkToTillRef", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Reads received till transfer details from SP_PBC192TLTRM_DBOperations, the same
        /// procedure that TillTransferOperation writes through.
        /// </summary>
        public DataTable GetBulckREcDetails(int CCODE, string RvcRmrk, int UserId, long RefNo, int CashierFrm, int CashierTo, int Operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@TLTRM_REF", RefNo);
                cmd.Parameters.AddWithValue("@TLTRM_FRM", CashierFrm);
                cmd.Parameters.AddWithValue("@TLTRM_TO", CashierTo);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@TLTRM_RRMRK", RvcRmrk);
                cmd.Parameters.AddWithValue("@TLTRM_RAPPBY", UserId);
                // The three detail-line parameters are fixed at zero because this is a
                // header-level call. TillTransferOperation fills them with a real reference, line
                // number and received quantity.
                cmd.Parameters.AddWithValue("@TLTRD_REF", 0);
                cmd.Parameters.AddWithValue("@TLTRD_SLNO", 0);
                cmd.Parameters.AddWithValue("@TLTRD_RQTY", 0);
                return objComCls.SpDtTbl("SP_PBC192TLTRM_DBOperations", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Records the quantity received on one line of a till transfer through
        /// SP_PBC192TLTRM_DBOperations. SlNo picks the line, and RQTY is the quantity passed as a
        /// decimal. It returns the positive ExecuteQuery result, 0 for a result of zero or below,
        /// or -1 for an exception.
        /// </summary>
        public int TillTransferOperation(int CCODE, string RvcRmrk, int UserId, long RefNo, int CashierFrm, int CashierTo,int SlNo, decimal RQTY,int Operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection con = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@TLTRM_REF", RefNo);
                cmd.Parameters.AddWithValue("@TLTRM_FRM ", CashierFrm);
                cmd.Parameters.AddWithValue("@TLTRM_TO", CashierTo);
                cmd.Parameters.AddWithValue("@TLTRM_RRMRK", RvcRmrk);
                cmd.Parameters.AddWithValue("@TLTRM_RAPPBY", UserId);
                // RefNo fills both the header reference and the line reference, so the line is
                // always looked up under the same transfer that the header names.
                cmd.Parameters.AddWithValue("@TLTRD_REF", RefNo);
                cmd.Parameters.AddWithValue("@TLTRD_SLNO", SlNo);
                cmd.Parameters.AddWithValue("@TLTRD_RQTY", RQTY);
                cmd.Parameters.AddWithValue("@operation", Operation);
           

                int result = objComCls.ExecuteQuery("SP_PBC192TLTRM_DBOperations", cmd);

                if (result > 0)
                {
                    return result;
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
        /// <summary>
        /// Lists transactions for one remitter, branch and payment type through SP_GETTRANSBYREM,
        /// or returns null on failure.
        /// </summary>
        public DataTable BulckTTRetrive(int CCODE,int REMID,int BRCODE, int PAYTYPE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE ", CCODE);
                cmd.Parameters.AddWithValue("@REMID", REMID);
                cmd.Parameters.AddWithValue("@BRCODE ", BRCODE);
                cmd.Parameters.AddWithValue("@PAYTYPE", PAYTYPE);
                return objComCls.SpDtTbl("SP_GETTRANSBYREM", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public long BTTRecApproveProces(int CCODE, int BrCode,string PAYTYPE,decimal RCVD,string RMRK,decimal BAL,decimal CAMT,
      decimal CHQAMT, decimal CCAMT,int UserId,string CusName,string Operation, DataTable recept, DataTable cheque)
        {

            try
            {
               
                // Each table is serialized with its own name, Receipt or Cheque, as the second
                // argument. Both XML strings are built before the command, so a failure in either
                // conversion stops the save.
                string dtItemsStrRec = objComCls.ConvertDataTablesToXML(recept,"Receipt");
                string dtItemsStrCheq = objComCls.ConvertDataTablesToXML(cheque,"Cheque");

                SqlCommand cmd = new SqlCommand();

                SqlConnection con = objComCls.NewConnection();


                cmd.Parameters.AddWithValue("@CCODE ", CCODE);

                cmd.Parameters.AddWithValue("@BrCode ", BrCode);
                cmd.Parameters.AddWithValue("@CREG_PAYTYPE ", PAYTYPE);
                cmd.Parameters.AddWithValue("@CREG_RCVD ", RCVD);
                cmd.Parameters.AddWithValue("@CREG_RMRK ", RMRK);
                cmd.Parameters.AddWithValue("@CREG_BAL ", BAL);
                cmd.Parameters.AddWithValue("@CREG_CAMT", CAMT);
                cmd.Parameters.AddWithValue("@CREG_CHQAMT", CHQAMT);
                cmd.Parameters.AddWithValue("@CREG_CCAMT", CCAMT);
                cmd.Parameters.AddWithValue("@CREG_MADEBY", UserId);
                cmd.Parameters.AddWithValue("@CusName", CusName);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                // The cheque XML goes to @xmlString and the receipt XML goes to @xmlString1.
                // Swapping these two lines would hand each set of rows to the other parameter.
                cmd.Parameters.AddWithValue("@xmlString", dtItemsStrCheq);
                cmd.Parameters.AddWithValue("@xmlString1", dtItemsStrRec);


                SqlParameter outputNewCode = new SqlParameter("@NewCode", SqlDbType.BigInt);
                outputNewCode.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(outputNewCode);



                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SP_BulkReceipt_DbOperation";
                cmd.Connection = con;

                using (con)
                {
                    cmd.ExecuteNonQuery();
                }



                // If the procedure returns no code, DBNull fails this conversion, and the caller
                // sees -1 just as it would for a database error.
                long NewCode = Convert.ToInt64(cmd.Parameters["@NewCode"].Value.ToString());


                return NewCode;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

    }
}
