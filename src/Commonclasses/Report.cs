/*
 * Builds the parameter list for each back-office report, regulatory report and voucher print, then
 * runs it as a named stored procedure through one shared commonclass instance. Every method
 * creates a new SqlCommand, adds named parameters with AddWithValue, and passes the command and a
 * procedure name to SpDtTbl (or to SpDsTbl for the customer print), returning whatever table that
 * call produces. String dates are parsed with Convert.ToDateTime and numeric strings with
 * Convert.ToInt16 or Convert.ToInt64 inside each try block, so a bad input string ends in the
 * catch. Except for FillCOMMISIONBANKDETAILS, which rethrows, each catch discards the exception
 * and returns null. The methods share no state besides objComCls and can be called in any order.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TALTAREL.Commonclasses

{
    /// <summary>
    /// Has no constructor logic, so an instance is ready to use as soon as the field initializer
    /// has run.
    /// </summary>
    public class Report
    {
        /// <summary>
        /// Created once per Report instance and used by every method. The commands built below get
        /// no connection or CommandText here, so supplying those and executing the procedure is
        /// left to SpDtTbl and SpDsTbl.
        /// </summary>
        private commonclass objComCls = new commonclass();
        /// <summary>
        /// Takes both dates as DateTime, so nothing is parsed here and a malformed date cannot fail
        /// inside this method. acc is Int64, so AddWithValue sends it as BigInt, while the int
        /// arguments go as Int and cur and grp go as NVarChar.
        /// </summary>
        public DataTable FetchStatementOfAccount(int CCODE, int en, Int64 acc, string cur, int StmtTyp, int GLTYPE, int GL_GLKEY, string grp, DateTime dt1, DateTime dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                // With CommandType.StoredProcedure the parameters are bound by name, not by
                // position. The order of these Add calls does not matter, but each name must match
                // the procedure's parameter name exactly.
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@acc", acc);
                cmd.Parameters.AddWithValue("@cur", cur);
                cmd.Parameters.AddWithValue("@StmtTyp", StmtTyp);
                cmd.Parameters.AddWithValue("@GLTYPE", GLTYPE);
                cmd.Parameters.AddWithValue("@GL_GLKEY", GL_GLKEY);
                cmd.Parameters.AddWithValue("@grp", grp);
                cmd.Parameters.AddWithValue("@dt1", dt1);
                cmd.Parameters.AddWithValue("@dt2", dt2);
                // The ten values reach SPBACKOFF_SOA unchanged, and this method does not filter or
                // reshape the returned table.
                return objComCls.SpDtTbl("SPBACKOFF_SOA", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Like the statement of account, this method takes its single as-of date as a DateTime, so
        /// no parsing takes place before SPBACKOFF_BTSPD1 is called.
        /// </summary>
        public DataTable FetchTrialBalance(int CCODE, int en, DateTime dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@dt1", dt1);
                return objComCls.SpDtTbl("SPBACKOFF_BTSPD1", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        ///  BALANCE SHEET 
        /// </summary>
        public DataTable FetchBalanceSheet(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                // Convert.ToDateTime parses with the current thread culture, so the same string
                // can give different dates on servers with different regional settings. A null
                // string becomes DateTime.MinValue, and unparsable text throws FormatException,
                // which the catch turns into null.
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                return objComCls.SpDtTbl("SBSP1", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        ///  PROFIT &amp; LOSS PERIOD WISE
        /// </summary>
        public DataTable FetchPerProfitAndLoss(int CCODE, int en, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.Clear();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                // The parameter names here are the upper-case @DT1 and @DT2, unlike the lower-case
                // @dt1 and @dt2 used by most other methods, because each name must match this
                // procedure's own declaration.
                cmd.Parameters.AddWithValue("@DT1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@DT2", Convert.ToDateTime(dt2));
                return objComCls.SpDtTbl("LPPERSP1", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        ///  PROFIT &amp; LOSS 
        /// </summary>
        public DataTable FetchProfitAndLoss(int CCODE, int en, string dt1, string chk)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@cot", chk);
                return objComCls.SpDtTbl("LPBKASP", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        ///  YEAR TO  DATE
        /// </summary>
        public DataTable FetchYrToDtProfAndLoss(int CCODE, int en, string dt1, string chk)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@DT5", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@cot", chk);
                return objComCls.SpDtTbl("LPYTDTSP1", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Sends a from and to date, each parsed from text, to EXGNPER. An unparsable string in
        /// either argument returns null before the database is reached.
        /// </summary>
        public DataTable FetchPerExchGainAnal(int CCODE, int en, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@dt2", Convert.ToDateTime(dt2));
                return objComCls.SpDtTbl("EXGNPER", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// The entity, bank, currency and date range all go under DRS_-prefixed names. bnk is an
        /// int and cur stays a string, so they go as Int and NVarChar.
        /// </summary>
        public DataTable FetchDrawSummary(int CCODE, int en, int bnk, string cur, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@DRS_EN", en);
                cmd.Parameters.AddWithValue("@DRS_BANK", bnk);
                cmd.Parameters.AddWithValue("@DRS_CURR", cur);
                cmd.Parameters.AddWithValue("@DRS_DATE", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@DRS_DATE1", Convert.ToDateTime(dt2));
                // Apart from the procedure name, this call is identical to FetchDrawSummaryDet.
                // Both build the same six parameters from the same arguments.
                return objComCls.SpDtTbl("sp_PBC199_FetchDrawingSupportRpt", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// The detail counterpart of FetchDrawSummary. It uses the same parameters and differs only
        /// in calling sp_PBC199_FetchDrawingSumDateRpt.
        /// </summary>
        public DataTable FetchDrawSummaryDet(int CCODE, int en, int bnk, string cur, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@DRS_EN", en);
                cmd.Parameters.AddWithValue("@DRS_BANK", bnk);
                cmd.Parameters.AddWithValue("@DRS_CURR", cur);
                cmd.Parameters.AddWithValue("@DRS_DATE", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@DRS_DATE1", Convert.ToDateTime(dt2));
                return objComCls.SpDtTbl("sp_PBC199_FetchDrawingSumDateRpt", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Builds the same four parameters as FetchPerExchGainAnal and calls the same procedure,
        /// EXGNPER. For the same arguments the two methods make identical database calls.
        /// </summary>
        public DataTable FetchSummRptWithVal(int CCODE, int en, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@dt2", Convert.ToDateTime(dt2));
                return objComCls.SpDtTbl("EXGNPER", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// grp arrives as text but is sent as a 16-bit integer, while cur and typ go through as
        /// strings.
        /// </summary>
        public DataTable FetchStockPosAnalysis(int CCODE, int en, string cur, string grp, string dt1, string typ)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@cr", cur);
                // Convert.ToInt16 gives, for example, "7" → 7 sent as SmallInt. A null string
                // gives 0. "" or "abc" throws FormatException, and "40000" throws
                // OverflowException because it exceeds 32767. Either exception makes the method
                // return null.
                cmd.Parameters.AddWithValue("@gr", Convert.ToInt16(grp));
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@typ", typ);
                return objComCls.SpDtTbl("R5STKPOS", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable FetchCustExposure(int CCODE, int en, Int64 cust, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@cr", cust);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                return objComCls.SpDtTbl("R6CUSEXP", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable FetchCurrExposure(int CCODE, int en, Int64 cur, string dt1, string cmpname, string brname, string printby)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@cr", cur);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                return objComCls.SpDtTbl("R6CUSEXP", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #region REPORT - ACCOUNTS
        /// <summary>
        /// Passes the company code, entity and one parsed date to YEARENDJV and returns its table,
        /// or null on any failure.
        /// </summary>
        public DataTable FetchYearEndJV(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                return objComCls.SpDtTbl("YEARENDJV", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Calls CBGL1 with the company code, entity and a single as-of date parsed from text.
        /// </summary>
        public DataTable FetchGenLedger(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                return objComCls.SpDtTbl("CBGL1", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchDailyJournel(int CCODE, int en, DateTime dt1, DateTime dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ent", en);
                cmd.Parameters.AddWithValue("@from", dt1);
                cmd.Parameters.AddWithValue("@to", dt2);
                return objComCls.SpDtTbl("Daily_JournalNormal", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Takes the same inputs and parameter names as FetchDailyJournel, but calls
        /// SPBACKOFF_DAILYJOURNAL instead of Daily_JournalNormal.
        /// </summary>
        public DataTable FetchDailyJournelExp(int CCODE, int en, DateTime dt1, DateTime dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ent", en);
                cmd.Parameters.AddWithValue("@from", dt1);
                cmd.Parameters.AddWithValue("@to", dt2);
                return objComCls.SpDtTbl("SPBACKOFF_DAILYJOURNAL", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchCurrRevalTT(int CCODE, int ent, short grp, Int64 refid)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ent", ent);
                cmd.Parameters.AddWithValue("@grp", grp);
                cmd.Parameters.AddWithValue("@ref", refid);
                return objComCls.SpDtTbl("currency_revaluationreport_TT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Uses the same four parameters as the TT and TT detail revaluation methods. Only the
        /// procedure name, currency_revaluationreport, differs.
        /// </summary>
        public DataTable FetchCurrReval(int CCODE, int ent, short grp, Int64 refid)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ent", ent);
                cmd.Parameters.AddWithValue("@grp", grp);
                cmd.Parameters.AddWithValue("@ref", refid);
                return objComCls.SpDtTbl("currency_revaluationreport", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// frmDate and toDate are not parsed here. They go to sp_RemitCustListRpt as NVarChar text,
        /// so any date conversion and its format rules are handled in the database, not in this
        /// method.
        /// </summary>
        public DataTable RemitCustListRpt(int CCODE, string frmDate, string toDate, int Type, string RemCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@FRMDATE", frmDate);
                cmd.Parameters.AddWithValue("@TODATE", toDate);
                cmd.Parameters.AddWithValue("@Type", Type);
                // RemCode is passed as a string under the name @Remcode, and Type as an int.
                cmd.Parameters.AddWithValue("@Remcode", RemCode);
                return objComCls.SpDtTbl("sp_RemitCustListRpt", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// The detail view for a TT revaluation. It has the same parameter set as FetchCurrRevalTT
        /// and calls currency_revaluationreport_TT_Detail.
        /// </summary>
        public DataTable FetchCurrRevalTTDet(int CCODE, int ent, short grp, Int64 refid)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ent", ent);
                cmd.Parameters.AddWithValue("@grp", grp);
                cmd.Parameters.AddWithValue("@ref", refid);
                return objComCls.SpDtTbl("currency_revaluationreport_TT_Detail", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region REPORT - FOREIGN EXCHANGE
        /// <summary>
        /// Sends a parsed date range for one entity to R89EXGNANA_BS. FetchFCConsolidated builds
        /// exactly the same parameters for R89EXGNANA_FC.
        /// </summary>
        public DataTable FetchBankSummary(int CCODE, int en, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@dt2", Convert.ToDateTime(dt2));
                return objComCls.SpDtTbl("R89EXGNANA_BS", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Identical in its parameters to FetchBankSummary. The procedure called is R89EXGNANA_FC.
        /// </summary>
        public DataTable FetchFCConsolidated(int CCODE, int en, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@dt2", Convert.ToDateTime(dt2));
                return objComCls.SpDtTbl("R89EXGNANA_FC", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchExchGainSumm(int CCODE, int en, string typ, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@TYP", typ);
                return objComCls.SpDtTbl("R89EXGNANA_SUMMEXCH", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// The detail version of FetchExchGainSumm. It has the same four parameters and calls
        /// R89EXGNANA_SUMMEXCHDET.
        /// </summary>
        public DataTable FetchExchGainSummDet(int CCODE, int en, string typ, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@TYP", typ);
                return objComCls.SpDtTbl("R89EXGNANA_SUMMEXCHDET", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchSupplimentary(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@En", en);
                cmd.Parameters.AddWithValue("@AsOnDate", Convert.ToDateTime(dt1));
                // @CompName is always sent as an empty string. No argument of this method can
                // change it.
                cmd.Parameters.AddWithValue("@CompName", "");
                return objComCls.SpDtTbl("SUPPLIMENTARYREPORT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        #endregion

        #region REPORT - BACKOFFICE

        /// <summary>
        /// acc is Int64 and becomes a BigInt parameter. The two date strings are parsed before
        /// SOA_GLENTRY is called.
        /// </summary>
        public DataTable FetchGLAccount(int CCODE, int en, Int64 acc, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@acc", acc);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@dt2", Convert.ToDateTime(dt2));
                return objComCls.SpDtTbl("SOA_GLENTRY", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchBankBalance(int CCODE, int en, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@dtf", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@dtt", Convert.ToDateTime(dt2));
                return objComCls.SpDtTbl("BTSPD1Bank", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchProvProfitLoss(int CCODE, int en, string dt1, string cot)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@cot", cot);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                return objComCls.SpDtTbl("PROVPL", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchCustWiseUnfixTxn(int CCODE, string cur, int client, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@cur", cur);
                cmd.Parameters.AddWithValue("@Client", client);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@dt2", Convert.ToDateTime(dt2));
                return objComCls.SpDtTbl("SP_UnfixCust", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchClientSubLedger(int CCODE, int en, Int64 acc, short gltype, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@acc", acc);
                cmd.Parameters.AddWithValue("@GLTYPE", gltype);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                return objComCls.SpDtTbl("STMT_CUSTOMER", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// With ten parameters, this has the widest signature among the cashier reports. gr1 and
        /// lccode stay strings, but lccash and fccash are converted to 64-bit integers before
        /// sending.
        /// </summary>
        public DataTable FetchCashierCurrPosition(int CCODE, int en, int cashier, string cur, string dt1, string dt2, string gr1, string lccode, string lccash, string fccash)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@encode", en);
                cmd.Parameters.AddWithValue("@cashier", cashier);
                cmd.Parameters.AddWithValue("@curr", cur);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@dt2", Convert.ToDateTime(dt2));
                cmd.Parameters.AddWithValue("@gr1", gr1);
                cmd.Parameters.AddWithValue("@lccode", lccode);
                // Convert.ToInt64 turns, for example, "15" into 15 sent as BigInt, and null into
                // 0. Non-numeric text throws FormatException, which the catch turns into null.
                cmd.Parameters.AddWithValue("@lccash", Convert.ToInt64(lccash));
                cmd.Parameters.AddWithValue("@fccash", Convert.ToInt64(fccash));
                return objComCls.SpDtTbl("R1CASHCURSTK", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchCashierReport(int CCODE, int en, int cashier, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@Entity", en);
                cmd.Parameters.AddWithValue("@Cashier", cashier);
                cmd.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(dt2));
                return objComCls.SpDtTbl("PBC_CashierReport", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchSalePurAnalysis(int CCODE, int en, int cashier, string cur, string grp, string chk, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@encode", en);
                cmd.Parameters.AddWithValue("@cashier", cashier);
                cmd.Parameters.AddWithValue("@curr", cur);
                cmd.Parameters.AddWithValue("@gr", Convert.ToInt16(grp));
                cmd.Parameters.AddWithValue("@typ1", chk);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@dt2", Convert.ToDateTime(dt2));
                return objComCls.SpDtTbl("R2PURSALANA", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchYTDSalePurchase(int CCODE, int en, int cashier, string cur, string grp, string chk, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ent", en);
                cmd.Parameters.AddWithValue("@cashier", cashier);
                cmd.Parameters.AddWithValue("@cur", cur);
                cmd.Parameters.AddWithValue("@grp", Convert.ToInt16(grp));
                cmd.Parameters.AddWithValue("@type", chk);
                cmd.Parameters.AddWithValue("@from", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@to", Convert.ToDateTime(dt2));
                return objComCls.SpDtTbl("Ytd_sales_purchase", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Matches FetchYTDSalePurchase parameter for parameter, including the Int16 conversion of
        /// grp. Only the procedure, Ytd_sales_purchase_sum, differs.
        /// </summary>
        public DataTable FetchYTDSalePurchaseSumm(int CCODE, int en, int cashier, string cur, string grp, string chk, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ent", en);
                cmd.Parameters.AddWithValue("@cashier", cashier);
                cmd.Parameters.AddWithValue("@cur", cur);
                cmd.Parameters.AddWithValue("@grp", Convert.ToInt16(grp));
                cmd.Parameters.AddWithValue("@type", chk);
                cmd.Parameters.AddWithValue("@from", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@to", Convert.ToDateTime(dt2));
                return objComCls.SpDtTbl("Ytd_sales_purchase_sum", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Every parameter except the company code carries the SGL_ prefix that
        /// PBC189FetchCustodianSummRpT expects. Only one as-of date is parsed.
        /// </summary>
        public DataTable FetchCustodianSumm(int CCODE, int en, string cur, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@SGL_EN", en);
                cmd.Parameters.AddWithValue("@SGL_CURR", cur);
                cmd.Parameters.AddWithValue("@SGL_DATE", Convert.ToDateTime(dt1));
                return objComCls.SpDtTbl("PBC189FetchCustodianSummRpT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable FetchAuditTrial(int CCODE, int en, int cashier, int Source, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@Entity", en);
                cmd.Parameters.AddWithValue("@Cashier", cashier);
                cmd.Parameters.AddWithValue("@Source", Source);
                cmd.Parameters.AddWithValue("@FromDt", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@ToDt", Convert.ToDateTime(dt2));
                return objComCls.SpDtTbl("AUDIT_TRAIL", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchCashierSummary(int CCODE, int en, int cashier, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@Entity", en);
                cmd.Parameters.AddWithValue("@Cashier", cashier);
                cmd.Parameters.AddWithValue("@Fromdate", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(dt2));
                return objComCls.SpDtTbl("RptCashierSumm", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Three separate date strings are parsed here (Ason, dt1 and dt2), and if any one fails
        /// the whole method returns null. The company, branch, user and cashier names go to the
        /// procedure as plain strings alongside the codes.
        /// </summary>
        public DataTable FetchTellerSummary(int CCODE, int en, int cashier, string Ason, string dt1, string dt2, string cmpnme, string entityname, string user, string entity, string cashiername)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BrCode", en);
                cmd.Parameters.AddWithValue("@CashierCode", cashier);
                cmd.Parameters.AddWithValue("@SumDate", Convert.ToDateTime(Ason));
                cmd.Parameters.AddWithValue("@FDate", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@TDate", Convert.ToDateTime(dt2));
                cmd.Parameters.AddWithValue("@CompanyName", cmpnme);
                cmd.Parameters.AddWithValue("@BranchName", entityname);
                cmd.Parameters.AddWithValue("@PrintedBy", user);
                cmd.Parameters.AddWithValue("@Branch", entity);
                cmd.Parameters.AddWithValue("@Cashier", cashiername);
                return objComCls.SpDtTbl("TellerSummarry_Report", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Builds the same eleven parameters as FetchTellerSummary from the same arguments. Only
        /// the procedure name, TellerSummarryDetails-Report, differs.
        /// </summary>
        public DataTable FetchTellerSummDetail(int CCODE, int en, int cashier, string Ason, string dt1, string dt2, string cmpnme, string entityname, string user, string entity, string cashiername)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BrCode", en);
                cmd.Parameters.AddWithValue("@CashierCode", cashier);
                cmd.Parameters.AddWithValue("@SumDate", Convert.ToDateTime(Ason));
                cmd.Parameters.AddWithValue("@FDate", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@TDate", Convert.ToDateTime(dt2));
                cmd.Parameters.AddWithValue("@CompanyName", cmpnme);
                cmd.Parameters.AddWithValue("@BranchName", entityname);
                cmd.Parameters.AddWithValue("@PrintedBy", user);
                cmd.Parameters.AddWithValue("@Branch", entity);
                cmd.Parameters.AddWithValue("@Cashier", cashiername);
                return objComCls.SpDtTbl("TellerSummarryDetails-Report", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region CB REPORT
        /// <summary>
        /// The parsed date is added before the entity. Because stored procedure parameters bind by
        /// name, this order has no effect on UCB1SP1.
        /// </summary>
        public DataTable FetchUCB1(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@en", en);
                return objComCls.SpDtTbl("UCB1SP1", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Uses the same three parameters as FetchUCB1 and calls UCB2SP1.
        /// </summary>
        public DataTable FetchUCB2(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@en", en);
                return objComCls.SpDtTbl("UCB2SP1", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchCB3(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@en", en);
                return objComCls.SpDtTbl("RptBnkDueAmt", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchCB4(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(dt1));
                return objComCls.SpDtTbl("RptEncuPlacement", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchCB5(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(dt1));
                return objComCls.SpDtTbl("RptCB5Borrow", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchCB6(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@en", en);
                return objComCls.SpDtTbl("RptCB6Remit", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Calls RptCB17NofCorr with the same three parameters as FetchCB17, so both methods make
        /// the same call for the same arguments.
        /// </summary>
        public DataTable FetchCB7(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@en", en);
                return objComCls.SpDtTbl("RptCB17NofCorr", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchCB8(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(dt1));
                return objComCls.SpDtTbl("RptCB8BankGua", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Calls RptCB9Staff with the company code and returns its table, or null if the call
        /// throws.
        /// </summary>
        public DataTable FetchCB9(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("RptCB9Staff", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchCB10(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@en", en);
                return objComCls.SpDtTbl("RptCB10BnkOutSide", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Takes the same parameters as FetchCB10 and calls RptCB11BnkInSide.
        /// </summary>
        public DataTable FetchCB11(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@en", en);
                return objComCls.SpDtTbl("RptCB11BnkInSide", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchCB12(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@en", en);
                return objComCls.SpDtTbl("RptCB12Vostro", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchCB13(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@en", en);
                return objComCls.SpDtTbl("Rptcb13CurExp", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchCB14(int CCODE, int en, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@dt1", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@dt2", Convert.ToDateTime(dt2));
                cmd.Parameters.AddWithValue("@encode", en);
                return objComCls.SpDtTbl("UCB3SP1", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Calls RptCB15Branch with the company code and returns the resulting table, or null on
        /// failure.
        /// </summary>
        public DataTable FetchCB15(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("RptCB15Branch", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Calls RptCB16BrOutside with the company code and returns its table, or null if anything
        /// throws.
        /// </summary>
        public DataTable FetchCB16(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("RptCB16BrOutside", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchCB17(int CCODE, int en, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@en", en);
                return objComCls.SpDtTbl("RptCB17NofCorr", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region REPORT - REMITTANCE
        public DataTable FetchRemPurpSummary(int CCODE, int en, string cur, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@frmdt", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@todt", Convert.ToDateTime(dt2));
                cmd.Parameters.AddWithValue("@en", en);
                cmd.Parameters.AddWithValue("@curr", cur);
                return objComCls.SpDtTbl("sp_PBC147_FetchRemPurpSummRpt", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable FetchFCAmtWiseRpt(int CCODE, int en, string dt1, string dt2, decimal amt)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@from", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@to", Convert.ToDateTime(dt2));
                cmd.Parameters.AddWithValue("@ent", en);
                cmd.Parameters.AddWithValue("@Amt", amt);
                return objComCls.SpDtTbl("sp_RPTFCPurchaseSaleLC", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Filters by int customer and bank codes and a short status, which goes as SmallInt. No
        /// entity code is sent.
        /// </summary>
        public DataTable FetchAccountTransfer(int CCODE, int cust, int bank, short status, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@CustCode", cust);
                cmd.Parameters.AddWithValue("@BankCode", bank);
                cmd.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@Todate", Convert.ToDateTime(dt2));
                cmd.Parameters.AddWithValue("@status", status);

                return objComCls.SpDtTbl("SP_AccountTransfer_Rpt", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region STOCK REPORT       
        public DataTable FetchGlobalStock(int CCODE, int en, string cur, string dt1)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ent", en);
                cmd.Parameters.AddWithValue("@curr", cur);
                cmd.Parameters.AddWithValue("@date", Convert.ToDateTime(dt1));
                return objComCls.SpDtTbl("global_stock", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// The arguments come in a different order from most methods here: type comes right after
        /// the company code and the entity comes last. Callers using positional arguments must
        /// follow this order.
        /// </summary>
        public DataTable FetchExceedAmt(int CCODE, string type, string dt1, string dt2, int en)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@FCM_TYPE", type);
                cmd.Parameters.AddWithValue("@DATE", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@DATE1", Convert.ToDateTime(dt2));
                cmd.Parameters.AddWithValue("@en", en);
                return objComCls.SpDtTbl("FC_EXCEEDCACCAMT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region CUSTOMER EDUCATION REPORT  
        /// <summary>
        /// The only method that returns a DataSet. It calls SpDsTbl rather than SpDtTbl, so the
        /// procedure's result sets arrive together, and null is returned on failure.
        /// </summary>
        public DataSet GETCUSTOMERPRINT(int CCODE, int CUSTCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@CUSTID", CUSTCODE);
                return objComCls.SpDsTbl("SPBACKOFF_GETCUSTOMERPRINTDATA", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region TRANSACTION PRINT - TT REFUND      
        public DataTable FetchVouTTRefund(Int64 refno, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@TRF_REF", refno);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SP_PBC162TRF_Retrive", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region TRANSACTION PRINT - IRS IF SETTLEMENT
        public DataTable FetchVouIRSett(Int64 refno, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IRST_REF", refno);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SP_PBC166IRST_Retrivereport", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region TRANSACTION PRINT - CASH DEPOSIT
        public DataTable FetchVouCashDep(Int64 refno, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CD_REF", refno);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SP_PBC183CD_Retrive", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region TRANSACTION PRINT - PURCHASE VOUCHER
        public DataTable FetchVouPV(Int64 refno, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@PVM_REF", refno);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SP_PBC185PVM_Retrive", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region TRANSACTION PRINT - BULK EXPENSE PAYMENT
        public DataTable FetchVouExpPay(Int64 refno, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@XPR_REF", refno);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("PBC270_FetchXPR", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region TRANSACTION PRINT - PAYROLL WPS PAYMENT
        public DataTable FetchVouWPSPay(Int64 refno, int CCODE, Int16 type)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@XPR_REF", refno);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                // This constant is the only difference from FetchVouWPSPay2, which sends 1 to the
                // same procedure with the same reference and company code.
                cmd.Parameters.AddWithValue("@TYPE", 0);
                return objComCls.SpDtTbl("WPSPAYPRINT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable FetchVouWPSPay2(Int64 refno, int CCODE, Int16 type)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@XPR_REF", refno);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@TYPE", 1);
                return objComCls.SpDtTbl("WPSPAYPRINT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region TRANSACTION PRINT - APIT REFUND
        public DataTable FetchVouTopUpRefund(Int64 refno, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@txnref", refno);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SP_PBC274APITREFUND_Retrive", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #endregion

        #region TRANSACTION PRINT - CCPAY REFUND
        public DataTable FetchVouCCPayRefund(Int64 refno, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCPAY_REF", refno);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SP_PBC322CCPAY_Retrive", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region TRANSACTION PRINT - IBTT SALE        
        public DataTable FetchVouSaleIBTT(Int64 refno, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IBT_REF", refno);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("sp_PBC167_FetchIBTDetail", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region TRANSACTION PRINT - IBTT SETTLEMENT
        public DataTable FetchVouSettIBTT(Int64 refno, Int64 trefno, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@IBST_REF", refno);
                cmd.Parameters.AddWithValue("@IBT_REF", trefno);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("sp_PBC169_IBTSettRpt", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region TRANSACTION PRINT - IBTT QUERY

        /// <summary>
        /// The filter strings go through unchanged, and refno is sent as BigInt. The two dates are
        /// parsed, so a bad date string returns null even when the other filters are valid.
        /// </summary>
        public DataTable FetchVouIBTTQuery(int CCODE, Int64 refno, string rem, string bene, string agentref, string agent, string curr, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Remitter", rem);
                cmd.Parameters.AddWithValue("@Beneficiary", bene);
                cmd.Parameters.AddWithValue("@AgenRef", agentref);
                cmd.Parameters.AddWithValue("@RefNo", refno);
                cmd.Parameters.AddWithValue("@Agent", agent);
                cmd.Parameters.AddWithValue("@Currency", curr);
                cmd.Parameters.AddWithValue("@from", Convert.ToDateTime(dt1));
                cmd.Parameters.AddWithValue("@to", Convert.ToDateTime(dt2));
                // The company code is added last here. As everywhere in this class, position does
                // not matter because binding is by name.
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("IBTQueryPrint", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region TRANSACTION PRINT - STOP PAY        
        public DataTable FetchVouStopPay(Int64 refno, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@TSP_REF", refno);
                cmd.Parameters.AddWithValue("@TSP_CCODE", CCODE);
                return objComCls.SpDtTbl("SP_Fetch_PBC161TSP", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
        
        #region TRANSACTION PRINT - TT DEALS
        public DataTable FetchVouTTDeal(Int64 refno, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CharRefNo", refno);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("sp_PBC175TTDL_RptProcedure", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
        
        #region TRANSACTION PRINT - POS TRANSACTION
        public DataTable FetchVouPOSTxn(Int64 refno, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@PACC_REF", refno);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("PBC241PACC_Print", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
        
        #region TRANSACTION PRINT - JOURNAL VOUCHER
        public DataTable FetchVouJV(Int64 refno, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@JVM_REF", refno);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("sp_PBC181_FetchJVRpt", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
        
        #region TRANSACTION PRINT - CASH WITHDRAWAL
        public DataTable FetchVouCashWithdraw(Int64 refno, int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CW_REF", refno);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SP_PBC184CW_Retrive", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region COMMISSION Report
        public DataTable COMMISSIONREPORT(int CCODE, string BANKCODE, string dt1, string dt2, int type)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BANKCODE", BANKCODE);
                cmd.Parameters.AddWithValue("@FROMDATE", dt1);
                cmd.Parameters.AddWithValue("@TODATE", dt2);
                cmd.Parameters.AddWithValue("@TYPE", type);
                return objComCls.SpDtTbl("PBC147RM_COMMISSIONREPORT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike every other method here, a failure is rethrown instead of turned into null.
        /// Callers get an exception and must catch it themselves.
        /// </summary>
        public DataTable FillCOMMISIONBANKDETAILS(int ccode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("PBC123BM_GETCOMMBANK", cmd);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region POINTS REPORT
        /// <summary>
        /// The bank code and both dates go as strings, so how the dates are interpreted is left to
        /// PBC147RM_LOYALTYPOINTREPORT.
        /// </summary>
        public DataTable LOYALTYPOINTREPORT(int CCODE, string BANKCODE, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BANKCODE", BANKCODE);
                cmd.Parameters.AddWithValue("@FROMDATE", dt1);
                cmd.Parameters.AddWithValue("@TODATE", dt2);
                return objComCls.SpDtTbl("PBC147RM_LOYALTYPOINTREPORT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// TYPE is an int, while the dates and BRANCHCODE are strings. BRANCHCODE comes last in the
        /// signature.
        /// </summary>
        public DataTable LOGINFAILEDREPORT(int CCODE, int TYPE, string dt1, string dt2,string BRANCHCODE )
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
               
                cmd.Parameters.AddWithValue("@TYPE", TYPE);
                cmd.Parameters.AddWithValue("@FROMDATE", dt1);
                cmd.Parameters.AddWithValue("@TODATE", dt2);
                cmd.Parameters.AddWithValue("@BRANCHCODE", BRANCHCODE);

                return objComCls.SpDtTbl("SPBACKOFF_GETFAILEDLOGINRPT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// The user code and both dates are sent as text to SPBACKOFF_GETLOYALITYRPT.
        /// </summary>
        public DataTable ONLINELOYALTYPOINTREPORT(int CCODE, string dt1, string dt2, string USERCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
            
                cmd.Parameters.AddWithValue("@FROMDATE", dt1);
                cmd.Parameters.AddWithValue("@TODATE", dt2);
                cmd.Parameters.AddWithValue("@USERCODE", USERCODE);
                return objComCls.SpDtTbl("SPBACKOFF_GETLOYALITYRPT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Only the company code and the two unparsed date strings are sent to
        /// SPBACKOFF_GETDOBPOINTRPT.
        /// </summary>
        public DataTable ONLINEBIRTHADYPOINTREPORT(int CCODE, string dt1, string dt2)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@FROMDATE", dt1);
                cmd.Parameters.AddWithValue("@TODATE", dt2);
               
                return objComCls.SpDtTbl("SPBACKOFF_GETDOBPOINTRPT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable ONLINEIDEXPIRYREPORT(int CCODE, int EXPIRYNO)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@EXPNO", EXPIRYNO);

                return objComCls.SpDtTbl("SPBACKOFF_GETIDEXPIRYRPT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
    }
}
