/*
 * Wraps the stored procedures behind currency masters, exchange rates and their approval, rate
 * variances, rate discounts and charge variations. Every public method builds a fresh SqlCommand,
 * fills named parameters from its arguments and passes it to the shared commonclass helper in
 * objComCls: exeReader for the duplicate check, ExecuteQuery for writes, and SpDtTbl or SpDsTbl
 * for reads. The three methods that need a generated number instead open a connection from
 * NewConnection, run the command themselves, read an output parameter and dispose the connection.
 * Table arguments are turned into one XML string with ConvertDataTableToXML and sent as
 * @xmlString. Exceptions are swallowed: numeric methods return -1 and readers return null, so
 * callers must check for these values rather than catch.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace TALTAREL.Commonclasses
{
    /// <summary>
    /// Holds no per-call state besides the helper field, so one instance can serve any sequence of
    /// calls; callers separate outcomes by value: positive for success, 0 when the write reports
    /// nothing, -1 for any exception, null for a failed read.
    /// </summary>
    public class Currency
    {
        //*******For Validate Duplication in Currency**********
        public int CheckCurrDup(int ccode, string CurCode, string CurName, string Operation)
        {
            // Sends the company code, currency code, name and Operation unchanged and returns
            // whatever number exeReader gives back, so its meaning is set by the procedure, not
            // here.
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CM_CCODE", ccode);
                cmd.Parameters.AddWithValue("@CM_CODE", CurCode);
                cmd.Parameters.AddWithValue("@CM_NAME", CurName);
                cmd.Parameters.AddWithValue("@Operation", Operation);

                return objComCls.exeReader("SPBACKOFF_CHKCURRENCYDUP", cmd);

            }
            catch (Exception ex)
            {
                // Any failure, including a connection error, becomes -1; a caller comparing
                // against the procedure's own results must keep -1 apart from them.
                return -1;
            }
        }

        /// <summary>
        /// Declared after the first method but still initialised before any method runs, because
        /// field initialisers execute when the instance is constructed; every method routes its
        /// database work through this one helper.
        /// </summary>
        commonclass objComCls = new commonclass();

        /// <summary>
        /// Inserts or updates a currency master, as chosen by Operation, with 22 named parameters
        /// plus the detail rows carried as XML.
        /// </summary>
        public int CurrencyProcess(int Ccode, string Code, string CurName, string CurAName, string CurFRName,
                                   string CurAFRName, string Region, int OrderNo, string Description, decimal Var1,
                                    decimal Var2, decimal Var3, int UserId, int FCAllowed,
                                    string Operation, int State, int IRAllowed, int OTAllowed,
                                    int Exponential, string Operator, DataTable DtItems, string RtFrmt)
        {
            try
            {
                // The table is serialised before any database call, so an error while converting
                // it is caught below and yields -1 with nothing written.
                String xmlString = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand cmd = new SqlCommand();
                objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@CM_CODE", Code);
                cmd.Parameters.AddWithValue("@CM_NAME", CurName);
                cmd.Parameters.AddWithValue("@CM_ANAME", CurAName);
                cmd.Parameters.AddWithValue("@CM_FRNME", CurFRName);
                cmd.Parameters.AddWithValue("@CM_AFRNME", CurAFRName);
                cmd.Parameters.AddWithValue("@CM_RG", Region);
                cmd.Parameters.AddWithValue("@CM_ORD", OrderNo);
                cmd.Parameters.AddWithValue("@CM_DEC", Description);
                cmd.Parameters.AddWithValue("@CM_VAR1", Var1);
                cmd.Parameters.AddWithValue("@CM_VAR2", Var2);
                cmd.Parameters.AddWithValue("@CM_VAR3", Var3);
                cmd.Parameters.AddWithValue("@CM_MADEBY", UserId);
                cmd.Parameters.AddWithValue("@CM_FCALLOWED", FCAllowed);
                cmd.Parameters.AddWithValue("@operation", Operation);
                cmd.Parameters.AddWithValue("@CM_CCODE", Ccode);
                cmd.Parameters.AddWithValue("@State", State);
                cmd.Parameters.AddWithValue("@CM_IRALLOWED", IRAllowed);
                cmd.Parameters.AddWithValue("@CM_OTALLOWED", OTAllowed);
                cmd.Parameters.AddWithValue("@CM_EXP", Exponential);
                cmd.Parameters.AddWithValue("@CM_OPER", Operator);
                // The whole DtItems table travels as this single string; its shape must match what
                // the procedure reads out of the XML.
                cmd.Parameters.AddWithValue("@xmlString", xmlString);
                cmd.Parameters.AddWithValue("@CM_RTFRMT", RtFrmt);

                int result = objComCls.ExecuteQuery("SPBACKOFF_PBC117INSERTCM", cmd);

                // Only a positive count is passed through: for example 3 returns 3, while 0 or a
                // negative value from ExecuteQuery returns 0, so -1 from this method always means
                // an exception.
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

        public int DeleteCurrency(int Ccode, string Code, int UserId)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CM_CODE", Code);
                cmd.Parameters.AddWithValue("@CM_CCODE", Ccode);
                cmd.Parameters.AddWithValue("@USERID", UserId);
                int result = objComCls.ExecuteQuery("SPBACKOFF_PBC117DELETECM", cmd);
                // A non-positive result, such as 0 when no row matched, is reported as 0 rather
                // than forwarded.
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
        /// Returns a DataSet, so the procedure may return several result sets; on an exception the
        /// value is null, and callers must check it before reading Tables.
        /// </summary>
        public DataSet FetchCurrencyDetails(int ccode, string code)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CM_CCODE", ccode);
                cmd.Parameters.AddWithValue("@CM_CODE", code);
                return objComCls.SpDsTbl("SPBACKOFF_PBC117FETCHCURRENCYDETAIL", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Every filter, including Status, is passed as a string, so AddWithValue sends them as
        /// text parameters; the procedure decides how empty values are matched.
        /// </summary>
        public DataTable SearchCurrency(int Ccode, string Code, string Name, string Region, string Status)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CM_CODE", Code);
                cmd.Parameters.AddWithValue("@CM_NAME", Name);
                cmd.Parameters.AddWithValue("@CM_REGION", Region);
                cmd.Parameters.AddWithValue("@CM_CCODE", Ccode);
                cmd.Parameters.AddWithValue("@CM_STATUS", Status);
                // This procedure name follows a different naming pattern from the others in the
                // class, so search for it by its exact spelling.
                return objComCls.SpDtTbl("sp_PBC117_FetchCurrDetails", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        //--Call SpBackOffice_FillCurrencyRate
        public DataTable FetchCurrencyRate(int Ccode, string Currency, int Status, string Type, string Group)
        {
            // Unlike SearchCurrency, Status here is an int, so it reaches the procedure as an
            // integer parameter.
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CURRENCY", Currency);
                cmd.Parameters.AddWithValue("@TYPE", Type);
                cmd.Parameters.AddWithValue("@STATUS", Status);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@GROUP", Group);
                return objComCls.SpDtTbl("SPBACKOFF_FILLCURRENCYRATE", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        //--Call CurrencyApprove
        public int CurrencyApprove(int CCODE, string BC, string CR, string OPR, int Bank, int Product, int STATUS,
                                   string TYPE, string GRP, int APPBY)
        {
            try
            {
                // Approves a rate row keyed by base currency, currency, operator, type, group,
                // bank and product; APPBY is sent as the approver in @CRMT_APPBY.
                SqlCommand cmd = new SqlCommand();
                objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CRMT_BC", BC);
                cmd.Parameters.AddWithValue("@CRMT_CR", CR);
                cmd.Parameters.AddWithValue("@CRMT_OPR", OPR);
                cmd.Parameters.AddWithValue("@CRMT_TYP", TYPE);
                cmd.Parameters.AddWithValue("@CRMT_GRP", GRP);
                cmd.Parameters.AddWithValue("@CRMT_BANK", Bank);
                cmd.Parameters.AddWithValue("@CRMT_PRODUCT", Product);
                cmd.Parameters.AddWithValue("@CRMT_STATUS", STATUS);
                cmd.Parameters.AddWithValue("@CRMT_APPBY", APPBY);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);

                // The procedure name differs by one letter from the one in CurrencyUpdate (CRM
                // versus CRMT); they are separate procedures and must not be swapped.
                int result = objComCls.ExecuteQuery("SPBACKOFF_PBC118CRMUPDATE", cmd);

                // A positive count is returned as is, anything else as 0; -1 only comes from the
                // catch below.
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
        /// Product is a long here, while CurrencyApprove and CurrencyUpdate take an int, so
        /// AddWithValue infers a bigint parameter for this call and an int parameter for those.
        /// </summary>
        public DataTable SelectCurrencyRate(int Ccode, string Currency, int Bank, long Product, string Group, string Type)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CURRENCY", Currency);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@BANK", Bank);
                cmd.Parameters.AddWithValue("@PRODUCT", Product);
                cmd.Parameters.AddWithValue("@GROUP", Group);
                cmd.Parameters.AddWithValue("@TYPE", Type);
                return objComCls.SpDtTbl("SPBACKOFF_SELECTCURRENCYRATE", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the full rate row for one key: normal, head-office, branch and teller rates plus
        /// the teller, correspondent-deal and customer-deal minimum/maximum pairs.
        /// </summary>
        public int CurrencyUpdate(int CCODE, string BC, string CR, string OPR, int Bank, int Product,
                                  decimal NOR, decimal HORate, decimal BranchRate, decimal TellerRate,
                                  decimal TellerMin, decimal TellerMax, decimal CorrDealMin, decimal CorrDealMax,
                                  decimal CustDealMin, decimal CustDealMax, int STATUS, string TYPE, string GRP, int APPBY)
        {

            try
            {
                SqlCommand cmd = new SqlCommand();
                objComCls.NewConnection();
                // Nothing here checks that each minimum is below its maximum; the values reach the
                // procedure exactly as given.
                cmd.Parameters.AddWithValue("@CRMT_BC", BC);
                cmd.Parameters.AddWithValue("@CRMT_CR", CR);
                cmd.Parameters.AddWithValue("@CRMT_OPR", OPR);
                cmd.Parameters.AddWithValue("@CRMT_TYP", TYPE);
                cmd.Parameters.AddWithValue("@CRMT_NOR", NOR);
                cmd.Parameters.AddWithValue("@CRMT_GRP", GRP);
                cmd.Parameters.AddWithValue("@CRMT_BANK", Bank);
                cmd.Parameters.AddWithValue("@CRMT_PRODUCT", Product);
                cmd.Parameters.AddWithValue("@CRMT_STATUS", STATUS);
                // The same APPBY argument that CurrencyApprove sends as the approver is sent here
                // as the modifier in @CRMT_MODIBY.
                cmd.Parameters.AddWithValue("@CRMT_MODIBY", APPBY);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@CRMT_HORATE", HORate);
                cmd.Parameters.AddWithValue("@CRMT_BRRATE", BranchRate);
                cmd.Parameters.AddWithValue("@CRMT_TELLRATE", TellerRate);
                cmd.Parameters.AddWithValue("@CRMT_TELLMIN", TellerMin);
                cmd.Parameters.AddWithValue("@CRMT_TELLMAX", TellerMax);
                cmd.Parameters.AddWithValue("@CRMT_CORRDEALMIN", CorrDealMin);
                cmd.Parameters.AddWithValue("@CRMT_CORRDEALMAX", CorrDealMax);
                cmd.Parameters.AddWithValue("@CRMT_CUSTDEALMIN", CustDealMin);
                cmd.Parameters.AddWithValue("@CRMT_CUSTDEALMAX", CustDealMax);

                int result = objComCls.ExecuteQuery("SPBACKOFF_PBC118CRMTUPDATE", cmd);

                // Same mapping as the other writes: for example 1 affected row returns 1, and 0 or
                // less returns 0.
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
        /// Reads variance data for one currency under a company code; a null return means the query
        /// threw.
        /// </summary>
        public DataTable GetCurrVariance(int Ccode, string Currency)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CURRENCY", Currency);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_GETVARIANCE", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        /// <summary>
        /// Takes the same currency, group and transaction-type keys as GetRateVariance but calls a
        /// different procedure, so the two results need not have the same columns.
        /// </summary>
        public DataTable SelectRateVariance(int Ccode, string curr, string group, string tranType)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RTVAR_CURR", curr);
                cmd.Parameters.AddWithValue("@RTVAR_GROUP", group);
                cmd.Parameters.AddWithValue("@RTVAR_TRANTYPE", tranType);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPBACKOFF_SPRATEVARSELECT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public int RateVarianceProcess(int Ccode, string curr, string group, int status, int state, string tranType,
        int mrginType, decimal BHO, decimal HOB, decimal BC, int vType, decimal tMIN, decimal tMAX, decimal tDDRMIN, decimal tDDRMAX,
        decimal DCRMIN, decimal DCRMAX, int UserId, int slno, string Operation)
        {
            // Declared outside the try so the finally block can dispose it even when an exception
            // is raised after NewConnection returns.
            SqlConnection Con = null;
            try
            {
                // The command is run directly on this connection, not through the helper, because
                // the method needs the @Newno output parameter after execution.
                SqlCommand cmd = new SqlCommand();
                Con = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@RTVAR_CURR", curr);
                cmd.Parameters.AddWithValue("@RTVAR_GROUP", group);
                cmd.Parameters.AddWithValue("@RTVAR_STATUS", status);
                cmd.Parameters.AddWithValue("@RTVAR_STATE", state);
                cmd.Parameters.AddWithValue("@RTVAR_TRANTYPE", tranType);
                cmd.Parameters.AddWithValue("@RTVAR_MGRINTYPE", mrginType);
                cmd.Parameters.AddWithValue("@RTVAR_BHO", BHO);
                cmd.Parameters.AddWithValue("@RTVAR_HOB", HOB);
                cmd.Parameters.AddWithValue("@RTVAR_BC", BC);
                cmd.Parameters.AddWithValue("@RTVAR_VTYPE", vType);
                cmd.Parameters.AddWithValue("@RTVAR_TMIN", tMIN);
                cmd.Parameters.AddWithValue("@RTVAR_TMAX", tMAX);
                cmd.Parameters.AddWithValue("@RTVAR_DDRMIN", tDDRMIN);
                cmd.Parameters.AddWithValue("@RTVAR_DDRMAX", tDDRMAX);
                cmd.Parameters.AddWithValue("@RTVAR_DCRMIN", DCRMIN);
                cmd.Parameters.AddWithValue("@RTVAR_DCRMAX", DCRMAX);
                // The one UserId fills the maker, modifier and deleter parameters whatever
                // Operation is; the procedure decides which of them it records.
                cmd.Parameters.AddWithValue("@RTVAR_MADEBY", UserId);
                cmd.Parameters.AddWithValue("@RTVAR_MODIBY", UserId);
                cmd.Parameters.AddWithValue("@RTVAR_DELBY", UserId);
                cmd.Parameters.AddWithValue("@RTVAR_SLNO", slno);
                cmd.Parameters.AddWithValue("@Operation", Operation);


                // @Newno must be added as an Output parameter before ExecuteNonQuery, otherwise it
                // has no value to read afterwards.
                SqlParameter paramNewno = new SqlParameter("@Newno", SqlDbType.Int);
                paramNewno.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(paramNewno);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SPBACKOFF_SPRATEVARINS";
                cmd.Connection = Con;
                cmd.ExecuteNonQuery();
                // The output value is parsed via its string form; if the procedure leaves it NULL,
                // Value is DBNull, ToString gives an empty string, int.Parse throws, and the catch
                // returns -1.
                int Newno = int.Parse(cmd.Parameters["@Newno"].Value.ToString());
                return Newno;
            }
            catch (Exception ex)
            {
                return -1;
            }
            finally
            {
                // Con is null when NewConnection itself failed, so the check avoids a
                // NullReferenceException in the finally.
                if (Con != null) Con.Dispose();
            }
        }

        /*
         * Method Name  : RateDiscountProcess 
         * Description  : For transaction process 
         */
        public int RateDiscountProcess(int Ccode, string curr, string group, int status, int state, string tranType,
        int cat, int subcat, string catval, int caltype, int UserId, int slno, string Operation,DataTable DtItems)
        {
            // Follows the same pattern as RateVarianceProcess: direct execution, output @Newno,
            // and disposal in finally.
            SqlConnection Con = null;
            try
            {
                SqlCommand cmd = new SqlCommand();
                Con = objComCls.NewConnection();

                // Conversion happens after the connection is opened, so if it throws, the finally
                // block still disposes that connection.
                String xmlString = objComCls.ConvertDataTableToXML(DtItems);


                cmd.Parameters.AddWithValue("@RTDIS_CCODE", Ccode);
                cmd.Parameters.AddWithValue("@RTDIS_CURR", curr);
                cmd.Parameters.AddWithValue("@RTDIS_GROUP", group);
                cmd.Parameters.AddWithValue("@RTDIS_STATUS", status);
                cmd.Parameters.AddWithValue("@RTDIS_STATE", state);
                cmd.Parameters.AddWithValue("@RTDIS_TRANTYPE", tranType);

                // Category and subcategory are ints here, while SelectRateDiscount takes them as
                // strings; AddWithValue therefore sends integer parameters on insert and text
                // parameters on select.
                cmd.Parameters.AddWithValue("@RTDIS_CAT", cat);
                cmd.Parameters.AddWithValue("@RTDIS_SUBCAT", subcat);
                cmd.Parameters.AddWithValue("@RTDIS_CATVAL", catval);
                cmd.Parameters.AddWithValue("@RTDIS_CALTYPE", caltype);
                cmd.Parameters.AddWithValue("@RTDIS_MADEBY", UserId);
                cmd.Parameters.AddWithValue("@RTDIS_SLNO", slno);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                // Carries the discount detail rows from DtItems in one XML parameter alongside the
                // header fields above.
                cmd.Parameters.AddWithValue("@xmlString", xmlString);

                SqlParameter paramNewno = new SqlParameter("@Newno", SqlDbType.Int);
                paramNewno.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(paramNewno);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SPRTDISCNT_INS";
                cmd.Connection = Con;
                cmd.ExecuteNonQuery();
                // For example, if the procedure sets @Newno to 15, the method returns 15; a NULL
                // output leads to -1 as in RateVarianceProcess.
                int Newno = int.Parse(cmd.Parameters["@Newno"].Value.ToString());
                return Newno;
            }
            catch (Exception ex)
            {
                return -1;
            }
            finally
            {
                if (Con != null) Con.Dispose();
            }
        }


        /*
         * Method Name  : SelectRateDiscount 
         * Description  : For finding Rate Discount for perticular Transaction 
         */
        public DataSet SelectRateDiscount(int Ccode, string curr, string group, string tranType,
            string category, string subCategory, string categoryValue)
        {
            // Looks up the discount for one transaction profile; the DataSet may hold several
            // tables, and null means the query threw.
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RTDIS_CURR", curr);
                cmd.Parameters.AddWithValue("@RTDIS_GROUP", group);
                cmd.Parameters.AddWithValue("@RTDIS_TRANTYPE", tranType);
                cmd.Parameters.AddWithValue("@RTDIS_CATEGORY", category);
                cmd.Parameters.AddWithValue("@RTDIS_SUBCATEGORY", subCategory);
                cmd.Parameters.AddWithValue("@RTDIS_CATEGORYVAL", categoryValue);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDsTbl("SPRATEDIS_SELECT", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Passes the currency and its base currency to read approved rate rows; null on an
        /// exception.
        /// </summary>
        public DataTable GetApprovedCurr(int Ccode, string Currency, string BcCurrency)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Curr", Currency);
                cmd.Parameters.AddWithValue("@BCurr", BcCurrency);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("PBC118CRM_Fetch", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Same keys as SelectRateVariance but a different procedure.
        /// </summary>
        public DataTable GetRateVariance(int Ccode, string curr, string group, string tranType)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@RTVAR_CURR", curr);
                cmd.Parameters.AddWithValue("@RTVAR_GROUP", group);
                cmd.Parameters.AddWithValue("@RTVAR_TRANTYPE", tranType);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPRATEVAR_SELECTALL", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        //**********Charge Variations**************************
        public long ChargeVariOperations(int CCODE, long CHVARSLNO, string CURR, string GROUP, int STATUS, int STATE,
                                        string TRANTYPE, string CHRGTYP, int CAT, int SUBCAT, string CATVAL, int CALTYPE,
                                        decimal DISC, int MADEBY, string Operation, DataTable DtItems)
        {

            // Connection handling matches the other direct-execution methods, with a BigInt output
            // and a long result.
            SqlConnection Con = null;
            try
            {
                // Conversion runs before the connection is assigned, so a failure here leaves Con
                // null and the finally block skips disposal.
                String xmlString = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand cmd = new SqlCommand();
                Con = objComCls.NewConnection();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                // The serial number is a long, matching the BigInt output, so values beyond the
                // int range survive the round trip.
                cmd.Parameters.AddWithValue("@CHVAR_SLNO", CHVARSLNO);
                cmd.Parameters.AddWithValue("@CHVAR_CURR", CURR);
                cmd.Parameters.AddWithValue("@CHVAR_GROUP", GROUP);
                cmd.Parameters.AddWithValue("@CHVAR_STATUS", STATUS);
                cmd.Parameters.AddWithValue("@CHVAR_STATE", STATE);
                cmd.Parameters.AddWithValue("@CHVAR_TRANTYPE", TRANTYPE);
                cmd.Parameters.AddWithValue("@CHVAR_CHRGTYPE", CHRGTYP);
                cmd.Parameters.AddWithValue("@CHVAR_CAT", CAT);
                cmd.Parameters.AddWithValue("@CHVAR_SUBCAT", SUBCAT);
                cmd.Parameters.AddWithValue("@CHVAR_CATVAL", CATVAL);
                cmd.Parameters.AddWithValue("@CHVAR_CALTYPE", CALTYPE);
                cmd.Parameters.AddWithValue("@CHVAR_DISCOUNT", DISC);
                cmd.Parameters.AddWithValue("@MADEBY", MADEBY);
                cmd.Parameters.AddWithValue("@xmlString", xmlString);
              

                // Declared as BigInt and read back with long.Parse; for example an output of
                // 3000000000 returns 3000000000, which an int could not hold.
                SqlParameter paramNewno = new SqlParameter("@Newno", SqlDbType.BigInt);
                paramNewno.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(paramNewno);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "PBC967CHVAR_Operations";
                cmd.Connection = Con;
                cmd.ExecuteNonQuery();
                // As in the other output readers, a NULL output makes long.Parse throw and the
                // method returns -1.
                long Newno = long.Parse(cmd.Parameters["@Newno"].Value.ToString());
                return Newno;
            }
            catch (Exception ex)
            {
                return -1;
            }
            finally
            {
                if (Con != null) Con.Dispose();
            }
        }
        /// <summary>
        /// Uses the charge-variation keys from ChargeVariOperations, without status, state,
        /// discount and maker, as filters, and returns the procedure's result sets or null on an
        /// exception.
        /// </summary>
        public DataSet ChargeVariRetrive(int CCODE, string CURR, string GROUP, string TRANTYPE, string CHRGTYP, int CAT, int SUBCAT,
    string CATVAL, int CALTYPE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@CHVAR_CURR", CURR);
                cmd.Parameters.AddWithValue("@CHVAR_GROUP", GROUP);
                cmd.Parameters.AddWithValue("@CHVAR_TRANTYPE", TRANTYPE);
                cmd.Parameters.AddWithValue("@CHVAR_CHRGTYPE", CHRGTYP);
                cmd.Parameters.AddWithValue("@CHVAR_CAT", CAT);
                cmd.Parameters.AddWithValue("@CHVAR_SUBCAT", SUBCAT);
                cmd.Parameters.AddWithValue("@CHVAR_CATVAL", CATVAL);
                cmd.Parameters.AddWithValue("@CHVAR_CALTYPE", CALTYPE);
                return objComCls.SpDsTbl("PBC967CHVAR_retrive", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

    }
}
