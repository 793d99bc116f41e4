/*
 * Wraps SQL Server stored procedures behind plain C# methods for a set of back-office records:
 * interfaces, credit cards, post offices, sub post offices, products, messages, clients, TT and
 * branch deals, borrowals, guarantees, branch-abroad entries and card payments. Each method fills
 * a fresh SqlCommand with named parameters. It then either runs the command on a connection from
 * the shared commonclass helper, or passes the command and a procedure name to one of that
 * helper's execute methods. Write methods that return a number read it from an output parameter
 * the procedure must assign. Read methods return the helper's DataTable or DataSet unchanged.
 * Exceptions are caught and turned into sentinels, -1 for numbers and null for tables, except in
 * GetDealCurrency, which rethrows.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace TALTAREL.Commonclasses
{
    /// <summary>
    /// The class keeps one commonclass instance, created along with each InterfaceCls, and no other
    /// state. Every method builds its own SqlCommand, so calls do not depend on each other's order
    /// and nothing from one command leaks into the next.
    /// </summary>
    public class InterfaceCls
    {
        //Interface Master Start 
        commonclass objComCls = new commonclass();
        public int InterFaceProcess(int Ccode, int InfNo, string InfName, string InfFolder, string InfDes, int UserID, DateTime MadeOn, int Status, string Operation)
        {
            // Declared outside the try so the finally block can reach it. It stays null if
            // NewConnection throws, and the null check in finally covers that case.
            SqlConnection objcon = null;
            try
            {
                SqlCommand objcmd = new SqlCommand();
                // ExecuteNonQuery needs an open connection, so this path relies on NewConnection
                // handing back one already opened; if not, execution throws and the method returns
                // -1.
                objcon = objComCls.NewConnection();
                // For stored procedures SqlClient binds parameters by name, not by position, so
                // the order of these AddWithValue calls does not matter, but every name must match
                // one the procedure declares.
                objcmd.Parameters.AddWithValue("@INF_NO", InfNo);
                objcmd.Parameters.AddWithValue("@INF_NAME", InfName);
                objcmd.Parameters.AddWithValue("@INF_FOLDERNM", InfFolder);
                objcmd.Parameters.AddWithValue("@INF_DESC", InfDes);
                objcmd.Parameters.AddWithValue("@INF_MADEBY", UserID);
                objcmd.Parameters.AddWithValue("@INF_MADEON", MadeOn);
                objcmd.Parameters.AddWithValue("@INF_CCODE", Ccode);
                objcmd.Parameters.AddWithValue("@INF_STATUS", Status);
                objcmd.Parameters.AddWithValue("@operation", Operation);

                // The SqlDbType is given explicitly because an output parameter starts with no
                // value to infer a type from. If the procedure never assigns @Newno, its value
                // after execution is DBNull.
                SqlParameter rtn = new SqlParameter("@Newno", SqlDbType.Int);//for getting return value
                rtn.Direction = ParameterDirection.Output;
                objcmd.Parameters.Add(rtn);
                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.CommandText = "SP_PBC141INF_TTInterfaceMaster1";
                objcmd.Connection = objcon;
                // ExecuteNonQuery is used because only the output parameter is wanted. Any rows
                // the procedure selects are discarded.
                objcmd.ExecuteNonQuery();

                // The value is read by its text form. An output of 17 becomes "17" and parses to
                // 17. A DBNull output does not parse, so the exception path returns -1.
                int newInfNo = int.Parse(objcmd.Parameters["@Newno"].Value.ToString());
                return newInfNo;

            }
            catch (Exception ex)
            {
                 // Only the sentinel reaches the caller. The exception's message and type are not
                 // passed on or recorded here.
                 return -1;
            }
            finally
            {
                // Runs on success, on failure and after the return in the try block, so the
                // connection is disposed on every path where it was created.
                if (objcon != null) objcon.Dispose();
            }
        }
        public int CheckInterFaceDup(int ccode, string Code, string Name)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                // The procedure name is not put on the command itself. It travels to exeReader as
                // a separate argument together with the prepared parameters.
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@INF_CCODE", ccode);
                objCmd.Parameters.AddWithValue("@INF_NO", Code);
                objCmd.Parameters.AddWithValue("@INF_NAME", Name);
                return objComCls.exeReader("SP_CHKINTERFACEDUP", objCmd);
            }
            catch (Exception ex)
            {
                 return -1;
            }
        }
        /// <summary>
        /// Loads the rows for one interface from SP_PBC141INF_LinkDetails1, keyed by company and
        /// code. An exception returns null, so callers must check for null before reading rows.
        /// </summary>
        public DataTable FetchInterfaceDet(int ccode, string code)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@INF_CCODE", ccode);
                objCmd.Parameters.AddWithValue("@INF_NO", code);
                return objComCls.SpDtTbl("SP_PBC141INF_LinkDetails1", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        /// <summary>
        /// Runs a filtered interface search through SPBACKOFF_FETCHINTERFACEDET using company,
        /// code, name and status. The filter values are passed exactly as received, and the
        /// matching logic belongs to the procedure.
        /// </summary>
        public DataTable SearchInterFace(int ccode, string code, string Name, int status)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", ccode);
                objCmd.Parameters.AddWithValue("@CODE", code);
                objCmd.Parameters.AddWithValue("@NAME", Name);
                objCmd.Parameters.AddWithValue("@STATUS", status);
                return objComCls.SpDtTbl("SPBACKOFF_FETCHINTERFACEDET", objCmd);
            }
            catch (Exception ex)
            {
                 // Null is the only failure signal for table-returning methods in this class apart
                 // from GetDealCurrency, so a null here must be handled before any Rows access.
                 return null;
            }
        }
        //Interface Master End
        #region ************Credit Card Master************

        public DataTable GetCreditCard(int Ccode)
        {
            try
            {
                // Reads credit card rows for one company from SP_GetCreditCard. The only filter is
                // the company code, and an exception returns null.
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_GetCreditCard", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }

        /// <summary>
        /// Fetches one credit card master entry from SP_PBC157CCMGetCrInfo. The parameters are
        /// added card-first while the signature is company-first; the order does not matter because
        /// binding is by name.
        /// </summary>
        public DataTable GetCreditCardInfo(int Ccode, int CrCrdNo)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCM_NO", CrCrdNo);
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_PBC157CCMGetCrInfo", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        #endregion
        #region *********POT POST OFFICE***********
        public int POTProcess(int Ccode, int PotCode, string BnkCode, string PotName, string PotDes, int UserId,int CorBank,int State, string operation)
        {
            SqlConnection objcon = null;
            try
            {
                SqlCommand objcmd = new SqlCommand();
                // The connection is created after the command but bound to it just before
                // execution. Filling the parameters needs no connection, so only the execute step
                // depends on it.
                objcon = objComCls.NewConnection();
                objcmd.Parameters.AddWithValue("@POT_CODE", PotCode);
                objcmd.Parameters.AddWithValue("@POT_BCODE", BnkCode);
                objcmd.Parameters.AddWithValue("@POT_NAME", PotName);
                objcmd.Parameters.AddWithValue("@POT_DESC", PotDes);
                objcmd.Parameters.AddWithValue("@POT_MADEBY", UserId);
                objcmd.Parameters.AddWithValue("@POT_CCODE", Ccode);
                objcmd.Parameters.AddWithValue("@POT_CORBANK", CorBank);
                objcmd.Parameters.AddWithValue("@POT_STATUS", State);
                objcmd.Parameters.AddWithValue("@operation", operation);
                SqlParameter rtn = new SqlParameter("@Newno", SqlDbType.Int);//for getting return value
                rtn.Direction = ParameterDirection.Output;
                objcmd.Parameters.Add(rtn);
                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.CommandText = "SPBACKOFF_PBC146INSERTPOT";
                objcmd.Connection = objcon;
                objcmd.ExecuteNonQuery();

                // A DBNull or non-numeric @Newno makes int.Parse throw, and the catch turns that
                // into -1. An output of 42 returns 42.
                int newPotNo = int.Parse(objcmd.Parameters["@Newno"].Value.ToString());
                return newPotNo;

            }
            catch (Exception ex)
            {
                 return -1;
            }
            finally
            {
                if (objcon != null) objcon.Dispose();
            }
        }
        /// <summary>
        /// Reads one post-office record from sp_PBC146_FetchPOT by company and integer code. Null
        /// means an exception occurred.
        /// </summary>
        public DataTable FetchPOT(int ccode, int Potcode)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@POT_CCODE", ccode);
                objCmd.Parameters.AddWithValue("@POT_CODE", Potcode);
                    // The helper's DataTable is returned without inspection, so an empty table and
                    // a populated one both pass straight through to the caller.
                    return objComCls.SpDtTbl("sp_PBC146_FetchPOT", objCmd);
                
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        /// <summary>
        /// Searches post offices through SP_FETCHPOT by code, name, status and correspondent bank.
        /// It is the only search here that normalises a filter before sending it.
        /// </summary>
        public DataTable SearchPOT(int ccode, string code, string Name, int status, string CorrBank)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", ccode);
                objCmd.Parameters.AddWithValue("@CODE", code);
                objCmd.Parameters.AddWithValue("@NAME", Name);
                objCmd.Parameters.AddWithValue("@STATUS", status);
                // AddWithValue with a C# null leaves the parameter value unset, and SqlClient does
                // not send an unset value as SQL NULL. Swapping in string.Empty guarantees
                // @CORRBANK always reaches the procedure with a value.
                if (CorrBank == null)
                {
                    CorrBank = string.Empty;
                }
                objCmd.Parameters.AddWithValue("@CORRBANK", CorrBank);
                return objComCls.SpDtTbl("SP_FETCHPOT", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        public int CheckPOTDup(int ccode, string BCode, string Name,int CorrBank)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@POT_CCODE", ccode);
                objCmd.Parameters.AddWithValue("@POT_CODE", BCode);
                objCmd.Parameters.AddWithValue("@POT_NME", Name);
                objCmd.Parameters.AddWithValue("@POT_CORRBNK", CorrBank);
                return objComCls.exeReader("SPBACKOFF_CHKPOTDUP", objCmd);
            }
            catch (Exception ex)
            {
                 return -1;
            }
        }
        #endregion
        #region *******SOI Sub Post Office***********
        public int SOIProcess(int Ccode, int SOICode, string BnkCode, string SOIName, string SOIDes, int UserId, int CorBank, int State, string operation)
        {
            SqlConnection objcon = null;
            try
            {
                SqlCommand objcmd = new SqlCommand();
                objcon = objComCls.NewConnection();
                objcmd.Parameters.AddWithValue("@SOI_CODE", SOICode);
                objcmd.Parameters.AddWithValue("@SOI_BCODE", BnkCode);
                objcmd.Parameters.AddWithValue("@SOI_NAME", SOIName);
                objcmd.Parameters.AddWithValue("@SOI_DESC", SOIDes);
                objcmd.Parameters.AddWithValue("@SOI_MADEBY", UserId);
                objcmd.Parameters.AddWithValue("@SOI_CCODE", Ccode);
                objcmd.Parameters.AddWithValue("@SOI_CORBANK", CorBank);
                objcmd.Parameters.AddWithValue("@SOI_STATUS", State);
                objcmd.Parameters.AddWithValue("@operation", operation);

                SqlParameter rtn = new SqlParameter("@Newno", SqlDbType.Int);//for getting return value
                rtn.Direction = ParameterDirection.Output;
                objcmd.Parameters.Add(rtn);
                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.CommandText = "SPBACKOFF_PBC146INSERTSOI";
                objcmd.Connection = objcon;
                objcmd.ExecuteNonQuery();

                // As in the other insert wrappers, the output is parsed from its text form. A
                // missing or DBNull value ends in the catch and returns -1 rather than 0.
                int newSOINo = int.Parse(objcmd.Parameters["@Newno"].Value.ToString());
                return newSOINo;

            }
            catch (Exception ex)
            {
                return -1;
            }
            finally
            {
                if (objcon != null) objcon.Dispose();
            }
        }
        /// <summary>
        /// Reads one sub post office record by company and code from SPBACKOFF_PBC146FETCHSOI and
        /// returns null on exception.
        /// </summary>
        public DataTable FetchSOI(int ccode, int SOICode)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@SOI_CCODE", ccode);
                objCmd.Parameters.AddWithValue("@SOI_CODE", SOICode);
                return objComCls.SpDtTbl("SPBACKOFF_PBC146FETCHSOI", objCmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Filtered sub post office search through SP_FETCHSOI. Unlike SearchPOT it takes no
        /// correspondent bank filter and passes every value unchanged.
        /// </summary>
        public DataTable SearchSOI(int ccode, string code, string Name, int status)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", ccode);
                objCmd.Parameters.AddWithValue("@CODE", code);
                objCmd.Parameters.AddWithValue("@NAME", Name);
                objCmd.Parameters.AddWithValue("@STATUS", status);
                return objComCls.SpDtTbl("SP_FETCHSOI", objCmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Passes company, code, name and the Corr value to SPBACKOFF_CHKSOIDUP and returns
        /// exeReader's integer. -1 means an exception was caught here.
        /// </summary>
        public int CheckSOIDup(int ccode, string BCode, string Name, int Corr)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@SOI_CCODE", ccode);
                objCmd.Parameters.AddWithValue("@SOI_CODE", BCode);
                objCmd.Parameters.AddWithValue("@SOI_NAME", Name);
                objCmd.Parameters.AddWithValue("@SOI_CORR", Corr);
                return objComCls.exeReader("SPBACKOFF_CHKSOIDUP", objCmd);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        #endregion
        #region ********Product Master*************
        /// <summary>
        /// Asks SPBACKOFF_CHECKPREFERED for rows matching a company, currency, delivery type and
        /// destination country. The parameters are added in a different order from the signature,
        /// which is harmless because binding is by name. Null reports an exception.
        /// </summary>
        public DataTable CheckPrefered(int ccode, string Country, string CURRENCY, int DeliveryTyp)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", ccode);
                objCmd.Parameters.AddWithValue("@CURR", CURRENCY);
                objCmd.Parameters.AddWithValue("@DeliveryTyp", DeliveryTyp);
                objCmd.Parameters.AddWithValue("@DESTCOUNTRY", Country);
                return objComCls.SpDtTbl("SPBACKOFF_CHECKPREFERED", objCmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns beneficiary bank rows for a company and country from
        /// SPBACKOFF_GETBENBANKBYCNTRY, or null on exception.
        /// </summary>
        public DataTable GetBenBankByCntry(int ccode, string Country)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", ccode);
                objCmd.Parameters.AddWithValue("@COUNTRY", Country);
                return objComCls.SpDtTbl("SPBACKOFF_GETBENBANKBYCNTRY", objCmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Product duplicate check through SPBACKOFF_CHKPRDTDUP. Operation is sent along with code
        /// and name, so the procedure can apply a different check depending on the operation. The
        /// integer comes from exeReader, and -1 means an exception here.
        /// </summary>
        public int CheckProdDup(int ccode, string Code, string Name,string Operation)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", ccode);
                objCmd.Parameters.AddWithValue("@PDTNAME", Name);
                objCmd.Parameters.AddWithValue("@CODE", Code);
                objCmd.Parameters.AddWithValue("@Operation", Operation);
                return objComCls.exeReader("SPBACKOFF_CHKPRDTDUP", objCmd);
            }
            catch (Exception ex)
            {
                 return -1;
            }
        }
        public long ProductProcessNew(int Ccode, int RefNo, string srName, string year, string Entity, int startNo, long Code, string Name, string Currency, string Bank, string ServiceCode, string ServiceName, int DelType, decimal MinAmt, string DestCntry, decimal MaxAmt, string SetCurrency, int CustChrgeType, int BankChargeType, int BackChargeType, decimal CustCharge, decimal BankCharge, decimal BackCharge, string BankAccnt, string EXCHACCNT, int chgPostType, int TransType, int FileGenType, int FileMode, string FileGenPath, int FileLayout, int PostType, int MadeBy, int Status, int State, string Operation, DataTable DtItems, int BenType, int BranchCode, int TRNSTYPEII,int TRNSTYPEIC,int TRNSTYPECI,int TRNSTYPECC,decimal BRANCHSHARE,string CHARGECURR,int CHARGETYPE,decimal CHARGE,string SETTLCURR,string POSTMETHOD,long POSTACC,int preferd,int transmissnmode,int Duration)
        {
            SqlConnection objcon = null;
            try
            {
                SqlCommand objcmd = new SqlCommand();
                objcon = objComCls.NewConnection();
                // The DataTable is converted before any parameter is added, inside the try, so a
                // failure in ConvertDataTableToXML skips the database call entirely and returns
                // -1.
                string XMLString = objComCls.ConvertDataTableToXML(DtItems);
                // These five leading values go under @Ref, @Nme, @Yr, @En and @No. ClientProcess,
                // TTDealProcess and BranchDealProcess send the same five, so the procedures
                // receiving them share that part of their signature.
                objcmd.Parameters.AddWithValue("@Ref", RefNo);
                objcmd.Parameters.AddWithValue("@Nme", srName);
                objcmd.Parameters.AddWithValue("@Yr", year);
                objcmd.Parameters.AddWithValue("@En", Entity);
                objcmd.Parameters.AddWithValue("@No", startNo);

                // Code is a long, so @PDT_CODE is inferred as bigint. This matches the BigInt
                // output type and the long return value.
                objcmd.Parameters.AddWithValue("@PDT_CODE", Code);
                objcmd.Parameters.AddWithValue("@PDT_NAME", Name);
                objcmd.Parameters.AddWithValue("@PDT_CURR", Currency);
                objcmd.Parameters.AddWithValue("@PDT_BANK", Bank);

                objcmd.Parameters.AddWithValue("@PDT_SERVICECOD", ServiceCode);
                objcmd.Parameters.AddWithValue("@PDT_SERVICENM", ServiceName);
                objcmd.Parameters.AddWithValue("@PDT_DELTYPE", DelType);
                objcmd.Parameters.AddWithValue("@PDT_MINAMNT", MinAmt);
                objcmd.Parameters.AddWithValue("@PDT_DESTCNTRY", DestCntry);
                objcmd.Parameters.AddWithValue("@PDT_MAXAMNT", MaxAmt);

                objcmd.Parameters.AddWithValue("@PDT_SETCUR", SetCurrency);
                objcmd.Parameters.AddWithValue("@PDT_CUSTCHGTYPE", CustChrgeType);
                objcmd.Parameters.AddWithValue("@PDT_BNKCHGTYPE", BankChargeType);
                objcmd.Parameters.AddWithValue("@PDT_BACKCHGTYPE", BackChargeType);
                objcmd.Parameters.AddWithValue("@PDT_CUSTCHG", CustCharge);
                objcmd.Parameters.AddWithValue("@PDT_BNKCHG", BankCharge);
                objcmd.Parameters.AddWithValue("@PDT_BACKCHG", BackCharge);
                objcmd.Parameters.AddWithValue("@PDT_BNKACCNT", BankAccnt);
                objcmd.Parameters.AddWithValue("@PDT_EXCHCHARGEACC", EXCHACCNT);
                objcmd.Parameters.AddWithValue("@PDT_CHGPOSTTYPE", chgPostType);
                objcmd.Parameters.AddWithValue("@PDT_TRANSTYPE", TransType);
                objcmd.Parameters.AddWithValue("@PDT_FILEGENTYPE", FileGenType);
                objcmd.Parameters.AddWithValue("@PDT_FILEMODE", FileMode);
                objcmd.Parameters.AddWithValue("@PDT_FILEGENPATH", FileGenPath);
                objcmd.Parameters.AddWithValue("@PDT_FILELAYOUT", FileLayout);
                objcmd.Parameters.AddWithValue("@PDT_POSTTYPE", PostType);
                objcmd.Parameters.AddWithValue("@PDT_MADEBY", MadeBy);
                objcmd.Parameters.AddWithValue("@PDT_CCODE", Ccode);
                objcmd.Parameters.AddWithValue("@PDT_STATUS", Status);
                objcmd.Parameters.AddWithValue("@PDT_STATE", State);
                objcmd.Parameters.AddWithValue("@Operation", Operation);
                // The serialised child rows travel as one string parameter, and the procedure is
                // left to break them back into rows. The XML layout is whatever
                // ConvertDataTableToXML produces from DtItems' columns.
                objcmd.Parameters.AddWithValue("@xmlString", XMLString);
                objcmd.Parameters.AddWithValue("@PDT_BENTYPE", BenType);
                objcmd.Parameters.AddWithValue("@BrCode", BranchCode);
                objcmd.Parameters.AddWithValue("@PDT_TRNSTYPEII", TRNSTYPEII);
                objcmd.Parameters.AddWithValue("@PDT_TRNSTYPEIC", TRNSTYPEIC);
                objcmd.Parameters.AddWithValue("@PDT_TRNSTYPECI", TRNSTYPECI);
                objcmd.Parameters.AddWithValue("@PDT_TRNSTYPECC", TRNSTYPECC);
                objcmd.Parameters.AddWithValue("@PDT_BRANCHSHARE", BRANCHSHARE);
                objcmd.Parameters.AddWithValue("@PDT_CHARGECURR", CHARGECURR);
                objcmd.Parameters.AddWithValue("@PDT_CHARGETYPE", CHARGETYPE);
                objcmd.Parameters.AddWithValue("@PDT_CHARGE", CHARGE);
                objcmd.Parameters.AddWithValue("@PDT_SETTLCURR", SETTLCURR);
                objcmd.Parameters.AddWithValue("@PDT_POSTMETHOD", POSTMETHOD);
                // POSTACC is a long and is inferred as bigint. The other account values above,
                // BankAccnt and EXCHACCNT, are strings and go as text.
                objcmd.Parameters.AddWithValue("@PDT_POSTACC", POSTACC);
                objcmd.Parameters.AddWithValue("@PDT_ISPREFERED", preferd);
                objcmd.Parameters.AddWithValue("@PDT_TRANSMMODE", transmissnmode);
                objcmd.Parameters.AddWithValue("@PDT_DURATION", Duration);
                // BigInt here, not Int as in the interface and post-office wrappers, because
                // product numbers are handled as long throughout this method.
                SqlParameter rtn = new SqlParameter("@Newno", SqlDbType.BigInt);//for getting return value
                rtn.Direction = ParameterDirection.Output;
                objcmd.Parameters.Add(rtn);
                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.CommandText = "SPBACKOFF_PBC142PDTINSERT";
                objcmd.Connection = objcon;
                objcmd.ExecuteNonQuery();

                // long.Parse accepts values beyond the int range, so an output such as 3000000000
                // returns intact. DBNull still throws and becomes -1.
                long Newnumber = long.Parse(objcmd.Parameters["@Newno"].Value.ToString());
                return Newnumber;

            }
            catch (Exception ex)
            {
                return -1;
            }
            finally
            {
                if (objcon != null) objcon.Dispose();
            }
        }
        public long ProductProcess(int Ccode, int RefNo, string srName, string year, string Entity, int startNo, long Code, string Name, string Currency, string Bank, string ServiceCode, string ServiceName, int DelType, decimal MinAmt, string DestCntry, decimal MaxAmt, string SetCurrency, int CustChrgeType, int BankChargeType, int BackChargeType, decimal CustCharge, decimal BankCharge, decimal BackCharge, string BankAccnt, int chgPostType, int TransType, int FileGenType, int FileMode, int FileGenPath, int FileLayout, int PostType, int MadeBy, int Status, int State, string Operation, DataTable DtItems, int BenType, int BranchCode)
        {
            SqlConnection objcon = null;
            try
            {
                SqlCommand objcmd = new SqlCommand();
                objcon = objComCls.NewConnection();
                // Serialisation runs before the parameters are built, as in ProductProcessNew, so
                // an error converting DtItems ends in -1 without touching the database.
                string XMLString = objComCls.ConvertDataTableToXML(DtItems);
                objcmd.Parameters.AddWithValue("@Ref", RefNo);
                objcmd.Parameters.AddWithValue("@Nme", srName);
                objcmd.Parameters.AddWithValue("@Yr", year);
                objcmd.Parameters.AddWithValue("@En", Entity);
                objcmd.Parameters.AddWithValue("@No", startNo);

                objcmd.Parameters.AddWithValue("@PDT_CODE", Code);
                objcmd.Parameters.AddWithValue("@PDT_NAME", Name);
                objcmd.Parameters.AddWithValue("@PDT_CURR", Currency);
                objcmd.Parameters.AddWithValue("@PDT_BANK", Bank);

                objcmd.Parameters.AddWithValue("@PDT_SERVICECOD", ServiceCode);
                objcmd.Parameters.AddWithValue("@PDT_SERVICENM", ServiceName);
                objcmd.Parameters.AddWithValue("@PDT_DELTYPE", DelType);
                objcmd.Parameters.AddWithValue("@PDT_MINAMNT", MinAmt);
                objcmd.Parameters.AddWithValue("@PDT_DESTCNTRY", DestCntry);
                objcmd.Parameters.AddWithValue("@PDT_MAXAMNT", MaxAmt);

                objcmd.Parameters.AddWithValue("@PDT_SETCUR", SetCurrency);
                objcmd.Parameters.AddWithValue("@PDT_CUSTCHGTYPE", CustChrgeType);
                objcmd.Parameters.AddWithValue("@PDT_BNKCHGTYPE", BankChargeType);
                objcmd.Parameters.AddWithValue("@PDT_BACKCHGTYPE", BackChargeType);
                objcmd.Parameters.AddWithValue("@PDT_CUSTCHG", CustCharge);
                objcmd.Parameters.AddWithValue("@PDT_BNKCHG", BankCharge);
                objcmd.Parameters.AddWithValue("@PDT_BACKCHG", BackCharge);
                objcmd.Parameters.AddWithValue("@PDT_BNKACCNT", BankAccnt);
                objcmd.Parameters.AddWithValue("@PDT_CHGPOSTTYPE", chgPostType);
                objcmd.Parameters.AddWithValue("@PDT_TRANSTYPE", TransType);
                objcmd.Parameters.AddWithValue("@PDT_FILEGENTYPE", FileGenType);
                objcmd.Parameters.AddWithValue("@PDT_FILEMODE", FileMode);
                objcmd.Parameters.AddWithValue("@PDT_FILEGENPATH", FileGenPath);
                objcmd.Parameters.AddWithValue("@PDT_FILELAYOUT", FileLayout);
                objcmd.Parameters.AddWithValue("@PDT_POSTTYPE", PostType);
                objcmd.Parameters.AddWithValue("@PDT_MADEBY", MadeBy);
                objcmd.Parameters.AddWithValue("@PDT_CCODE", Ccode);
                objcmd.Parameters.AddWithValue("@PDT_STATUS", Status);
                objcmd.Parameters.AddWithValue("@PDT_STATE", State);
                objcmd.Parameters.AddWithValue("@Operation", Operation);
                objcmd.Parameters.AddWithValue("@xmlString", XMLString);
                objcmd.Parameters.AddWithValue("@PDT_BENTYPE", BenType);
                objcmd.Parameters.AddWithValue("@BrCode", BranchCode);

                SqlParameter rtn = new SqlParameter("@Newno", SqlDbType.BigInt);//for getting return value
                rtn.Direction = ParameterDirection.Output;
                objcmd.Parameters.Add(rtn);
                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.CommandText = "SP_PBC142PDT_INSERT";
                objcmd.Connection = objcon;
                objcmd.ExecuteNonQuery();

                // Parsed as long to match the BigInt output parameter. A procedure that leaves
                // @Newno unassigned makes this throw and return -1.
                long Newnumber = long.Parse(objcmd.Parameters["@Newno"].Value.ToString());
                return Newnumber;

            }
            catch (Exception ex)
            {
                return -1;
            }
            finally
            {
                if (objcon != null) objcon.Dispose();
            }
        }

        /// <summary>
        /// Loads a product by company and code through SpDsTbl and returns a DataSet rather than a
        /// DataTable, so every result set SPBACKOFF_FETCH142PDT selects can reach the caller. Null
        /// means an exception.
        /// </summary>
        public DataSet GetProductDetails(int Ccode, long PrdCode)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);
                objCmd.Parameters.AddWithValue("@PDTCODE", PrdCode);
                return objComCls.SpDsTbl("SPBACKOFF_FETCH142PDT", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        /// <summary>
        /// Product search through SP_PBC142PDT_SELECT. Here the code is a string and the bank an
        /// int, while ProductProcessNew sends a long code and a string bank, so SQL Server converts
        /// the values to the procedure's declared types.
        /// </summary>
        public DataTable SearchProduct(int CCODE, string PrdCode, string PrdName, int BnkCode, string Country, string Currency, int DelType)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", CCODE);
                objCmd.Parameters.AddWithValue("@PDTCODE", PrdCode);
                objCmd.Parameters.AddWithValue("@PDTNAME", PrdName);
                objCmd.Parameters.AddWithValue("@PDTBANK", BnkCode);
                objCmd.Parameters.AddWithValue("@COUNTRY", Country);
                objCmd.Parameters.AddWithValue("@CURRENCY", Currency);
                objCmd.Parameters.AddWithValue("@DELTYPE", DelType);
                return objComCls.SpDtTbl("SP_PBC142PDT_SELECT", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        #endregion
        #region *********Messages*************
        public int MessageProcess(int Ccode, int MsgCode, string MsgName, string MsgDes, int UserId, string operation)
        {
            SqlConnection objcon = null;
            try
            {
                SqlCommand objcmd = new SqlCommand();
                objcon = objComCls.NewConnection();
                objcmd.Parameters.AddWithValue("@MSG_CODE", MsgCode);
                objcmd.Parameters.AddWithValue("@MSG_NAME", MsgName);
                objcmd.Parameters.AddWithValue("@MSG_DESC", MsgDes);
                objcmd.Parameters.AddWithValue("@MSG_MADEBY", UserId);
                objcmd.Parameters.AddWithValue("@MSG_CCODE", Ccode);
                objcmd.Parameters.AddWithValue("@operation", operation);

                SqlParameter rtn = new SqlParameter("@Newno", SqlDbType.Int);//for getting return value
                rtn.Direction = ParameterDirection.Output;
                objcmd.Parameters.Add(rtn);
                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.CommandText = "sp_PBC145_InsertMSG";
                objcmd.Connection = objcon;
                objcmd.ExecuteNonQuery();

                // The output's text form is parsed, so a value of 5 returns 5, while DBNull or
                // text that is not a number ends in the catch with -1.
                int newMsgNo = int.Parse(objcmd.Parameters["@Newno"].Value.ToString());
                return newMsgNo;

            }
            catch (Exception ex)
            {
                 return -1;
            }
            finally
            {
                if (objcon != null) objcon.Dispose();
            }
        }
        /// <summary>
        /// Reads one message by company and code from sp_PBC145_FetchMessage, or returns null on
        /// exception.
        /// </summary>
        public DataTable FetchMsg(int ccode, int MsgCode)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@MSG_CCODE", ccode);
                objCmd.Parameters.AddWithValue("@MSG_CODE", MsgCode);
                return objComCls.SpDtTbl("sp_PBC145_FetchMessage", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        /// <summary>
        /// Filtered message search through SP_FETCHMSG with code, name and status. It follows the
        /// same null-on-exception rule as the other searches.
        /// </summary>
        public DataTable SearchMsg(int ccode, string code, string Name, int status)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", ccode);
                objCmd.Parameters.AddWithValue("@CODE", code);
                objCmd.Parameters.AddWithValue("@NAME", Name);
                objCmd.Parameters.AddWithValue("@STATUS", status);
                return objComCls.SpDtTbl("SP_FETCHMSG", objCmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public int CheckMsgDup(int ccode, string MsgCode, string Message, string Operation)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@MSG_CCODE", ccode);
                objCmd.Parameters.AddWithValue("@MSG_CODE", MsgCode);
                objCmd.Parameters.AddWithValue("@MSG_NAME", Message);
                objCmd.Parameters.AddWithValue("@Operation", Operation);
                return objComCls.exeReader("SP_CHKPOTDUP", objCmd);
            }
            catch (Exception ex)
            {
                 return -1;
            }
        }
        #endregion

        #region -----Client Master-------
        public int CheckClientDup(int ccode, int ClientNo, string ClientName, string Operation)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@EX_CCODE", ccode);
                objCmd.Parameters.AddWithValue("@EX_CODE", ClientNo);
                objCmd.Parameters.AddWithValue("@EX_NME", ClientName);
                objCmd.Parameters.AddWithValue("@Operation", Operation);
                return objComCls.exeReader("SP_CHKCLIENTEDUP", objCmd);
            }
            catch (Exception ex)
            {
                 return -1;
            }
        }
        public int ClientProcess(int Ccode, int RefNo, string srName, string year, string Entity, int startNo, int ClintNo, string ClintName, string ClintAddr, string ClintContact, int UserId, string Nationality, int IdType, string IdRef, string Mobile, string Operation)
        {
            SqlConnection objcon = null;
            try
            {
                SqlCommand objcmd = new SqlCommand();
                objcon = objComCls.NewConnection();
                objcmd.Parameters.AddWithValue("@Ref", RefNo);
                objcmd.Parameters.AddWithValue("@Nme", srName);
                objcmd.Parameters.AddWithValue("@Yr", year);
                objcmd.Parameters.AddWithValue("@En", Entity);
                objcmd.Parameters.AddWithValue("@No", startNo);
                objcmd.Parameters.AddWithValue("@CCODE", Ccode);
                objcmd.Parameters.AddWithValue("@EX_CODE", ClintNo);
                objcmd.Parameters.AddWithValue("@EX_NME", ClintName);
                objcmd.Parameters.AddWithValue("@EX_ADDR", ClintAddr);
                objcmd.Parameters.AddWithValue("@EX_CONTACT", ClintContact);
                objcmd.Parameters.AddWithValue("@EX_MADEBY", UserId);
                objcmd.Parameters.AddWithValue("@EX_NAT", Nationality);
                objcmd.Parameters.AddWithValue("@EX_IDTYP", IdType);
                objcmd.Parameters.AddWithValue("@EX_IDREF", IdRef);
                objcmd.Parameters.AddWithValue("@EX_MOB", Mobile);
                objcmd.Parameters.AddWithValue("@Type", Operation);

                SqlParameter rtn = new SqlParameter("@Newno", SqlDbType.Int);//for getting return value
                rtn.Direction = ParameterDirection.Output;
                objcmd.Parameters.Add(rtn);
                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.CommandText = "PBC320EX_OPERATIONS";
                objcmd.Connection = objcon;
                objcmd.ExecuteNonQuery();

                // The integer read back is the procedure's @Newno. A DBNull value makes the parse
                // throw and the method return -1.
                int newExNo = int.Parse(objcmd.Parameters["@Newno"].Value.ToString());
                return newExNo;

            }
            catch (Exception ex)
            {
                 return -1;
            }
            finally
            {
                if (objcon != null) objcon.Dispose();
            }
        }
        /// <summary>
        /// Reads one client by company and integer code from SP_FETCHCLIENTDET. Null means an
        /// exception.
        /// </summary>
        public DataTable FetchClient(int Ccode, int ClientCode)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@EX_CCODE", Ccode);
                objCmd.Parameters.AddWithValue("@EX_CODE", ClientCode);
                return objComCls.SpDtTbl("SP_FETCHCLIENTDET", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        /// <summary>
        /// Client search through SP_FETCHCLIENT by code, name, ID type and nationality, with every
        /// value passed unchanged.
        /// </summary>
        public DataTable SearchClient(int ccode, string code, string Name, int IdType, string Nationality)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", ccode);
                objCmd.Parameters.AddWithValue("@CODE", code);
                objCmd.Parameters.AddWithValue("@NAME", Name);
                objCmd.Parameters.AddWithValue("@IDTYPE", IdType);
                objCmd.Parameters.AddWithValue("@NATIONALITY", Nationality);
                return objComCls.SpDtTbl("SP_FETCHCLIENT", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        #endregion

            #region ------TT & Bank Notes Deal-----
        /// <summary>
        /// Returns deal-currency rows for a company and bank from SP_GETDEALCURRENCY. It is the one
        /// method in the class that lets exceptions reach its caller instead of converting them to
        /// a sentinel.
        /// </summary>
        public DataTable GetDealCurrency(int ccode, int Bankcode)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.Parameters.AddWithValue("@CCODE", ccode);
                objCmd.Parameters.AddWithValue("@BANKCODE", Bankcode);
                return objComCls.SpDtTbl("SP_GETDEALCURRENCY", objCmd);
            }
            catch (Exception ex)
            {
                // The caught exception is thrown again, so code calling GetDealCurrency has to
                // handle database errors itself. It never receives null from this method.
                throw ex;
            }
        }
        public long TTDealProcess(int CCODE, int RefNo, string srName, string year, string Entity, int startNo, long TTNO, DateTime TTDate, string TTType, int TTDLAgent, string TTDLCurrency, Decimal TTDLAmount, string SettCurrency, Decimal DealRate, string TTOpeartor, Decimal SettAmount, string BC, Decimal LCRate, Decimal LCAmount, long SettAgent, Decimal AvailAmount, DateTime ValueDate, string Remark, int Status, int UserId, string DelRemark, string setlmentRmrk, int Dealticketnumber, int Insert, int Delete, string Operation)
        {
            SqlConnection objcon = null;
            try
            {
                SqlCommand objcmd = new SqlCommand();
                objcon = objComCls.NewConnection();
                objcmd.Parameters.AddWithValue("@Ref", RefNo);
                objcmd.Parameters.AddWithValue("@Nme", srName);
                objcmd.Parameters.AddWithValue("@Yr", year);
                objcmd.Parameters.AddWithValue("@En", Entity);
                objcmd.Parameters.AddWithValue("@No", startNo);
                objcmd.Parameters.AddWithValue("@CCODE", CCODE);
                objcmd.Parameters.AddWithValue("@TTDL_REF", TTNO);
                objcmd.Parameters.AddWithValue("@TTDL_DATE", TTDate);
                objcmd.Parameters.AddWithValue("@TTDL_TYP", TTType);
                objcmd.Parameters.AddWithValue("@TTDL_DLAGENT", TTDLAgent);
                objcmd.Parameters.AddWithValue("@TTDL_DLCUR", TTDLCurrency);
                objcmd.Parameters.AddWithValue("@TTDL_DLAMT", TTDLAmount);
                objcmd.Parameters.AddWithValue("@TTDL_SETCURR", SettCurrency);
                objcmd.Parameters.AddWithValue("@TTDL_DLRATE", DealRate);
                objcmd.Parameters.AddWithValue("@TTDL_OPR", TTOpeartor);
                objcmd.Parameters.AddWithValue("@TTDL_SETAMT", SettAmount);
                objcmd.Parameters.AddWithValue("@TTDL_BC", BC);
                // The LCRate and LCAmount arguments go under @TTDL_SETBCRT and @TTDL_BCAMT, and
                // ValueDate under @TTDL_MATDT. The signature names differ from the procedure's, so
                // a change on either side has to keep this mapping in step.
                objcmd.Parameters.AddWithValue("@TTDL_SETBCRT", LCRate);
                objcmd.Parameters.AddWithValue("@TTDL_BCAMT", LCAmount);
                objcmd.Parameters.AddWithValue("@TTDL_SETAGNT", SettAgent);
                objcmd.Parameters.AddWithValue("@TTDL_MATDT", ValueDate);
                objcmd.Parameters.AddWithValue("@TTDL_REMARK", Remark);
                objcmd.Parameters.AddWithValue("@TTDL_Status", Status);
                objcmd.Parameters.AddWithValue("@TTDL_MADEBY", UserId);
                objcmd.Parameters.AddWithValue("@TTDL_DELRMRK", DelRemark);
                objcmd.Parameters.AddWithValue("@TTDL_SETRMRK", setlmentRmrk);
                objcmd.Parameters.AddWithValue("@TTDL_DEALTCKTNO", Dealticketnumber);
                objcmd.Parameters.AddWithValue("@TTDL_INSERT", Insert);
                objcmd.Parameters.AddWithValue("@TTDL_DELETE", Delete);
                objcmd.Parameters.AddWithValue("@Operation", Operation);
                SqlParameter rtn = new SqlParameter("@Newno", SqlDbType.BigInt);//for getting return value
                rtn.Direction = ParameterDirection.Output;
                objcmd.Parameters.Add(rtn);
                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.CommandText = "sp_PBC175TTDLProcedures";
                objcmd.Connection = objcon;
                objcmd.ExecuteNonQuery();
                // Convert.ToInt64 on the text form fails the same way long.Parse does for DBNull,
                // ending in -1. An output of 120045 returns 120045.
                long Newnumber = Convert.ToInt64(objcmd.Parameters["@Newno"].Value.ToString());
                return Newnumber;
            }
            catch (Exception ex)
            {
                return -1;
            }
            finally
            {
                if (objcon != null) objcon.Dispose();
            }
        }
        /// <summary>
        /// Reads one TT deal by company and reference from SP_FETCHTTDEAL. The reference is a long,
        /// matching TTDealProcess's return type, and null means an exception.
        /// </summary>
        public DataTable FetchTTDeal(int Ccode, long TTDealNo)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@TTDL_CCODE", Ccode);
                objCmd.Parameters.AddWithValue("@TTDL_REF", TTDealNo);
                return objComCls.SpDtTbl("SP_FETCHTTDEAL", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        
        public DataTable SearchTTDeal(int Ccode, DateTime FrDate, DateTime ToDate, int DealAgent, int Status, string Currency,int Deal,string Type)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);
                objCmd.Parameters.AddWithValue("@DealAgent", DealAgent);
                objCmd.Parameters.AddWithValue("@Status", Status);
                objCmd.Parameters.AddWithValue("@Fromdate", FrDate);
                objCmd.Parameters.AddWithValue("@ToDate", ToDate);
                objCmd.Parameters.AddWithValue("@Curr", Currency);
                objCmd.Parameters.AddWithValue("@Case", Deal);
                objCmd.Parameters.AddWithValue("@Type", Type);
                return objComCls.SpDtTbl("PBC176Deal_SelectProcedureWin", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        public long BranchDealProcess(int CCODE, int RefNo, string srName, string year, string Entity, int startNo, long TTDLNO, DateTime TTDLDate, DateTime ValueDate, string TTDLCurrency, Decimal TTDLAmount, Decimal IntBrRate, char TTDLOpeartor, Decimal MinSellRate, Decimal NormalRate, Decimal DealRate, Decimal AvailableAmt, Decimal AGDLRate, int DLRef, string Remark, int Status, int UserId, int AgentCode,int Type,string HoRemark,string Operation)
        {
            SqlConnection objcon = null;
            try
            {
                SqlCommand objcmd = new SqlCommand();
                objcon = objComCls.NewConnection();
                objcmd.Parameters.AddWithValue("@Ref", RefNo);
                objcmd.Parameters.AddWithValue("@Nme", srName);
                objcmd.Parameters.AddWithValue("@Yr", year);
                objcmd.Parameters.AddWithValue("@En", Entity);
                objcmd.Parameters.AddWithValue("@No", startNo);
                objcmd.Parameters.AddWithValue("@CCODE", CCODE);
                objcmd.Parameters.AddWithValue("@TTDLB_REF", TTDLNO);
                objcmd.Parameters.AddWithValue("@TTDLB_DATE", TTDLDate);
                objcmd.Parameters.AddWithValue("@TTDLB_VALDT", ValueDate);
                // UserId is sent twice, as @TTDLB_STAFF and as @TTDLB_MADEBY, so one argument
                // fills both columns.
                objcmd.Parameters.AddWithValue("@TTDLB_STAFF", UserId);
                objcmd.Parameters.AddWithValue("@TTDLB_DLCUR", TTDLCurrency);
                objcmd.Parameters.AddWithValue("@TTDLB_DLAMT", TTDLAmount);
                objcmd.Parameters.AddWithValue("@TTDLB_INTBRATE", IntBrRate);
                // The char is turned into a one-character string, so the parameter is inferred as
                // text. For example 'M' is sent as "M".
                objcmd.Parameters.AddWithValue("@TTDLB_OPR", TTDLOpeartor.ToString());
                objcmd.Parameters.AddWithValue("@TTDLB_MINSRATE", MinSellRate);
                objcmd.Parameters.AddWithValue("@TTDLB_NORSRATE", NormalRate);
                objcmd.Parameters.AddWithValue("@TTDLB_DLRATE", DealRate);
                objcmd.Parameters.AddWithValue("@TTDLB_AVLAMT", AvailableAmt);
                objcmd.Parameters.AddWithValue("@TTDLB_DLREF", DLRef);
                objcmd.Parameters.AddWithValue("@TTDLB_AGDLRATE", AGDLRate);
                objcmd.Parameters.AddWithValue("@TTDLB_HORMRK ", HoRemark);
                objcmd.Parameters.AddWithValue("@TTDLB_REMARK", Remark);
                objcmd.Parameters.AddWithValue("@TTDLB_STATUS", Status);
                objcmd.Parameters.AddWithValue("@TTDLB_MADEBY ", UserId);
                objcmd.Parameters.AddWithValue("@TTDLB_AGENT", AgentCode);
                objcmd.Parameters.AddWithValue("@TTDLB_TYPE", Type);
                objcmd.Parameters.AddWithValue("@Operation", Operation);
                SqlParameter rtn = new SqlParameter("@Newno", SqlDbType.BigInt);//for getting return value
                rtn.Direction = ParameterDirection.Output;
                objcmd.Parameters.Add(rtn);
                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.CommandText = "SP_PBC175TTDLBR_Procedure";
                objcmd.Connection = objcon;
                objcmd.ExecuteNonQuery();
                // A DBNull @Newno makes the conversion throw and the method return -1. Otherwise
                // the procedure's number comes back unchanged as a long.
                long Newnumber = Convert.ToInt64(objcmd.Parameters["@Newno"].Value.ToString());
                return Newnumber;
            }
            catch (Exception ex)
            {
                return -1;
            }
            finally
            {
                if (objcon != null) objcon.Dispose();
            }
        }
        /// <summary>
        /// Reads one branch deal by company and reference through PBC175TTDLBR_RetrieveByRef and
        /// returns null on exception.
        /// </summary>
        public DataTable BranchDeal(int Ccode, long BranchDealNo)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);
                objCmd.Parameters.AddWithValue("@Ref", BranchDealNo);
                return objComCls.SpDtTbl("PBC175TTDLBR_RetrieveByRef", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
       public DataTable SearchTTBranchDealRef(int Ccode, DateTime FrDate, DateTime ToDate, int DealAgent, int Status, string Currency,long BrRefNo)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);
                objCmd.Parameters.AddWithValue("@Agent", DealAgent);
                objCmd.Parameters.AddWithValue("@Status", Status);
                objCmd.Parameters.AddWithValue("@Fromdate", FrDate);
                objCmd.Parameters.AddWithValue("@ToDate", ToDate);
                objCmd.Parameters.AddWithValue("@Curr", Currency);
                objCmd.Parameters.AddWithValue("@BrDealRef", BrRefNo);
                return objComCls.SpDtTbl("PBC175TTDLBR_Retrieve", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        public DataTable SearchTTBranchDeal(int Ccode, DateTime FrDate, DateTime ToDate, int DealAgent, int Status, string Currency)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);
                objCmd.Parameters.AddWithValue("@Agent", DealAgent);
                objCmd.Parameters.AddWithValue("@Status", Status);
                objCmd.Parameters.AddWithValue("@Fromdate", FrDate);
                objCmd.Parameters.AddWithValue("@ToDate", ToDate);
                objCmd.Parameters.AddWithValue("@Curr", Currency);
                return objComCls.SpDtTbl("PBC175TTDLBR_Retrieve", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        public DataTable GetTTDeal(int Ccode, DateTime FrDate, DateTime ToDate, int DealAgent, int Status, string Currency,Decimal DealAmount)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);
                objCmd.Parameters.AddWithValue("@DealAgent", DealAgent);
                objCmd.Parameters.AddWithValue("@Status", Status);
                objCmd.Parameters.AddWithValue("@Fromdate", FrDate);
                objCmd.Parameters.AddWithValue("@ToDate", ToDate);
                objCmd.Parameters.AddWithValue("@Curr", Currency);
                 objCmd.Parameters.AddWithValue("@DealAmt", DealAmount);
                return objComCls.SpDtTbl("SP_GETDEALFORAPPROVE", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        /// <summary>
        /// Sends an approval decision for a branch deal to SP_APPROVEBRANCHDEAL through
        /// commonclass.ExecuteQuery. It returns that call's integer when it is positive, 0 when it
        /// is zero or negative, and -1 when an exception is caught. Callers can therefore tell
        /// three outcomes apart.
        /// </summary>
        public int BranchHOApprove(int CCODE, long TTDLNO, string TTDLCurrency, Decimal TTDLAmount, Decimal IntBrRate, char TTDLOpeartor, Decimal MinSellRate, Decimal NormalRate, long DLRef, int Status, int UserId, string Remarks)
        {
            try
            {
                SqlCommand objcmd = new SqlCommand();
                SqlConnection objcon = objComCls.NewConnection();
                objcmd.Parameters.AddWithValue("@CCODE", CCODE);
                objcmd.Parameters.AddWithValue("@TTDLB_REF", TTDLNO);
                objcmd.Parameters.AddWithValue("@TTDLB_DLCUR", TTDLCurrency);
                objcmd.Parameters.AddWithValue("@TTDLB_DLAMT", TTDLAmount);
                objcmd.Parameters.AddWithValue("@TTDLB_INTBRATE", IntBrRate);
                objcmd.Parameters.AddWithValue("@TTDLB_OPR", TTDLOpeartor.ToString());
                objcmd.Parameters.AddWithValue("@TTDLB_MINSRATE", MinSellRate);
                objcmd.Parameters.AddWithValue("@TTDLB_NORSRATE", NormalRate);
                objcmd.Parameters.AddWithValue("@TTDLB_DLREF", DLRef);
                objcmd.Parameters.AddWithValue("@TTDLB_STATUS", Status);
                objcmd.Parameters.AddWithValue("@TTDLB_APPBY ", UserId);
                objcmd.Parameters.AddWithValue("@TTDLB_REMARKS ", Remarks);

                // The procedure name and prepared command go to the helper, which produces the
                // integer. No output parameter is involved here, unlike the Process methods.
                int Newnumber = objComCls.ExecuteQuery("SP_APPROVEBRANCHDEAL", objcmd);

                // Clamps non-positive results to 0, so a helper result of -3 comes back as 0 and
                // cannot be mistaken for the -1 exception sentinel.
                if (Newnumber > 0)
                {
                    return Newnumber;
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

        #region Borrowals_Guarantee_Issued Abroad_CC_Master
       // Borrows

        public DataTable GetBorrowalsRetrive(int Ccode,int SLNO)
        {
            try
            {
                // Reads one borrowal entry by company and serial number from
                // sp_PBC921_CB5BORROWretrive, or returns null on exception.
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);
                objCmd.Parameters.AddWithValue("@SLNO", SLNO);

                return objComCls.SpDtTbl("sp_PBC921_CB5BORROWretrive", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }

        /// <summary>
        /// Returns the borrowal list for a company from sp_GETBROWALS, with the company as the only
        /// filter, for picking an entry.
        /// </summary>
        public DataTable GetBorrowalsRetrivePopup(int Ccode)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);
              
                return objComCls.SpDtTbl("sp_GETBROWALS", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }

        public int BorrowalProcess(int CCODE, int SLNO, string NAMELOC, decimal OUTSTAND,
                            string TYPLIMIT, DateTime DOFORG, string PURPOSE, DateTime DOFEXP,
                            decimal SECURITY, int STATUS, int Userid,int Opr)
        {
            SqlConnection objcon = null;
            try
            {
                SqlCommand objcmd = new SqlCommand();
                objcon = objComCls.NewConnection();
                objcmd.Parameters.AddWithValue("@CCODE ", CCODE);
                objcmd.Parameters.AddWithValue("@SLNO", SLNO);
                objcmd.Parameters.AddWithValue("@NAMELOC", NAMELOC);
                objcmd.Parameters.AddWithValue("@OUTSTAND", OUTSTAND);
                objcmd.Parameters.AddWithValue("@TYPLIMIT", TYPLIMIT);
                objcmd.Parameters.AddWithValue("@DOFORG", DOFORG);
                objcmd.Parameters.AddWithValue("@PURPOSE", PURPOSE);
                objcmd.Parameters.AddWithValue("@DOFEXP", DOFEXP);
                objcmd.Parameters.AddWithValue("@SECURITY", SECURITY);
                objcmd.Parameters.AddWithValue("@STATUS", STATUS);
                objcmd.Parameters.AddWithValue("@MADEBY", Userid);
                objcmd.Parameters.AddWithValue("@Opr", Opr);

                SqlParameter rtn = new SqlParameter("@Newno", SqlDbType.Int);//for getting return value
                rtn.Direction = ParameterDirection.Output;
                objcmd.Parameters.Add(rtn);
                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.CommandText = "sp_PBC921_CB5BORROW";
                objcmd.Connection = objcon;
                objcmd.ExecuteNonQuery();

                // The output's text form is parsed to int. A DBNull result makes the parse throw
                // and the method return -1.
                int Newnumber = int.Parse(objcmd.Parameters["@Newno"].Value.ToString());
                return Newnumber;
            }
            catch (Exception ex)
            {
                  return -1;
            }
            finally
            {
                if (objcon != null) objcon.Dispose();
            }
        }

     //gurantee

        public DataTable GETGuaranteDetails(int Ccode)
        {
            try
            {
                // Returns guarantee rows for a company from SP_GETGuarante, or null on exception.
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);

                return objComCls.SpDtTbl("SP_GETGuarante", objCmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Reads one guarantee by company and serial number from sp_PBC922_CB8GUARANTEEretrive. A
        /// five-argument overload further down shares this name but calls a different procedure.
        /// </summary>
        public DataTable GETGuaranteRETRIVE(int Ccode, int SlNo)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);
                objCmd.Parameters.AddWithValue("@SLNO", SlNo);

                return objComCls.SpDtTbl("sp_PBC922_CB8GUARANTEEretrive", objCmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public int GuaranteeProcess(int CCODE, int SLNO, string LOG, DateTime DOFEXP,
            int ISSBANK, string BENE, decimal AMT, string PURPOSE, decimal SECURITY,
            int STATUS, int UserId, int Opr)
        {
            SqlConnection objcon = null;
            try
            {
                SqlCommand objcmd = new SqlCommand();
                objcon = objComCls.NewConnection();
                objcmd.Parameters.AddWithValue("@CCODE ", CCODE);
                objcmd.Parameters.AddWithValue("@SLNO", SLNO);
                objcmd.Parameters.AddWithValue("@LOG", LOG);
                objcmd.Parameters.AddWithValue("@DOFEXP", DOFEXP);
                objcmd.Parameters.AddWithValue("@ISSBANK", ISSBANK);
                objcmd.Parameters.AddWithValue("@BENE", BENE);
                objcmd.Parameters.AddWithValue("@AMT", AMT);
                objcmd.Parameters.AddWithValue("@PURPOSE", PURPOSE);
                objcmd.Parameters.AddWithValue("@SECURITY", SECURITY);
                objcmd.Parameters.AddWithValue("@STATUS", STATUS);
                objcmd.Parameters.AddWithValue("@MADEBY", UserId);
                objcmd.Parameters.AddWithValue("@Opr", Opr);

                SqlParameter rtn = new SqlParameter("@Newno", SqlDbType.Int);//for getting return value
                rtn.Direction = ParameterDirection.Output;
                objcmd.Parameters.Add(rtn);
                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.CommandText = "sp_PBC922_CB8GUARANTEE";
                objcmd.Connection = objcon;
                objcmd.ExecuteNonQuery();

                // Parsed as int to match the Int output parameter. A DBNull result throws inside
                // the try and returns -1.
                int Newnumber = int.Parse(objcmd.Parameters["@Newno"].Value.ToString());
                return Newnumber;
            }
            catch (Exception ex)
            {
                  return -1;
            }
            finally
            {
                if (objcon != null) objcon.Dispose();
            }
        }

        // CCMaster

        public int CHECKCCDUPLICATE(int CCODE, string CCNAME, int code, string Operation)
        {
            try
            {
                // Card-master duplicate check that goes through exeScalarint rather than exeReader
                // as the other duplicate checks do. Its integer therefore comes from that helper's
                // handling of the call, and -1 still means an exception here.
                SqlCommand objCmd = new SqlCommand();
                SqlConnection objcon = objComCls.NewConnection();
                objCmd.Parameters.AddWithValue("@CCODE ", CCODE);
                objCmd.Parameters.AddWithValue("@CCNAME ", CCNAME);
                objCmd.Parameters.AddWithValue("@CODE ", code);
                objCmd.Parameters.AddWithValue("@OPERATION ", Operation);
                // The helper's integer is returned unchanged, so any value SP_CHECKCCDUPLICATE
                // produces, including 0, reaches the caller as is.
                int val = objComCls.exeScalarint("SP_CHECKCCDUPLICATE", objCmd);
                return val;
            }
            catch (Exception ex)
            {
                 return -1;
            }
        }

        public long CCMasterinsertOperations(int CCODE, int BrCode, string Name, int BANK, decimal BankCOM,
            decimal OurCOM, decimal TotalCOM, int UserId)
        {
            SqlConnection objcon = null;
            try
            {
                SqlCommand objcmd = new SqlCommand();
                objcon = objComCls.NewConnection();
                objcmd.Parameters.AddWithValue("@CCODE ", CCODE);
                objcmd.Parameters.AddWithValue("@BrCode ", BrCode);
                objcmd.Parameters.AddWithValue("@CCM_NAME", Name);
                objcmd.Parameters.AddWithValue("@CCM_BANK", BANK);
                objcmd.Parameters.AddWithValue("@CCM_BCOM", BankCOM);
                objcmd.Parameters.AddWithValue("@CCM_OCOM", OurCOM);
                objcmd.Parameters.AddWithValue("@CCM_TCOM", TotalCOM);
                objcmd.Parameters.AddWithValue("@CCM_MADEBY", UserId);

                SqlParameter rtn = new SqlParameter("@Newno", SqlDbType.BigInt);//for getting return value
                rtn.Direction = ParameterDirection.Output;
                objcmd.Parameters.Add(rtn);
                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.CommandText = "SP_PBC157CCM_CC_Insert";
                objcmd.Connection = objcon;
                objcmd.ExecuteNonQuery();

                // Convert.ToInt64 of the text form throws on DBNull, which returns -1. An output
                // of 9 returns 9.
                long Newnumber = Convert.ToInt64(objcmd.Parameters["@Newno"].Value.ToString());
                return Newnumber;
            }
            catch (Exception ex)
            {
                 return -1;
            }
            finally
            {
                if (objcon != null) objcon.Dispose();
            }
        }

        /// <summary>
        /// Runs an integer-selected operation on the credit card master through
        /// SP_PBC157CCM_CC_DbOperations via ExecuteQuery. It also sends the company, branch and
        /// user names for the procedure to use. It returns the helper's integer when it is
        /// positive, 0 otherwise, and -1 on exception.
        /// </summary>
        public int CCMasterOperations(int CCODE, int BrCode, int CrNo, string CrName, int BANK, decimal BankCOM,
            decimal OurCOM, decimal TotalCOM, int UserId, string CompanyName, string BranchName, int Operation, string UserName)
        {
            try
            {
                SqlCommand objcmd = new SqlCommand();
                SqlConnection objcon = objComCls.NewConnection();
                objcmd.Parameters.AddWithValue("@CCODE ", CCODE);
                objcmd.Parameters.AddWithValue("@BrCode ", BrCode);
                objcmd.Parameters.AddWithValue("@CCM_NO", CrNo);
                objcmd.Parameters.AddWithValue("@CCM_NAME", CrName);
                objcmd.Parameters.AddWithValue("@CCM_BANK", BANK);
                objcmd.Parameters.AddWithValue("@CCM_BCOM", BankCOM);
                objcmd.Parameters.AddWithValue("@CCM_OCOM", OurCOM);
                objcmd.Parameters.AddWithValue("@CCM_TCOM", TotalCOM);
                objcmd.Parameters.AddWithValue("@CCM_MADEBY", UserId);
                objcmd.Parameters.AddWithValue("@PrintedBy", UserName);
                objcmd.Parameters.AddWithValue("@CompanyName", CompanyName);
                objcmd.Parameters.AddWithValue("@BranchName", BranchName);
                objcmd.Parameters.AddWithValue("@Operation", Operation);

                int Newnumber = objComCls.ExecuteQuery("SP_PBC157CCM_CC_DbOperations", objcmd);

                // As in BranchHOApprove, any non-positive result is reported as 0, which keeps it
                // distinct from the -1 exception value.
                if (Newnumber > 0)
                {
                    return Newnumber;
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
        /// Returns the credit card master list for a company from SP_CCMasterRetrivePopup, or null
        /// on exception.
        /// </summary>
        public DataTable CCretrivePopup(int Ccode)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);

                return objComCls.SpDtTbl("SP_CCMasterRetrivePopup", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        public DataTable GETGuaranteRETRIVE(int Ccode, int SlNo, int userId, int BrCode,int Operation)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);
                objCmd.Parameters.AddWithValue("@CCM_NO", SlNo);
                objCmd.Parameters.AddWithValue("@BrCode", BrCode);
                objCmd.Parameters.AddWithValue("@CCM_MADEBY", userId);
                objCmd.Parameters.AddWithValue("@Operation", Operation);

                return objComCls.SpDtTbl("SP_PBC157CCM_CC_DbOperations", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }
        // BIA
        public DataTable GetBIAdetails(int Ccode)
        {
            try
            {
                // Returns branch-abroad reference rows for a company from
                // SP_GetBranchInAbbroadref, or null on exception.
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_GetBranchInAbbroadref", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }

        /// <summary>
        /// Reads one branch-abroad entry by company and serial number from SP_BIAretrive, or
        /// returns null on exception.
        /// </summary>
        public DataTable GetBIAretrive(int Ccode, int SlNo)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);
                objCmd.Parameters.AddWithValue("@SLNO", SlNo);

                return objComCls.SpDtTbl("SP_BIAretrive", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }

        public int BIAProcess(int CCODE, int SLNO, string NAME, string ADD, string TYPOFUNT,
            DateTime DOFOP, string OWNDET, string FUN, string LICAPPBY, int STATUS, int MADEBY, int Opr)
        {
            SqlConnection objcon = null;
            try
            {
                SqlCommand objcmd = new SqlCommand();
                objcon = objComCls.NewConnection();
                objcmd.Parameters.AddWithValue("@CCODE ", CCODE);
                objcmd.Parameters.AddWithValue("@SLNO", SLNO);
                objcmd.Parameters.AddWithValue("@NAME", NAME);
                objcmd.Parameters.AddWithValue("@ADD", ADD);
                objcmd.Parameters.AddWithValue("@TYPOFUNT", TYPOFUNT);
                objcmd.Parameters.AddWithValue("@DOFOP", DOFOP);
                objcmd.Parameters.AddWithValue("@OWNDET", OWNDET);
                objcmd.Parameters.AddWithValue("@FUN", FUN);
                objcmd.Parameters.AddWithValue("@LICAPPBY", LICAPPBY);
                objcmd.Parameters.AddWithValue("@STATUS", STATUS);
                objcmd.Parameters.AddWithValue("@MADEBY", MADEBY);
                objcmd.Parameters.AddWithValue("@Opr", Opr);

                SqlParameter rtn = new SqlParameter("@Newno", SqlDbType.Int);//for getting return value
                rtn.Direction = ParameterDirection.Output;
                objcmd.Parameters.Add(rtn);
                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.CommandText = "sp_PBC923_CB16BRABOAD";
                objcmd.Connection = objcon;
                objcmd.ExecuteNonQuery();

                // A DBNull or non-numeric output makes this parse throw and the method return -1,
                // never 0.
                int Newnumber = int.Parse(objcmd.Parameters["@Newno"].Value.ToString());
                return Newnumber;
            }
            catch (Exception ex)
            {
                 return -1;
            }
            finally
            {
                if (objcon != null) objcon.Dispose();
            }
        }


        #endregion

        #region ********Aganist_Credit_Card*************

        /// <summary>
        /// Reads one card payment by company and 64-bit reference from SP_PBC241PACC_Retrive, or
        /// returns null on exception.
        /// </summary>
        public DataTable PayAganistCrRetrive(int Ccode, long Ref)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@PACC_REF", Ref);
                objCmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_PBC241PACC_Retrive", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }

        public long PaymentAganistCreditcardProcess(long REF, DateTime DATE, int CARDNO, string BANK, string CCNO, int VALIDM,
            int VALIDYR, string HNAME, string NATION, string IDDET, decimal AMT, decimal BCOMM, decimal OCOMM,
            decimal Total, string REMARKS, int STATUS, int UserId, string operaton, int CCODE, int BrCode, string ECARDNO)
        {
            SqlConnection objcon = null;
            try
            {
                SqlCommand objcmd = new SqlCommand();
                objcon = objComCls.NewConnection();
                objcmd.Parameters.AddWithValue("@CCODE", CCODE);
                objcmd.Parameters.AddWithValue("@BrCode", BrCode);
                objcmd.Parameters.AddWithValue("@PACC_REF", REF);
                objcmd.Parameters.AddWithValue("@PACC_DATE", DATE);
                objcmd.Parameters.AddWithValue("@PACC_CARDNO", CARDNO);
                objcmd.Parameters.AddWithValue("@PACC_BANK", BANK);
                objcmd.Parameters.AddWithValue("@PACC_CCNO", CCNO);
                objcmd.Parameters.AddWithValue("@PACC_VALIDM", VALIDM);
                objcmd.Parameters.AddWithValue("@PACC_VALIDYR", VALIDYR);
                objcmd.Parameters.AddWithValue("@PACC_HNAME", HNAME);
                objcmd.Parameters.AddWithValue("@PACC_NATION", NATION);
                objcmd.Parameters.AddWithValue("@PACC_IDDET", IDDET);
                objcmd.Parameters.AddWithValue("@PACC_AMT", AMT);
                objcmd.Parameters.AddWithValue("@PACC_BCOMM", BCOMM);
                objcmd.Parameters.AddWithValue("@PACC_OCOMM", OCOMM);
                // Total is sent as given next to the bank and own commission amounts; this method
                // does not add them together.
                objcmd.Parameters.AddWithValue("@PACC_TTL", Total);
                objcmd.Parameters.AddWithValue("@PACC_REMARKS", REMARKS);
                objcmd.Parameters.AddWithValue("@PACC_IDNO", ECARDNO);
                objcmd.Parameters.AddWithValue("@PACC_STATUS", STATUS);
                objcmd.Parameters.AddWithValue("@PACC_MADEBY", UserId);
                objcmd.Parameters.AddWithValue("@operator", operaton);

                SqlParameter rtn = new SqlParameter("@NewCode", SqlDbType.BigInt);//for getting return value
                rtn.Direction = ParameterDirection.Output;
                objcmd.Parameters.Add(rtn);
                objcmd.CommandType = CommandType.StoredProcedure;
                objcmd.CommandText = "SP_PBC241PACC";
                objcmd.Connection = objcon;
                objcmd.ExecuteNonQuery();
                // The output is read under @NewCode, matching the parameter registered above.
                // Reading @Newno instead would throw on the missing name and return -1.
                long Newnumber = Convert.ToInt64(objcmd.Parameters["@NewCode"].Value.ToString());
                return Newnumber;

            }
            catch (Exception ex)
            {
                 return -1;
            }
            finally
            {
                if (objcon != null) objcon.Dispose();
            }
        }

        public DataTable PayAganistCrRetrivePopup(string REF, string HNAME, string CARDNO, string BANK, string fromdate, string todate, int CCODE)
        {
            try
            {
                SqlCommand objCmd = new SqlCommand();
                objCmd.CommandType = CommandType.StoredProcedure;
                objCmd.Parameters.AddWithValue("@CCODE", CCODE);
                objCmd.Parameters.AddWithValue("@PACC_REF1", REF);
                objCmd.Parameters.AddWithValue("@PACC_HNAME", HNAME);
                objCmd.Parameters.AddWithValue("@PACC_CARDNO1", CARDNO);
                objCmd.Parameters.AddWithValue("@PACC_BANK", BANK);
                objCmd.Parameters.AddWithValue("@fromdate", fromdate);
                objCmd.Parameters.AddWithValue("@todate", todate);

                // Returns the helper's table for the search, or null when anything in building or
                // running the command throws.
                return objComCls.SpDtTbl("SP_PBC241PACC_Retrivepopup", objCmd);
            }
            catch (Exception ex)
            {
                 return null;
            }
        }

        #endregion
    }
}
