/*
 * Each public method here runs one SQL Server stored procedure. It builds a fresh SqlCommand and
 * binds its inputs as named parameters with AddWithValue, which takes the SQL type from the CLR
 * type. Reads hand the command and the procedure name to objComCls.SpDtTbl or SpDsTbl and return
 * the DataTable or DataSet unchanged. Writes go through IdentityProRETREF or ExecuteQuery, or call
 * ExecuteNonQuery themselves on a connection from NewConnection. Row collections travel as a
 * single XML string made by ConvertDataTableToXML. Exceptions rarely escape: readers return null,
 * number-returning writers return -1, and only UPDATE_OVERSOLD rethrows, so callers must test
 * those sentinels.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace TALTAREL.Commonclasses
{
    public class Transaction
    {
        /// <summary>
        /// The only state the class keeps. This single commonclass instance is shared by every
        /// method of one Transaction object, and every database call below passes through it or
        /// through a connection it hands out.
        /// </summary>
        commonclass objComCls = new commonclass();
        /// <summary>
        /// Reads remitter and beneficiary data for one remitter id and beneficiary id under a
        /// company code. The result is a DataSet, so the procedure may return more than one table,
        /// and the caller picks them by index or name.
        /// </summary>
        public DataSet GetRemBeneDet(int Ccode, int RemId, int BeneId)
        {
            try
            {
                // This command gets only its type and parameters here. The procedure name does not
                // go into CommandText; it travels as the first argument to SpDsTbl.
                SqlCommand cmd = new SqlCommand();  
                cmd.CommandType = CommandType.StoredProcedure;
                // The procedure binds parameters by name, not position, so the order of these
                // lines does not matter. Each name must match a parameter the procedure declares.
                cmd.Parameters.AddWithValue("@RM_REMID", RemId);
                cmd.Parameters.AddWithValue("@RM_BENID", BeneId);
                cmd.Parameters.AddWithValue("@RM_CCODE", Ccode);
                return objComCls.SpDsTbl("SPBACKOFF_GETREMBENDETAILS", cmd);
            }
            catch (Exception)
            {
                // Any exception, from building the command or from the helper, becomes null. The
                // caller cannot tell a failure from a helper that itself returned null.
                return null;
            }
        }
        public Int64 OTProcess(Int64 CCODE, Int64 TRANSREFNO, DateTime DATE, int REMID, int SOI, int BENSLNO, int POT, DateTime VALUEDATE, decimal FCAMT, decimal BCRATE, decimal LCAMT, int STAFF, int DEAL, decimal CHARGE, decimal OTHERCHG, decimal DISCOUNT, decimal NETAMOUNT, int PAYTYPE, string DRACCNO, int CLIENT, decimal AMTRECEIVED, decimal BALAMOUNT, int SUSPSTAT, string REMARK, int STATUS, int MADEBY, string Operation, DataTable DtItems, int BranchCode)
        {
            try
            {
                // The conversion runs inside the try, so an exception while turning DtItems into
                // XML also ends in the catch and gives -1 without reaching the database.
                string XMLstring = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand cmd = new SqlCommand();     
                objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@RM_CCODE", CCODE);
                cmd.Parameters.AddWithValue("@RM_TRANSREFNO", TRANSREFNO);
                // DateTime values bind as SQL datetime through AddWithValue. DATE and VALUEDATE
                // are therefore sent with their time part, whatever that part holds.
                cmd.Parameters.AddWithValue("@RM_DATE", DATE);                
                cmd.Parameters.AddWithValue("@RM_REMID", REMID);
                cmd.Parameters.AddWithValue("@RM_SOI", SOI);
                cmd.Parameters.AddWithValue("@RM_BENSLNO", BENSLNO);
                cmd.Parameters.AddWithValue("@RM_POT", POT);
                cmd.Parameters.AddWithValue("@RM_VALUEDATE", VALUEDATE);
                cmd.Parameters.AddWithValue("@RM_FCAMT", FCAMT);
                cmd.Parameters.AddWithValue("@RM_BCRATE", BCRATE);
                cmd.Parameters.AddWithValue("@RM_LCAMT", LCAMT);
                cmd.Parameters.AddWithValue("@RM_STAFF", STAFF);
                cmd.Parameters.AddWithValue("@RM_DEAL", DEAL);
                cmd.Parameters.AddWithValue("@RM_CHARGE", CHARGE);
                cmd.Parameters.AddWithValue("@RM_OTHERCHG", OTHERCHG);
                cmd.Parameters.AddWithValue("@RM_DISCOUNT", DISCOUNT);
                cmd.Parameters.AddWithValue("@RM_NETAMOUNT", NETAMOUNT);
                cmd.Parameters.AddWithValue("@RM_PAYTYPE", PAYTYPE);
                // A string argument that is null is not sent as SQL NULL: ADO.NET treats a null
                // parameter value as not supplied. The procedure then needs a default for
                // @RM_DRACCNO or @RM_REMARK, or the call fails and returns -1.
                cmd.Parameters.AddWithValue("@RM_DRACCNO", DRACCNO);
                cmd.Parameters.AddWithValue("@RM_CLIENT", CLIENT);
                cmd.Parameters.AddWithValue("@RM_AMTRECEIVED", AMTRECEIVED);
                cmd.Parameters.AddWithValue("@RM_BALAMOUNT", BALAMOUNT);
                cmd.Parameters.AddWithValue("@RM_SUSPSTAT", SUSPSTAT);
                cmd.Parameters.AddWithValue("@RM_REMARK", REMARK);
                cmd.Parameters.AddWithValue("@RM_STATUS", STATUS);
                cmd.Parameters.AddWithValue("@RM_MADEBY", MADEBY);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@BR", BranchCode);
                cmd.Parameters.AddWithValue("@xmlString", XMLstring);
                // The procedure name and the filled command go to IdentityProRETREF, and its Int64
                // result is the method's return value.
                Int64 y = objComCls.IdentityProRETREF("SPBACKOFF_PBC147RMTTINSERT", cmd);             
                return y;
            }
            catch (Exception)
            {
                // -1 is the failure signal for every Int64 writer in this class. A real result of
                // -1 from the helper would look the same to the caller.
                return -1;
            }
        }
        /// <summary>
        /// Sets the refund status, comments and modifier for one transaction reference. It runs
        /// ExecuteNonQuery directly instead of going through a commonclass execute helper.
        /// </summary>
        public Int64 OTProcessUpdateRefundStatus(Int64 CCODE, Int64 TRANSREFNO, int REFUNDSTATUS, string COMMENTS, int MODIBY)
        {
            SqlConnection SqlConn = null;
            try
            {
                SqlCommand cmd1 = new SqlCommand();
                // ExecuteNonQuery throws unless the command's connection is open, so the
                // connection NewConnection returns must already be open when it is assigned here.
                SqlConn = objComCls.NewConnection();
                cmd1.Connection = SqlConn;
                cmd1.Parameters.AddWithValue("@RM_CCODE", CCODE);
                cmd1.Parameters.AddWithValue("@RM_TRANSREFNO", TRANSREFNO);
                cmd1.Parameters.AddWithValue("@RM_REFUNDSTATUS", REFUNDSTATUS);
                cmd1.Parameters.AddWithValue("@RM_COMMENTS", COMMENTS);
                cmd1.Parameters.AddWithValue("@RM_MODIBY", MODIBY);

                // The name is set as CommandText with CommandType.StoredProcedure. Without that
                // type, ADO.NET would send the name as a text batch, and the named parameters
                // would not reach the procedure's arguments.
                cmd1.CommandText = "SPBACKOFF_PBC147RMTTUPDATEREFUNDSTATUS";
                cmd1.CommandType = CommandType.StoredProcedure;
                // The affected-row count is ignored. Success means only that no exception was
                // thrown, even if the procedure matched no row.
                cmd1.ExecuteNonQuery();
                // The caller gets back the TRANSREFNO it passed in, not a value read from the
                // database. For example, input 5021 returns 5021 on success and -1 on any
                // exception.
                return TRANSREFNO;
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                // Disposing in finally releases the connection on both the success path and the
                // exception path. The null check covers a failure inside NewConnection, before
                // SqlConn was assigned.
                if (SqlConn != null) SqlConn.Dispose();
            }

        }
        public Int64 OTProcessUpdateStatus(Int64 CCODE, Int64 TRANSREFNO, int STATUS, string COMMENTS, int MODIBY)
        {
            SqlConnection SqlConn = null;
            try
            {
                 SqlCommand cmd1 = new SqlCommand();
                 SqlConn = objComCls.NewConnection();
                 cmd1.Connection = SqlConn;
                 cmd1.Parameters.AddWithValue("@RM_CCODE", CCODE);
                 cmd1.Parameters.AddWithValue("@RM_TRANSREFNO",TRANSREFNO);
                 cmd1.Parameters.AddWithValue("@RM_STATUS", STATUS);
                 cmd1.Parameters.AddWithValue("@RM_COMMENTS", COMMENTS);
                 cmd1.Parameters.AddWithValue("@RM_MODIBY", MODIBY);
                
                cmd1.CommandText = "PBC147RM_TT_UPDATESTATUS";
                cmd1.CommandType = CommandType.StoredProcedure;
                cmd1.ExecuteNonQuery();
                return TRANSREFNO;
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                if (SqlConn != null) SqlConn.Dispose();
            }

        }
        /// <summary>
        /// Fetches account rows for a company and a currency code through SpDtTbl, returning null
        /// on any exception.
        /// </summary>
        public DataTable GetAccountDet(int Ccode, string Currency)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CURRENCY", Currency);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPBACKOFF_GETACCOUNTDET", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Search over sales with many optional filters, all forwarded unchanged to
        /// SPBACKOFF_TTREFSRCH. Any filtering, including how zero or empty values are treated,
        /// happens in the procedure, not here.
        /// </summary>
        public DataTable SearchTTSale(int Ccode, string Currency, Int64 RefNo, int Product, int Bank, int CardNo, string Phone, string FromDate, string ToDate, string Remitter, string RemMob, string RemID, string Beneficiary, int Status, int Entity, int SRC,string TTNO)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RM_REF", RefNo);
                cmd.Parameters.AddWithValue("@RM_PDT", Product);
                cmd.Parameters.AddWithValue("@RM_CURR", Currency);
                cmd.Parameters.AddWithValue("@RM_BANK", Bank);
                cmd.Parameters.AddWithValue("@RM_CARD", CardNo);
                cmd.Parameters.AddWithValue("@RM_PHONE", Phone);
                // FromDate and ToDate are strings here, so they bind as NVarChar and the procedure
                // must convert them. Other methods in this class send DateTime values instead.
                cmd.Parameters.AddWithValue("@FRMDT", FromDate);
                cmd.Parameters.AddWithValue("@TODT", ToDate);
                cmd.Parameters.AddWithValue("@REM", Remitter);
                cmd.Parameters.AddWithValue("@REMMOB", RemMob);
                cmd.Parameters.AddWithValue("@REMID", RemID);
                cmd.Parameters.AddWithValue("@BEN", Beneficiary);
                cmd.Parameters.AddWithValue("@STAT", Status);
                cmd.Parameters.AddWithValue("@ENTITY", Entity);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@SRCNO", SRC);
                // TTNO is sent under @TTNO. @REMMOB, @REMID and @TTNO are the three parameters
                // that SearchTTSaleSP does not send to the same procedure.
                cmd.Parameters.AddWithValue("@TTNO", TTNO);

                return objComCls.SpDtTbl("SPBACKOFF_TTREFSRCH", cmd); 
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads the details of one transaction reference for a company through SpDtTbl, returning
        /// null on failure.
        /// </summary>
        public DataTable BindTTSale(int Ccode, Int64 TransRef)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RM_REF", TransRef);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPBACKOFF_GETTTDETAILS", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns staff rows for a user id and an entity under a company through
        /// SPBACKOFF_GETTTSALESTAFF.
        /// </summary>
        public DataTable BindStaff(int Ccode, int UserId, int Entity)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@USERID ", UserId);
                cmd.Parameters.AddWithValue("@ENTITY ", Entity);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPBACKOFF_GETTTSALESTAFF", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Looks up deal rows for a staff member, agent, currency and amount. Amount is decimal, so
        /// it binds as SQL decimal with the precision taken from the value.
        /// </summary>
        public DataTable GetDealRefNo(int Ccode, int Staff, int Agent, String Currency, decimal Amount)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@AGENT", Agent);
                cmd.Parameters.AddWithValue("@CURRENCY", Currency);
                cmd.Parameters.AddWithValue("@AMOUNT", Amount);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@STAFF", Staff);
                return objComCls.SpDtTbl("SP_BINDDEAL", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Finds customer deal rows by remitter code, beneficiary code and a transaction reference.
        /// Here the reference is a string, so it binds as NVarChar rather than as a number.
        /// </summary>
        public DataTable GetDealRefNoCustomer(int cCode, int custRef, int benRef, string txnrefno)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@REMCODE", custRef);
                cmd.Parameters.AddWithValue("@BENCODE", benRef);
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@TxnRefNo", txnrefno);
                return objComCls.SpDtTbl("SPBACKOFF_BINDDEALCUSTOMER", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the rows SPBACKOFF_CHECKCURRENCYSTATE produces for a company and currency code.
        /// Any interpretation of those rows is left to the caller.
        /// </summary>
        public DataTable GetCurrencyState(int Ccode, string CurrCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCode", Ccode);
                cmd.Parameters.AddWithValue("@CurrCode", CurrCode);               
                return objComCls.SpDtTbl("SPBACKOFF_CHECKCURRENCYSTATE", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Reads rows for one remitter code under a company through SPBACKOFF_BINDCUSTREP.
        /// </summary>
        public DataTable GetCustRep(int cCode, int custRef)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@REMCODE", custRef);
                cmd.Parameters.AddWithValue("@CCODE", cCode);

                return objComCls.SpDtTbl("SPBACKOFF_BINDCUSTREP", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the special-rate rows SP_FILLSPECIALRTAPPROVE lists for a given user and
        /// company.
        /// </summary>
        public DataTable GetSpecialRateTrans(int Ccode, int UserId)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@USERID", UserId);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_FILLSPECIALRTAPPROVE", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Loads one deal by reference through SP_FILLSPECIALRATEDEAL. RefNo is Int64 and binds as
        /// bigint.
        /// </summary>
        public DataTable GetDeal(int Ccode, Int64 RefNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RM_REFNO", RefNo);
                cmd.Parameters.AddWithValue("@RM_CCODE", Ccode);
                return objComCls.SpDtTbl("SP_FILLSPECIALRATEDEAL", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Takes the same inputs as GetDealRefNo plus a deal reference, but calls SP_BINDDEALREFNO
        /// and returns a DataSet, so the procedure can send several result tables.
        /// </summary>
        public DataSet CheckStaffDeal(int Ccode, int DealRefNo, int Staff, int Agent, String Currency, decimal Amount)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@AGENT", Agent);
                cmd.Parameters.AddWithValue("@CURRENCY", Currency);
                cmd.Parameters.AddWithValue("@AMOUNT", Amount);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@DEALREF", DealRefNo);
                cmd.Parameters.AddWithValue("@STAFF", Staff);
                return objComCls.SpDsTbl("SP_BINDDEALREFNO", cmd);
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Records a deal rate, deal reference and approver against a transaction reference through
        /// ExecuteQuery, and folds the result into three outcomes.
        /// </summary>
        public int ApproveSpecialRt(int CCODE, decimal DealRate, int DealRefNo, int AppBy, Int64 TransRef)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                // The connection from NewConnection is not attached to cmd. ExecuteQuery receives
                // only the procedure name and the command.
                SqlConnection SqlConn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@DEALRATE", DealRate);
                cmd.Parameters.AddWithValue("@DEALREF", DealRefNo);
                cmd.Parameters.AddWithValue("@APPBY", AppBy);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@TRANSREF", TransRef); 

                int i = objComCls.ExecuteQuery("SP_APPROVESPECIALRATE", cmd);
                // ExecuteQuery's result is passed through only when positive. For example, 3
                // returns 3, while 0 or any negative value returns 0, and an exception returns -1.
                // So 0 means not positive, and -1 means thrown.
                if (i > 0)
                {
                    return i;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return -1;
            }

        }


        /// <summary>
        /// Lists rows for a date range, bank, product and currency. The dates are DateTime here, so
        /// they bind as SQL datetime and the procedure gets no string parsing to do.
        /// </summary>
        public DataTable BindPreparePO(int CCODE, DateTime FROMDATE, DateTime TODATE, int BANK, int PRODUCT, string CURRENCY)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RM_BANK", BANK);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@RM_CURR", CURRENCY);
                cmd.Parameters.AddWithValue("@RM_PDT", PRODUCT);
                cmd.Parameters.AddWithValue("@FRMDT", FROMDATE);
                cmd.Parameters.AddWithValue("@TODT", TODATE);
                return objComCls.SpDtTbl("sp_PBC147RM_SelectProcedure", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public Int64 POProcess(int CCODE, Int64 PORefNo, string Currency, Int64 Product, int Bank, decimal Amount, string Remark, int Status, int UserId, int BranchCode, DataTable DtItems, string Operation)
        {
            SqlConnection SqlConn = null;
            try
            {
                // DtItems is turned into XML before any database work, so a conversion failure
                // returns -1 without opening a command.
                string XMLstring = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand cmd = new SqlCommand();

                SqlConn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@POM_REF", PORefNo);
                cmd.Parameters.AddWithValue("@POM_BANK", Bank);
                cmd.Parameters.AddWithValue("@POM_PDT", Product);
                cmd.Parameters.AddWithValue("@POM_CURR", Currency);
                cmd.Parameters.AddWithValue("@POM_AMT", Amount);
                cmd.Parameters.AddWithValue("@POM_RMRK", Remark);
                cmd.Parameters.AddWithValue("@POM_MADEBY", UserId);
                cmd.Parameters.AddWithValue("@RM_STATUS ", Status);
                cmd.Parameters.AddWithValue("@BR ", BranchCode);
                cmd.Parameters.AddWithValue("@xmlString", XMLstring);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                // Declared as output with BigInt so the procedure can assign it. Only after
                // ExecuteNonQuery returns does ADO.NET copy the procedure's value into Rpno.Value.
                SqlParameter Rpno = new SqlParameter("@Newno", System.Data.SqlDbType.BigInt);
                Rpno.Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add(Rpno);
                // The type and name are set after the parameters. Only their presence at
                // ExecuteNonQuery matters, not the order of these lines.
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "SP_PBC159_PREPAREPO";
                cmd.Connection = SqlConn;
                cmd.ExecuteNonQuery();
                // The value goes through ToString and then Convert.ToInt64. If the procedure
                // leaves @Newno unset, Value is DBNull, the conversion throws, and the catch
                // returns -1.
                Int64 y1 = Convert.ToInt64(cmd.Parameters["@Newno"].Value.ToString());

                return y1;          
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                // Disposing in finally releases the connection whether the call succeeded or
                // threw, including the throw from the @Newno conversion.
                if (SqlConn != null) SqlConn.Dispose();
            }
        }


        /// <summary>
        /// Reads the rows from SP_GETPREPAREPO for a company; the company code is its only filter.
        /// </summary>
        public DataTable GetPODetails(int Ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_GETPREPAREPO", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable GetPO(int Ccode, Int64 RefNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@POM_REF", RefNo);
                // The literal 1 binds as int. GenerateTestKey sends 2 to the same procedure, so
                // changing either value changes which branch the procedure runs.
                cmd.Parameters.AddWithValue("@Operation", 1);
                return objComCls.SpDtTbl("SP_PBC159POM_TestKeyOperatins", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Stores a key string and an approver for one reference through ExecuteQuery. Results map
        /// as in the other ExecuteQuery wrappers: positive passes through, otherwise 0, and -1 on
        /// exception.
        /// </summary>
        public int GenerateTestKey(int Ccode, Int64 RefNo, string TestKey, int AppBy)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection SqlConn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@POM_REF", RefNo);
                cmd.Parameters.AddWithValue("@POM_TSTKY", TestKey);
                cmd.Parameters.AddWithValue("@POM_TSTAPPBY", AppBy);
                // Operation 2 selects the write branch of SP_PBC159POM_TestKeyOperatins, as
                // opposed to the 1 that GetPO sends.
                cmd.Parameters.AddWithValue("@Operation", 2);

                int i = objComCls.ExecuteQuery("SP_PBC159POM_TestKeyOperatins", cmd);
                if (i > 0)
                {
                    return i;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return -1;
            }

        }

       

        /// <summary>
        /// Sends a set of rows as XML with the modifying user to sp_PBC159POMProcedures. All rows
        /// go in a single call rather than one call per row.
        /// </summary>
        public int ApprovePO(int CCODE, int UserId, DataTable DtItems)
        {
            try
            {
                // Built before the command, inside the try, so a failing conversion gives -1.
                string XMLstring = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand cmd = new SqlCommand();
                SqlConnection SqlConn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@POM_MODIBY", UserId);
                cmd.Parameters.AddWithValue("@xmlString", XMLstring);
                // A positive ExecuteQuery result passes through; zero or negative becomes 0.
                int i = objComCls.ExecuteQuery("sp_PBC159POMProcedures", cmd);
                if (i > 0)
                {
                    return i;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return -1;
            }
           }


        public DataTable BindAppovePO(int CCODE, DateTime FROMDATE, DateTime TODATE, int BANK, int PRODUCT, string CURRENCY,int Type)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CharCurr", CURRENCY);
                cmd.Parameters.AddWithValue("@Bank", BANK);
                cmd.Parameters.AddWithValue("@Pdt", PRODUCT);
                cmd.Parameters.AddWithValue("@Case", Type);
                cmd.Parameters.AddWithValue("@FRMDT", FROMDATE);
                cmd.Parameters.AddWithValue("@TODT", TODATE);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("sp_PBC159POM_SelectProcedure", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }


        public DataTable GetPoByRef(int CCODE, Int64 POREFNO)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RM_POREF", POREFNO);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("sp_PBC159POM_GetByRef", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable BindTransByPO(int CCODE, Int64 POREFNO)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RM_POREF", POREFNO);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("sp_PBC147RM_ViewPODtlsSelectProcedure", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Sends one row's identifiers together with a status, user and amount to
        /// sp_PBC147RMViewPOProcedures. The row is identified by reference, serial number and
        /// transaction reference, and the method returns ExecuteQuery's positive result or 0.
        /// </summary>
        public int RemoveTransByRef(int CCODE, Int64 PORefNo, int SlNo, Int64 TransRefNo, int Status, int UserId, decimal Amount)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection SqlConn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@POM_REF", PORefNo);
                cmd.Parameters.AddWithValue("@SLNO", SlNo);
                cmd.Parameters.AddWithValue("@REF", TransRefNo);
                cmd.Parameters.AddWithValue("@Status", Status);
                cmd.Parameters.AddWithValue("@RM_MODIBY", UserId);
                cmd.Parameters.AddWithValue("@Amount", Amount);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);

              
                int i = objComCls.ExecuteQuery("sp_PBC147RMViewPOProcedures", cmd);
                if (i > 0)
                {
                    return i;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return -1;
            }

        }
        /// <summary>
        /// Creates or changes a record through SP_PBC161TSP and returns the Int64 from
        /// IdentityProRETREF. The Operation string is forwarded for the procedure to branch on.
        /// </summary>
        public Int64 SPProcess(int CCODE, Int64 TRANREFNO, Int64 SPREFNO, DateTime SPDATE, decimal CHARGE, string REMARK, int PAYTYPE, string ACCOUNTNAME, string APPREMARK, int STATUS, int USERID, string Operation, int BranchCode, Int64 ACCNO)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection SqlConn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@TSP_CCODE", CCODE);
                // SPREFNO goes to @TSP_REF and TRANREFNO to @TSP_TTREF. Swapping the two Int64
                // arguments at a call site compiles but links the wrong records.
                cmd.Parameters.AddWithValue("@TSP_REF", SPREFNO);
                cmd.Parameters.AddWithValue("@TSP_TTREF", TRANREFNO);
                cmd.Parameters.AddWithValue("@TSP_SPDATE", SPDATE);
                cmd.Parameters.AddWithValue("@TSP_SPCHARGS", CHARGE);
                cmd.Parameters.AddWithValue("@TSP_SPPTYP", PAYTYPE);
                // ACCNO is the last parameter of the method but is bound here under @TSP_SPCHDACC.
                // Being Int64, it binds as bigint.
                cmd.Parameters.AddWithValue("@TSP_SPCHDACC", ACCNO);
                cmd.Parameters.AddWithValue("@TSP_RMRK", REMARK);
                cmd.Parameters.AddWithValue("@TSP_APPRMRK", APPREMARK);
                cmd.Parameters.AddWithValue("@TSP_STATUS", STATUS);
                cmd.Parameters.AddWithValue("@TSP_ACCNAME", ACCOUNTNAME);
                cmd.Parameters.AddWithValue("@TSP_MADEBY", USERID);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@BR", BranchCode);

                Int64 p = objComCls.IdentityProRETREF("SP_PBC161TSP", cmd);
                return p;

            }
            catch (Exception)
            {
                return -1;
            }
        }

        public DataTable BindSPProcess(int CCODE, Int64 RefNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@TSP_REF", RefNo);
                cmd.Parameters.AddWithValue("@TSP_CCODE", CCODE);
                return objComCls.SpDtTbl("SP_Fetch_PBC161TSP", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Searches by two references, a DateTime range, bank, currency and status, all passed
        /// unchanged. Any treatment of zero references belongs to the procedure.
        /// </summary>
        public DataTable SearchSPProcess(int CCODE, Int64 SPRefNo, Int64 TTRefNo, DateTime FrDate, DateTime ToDate, int Bank, string Currency, int Status)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@TSP_REF", SPRefNo);
                cmd.Parameters.AddWithValue("@TSP_TTREF", TTRefNo);
                cmd.Parameters.AddWithValue("@fromdate", FrDate);
                cmd.Parameters.AddWithValue("@todate", ToDate);
                cmd.Parameters.AddWithValue("@TSP_BANK", Bank);
                cmd.Parameters.AddWithValue("@TSP_CURR", Currency);
                cmd.Parameters.AddWithValue("@TSP_CCODE", CCODE);
                cmd.Parameters.AddWithValue("@TSP_STATUS", Status);
                return objComCls.SpDtTbl("SP_PBC161TSP_BINDGRID", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Records a confirmation through SP_PBC161TSP_Confirm and maps the result like the other
        /// ExecuteQuery wrappers.
        /// </summary>
        public int SPConfirm(int CCODE, Int64 RefNo, Int64 SpRefNo, int UserId, string ConRemark, string ConRefNo, string Operation, int Status)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection SqlConn = objComCls.NewConnection();
                // Argument order differs from binding order: the first Int64, RefNo, goes to
                // @TSP_TTREF, and the second, SpRefNo, goes to @TSP_REF.
                cmd.Parameters.AddWithValue("@TSP_REF", SpRefNo);
                cmd.Parameters.AddWithValue("@TSP_TTREF", RefNo);
                cmd.Parameters.AddWithValue("@TSP_CONFBY", UserId);
                cmd.Parameters.AddWithValue("@TSP_CONFRMRK", ConRemark);
                cmd.Parameters.AddWithValue("@TSP_CONFREF", ConRefNo);
                cmd.Parameters.AddWithValue("@TSP_CCODE", CCODE);
                cmd.Parameters.AddWithValue("@TSP_STATUS", Status);
                cmd.Parameters.AddWithValue("@Operation", Operation);

                int i = objComCls.ExecuteQuery("SP_PBC161TSP_Confirm", cmd);
                if (i > 0)
                {
                    return i;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return -1;
            }

        }


        public DataTable SearchTTSaleSP(int Ccode, string Currency, Int64 RefNo, int Product, int Bank, int CardNo, string Phone, string FromDate, string ToDate, string Remitter, string Beneficiary, int Status, int Entity, int SRC)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RM_REF", RefNo);
                cmd.Parameters.AddWithValue("@RM_PDT", Product);
                cmd.Parameters.AddWithValue("@RM_CURR", Currency);
                cmd.Parameters.AddWithValue("@RM_BANK", Bank);
                cmd.Parameters.AddWithValue("@RM_CARD", CardNo);
                cmd.Parameters.AddWithValue("@RM_PHONE", Phone);
                cmd.Parameters.AddWithValue("@FRMDT", FromDate);
                cmd.Parameters.AddWithValue("@TODT", ToDate);
                cmd.Parameters.AddWithValue("@REM", Remitter);
                cmd.Parameters.AddWithValue("@BEN", Beneficiary);
                cmd.Parameters.AddWithValue("@STAT", Status);
                cmd.Parameters.AddWithValue("@ENTITY", Entity);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@SRCNO", SRC);
                return objComCls.SpDtTbl("SPBACKOFF_TTREFSRCH", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Lists rows for a bank and currency under a company through SP_PBC161TSP_Confirmation. It
        /// has no date filter.
        /// </summary>
        public DataTable SearchConfirmation(int CCODE, int Bank, string Currency)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@TRF_CURR", Currency);
                cmd.Parameters.AddWithValue("@TRF_BANK", Bank);
                cmd.Parameters.AddWithValue("@TSP_CCODE", CCODE);
                return objComCls.SpDtTbl("SP_PBC161TSP_Confirmation", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A variant of GetAccountDet that adds entity and source. Source is Int16, so it binds as
        /// smallint.
        /// </summary>
        public DataTable GetAccountDetNew(int Ccode, string Currency, int Entity, Int16 Source)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@CURRENCY", Currency);
                cmd.Parameters.AddWithValue("@ENTITY", Entity);
                cmd.Parameters.AddWithValue("@SOURCE", Source);
                return objComCls.SpDtTbl("SPBACKOFF_GETACCOUNTDETNEW", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable BindTTApproval(int CCODE, int Type)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Type", Type);
                cmd.Parameters.AddWithValue("@Operation", 1);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SP_PBC147RM_RCCApproval", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Like BindTTApproval with a date range added, but it calls
        /// SPBACKOFF_PBC147RMRCCAPPROVALNEW. The dates are strings, so they bind as NVarChar.
        /// </summary>
        public DataTable BindTTApprovalNew(int CCODE, int Type,string FROMDATE, string TODATE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Type", Type);
                cmd.Parameters.AddWithValue("@Operation", 1);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@FRMDT", FROMDATE);
                cmd.Parameters.AddWithValue("@TODT ", TODATE);
                return objComCls.SpDtTbl("SPBACKOFF_PBC147RMRCCAPPROVALNEW", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the rows SPBACKOFF_PBC155RCH_CLEARANCECHECKING returns for one reference under a
        /// company.
        /// </summary>
        public DataTable CheckChqClr(int CCODE, Int64 REFNO)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@RM_REF", REFNO);
                return objComCls.SpDtTbl("SPBACKOFF_PBC155RCH_CLEARANCECHECKING", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
      

        /// <summary>
        /// Runs SPBACKOFF_TTAPPROVE with reference, user, branch and Type, returning the positive
        /// ExecuteQuery result, or 0, or -1 on exception.
        /// </summary>
        public int ApproveTT(int CCODE, Int64 RefNo,int UserId, int BranchCode , int Type)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection SqlConn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@REFNO", RefNo);
                cmd.Parameters.AddWithValue("@USERID", UserId);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BR", BranchCode);
                cmd.Parameters.AddWithValue("@TYPE", Type);

                int i = objComCls.ExecuteQuery("SPBACKOFF_TTAPPROVE", cmd);
                if (i > 0)
                {
                    return i;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }


        /// <summary>
        /// Reads from the same procedure SendPO writes through, with a caller-chosen Operation. The
        /// Operation value the caller passes here decides whether the procedure reads or writes.
        /// PRODUCT is Int64 here, so it binds as bigint.
        /// </summary>
        public DataTable BindSendPO(int  CCODE, int  BANK, Int64 PRODUCT, string CURRENCY,int Operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@POM_CURR", CURRENCY);
                cmd.Parameters.AddWithValue("@POM_BANK", BANK);
                cmd.Parameters.AddWithValue("@POM_PDT", PRODUCT);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                return objComCls.SpDtTbl("sp_PBC159POM_SendPOOperations", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes through sp_PBC159POM_SendPOOperations with the sending user and a status. Both
        /// this method and BindSendPO take Operation from the caller, so the caller is responsible
        /// for choosing the write branch.
        /// </summary>
        public int SendPO(int CCODE, Int64 PORefNo, int Status, int UserId, int Operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection SqlConn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@POM_REF", PORefNo);
                cmd.Parameters.AddWithValue("@POM_SENDBY", UserId);
                cmd.Parameters.AddWithValue("@POM_STAT ", Status);
                cmd.Parameters.AddWithValue("@Operation ", Operation);
                int i = objComCls.ExecuteQuery("sp_PBC159POM_SendPOOperations", cmd);
                if (i > 0)
                {
                    return i;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return -1;
            }

        }
        public DataTable SearchTTRefund(int CCODE, int Bank, string Currency, DateTime FrDate, DateTime ToDate, int BranchCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RM_BANK", Bank);
                cmd.Parameters.AddWithValue("@RM_CURR", Currency);
                cmd.Parameters.AddWithValue("@fromdate", FrDate);
                cmd.Parameters.AddWithValue("@todate", ToDate);
                cmd.Parameters.AddWithValue("@Ent", BranchCode);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("PBC147RM_Check_status", cmd);
            }
            catch (Exception )
            {
                return null;
            }
        }
        /// <summary>
        /// Creates or changes a record through SP_PBC162TRF and returns the Int64 from
        /// IdentityProRETREF, or -1 on exception.
        /// </summary>
        public Int64 RefundProcess(int CCODE, Int64 RefNo, Int64 RefundRefNo, DateTime RefDate, decimal RefundChg, decimal RefundPaybk, decimal NetAmount, int PayType, Int64 AccNo, string AccName, int Bank, int ChqNo, DateTime ChqDate, string AgRemark, string Remark, string Operation, int Status, int UserId, int BranchCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection SqlConn = objComCls.NewConnection();
                // RefNo goes to @TRF_REF and RefundRefNo to @TRF_TTREF. Bank goes to @TRF_DRBANK,
                // and AccNo, an Int64, goes to @TRF_RFCACC as bigint.
                cmd.Parameters.AddWithValue("@TRF_REF", RefNo);
                cmd.Parameters.AddWithValue("@TRF_DATE", RefDate);
                cmd.Parameters.AddWithValue("@TRF_TTREF", RefundRefNo);
                cmd.Parameters.AddWithValue("@TRF_RFCHARGS", RefundChg);
                cmd.Parameters.AddWithValue("@TRF_RFCHPB", RefundPaybk);
                cmd.Parameters.AddWithValue("@TRF_RFNET", NetAmount);
                cmd.Parameters.AddWithValue("@TRF_RFPTYP", PayType);
                cmd.Parameters.AddWithValue("@TRF_RFCACC", AccNo);
                cmd.Parameters.AddWithValue("@TRF_DRBANK", Bank);
                cmd.Parameters.AddWithValue("@TRF_CHQNO", ChqNo);
                cmd.Parameters.AddWithValue("@TRF_CHQDT", ChqDate);
                cmd.Parameters.AddWithValue("@TRF_AGRMRK", AgRemark);
                cmd.Parameters.AddWithValue("@TRF_RMRK", Remark);
                cmd.Parameters.AddWithValue("@TRF_STATUS", Status);
                cmd.Parameters.AddWithValue("@TRF_MADEBY", UserId);
                cmd.Parameters.AddWithValue("@TRF_RFACCNAME", AccName);
                cmd.Parameters.AddWithValue("@TRF_CCODE", CCODE);
                // The Operation argument goes out under the name @type, not @Operation as in most
                // other writers here.
                cmd.Parameters.AddWithValue("@type", Operation);
                cmd.Parameters.AddWithValue("@BR", BranchCode);
                Int64 p = objComCls.IdentityProRETREF("SP_PBC162TRF", cmd);
                return p;

            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// Searches records by references, names, bank, currency, DateTime range and status, all
        /// forwarded unchanged to SP_PBC162TRF_BINDGRID.
        /// </summary>
        public DataTable SearchRefund(int CCODE, int Bank, string Currency, DateTime FrDate, DateTime ToDate,Int64 TTRefNo,string RemiterName,string BeneficiaryName,Int64 REFNO,int STATUS)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@REF", REFNO);
                cmd.Parameters.AddWithValue("@TRF_TTREF", TTRefNo);
                cmd.Parameters.AddWithValue("@TRF_RFNAME", RemiterName);
                cmd.Parameters.AddWithValue("@TRF_BFNAME", BeneficiaryName);
                cmd.Parameters.AddWithValue("@TRF_BANK", Bank);
                cmd.Parameters.AddWithValue("@TRF_CURR", Currency);
                cmd.Parameters.AddWithValue("@fromdate", FrDate);
                cmd.Parameters.AddWithValue("@todate", ToDate);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@TRF_STATUS", STATUS);
                return objComCls.SpDtTbl("SP_PBC162TRF_BINDGRID", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable RetrieveRefund(int CCODE, Int64 REFNO)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@TRF_REF", REFNO);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SP_PBC162TRF_Retrive", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Updates one record identified by two references through PBC162TRF_Approve. It sends
        /// approver, status and an Operation string, and maps the result like the other
        /// ExecuteQuery wrappers.
        /// </summary>
        public int ApproveRefund(int CCODE, Int64 RefNo, Int64 TTRefNo, int UserId, int Status, string Operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection SqlConn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@TRF_TTREF", TTRefNo);
                cmd.Parameters.AddWithValue("@TRF_REF", RefNo);
                cmd.Parameters.AddWithValue("@TRF_APPBY",UserId);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@TRF_STATUS", Status);
                cmd.Parameters.AddWithValue("@TRF_CCODE", CCODE);

                int i = objComCls.ExecuteQuery("PBC162TRF_Approve", cmd);
                if (i > 0)
                {
                    return i;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }

        public DataTable RetrieveSPLetter(int CCODE, int BANK, int CATEGORY)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@TSP_BANK", BANK);
                cmd.Parameters.AddWithValue("@TSP_PCOUNT", CATEGORY);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SP_Spayment_Letter_Bnd", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Sends a count for one reference to SP_UPDATE_SPLETTERCOUNT. A positive result returns as
        /// is, otherwise 0, and -1 on exception.
        /// </summary>
        public int SpLetterProcess(int CCODE, Int64 RefNo, int PCount)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection SqlConn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@TSP_REF", RefNo);
                cmd.Parameters.AddWithValue("@TSP_PCOUNT", PCount);
                cmd.Parameters.AddWithValue("@TSP_CCODE", CCODE);

                int i = objComCls.ExecuteQuery("SP_UPDATE_SPLETTERCOUNT", cmd);
                if (i > 0)
                {
                    return i;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return -1;
            }

        }


        public DataTable PrintSPLetter(int CCODE, string TRANSREFNO, int HeaderMsg, int FooterMsg)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MSG_CODE", HeaderMsg);
                cmd.Parameters.AddWithValue("@MSG_CODE1", FooterMsg);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                // Calling ToString on a null TRANSREFNO throws a NullReferenceException, which the
                // catch turns into a null result. A non-null string passes through unchanged.
                cmd.Parameters.AddWithValue("@RM_REF", TRANSREFNO.ToString());
                return objComCls.SpDtTbl("SP_Payment_Letter_ForCrystalRptNew", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Lists rows in a DateTime range under a company through sp_PBC167_FetchHOApprove.
        /// </summary>
        public DataTable RetrieveForApprove(int CCODE, DateTime FrDate, DateTime ToDate)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IBT_FROMDATE", FrDate);
                cmd.Parameters.AddWithValue("@IBT_TODATE", ToDate);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("sp_PBC167_FetchHOApprove", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends a batch of rows as XML with one status and approver to sp_PBC167_HOApproveIBT. The
        /// one status and approver apply to the whole batch, and the method returns the positive
        /// ExecuteQuery result, or 0, or -1.
        /// </summary>
        public int IBTApproveHO(int CCODE, int Status, int UserId, System.Data.DataTable DtItems, string Operation)
        {
            try
            {
                string XMLstring = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand cmd = new SqlCommand();
                SqlConnection SqlConn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@IBT_STATUS", Status);
                cmd.Parameters.AddWithValue("@IBT_APPBY", UserId);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                // This parameter is lowercase @operation, while other methods use @Operation. SQL
                // Server matches parameter names without regard to case under the usual
                // case-insensitive collations.
                cmd.Parameters.AddWithValue("@operation", Operation);
                cmd.Parameters.AddWithValue("@xmlString", XMLstring);
                int i = objComCls.ExecuteQuery("sp_PBC167_HOApproveIBT", cmd);
                if (i > 0)
                {
                    return i;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Reads a DataSet for a pair of references and a branch code through
        /// sp_PBC169_FetchIBTSettmentDetail.
        /// </summary>
        public DataSet FetchIBTSettmentDetail(int CCODE, Int64 IBTTRefNo, Int64 IBSTRefNo, int BranchCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IBST_REF", IBSTRefNo);
                cmd.Parameters.AddWithValue("@IBST_IBTTREF", IBTTRefNo);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BranchCode", BranchCode);
                return objComCls.SpDsTbl("sp_PBC169_FetchIBTSettmentDetail", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public Int64 IBSettelment(Int64 REF, DateTime DATE, Int64 IBTTREF, decimal AMOUNT, decimal CHGDEST, string ISSUETO, string REMARK1, string REMARK2, string BFLAG, int AGCARD, string AGNAME, string AGADD, string AGPHONE, string AGNAT, int AGIDTYP, string AGIDREF, DateTime AGIDIDT, DateTime AGIDEDT, string AGIDPLISS, string RWR, string PTYP, int BANK, int CHQ, DateTime CHDT, Int64 CACC, string RMRK, int STATUS, int MADEBY, int CCODE, int BranchCode, string operation, decimal NETAMOUNT)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection SqlConn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@IBST_REF", REF);
                // Every DateTime argument here, the record date, ID issue and expiry dates and
                // cheque date, binds as SQL datetime. A default(DateTime) value lies outside SQL
                // datetime's range, so SQL Server rejects it and the method returns -1.
                cmd.Parameters.AddWithValue("@IBST_DATE", DATE);
                cmd.Parameters.AddWithValue("@IBST_IBTTREF", IBTTREF);
                cmd.Parameters.AddWithValue("@IBST_AMT", AMOUNT);
                cmd.Parameters.AddWithValue("@IBST_BFLAG", BFLAG);
                cmd.Parameters.AddWithValue("@IBST_CHGDEST", CHGDEST);
                cmd.Parameters.AddWithValue("@IBST_CHQISSUETO", ISSUETO);
                cmd.Parameters.AddWithValue("@IBST_REMARK1", REMARK1);
                cmd.Parameters.AddWithValue("@IBST_REMARK2", REMARK2);
                cmd.Parameters.AddWithValue("@IBST_AGCARD", AGCARD);
                cmd.Parameters.AddWithValue("@IBST_AGNAME", AGNAME);
                cmd.Parameters.AddWithValue("@IBST_AGADD", AGADD);
                cmd.Parameters.AddWithValue("@IBST_AGPHONE", AGPHONE);
                cmd.Parameters.AddWithValue("@IBST_AGNAT", AGNAT);
                cmd.Parameters.AddWithValue("@IBST_AGIDTYP", AGIDTYP);
                cmd.Parameters.AddWithValue("@IBST_AGIDREF", AGIDREF);
                cmd.Parameters.AddWithValue("@IBST_AGIDIDT", AGIDIDT);
                cmd.Parameters.AddWithValue("@IBST_AGIDEDT", AGIDEDT);
                cmd.Parameters.AddWithValue("@IBST_AGIDPLISS", AGIDPLISS);
                cmd.Parameters.AddWithValue("@IBST_RWR", RWR);
                cmd.Parameters.AddWithValue("@IBST_PTYP", PTYP);
                cmd.Parameters.AddWithValue("@IBST_BANK", BANK);
                cmd.Parameters.AddWithValue("@IBST_CHQ", CHQ);
                cmd.Parameters.AddWithValue("@IBST_CHDT", CHDT);
                cmd.Parameters.AddWithValue("@IBST_CACC", CACC);
                cmd.Parameters.AddWithValue("@IBST_RMRK", RMRK);
                cmd.Parameters.AddWithValue("@IBST_STATUS", STATUS);
                cmd.Parameters.AddWithValue("@IBST_MADEBY", MADEBY);
                // NETAMOUNT is the last method parameter, but its binding sits among the others.
                // Argument position at the call site matters; binding order does not.
                cmd.Parameters.AddWithValue("@IBST_NETAMT", NETAMOUNT);
                cmd.Parameters.AddWithValue("@IBST_CCODE", CCODE);
                cmd.Parameters.AddWithValue("@Operation", operation);
                cmd.Parameters.AddWithValue("@BR", BranchCode);
                Int64 p = objComCls.IdentityProRETREF("sp_PBC169_InsertIBST", cmd);
                return p;

            }
            catch (Exception )
            {
                return -1;
            }
        }
        public DataSet SearchIBSettelmentDet(int CCODE, Int64 IBRefNo, Int64 TTRefNo, string BenName, string RemName, DateTime FrDate, DateTime ToDate,int BrCde)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IBST_REF", IBRefNo);
                cmd.Parameters.AddWithValue("@IBT_REF ", TTRefNo);
                cmd.Parameters.AddWithValue("@IBT_BFNAME", BenName);
                cmd.Parameters.AddWithValue("@IBT_RFNAME", RemName);
                cmd.Parameters.AddWithValue("@IBST_DATE", FrDate);
                cmd.Parameters.AddWithValue("@IBST_DATE1", ToDate);
                cmd.Parameters.AddWithValue("@IBST_CCODE", CCODE);
                 cmd.Parameters.AddWithValue("@IBST_BrCde", BrCde);
                return objComCls.SpDsTbl("sp_PBC167_FetchIBTransferDetailNew", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads a DataSet for one reference under a company through sp_PBC167_FetchIBTDetail.
        /// </summary>
        public DataSet RetrieveIBDetails(int CCODE, Int64 IBRefNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IBT_REF", IBRefNo);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDsTbl("sp_PBC167_FetchIBTDetail", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Creates or changes a record with remitter, agent and beneficiary fields, amounts and
        /// charges in one call to sp_PBC167_InsertIBT. It returns the Int64 from IdentityProRETREF,
        /// or -1 on exception.
        /// </summary>
        public Int64 IBTTProcess(Int64 REF, DateTime IBTDATE, Int64 IBTOLDREF, int IBTCARDNO, string RFNAME, string RMNAME, string RLNAME, string RADD1, string RADD2, string RADD3, string RPHONE, string RFAX, string RMOBILE, string REMAIL, string RNATION, int RIDTYPE, string RIDREF, DateTime RIDISSDATE, DateTime RIDEXPDATE, string RIDISSPLACE, string RPOTRF, string RSOI, string RREMARKS, int ACARDNO, string AGNAME, string AGADD, string AGPHONE, string AGNAT, int AGIDTYP, string AGIDREF, DateTime AGIDIDT, DateTime AIDEXPDATE, string AGIDPLISS, string RWR, int BCARDSL, string BFNAME, string BMNAME, string BLNAME, string ALTBEN, string BADD1, string BADD2, string BADD3, string BPHONE, string BFAX, string BMOB, string BEMAIL, string BNAT, int BIDTYP, string BIDREF, string DEST, string CURR, int DEN, decimal AMT, decimal CHRG1, decimal CHRG2, decimal NET, string PTYP, Int64 DACC, string PRMRK, string RMRK, int STATUS, int MADEBY,string BENSNAME, int CCODE, int BranchCode, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection SqlConn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@IBT_REF", REF);
                cmd.Parameters.AddWithValue("@IBT_DATE", IBTDATE);
                // The IBTOLDREF argument binds to @IBT_RREF.
                cmd.Parameters.AddWithValue("@IBT_RREF", IBTOLDREF);
                cmd.Parameters.AddWithValue("@IBT_CARDNO", IBTCARDNO);
                cmd.Parameters.AddWithValue("@IBT_RFNAME", RFNAME);
                cmd.Parameters.AddWithValue("@IBT_RMNAME", RMNAME);
                cmd.Parameters.AddWithValue("@IBT_RLNAME", RLNAME);
                cmd.Parameters.AddWithValue("@IBT_RADD1", RADD1);
                cmd.Parameters.AddWithValue("@IBT_RADD2", RADD2);
                cmd.Parameters.AddWithValue("@IBT_RADD3", RADD3);
                cmd.Parameters.AddWithValue("@IBT_RPHONE", RPHONE);
                cmd.Parameters.AddWithValue("@IBT_RFAX", RFAX);
                cmd.Parameters.AddWithValue("@IBT_RMOBILE", RMOBILE);
                cmd.Parameters.AddWithValue("@IBT_REMAIL", REMAIL);
                cmd.Parameters.AddWithValue("@IBT_RNAT", RNATION);
                cmd.Parameters.AddWithValue("@IBT_RIDTYPE", RIDTYPE);
                cmd.Parameters.AddWithValue("@IBT_RIDREF", RIDREF);
                // Each of the DateTime fields binds as SQL datetime. A default(DateTime) is
                // outside SQL datetime's range, and the resulting error returns -1.
                cmd.Parameters.AddWithValue("@IBT_RIDIDT", RIDISSDATE);
                cmd.Parameters.AddWithValue("@IBT_RIDEDT", RIDEXPDATE);
                cmd.Parameters.AddWithValue("@IBT_RIDPLISS", RIDISSPLACE);
                cmd.Parameters.AddWithValue("@IBT_RPOT", RPOTRF);
                cmd.Parameters.AddWithValue("@IBT_RSOI", RSOI);
                cmd.Parameters.AddWithValue("@IBT_RREMARK", RREMARKS);
                cmd.Parameters.AddWithValue("@IBT_AGCARD", ACARDNO);
                cmd.Parameters.AddWithValue("@IBT_AGNAME", AGNAME);
                cmd.Parameters.AddWithValue("@IBT_AGADD", AGADD);
                cmd.Parameters.AddWithValue("@IBT_AGPHONE", AGPHONE);
                cmd.Parameters.AddWithValue("@IBT_AGNAT", AGNAT);
                cmd.Parameters.AddWithValue("@IBT_AGIDTYPE", AGIDTYP);
                cmd.Parameters.AddWithValue("@IBT_AGIDREF", AGIDREF);
                cmd.Parameters.AddWithValue("@IBT_AGIDIDT", AGIDIDT);
                cmd.Parameters.AddWithValue("@IBT_AGIDEDT", AIDEXPDATE);
                cmd.Parameters.AddWithValue("@IBT_AGIDPLISS", AGIDPLISS);
                cmd.Parameters.AddWithValue("@IBT_RWR", RWR);
                cmd.Parameters.AddWithValue("@IBT_BCARDSL", BCARDSL);
                cmd.Parameters.AddWithValue("@IBT_BFNAME", BFNAME);
                cmd.Parameters.AddWithValue("@IBT_BMNAME", BMNAME);
                cmd.Parameters.AddWithValue("@IBT_BLNAME", BLNAME);
                cmd.Parameters.AddWithValue("@IBT_BALTBEN", ALTBEN);
                cmd.Parameters.AddWithValue("@IBT_BADD1", BADD1);
                cmd.Parameters.AddWithValue("@IBT_BADD2", BADD2);
                cmd.Parameters.AddWithValue("@IBT_BADD3", BADD3);
                cmd.Parameters.AddWithValue("@IBT_BPHONE", BPHONE);
                cmd.Parameters.AddWithValue("@IBT_BFAX", BFAX);
                cmd.Parameters.AddWithValue("@IBT_BMOBILE", BMOB);
                cmd.Parameters.AddWithValue("@IBT_BEMAIL", BEMAIL);
                cmd.Parameters.AddWithValue("@IBT_BNAT", BNAT);
                cmd.Parameters.AddWithValue("@IBT_BIDTYE", BIDTYP);
                cmd.Parameters.AddWithValue("@IBT_BIDREF", BIDREF);
                cmd.Parameters.AddWithValue("@IBT_DEST", DEST);
                cmd.Parameters.AddWithValue("@IBT_CURR", CURR);
                cmd.Parameters.AddWithValue("@IBT_DEN", DEN);
                // AMT, CHRG1, CHRG2 and NET are sent as given. This method does not compute NET
                // from the other amounts, so any arithmetic between them is the caller's or the
                // procedure's.
                cmd.Parameters.AddWithValue("@IBT_AMT", AMT);
                cmd.Parameters.AddWithValue("@IBT_CHRG1", CHRG1);
                cmd.Parameters.AddWithValue("@IBT_CHRG2", CHRG2);
                cmd.Parameters.AddWithValue("@IBT_NET", NET);
                cmd.Parameters.AddWithValue("@IBT_PTYPE", PTYP);
                cmd.Parameters.AddWithValue("@IBT_DACC", DACC);
                cmd.Parameters.AddWithValue("@IBT_PRMARK", PRMRK);
                cmd.Parameters.AddWithValue("@IBT_RMRK", RMRK);
                cmd.Parameters.AddWithValue("@IBT_STATUS", STATUS);
                cmd.Parameters.AddWithValue("@IBT_MADEBY", MADEBY);
                cmd.Parameters.AddWithValue("@Operation", OPERATION);
                cmd.Parameters.AddWithValue("@BR", BranchCode);
                cmd.Parameters.AddWithValue("@IBT_CCODE", CCODE);
                // BENSNAME sits near the end of the method's parameter list, just before CCODE.
                cmd.Parameters.AddWithValue("@IBT_BENSNAME", BENSNAME);
                Int64 p = objComCls.IdentityProRETREF("sp_PBC167_InsertIBT", cmd);
                return p;

            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// Reads remitter and beneficiary data with an extra FLAG through SP_GETIBREMBENDETAILS,
        /// returning a DataSet or null.
        /// </summary>
        public DataSet GetIBRemBeneDet(int Ccode, int RemId, int BeneId, int FLAG)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@REMID", RemId);
                cmd.Parameters.AddWithValue("@BENID", BeneId);
                cmd.Parameters.AddWithValue("@FLAG", FLAG);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDsTbl("SP_GETIBREMBENDETAILS", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Searches by reference, card number, names and DateTime range through
        /// sp_PBC167_FetchIBTransferDetail.
        /// </summary>
        public DataSet SearchIBDetails(int CCODE, Int64 IBRefNo, Int64 CardNo, string BeneName, string RemName, DateTime FrDate, DateTime ToDate)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IBT_REF", IBRefNo);
                cmd.Parameters.AddWithValue("@IBT_CARDNO ", CardNo);
                cmd.Parameters.AddWithValue("@IBT_BFNAME", BeneName);
                cmd.Parameters.AddWithValue("@IBT_RFNAME", RemName);
                cmd.Parameters.AddWithValue("@IBT_DATE", FrDate);
                cmd.Parameters.AddWithValue("@IBT_DATE1", ToDate);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDsTbl("sp_PBC167_FetchIBTransferDetail", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes exactly the same arguments as SearchIBDetails but calls
        /// sp_PBC167_FetchIBTDetailOldRef. The two methods differ only in which procedure answers.
        /// </summary>
        public DataSet SearchOldIBDetails(int CCODE, Int64 IBRefNo, Int64 CardNo, string BeneName, string RemName, DateTime FrDate, DateTime ToDate)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IBT_REF", IBRefNo);
                cmd.Parameters.AddWithValue("@IBT_CARDNO ", CardNo);
                cmd.Parameters.AddWithValue("@IBT_BFNAME", BeneName);
                cmd.Parameters.AddWithValue("@IBT_RFNAME", RemName);
                cmd.Parameters.AddWithValue("@IBT_DATE", FrDate);
                cmd.Parameters.AddWithValue("@IBT_DATE1", ToDate);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDsTbl("sp_PBC167_FetchIBTDetailOldRef", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable RetrieveIBQuery(int CCODE, string Remitter, string Beneficiary, string AgenRef,Int64 RefNo, string Agent, string Currency, DateTime FrDate, DateTime ToDate)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Remitter",Remitter);
                cmd.Parameters.AddWithValue("@Beneficiary", Beneficiary);
                cmd.Parameters.AddWithValue("@AgenRef", AgenRef);
                cmd.Parameters.AddWithValue("@RefNo", RefNo);
                cmd.Parameters.AddWithValue("@Agent", Agent);
                cmd.Parameters.AddWithValue("@Currency", Currency);
                cmd.Parameters.AddWithValue("@from", FrDate);
                cmd.Parameters.AddWithValue("@to", ToDate);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("IBTQuery", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable IBQueryDetails(int CCODE, Int64 RefNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IBST_IBTTREF", RefNo);              
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("IBTQueryDetails", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same inputs as GetRemBeneDet under the same parameter names, but it calls
        /// SP_GETCUSTTTDELAREMBENE.
        /// </summary>
        public DataSet GetCustTTDealRembeneDet(int Ccode, int RemId, int BeneId)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RM_REMID", RemId);
                cmd.Parameters.AddWithValue("@RM_BENID", BeneId);
                cmd.Parameters.AddWithValue("@RM_CCODE", Ccode);
                return objComCls.SpDsTbl("SP_GETCUSTTTDELAREMBENE", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Creates or changes a record through PBC147CUSTTDEAL_INSERT and returns the Int64 from
        /// IdentityProRETREF, or -1 on exception. The amount and rate values go in as given.
        /// </summary>
        public Int64 CUSTTTDEALProcess(Int64 CCODE , Int64 REFNO, Int64 CUSTID, Int64 BENEID, string CURR, DateTime VALUEDATE , decimal FCAMT , decimal RATE, decimal LCAMT, int CUTOFTIME, int DEALMRGN, decimal DEALMARGNAMT, string REMARK, int STATUS, int MADEBY, string Operation, int BRANCHCODE,DateTime Date,int TXNTYPE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection SqlConn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CTD_CCODE", CCODE);
                cmd.Parameters.AddWithValue("@CTD_REFNO", REFNO);
                cmd.Parameters.AddWithValue("@CTD_CUSTID", CUSTID);
                cmd.Parameters.AddWithValue("@CTD_BENEID", BENEID);
                cmd.Parameters.AddWithValue("@CTD_CURR", CURR);
                cmd.Parameters.AddWithValue("@CTD_FCAMT", FCAMT);
                cmd.Parameters.AddWithValue("@CTD_RATE", RATE);
                cmd.Parameters.AddWithValue("@CTD_LCAMT", LCAMT);
                cmd.Parameters.AddWithValue("@CTD_VALUEDATE", VALUEDATE);
                cmd.Parameters.AddWithValue("@CTD_CUTFTIME", CUTOFTIME);
                cmd.Parameters.AddWithValue("@CTD_DEALMARGIN", DEALMRGN);
                cmd.Parameters.AddWithValue("@CTD_DEALMARGAMT", DEALMARGNAMT);
                cmd.Parameters.AddWithValue("@CTD_REMARK", REMARK);
                cmd.Parameters.AddWithValue("@CTD_STATUS", STATUS);
                cmd.Parameters.AddWithValue("@CTD_MADEBY", MADEBY);
                cmd.Parameters.AddWithValue("@BR", BRANCHCODE);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                // Date and TXNTYPE are the last two parameters. They go out as @Date and
                // @Txn_Type, names that differ from the @CTD_ prefix used above.
                cmd.Parameters.AddWithValue("@Date", Date);
                cmd.Parameters.AddWithValue("@Txn_Type", TXNTYPE);

                Int64 p = objComCls.IdentityProRETREF("PBC147CUSTTDEAL_INSERT", cmd);
                return p;

            }
            catch (Exception)
            {
                return -1;
            }
        }
        public DataTable BindCUSTTTDEAL(int Ccode, Int64 TransRef)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CTD_REF", TransRef);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_BINDCUSTTTDEALDETAILS", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Searches by reference and customer name through SP_SEARCHCUSTTTDEAL. Any matching rule
        /// on the name lives in the procedure.
        /// </summary>
        public DataTable SearchCUSTTTDEAL(int Ccode, Int64 RefNo, string custName)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CTD_REF", RefNo);
                cmd.Parameters.AddWithValue("@CUSTNAME", custName);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_SEARCHCUSTTTDEAL", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the rows SPBACKOFF_GETPRODUCTBANK returns for a company.
        /// </summary>
        public DataTable GETPRODUCTBANK(int Ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPBACKOFF_GETPRODUCTBANK", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The one call in this class that sends no company code. It passes only the transaction
        /// reference to PBC160GETTRANSDETAILS.
        /// </summary>
        public DataTable GETTRANSDETAILS(Int64 TXNREFNO)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();           
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@TXNREFNO", TXNREFNO);
                return objComCls.SpDtTbl("PBC160GETTRANSDETAILS", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Reads the rows SPBACKOFF_PBC147RMGETOVERSOLD returns for a company.
        /// </summary>
        public DataTable BinOversoldOT(int Ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPBACKOFF_PBC147RMGETOVERSOLD", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public Int64 Insert_OVERSOLD(Int32 Ccode, Int32 RefNo, String srName, String year, String Entity, Int32 startNo,Int32 UserID, DataTable DtItems)
        {
            SqlConnection SqlConn = null;
            try
            {
                string XMLstring = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand cmd = new SqlCommand();
                SqlConn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@Ref", RefNo);
                cmd.Parameters.AddWithValue("@Nme", srName);
                // Year and Entity are strings here, so they bind as NVarChar and not as numbers.
                // RefNo and startNo are Int32 and bind as int.
                cmd.Parameters.AddWithValue("@Yr", year);
                cmd.Parameters.AddWithValue("@En", Entity);
                cmd.Parameters.AddWithValue("@No", startNo);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@UserID", UserID);
                cmd.Parameters.AddWithValue("@xmlString", XMLstring);
                // Output parameter typed BigInt. Its Value holds the procedure's assignment only
                // after ExecuteNonQuery has returned.
                SqlParameter Rpno = new SqlParameter("@Newno", System.Data.SqlDbType.BigInt);
                Rpno.Direction = System.Data.ParameterDirection.Output;
                cmd.Parameters.Add(Rpno);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.CommandText = "SPBACKOFF_PBC147OSPBATCHINSERT";
                cmd.Connection = SqlConn;
                cmd.ExecuteNonQuery();
                // If @Newno is left unset, Value is DBNull and the conversion throws, so the
                // method returns -1 rather than a number.
                Int64 y1 = Convert.ToInt64(cmd.Parameters["@Newno"].Value.ToString());

                return y1;
            }
            catch (Exception )
            {
                return -1;
            }
            finally
            {
                // Releases the connection whether the insert, the conversion or NewConnection
                // failed or succeeded.
                if (SqlConn != null) SqlConn.Dispose();
            }
        }

        /// <summary>
        /// Returns rows for one reference and a status through SPBACKOFF_PBC147RMGETOVERSOLDPRINT.
        /// </summary>
        public DataTable GETOVERSOLDPrint(int CCODE, Int64 REFNO, int status)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@REFNO", REFNO);
                cmd.Parameters.AddWithValue("@Status", status);
                return objComCls.SpDtTbl("SPBACKOFF_PBC147RMGETOVERSOLDPRINT", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Lists rows for a status under a company through SPBACKOFF_PBC147OSPBATCHGETOVERSOLDREF.
        /// </summary>
        public DataTable GETOVERSOLDRef(int CCODE,int Status)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@STATUS", Status);
                return objComCls.SpDtTbl("SPBACKOFF_PBC147OSPBATCHGETOVERSOLDREF", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Sends a status for one reference to PBC147RM_GETOVERSOLDPRINTPROCESS. It returns
        /// nothing, so it signals failure only by exception.
        /// </summary>
        public void  UPDATE_OVERSOLD(int Ccode,int Status, Int64 RefNo)
        {
            SqlConnection SqlConn = null;
            try
            {
                SqlCommand cmd1 = new SqlCommand();
                SqlConn = objComCls.NewConnection();
                cmd1.Parameters.AddWithValue("@CCODE", Ccode);
                cmd1.Parameters.AddWithValue("@STATUS", Status);
                cmd1.Parameters.AddWithValue("@REFNO", RefNo);
                cmd1.CommandType = CommandType.StoredProcedure;
                cmd1.CommandText = "PBC147RM_GETOVERSOLDPRINTPROCESS";
                cmd1.Connection = SqlConn;
                // The affected-row count is not read. Completing without an exception is the only
                // success signal.
                cmd1.ExecuteNonQuery();
            }
            catch (Exception)
            {
                // Unlike every other method here, the exception is rethrown, and the bare throw
                // keeps the original stack trace. The finally block still disposes the connection
                // before the exception leaves.
                throw;
            }
            finally
            {
                if (SqlConn != null) SqlConn.Dispose();
            }
        }

        /// <summary>
        /// Loads the rows SPBACKOFF_PBC147RMGETOVERSOLDDATA returns for one reference under a
        /// company.
        /// </summary>
        public DataTable GETOVERSOLDRefData(int CCODE, Int64 RefNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@REFNO", RefNo);
                return objComCls.SpDtTbl("SPBACKOFF_PBC147RMGETOVERSOLDDATA", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable GETTXNSUMMARY(int CCODE, DateTime RmDate, DateTime RmToDate)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@RmDate", RmDate);
                cmd.Parameters.AddWithValue("@RmToDate", RmToDate);
                return objComCls.SpDtTbl("SPBACKOFF_PBC147RMGETTXNSUMMARY", cmd);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
