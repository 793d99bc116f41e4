/*
 * Maps each of a fixed set of SQL Server stored procedures to one method, so that report and
 * lookup screens can request data by passing a CCODE value and their filter values. Every method
 * builds a fresh SqlCommand and attaches named parameters. It then passes the procedure name and
 * the command to the shared commonclass instance: SpDsTbl when the method returns a DataSet,
 * SpDtTbl when it returns a DataTable. The DataSet methods and the FetchVou methods catch any
 * exception and return null. The Fill methods, the TXN methods and SchoolRpt rethrow, so their
 * errors reach the caller. Apart from that helper instance the class keeps no state, and nothing
 * here needs calls in a particular order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI.WebControls;

namespace TALTAREL.Commonclasses
{
    public class ReportCls
    {
        /// <summary>
        /// One helper instance is created with each ReportCls and reused by every method. Because
        /// each call builds its own SqlCommand, no parameters carry over from one report request to
        /// the next.
        /// </summary>
        private commonclass objComCls = new commonclass();


        public DataSet FetchRptTTReg(int CCODE, int ENTITY, int BANK, string CURR, DateTime TTDATE, DateTime TTDATE1, string STATUS)
        {
            // Any failure, from adding parameters to running the procedure, lands in the catch
            // below and comes back as null. Callers must test for null before binding the DataSet,
            // and the exception itself is discarded.
            try
            {
                SqlCommand objsql = new SqlCommand();
                // With StoredProcedure, SqlClient sends the parameters by name. The order of the
                // AddWithValue calls below therefore need not match the order in which the
                // procedure declares them.
                objsql.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 makes ADO.NET wait without limit, so a long register query is
                // never cut off on the client side. Without this line the SqlCommand default of 30
                // seconds would apply.
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@RM_EN", ENTITY);
                objsql.Parameters.AddWithValue("@RM_BANK", BANK);
                // AddWithValue infers the SQL type from the .NET value: int becomes Int, string
                // becomes NVarChar and DateTime becomes DateTime. A null CURR leaves the parameter
                // with a null Value, which SqlClient treats as not supplied. The procedure's
                // default then applies, or the procedure raises an error that the catch turns into
                // null.
                objsql.Parameters.AddWithValue("@RM_CURR", CURR);
                // The inferred type is SQL datetime, so a DateTime below that type's minimum, such
                // as DateTime.MinValue from an unset field, throws when the command runs. The
                // method then returns null rather than an empty set.
                objsql.Parameters.AddWithValue("@RM_DATE", TTDATE);
                objsql.Parameters.AddWithValue("@RM_DATE1", TTDATE1);
                objsql.Parameters.AddWithValue("@Status", STATUS);


                // The DataSet from SpDsTbl is returned as is. Nothing here checks the table count
                // or row count, so an empty result reaches the caller unchanged.
                return objComCls.SpDsTbl("sp_PBC147_FetchTTRegisterRpt", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Fetches the PO register with the same pattern as FetchRptTTReg, but the argument order
        /// puts CURR (string) before BNK (int). A call copied from FetchRptTTReg with bank and
        /// currency in its order would not compile rather than silently swap them. System.DateTime
        /// is the same type as DateTime.
        /// </summary>
        public DataSet FetchRptTTPOReg(int CCODE, int ENTITY, string CURR, int BNK, System.DateTime PODATE, System.DateTime PODATE1)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                // This procedure uses its own parameter names (@Entity, @CharCurr, @Bank,
                // @Fromdate, @ToDate) rather than the RM_ prefix, so these lines cannot be copied
                // between methods.
                objsql.Parameters.AddWithValue("@Entity", ENTITY);
                objsql.Parameters.AddWithValue("@CharCurr", CURR);
                objsql.Parameters.AddWithValue("@Bank", BNK);
                objsql.Parameters.AddWithValue("@Fromdate", PODATE);
                objsql.Parameters.AddWithValue("@ToDate", PODATE1);

                return objComCls.SpDsTbl("sp_PBC159POM_RptTTPORegister", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptSTP(int CCODE, int ENTITY, int BANK, string CURR, DateTime TTDATE, DateTime TTDATE1)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@IBT_EN", ENTITY);
                objsql.Parameters.AddWithValue("@TSP_BANK", BANK);
                objsql.Parameters.AddWithValue("@TSP_CURR", CURR);
                objsql.Parameters.AddWithValue("@TSP_DATE", TTDATE);
                objsql.Parameters.AddWithValue("@TSP_DATE1", TTDATE1);


                return objComCls.SpDsTbl("sp_PBC161_FetchTTStopRptl", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataSet FetchRptREF(int CCODE, int ENTITY, int BANK, string CURR, DateTime TTDATE, DateTime TTDATE1)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@IBT_EN", ENTITY);
                objsql.Parameters.AddWithValue("@TRFBNK", BANK);
                objsql.Parameters.AddWithValue("@TRFCURR", CURR);
                objsql.Parameters.AddWithValue("@TRF_DATE", TTDATE);
                objsql.Parameters.AddWithValue("@TRF_DATE1", TTDATE1);

                return objComCls.SpDsTbl("sp_PBC162_FetchRefundRpt", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchPORpt(int CCODE, int BANK, string CURR, DateTime TTDATE, DateTime TTDATE1)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@RM_BANK", BANK);
                objsql.Parameters.AddWithValue("@RM_CURR", CURR);
                objsql.Parameters.AddWithValue("@from", TTDATE);
                objsql.Parameters.AddWithValue("@to", TTDATE1);

                return objComCls.SpDsTbl("Remittance_Advice", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptSpecial(int CCODE, int ENTITY, int BANK, string CURR, System.DateTime TTDATE, System.DateTime TTDATE1)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@RM_EN", ENTITY);
                objsql.Parameters.AddWithValue("@RM_BANK", BANK);
                objsql.Parameters.AddWithValue("@RM_CURR", CURR);
                objsql.Parameters.AddWithValue("@RM_DATE", TTDATE);
                objsql.Parameters.AddWithValue("@RM_DATE1", TTDATE1);


                return objComCls.SpDsTbl("sp_PBC147_FetchTTSpecRateAppRpt", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptTTDL(int CCODE, int ENTITY, int BANK, string CURR, DateTime TTDATE, DateTime TTDATE1)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@en", ENTITY);
                objsql.Parameters.AddWithValue("@agent", BANK);
                objsql.Parameters.AddWithValue("@curr", CURR);
                objsql.Parameters.AddWithValue("@frmdate", TTDATE);
                objsql.Parameters.AddWithValue("@todate", TTDATE1);


                return objComCls.SpDsTbl("RPTTTDealREG", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Has the same argument list and parameter names as FetchRptTTDL, so a caller switches
        /// between the two reports by choosing the method alone.
        /// </summary>
        public DataSet FetchRptBrnchDeal(int CCODE, int ENTITY, int BANK, string CURR, DateTime TTDATE, DateTime TTDATE1)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@en", ENTITY);
                objsql.Parameters.AddWithValue("@agent", BANK);
                objsql.Parameters.AddWithValue("@curr", CURR);
                objsql.Parameters.AddWithValue("@frmdate", TTDATE);
                objsql.Parameters.AddWithValue("@todate", TTDATE1);


                return objComCls.SpDsTbl("RPTBrnchDealREG", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Fetches the received cheque register for one entity and status between two dates. STATUS
        /// is an Int16, so AddWithValue sends it as SmallInt. A caller holding an int must cast,
        /// and only values from -32768 to 32767 fit.
        /// </summary>
        public DataSet FetchRptCashChq(int CCODE, int ENTITY, Int16 STATUS, DateTime TTDATE, DateTime TTDATE1)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@ENTITY", ENTITY);
                objsql.Parameters.AddWithValue("@STATUS", STATUS);
                objsql.Parameters.AddWithValue("@FDATE", TTDATE);
                objsql.Parameters.AddWithValue("@TDATE", TTDATE1);


                return objComCls.SpDsTbl("SP_ReceivedChequeRegister_Report", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptCradtxn(int CCODE, int REM, DateTime TTDATE, DateTime TTDATE1)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@REF", REM);
                objsql.Parameters.AddWithValue("@from", TTDATE);
                objsql.Parameters.AddWithValue("@to", TTDATE1);

                return objComCls.SpDsTbl("PBC147RM_PBC269XPS_Cardwise_Details", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptIDtxn(int CCODE, string TXN, string GRP, DateTime TTDATE, DateTime TTDATE1)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@REF", TXN);
                objsql.Parameters.AddWithValue("@grp", GRP);
                objsql.Parameters.AddWithValue("@from", TTDATE);
                objsql.Parameters.AddWithValue("@to", TTDATE1);


                return objComCls.SpDsTbl("PBC147RM_PBC269XPS_IDwise_Details", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptRBtxn(int CCODE, string NAME, DateTime FRM, DateTime TO)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@nme", NAME);
                objsql.Parameters.AddWithValue("@from", FRM);
                objsql.Parameters.AddWithValue("@to", TO);


                return objComCls.SpDsTbl("RemBen_Trans_Srch", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptFCCurrtxn(int CCODE, int ENTITY, DateTime FRM, DateTime TO)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@ent", ENTITY);
                objsql.Parameters.AddWithValue("@from", FRM);
                objsql.Parameters.AddWithValue("@to", TO);


                return objComCls.SpDsTbl("sp_RPTFCPurchaseSaleCurrencyWise", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptUnResPVJVRV(int CCODE, int ENTITY, int SRC, DateTime FRM)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@ent", ENTITY);
                objsql.Parameters.AddWithValue("@SRC", SRC);
                objsql.Parameters.AddWithValue("@date", FRM);


                return objComCls.SpDsTbl("RPT_interBrnchRes", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptFA(int CCODE, int ENTITY, string GRP, DateTime FRM)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@FAM_EN", ENTITY);
                objsql.Parameters.AddWithValue("@FAM_GRP", GRP);
                objsql.Parameters.AddWithValue("@DATE", FRM);


                return objComCls.SpDsTbl("PBC217FAM_RptFAMDepreciationReg", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Fetches one entry by its reference. JVREF is a long, so it is sent as BigInt and
        /// references beyond the int range pass intact.
        /// </summary>
        public DataSet FetchRptFAJV(int CCODE, long JVREF)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@FAJVREF", JVREF);


                return objComCls.SpDsTbl("FixedAssetJV", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable FillFAJV(int ccode, int ENTITY)
        {

            // The catch rethrows, so errors reach the caller instead of becoming null. Callers of
            // the Fill methods need exception handling rather than a null check.
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.Parameters.AddWithValue("@CCODE", ccode);
                objsql.Parameters.AddWithValue("@BrCode", ENTITY);

                return objComCls.SpDtTbl("sp_GetFAJVdate", objsql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Adds no parameters at all, so this lookup is not narrowed by company code. The command
        /// carries nothing but what SpDtTbl supplies.
        /// </summary>
        public DataTable FillCRCARD()
        {

            try
            {
                SqlCommand objsql = new SqlCommand();
                return objComCls.SpDtTbl("SP_GetBNKROUT", objsql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable FillBBNK(int ccode)
        {

            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDtTbl("SP_FILLBBANK", objsql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Same one-parameter shape as FillBBNK. Errors propagate to the caller rather than
        /// returning null.
        /// </summary>
        public DataTable FillREM(int ccode)
        {

            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDtTbl("SP_FILLREM", objsql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable FillBEN(int ccode)
        {

            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDtTbl("SP_FILLBEN", objsql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet FetchRptCREDIT(int ccode, string BANK, string STATUS, string CUST, DateTime FRM, DateTime TO)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", ccode);
                objsql.Parameters.AddWithValue("@BankCode", BANK);
                objsql.Parameters.AddWithValue("@status", STATUS);
                objsql.Parameters.AddWithValue("@CustCode", CUST);
                objsql.Parameters.AddWithValue("@FromDate", FRM);
                objsql.Parameters.AddWithValue("@Todate", TO);

                return objComCls.SpDsTbl("SP_CreditCardPayement_Rpt", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Lists regions filtered only by company. Among the geography reports that follow,
        /// FetchRptCountry takes a region code, FetchRptState a country code, and FetchRptDist and
        /// FetchRptCity a country and state pair.
        /// </summary>
        public DataSet FetchRptRegion(int CCODE)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);


                return objComCls.SpDsTbl("PBC112RM_Region_Report", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptCountry(int CCODE, string RG)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@COU_RG", RG);


                return objComCls.SpDsTbl("PBC113COU_Crystal", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptState(int CCODE, string COU)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@ST_COU", COU);


                return objComCls.SpDsTbl("SP_PBC114ST_State_Report", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptDist(int CCODE, string COU, string ST)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@DST_COU", COU);
                objsql.Parameters.AddWithValue("@DST_ST", ST);

                return objComCls.SpDsTbl("SP_PBC115DST_District_Report", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptCity(int CCODE, string COU, string ST)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@CT_COU", COU);
                objsql.Parameters.AddWithValue("@CT_ST", ST);

                return objComCls.SpDsTbl("SP_PBC116CT_City_Report", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptBnk(int CCODE, int BNK)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@BD_CODE", BNK);

                return objComCls.SpDsTbl("Win_PBC124BD", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptDR(int CCODE, string BNK)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@DBM_BANK", BNK);


                return objComCls.SpDsTbl("PBC125Retrive_Crystal", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptEntity(int CCODE, int EN)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@EN", EN);


                return objComCls.SpDsTbl("SP_ENTITYRPT", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// FetchRptUser through FetchRptCTRACC each take only the company code and differ by
        /// procedure name. FetchRptCURRPT is the exception: it uses a different parameter name.
        /// </summary>
        public DataSet FetchRptUser(int CCODE)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);

                return objComCls.SpDsTbl("SP_USERRPT", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptBenBnk(int CCODE)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);

                return objComCls.SpDsTbl("PBC126_FetchBenfBankRpt", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptUG(int CCODE)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);

                return objComCls.SpDsTbl("SP_USERGROUPRPT", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptDRLT(int CCODE)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);

                return objComCls.SpDsTbl("sp_DRAWEELIMITRPT", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptINTF(int CCODE)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);

                return objComCls.SpDsTbl("SP_INTERFACERPT", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptBLKNME(int CCODE)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDsTbl("PBC158BLNM_Crystal", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptBLKWRDS(int CCODE)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);

                return objComCls.SpDsTbl("SP_BLCKWRDRPT", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptCURRPT(int CCODE)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                // Unlike its neighbours, this method sends the company code as @CM_CCODE. This
                // name must stay in step with what SP_CURRENCYRPT declares, or the value is not
                // received.
                objsql.Parameters.AddWithValue("@CM_CCODE", CCODE);


                return objComCls.SpDsTbl("SP_CURRENCYRPT", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptPOT(int CCODE)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);


                return objComCls.SpDsTbl("SP_POTRPT", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptSOI(int CCODE)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);

                return objComCls.SpDsTbl("SP_SOIRPT", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptCTRACC(int CCODE)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);


                return objComCls.SpDsTbl("control_Acc_Report", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptBBR(int CCODE, string BBRBNK)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@BBR_BANK", BBRBNK);

                return objComCls.SpDsTbl("PBC127BBR_Retrivecrystal", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Sends user, entity and user group together as UGD_ parameters. All three are ints, so 0
        /// goes out as an ordinary value, and the procedure decides what it matches.
        /// </summary>
        public DataSet FetchRptUGD(int Ccode, int User, int Entity, int UserGrp)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", Ccode);
                objsql.Parameters.AddWithValue("@UGD_USER", User);
                objsql.Parameters.AddWithValue("@UGD_EN", Entity);
                objsql.Parameters.AddWithValue("@UGD_UG", UserGrp);

                return objComCls.SpDsTbl("SP_PBC109UGD_UGD_Report", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptPDT(int Ccode, int BNK, string CURR)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", Ccode);
                objsql.Parameters.AddWithValue("@PDT_BANK", BNK);
                objsql.Parameters.AddWithValue("@PDT_CURR", CURR);
                return objComCls.SpDsTbl("SP_PBC142PDT_Product_Report", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptREMDTS(int Ccode, int REM)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", Ccode);
                objsql.Parameters.AddWithValue("@REM_CODE", REM);
                return objComCls.SpDsTbl("SP_PBC143REM_FetchRecords1", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptBENDTS(int Ccode, int RemCode, int BenSlNo)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", Ccode);
                objsql.Parameters.AddWithValue("@BEN_REM", RemCode);
                objsql.Parameters.AddWithValue("@BEN_SLNO", BenSlNo);
                return objComCls.SpDsTbl("SP_PBC144BENE_FetchRPT", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet FetchRptCHQS(int Ccode, int BNK, string CURR, int ST)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", Ccode);
                objsql.Parameters.AddWithValue("@CHQ_BANK", BNK);
                objsql.Parameters.AddWithValue("@CHQ_CUR", CURR);
                objsql.Parameters.AddWithValue("@CHQ_STAT", ST);

                return objComCls.SpDsTbl("SP_PBC139CHQ_Cheque_Report", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Takes the same single input as FetchRptCHRTDT below. The two methods differ only in the
        /// procedure they call.
        /// </summary>
        public DataSet FetchRptCHRTS(int Ccode)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDsTbl("PBC138COA5_RptProcedure", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Sends only the company code and returns null on any failure.
        /// </summary>
        public DataSet FetchRptCHRTDT(int Ccode)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDsTbl("PBC138COA5_DetailRptProcedure", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable FillOUTT(int ccode, long REFNO)
        {

            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.Parameters.AddWithValue("@RM_CCODE", ccode);
                objsql.Parameters.AddWithValue("@RM_REFNO", REFNO);

                return objComCls.SpDtTbl("SPBACKOFF_FILLTTREF", objsql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataSet TTRptSale(int Ccode, long TransRef)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.Parameters.AddWithValue("@REFNO", TransRef);
                objsql.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDsTbl("SPBACKOFF_TTRPTPRINTING", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// The FetchVou methods return a DataTable from SpDtTbl, yet they catch like the DataSet
        /// methods and return null on any failure. They create parameters with new
        /// SqlParameter(name, value), which infers the type from the value just as AddWithValue
        /// does. They set no timeout.
        /// </summary>
        public DataTable FetchVouBulkRcpt(int CCODE, long refno)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.Parameters.Add(new SqlParameter("@BTLTRD_REF", refno));
                objsql.Parameters.Add(new SqlParameter("@CCODE", CCODE));
                return objComCls.SpDtTbl("SP_PBC196BLTRM_Report", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable FetchVouRCPTVOU(int CCODE, long refno)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.Parameters.Add(new SqlParameter("@RVM_REF", refno));
                objsql.Parameters.Add(new SqlParameter("@CCODE", CCODE));
                return objComCls.SpDtTbl("SP_PBC187RVM_Retrive", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable FetchVouFCBAL(int CCODE, int EMP, string TYP)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.Parameters.Add(new SqlParameter("@FCLC_EMP", EMP));
                objsql.Parameters.Add(new SqlParameter("@FCLC_TYP", TYP));
                objsql.Parameters.Add(new SqlParameter("@CCODE", CCODE));
                return objComCls.SpDtTbl("PBC311FCLC_Report", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable FetchVouUMBAL(int CCODE, int EMP, string CURR, int ENT, string DATES)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.Parameters.Add(new SqlParameter("@CID", EMP));
                objsql.Parameters.Add(new SqlParameter("@BC", CURR));
                objsql.Parameters.Add(new SqlParameter("@EN", ENT));
                objsql.Parameters.Add(new SqlParameter("@DT", DATES));
                objsql.Parameters.Add(new SqlParameter("@CCODE", CCODE));
                return objComCls.SpDtTbl("TLRPOSITION", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable FetchVouTILLRCPT(int CCODE, long REF)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.Parameters.Add(new SqlParameter("@TLTRM_REF", REF));
                objsql.Parameters.Add(new SqlParameter("@CCODE", CCODE));
                return objComCls.SpDtTbl("SP_PBC192TLTRM_Report", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataTable FetchVouFC(int CCODE, long REF)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.Parameters.Add(new SqlParameter("@CharRefNo", REF));
                objsql.Parameters.Add(new SqlParameter("@CCODE", CCODE));
                return objComCls.SpDtTbl("sp_PBC170FCM_RptProcedure", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable FillFCTYP(int ccode, long REFNO)
        {

            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.Parameters.AddWithValue("@CCODE", ccode);
                objsql.Parameters.AddWithValue("@REF", REFNO);
                return objComCls.SpDtTbl("SP_GETFCTYP", objsql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable TXNDETAILS(int CCODE, string TXNREFNO)
        {

            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@TXNREFNO", TXNREFNO);
                return objComCls.SpDtTbl("SPBACKOFF_PBC147GETTRANSDETAILS", objsql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable TXNDETAILSENQ(int CCODE, long TXNREFNO, string TTNO)
        {

            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@TXNREFNO", TXNREFNO);
                objsql.Parameters.AddWithValue("@TTNO", TTNO);
                return objComCls.SpDtTbl("SPBACKOFF_PBC147GETTRANSDETAILS_ENQ", objsql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// The date range arrives as strings and is sent as NVarChar, so its format is whatever the
        /// caller produced. PoStat and BCODE are int filters sent beside the Country string.
        /// </summary>
        public DataTable TXNSUMMARY(int CCODE, string Country, int BCODE, string FromDT, string ToDT, int PoStat)
        {

            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@COUNTRY", Country);
                objsql.Parameters.AddWithValue("@BankCode ", BCODE);
                objsql.Parameters.AddWithValue("@FromDate", FromDT);
                objsql.Parameters.AddWithValue("@ToDate", ToDT);
                objsql.Parameters.AddWithValue("@PoStatus", PoStat);
                return objComCls.SpDtTbl("SPBACKOFF_PBC147GETTRANSACTIONS", objsql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable SchoolRpt(int SchlRef, int CCODE, string FromDT, string ToDT)
        {

            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.Parameters.AddWithValue("@SCHOOLREF", SchlRef);
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@FromDate", FromDT);
                objsql.Parameters.AddWithValue("@ToDate", ToDT);
                return objComCls.SpDtTbl("SPBKOFFICE_FetchPBC961STUDREPORT", objsql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public DataSet FetchRptRegCust(int CCODE, int RTYP, DateTime FRM, DateTime TO)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.CommandTimeout = 0;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@REG_CODE", RTYP);
                objsql.Parameters.AddWithValue("@from", FRM);
                objsql.Parameters.AddWithValue("@to", TO);


                return objComCls.SpDsTbl("SPBACKOFF_RPTCUSTREGRPT", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
        public DataSet GETCUSTOMERPRINT(int CCODE, int CUSTCODE)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;

                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@CUSTID", CUSTCODE);

                return objComCls.SpDsTbl("SP_GETCUSTOMERPRINTDATA", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// ENTITY, OPER and Volume are strings, so even numeric-looking values go out as NVarChar
        /// and any conversion happens in the procedure. The dates are DateTime here, unlike
        /// TXNSUMMARY. No timeout is set, and failures return null.
        /// </summary>
        public DataSet VolumeBasedReport(int CCODE, string ENTITY, string OPER, string Volume, DateTime FROMDATE, DateTime TODATE)
        {
            try
            {
                SqlCommand objsql = new SqlCommand();
                objsql.CommandType = CommandType.StoredProcedure;
                objsql.Parameters.AddWithValue("@CCODE", CCODE);
                objsql.Parameters.AddWithValue("@ENTITY", ENTITY);
                objsql.Parameters.AddWithValue("@OPER", OPER);
                objsql.Parameters.AddWithValue("@Volume", Volume);
                objsql.Parameters.AddWithValue("@FromDate", FROMDATE);
                objsql.Parameters.AddWithValue("@ToDate", TODATE);

                return objComCls.SpDsTbl("VolumeBasedReport", objsql);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

}
