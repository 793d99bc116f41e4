/*
 * Provides database access for schools, their fee structures, student fee transactions and fee
 * settlements. Every method builds a SqlCommand of type StoredProcedure and fills its parameters
 * by name. Read methods pass the procedure name and the command to the shared helper's SpDtTbl or
 * SpDsTbl and return null on any exception. Write methods turn their item rows into XML with
 * ConvertDataTableToXML when they have a DataTable, run the procedure on a connection from
 * NewConnection, and read back a number from an output parameter, returning -1 on any exception.
 * All methods go through the single objComCls instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TALTAREL.Commonclasses;

namespace SOLVIDEX
{
    public class SchoolCLS
    {
        /// <summary>
        /// Created together with each SchoolCLS and never replaced. Every method uses it to run
        /// procedures, to get connections, or to turn DataTables into XML, so all calls on one
        /// SchoolCLS share this one helper object.
        /// </summary>
        private TALTAREL.Commonclasses.commonclass objComCls = new TALTAREL.Commonclasses.commonclass();

        /// <summary>
        /// Looks up a school by reference within a company through SP_GETSChool_SF and returns the
        /// helper's DataTable as it is. Any exception, whether from building the command or from
        /// the helper, is caught and turned into null, so callers must check for null before
        /// reading rows.
        /// </summary>
        public DataTable SFgetSchool(int Ccode, Int64 schoolRef)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                // With CommandType.StoredProcedure, SqlClient binds parameters by name, so adding
                // @SCL_REF before @CCODE has no effect on the result. AddWithValue infers BigInt
                // from the Int64 value.
                cmd.Parameters.AddWithValue("@SCL_REF", schoolRef);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_GETSChool_SF", cmd);

            }
            catch (Exception le) { return null; }
        }
        /// <summary>
        /// Sends the reference and both names to SP_GETSChoolPOPUP_SF without changing them.
        /// Nothing here checks for empty or null names, so how the filters combine or match is
        /// decided entirely inside the procedure.
        /// </summary>
        public DataTable SFretrivePopup(int Ccode, Int64 schoolRef, string sclEngName, string sclArabNme)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@SCL_REF", schoolRef);
                // AddWithValue infers NVarChar from a .NET string, so Arabic text in @SCL_ARNAME
                // reaches the server as Unicode and is not narrowed to a code page.
                cmd.Parameters.AddWithValue("@SCL_ENNAME", sclEngName);
                cmd.Parameters.AddWithValue("@SCL_ARNAME", sclArabNme);
                return objComCls.SpDtTbl("SP_GETSChoolPOPUP_SF", cmd);
            }
            catch (Exception le) { return null; }
        }
        /// <summary>
        /// Returns a DataSet rather than a DataTable, so SP_BindFees_SF may return several result
        /// sets for the school and academic year. Callers read them by table index. Returns null if
        /// anything throws.
        /// </summary>
        public DataSet SFretrive(int Ccode, Int64 schoolRef, Int32 ACADYEAR)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@SCL_REF", schoolRef);
                cmd.Parameters.AddWithValue("@SCF_ACADYEAR", ACADYEAR);
     
                // SpDsTbl is the DataSet counterpart of SpDtTbl. The command carries no
                // CommandText here; the procedure name travels as the first argument.
                return objComCls.SpDsTbl("SP_BindFees_SF", cmd);

            }
            
            catch (Exception le) { return null; }
        }

        public Int64 ScholFeeProcess(Int32 CCODE, Int32 BRcde, Int64 SCF_SCHOOLCODE, Int32 SCF_STATUS, Int32 SCF_STATE, Int32 SCF_ACADYEAR, string SCF_REMARK, Int32 SCF_MADEBY, DataTable DtItems, string Operation)
        {
            SqlConnection con = null;
            try
            {
               // The table is serialized before any connection exists. If this conversion throws,
               // con is still null, so the finally block has nothing to dispose.
               string x = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand cmd = new SqlCommand();
                // con is assigned inside the try so that the finally block can dispose it both
                // after a normal return and after an exception.
                con = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@BRcde", BRcde);
                cmd.Parameters.AddWithValue("@SCF_SCHOOLCODE", SCF_SCHOOLCODE);
                cmd.Parameters.AddWithValue("@SCF_STATUS", SCF_STATUS);
                cmd.Parameters.AddWithValue("@SCF_STATE", SCF_STATE);
                cmd.Parameters.AddWithValue("@SCF_ACADYEAR", SCF_ACADYEAR);
                cmd.Parameters.AddWithValue("@SCF_REMARK", SCF_REMARK);
                cmd.Parameters.AddWithValue("@SCF_MADEBY", SCF_MADEBY);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@xmlString", x);
                // Declared BigInt to match the Int64 return. Its Value holds the procedure's
                // result only after ExecuteNonQuery has completed, so it is read on the line after
                // execution and not before.
                SqlParameter pm = new SqlParameter("@Newno", SqlDbType.BigInt);
                pm.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(pm);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SP_PBC956_SchoolFee";
                cmd.Connection = con;
                // The procedure runs on the connection from NewConnection, so that connection has
                // to be open by now. The finally block closes it.
                cmd.ExecuteNonQuery();
                // Goes through ToString and then Convert.ToInt64. For example, an output of 1205
                // becomes "1205" and then 1205. If the procedure leaves @Newno as DBNull, the text
                // is empty, Convert throws, and the catch returns -1.
                Int64 newno = Convert.ToInt64(cmd.Parameters["@Newno"].Value.ToString());
                return newno;
            }

            catch (Exception le) { return -1; }
            finally
            {
                // Dispose also closes the connection. It runs after the return value has been
                // computed, so it cannot change the returned number.
                if (con != null) con.Dispose();
            }
        }

       public DataTable getSchoolFeeStructure(int CCODE, Int64 SchoolCde)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@SchoolCde", SchoolCde);
                cmd.Parameters.AddWithValue("@CCode", CCODE);
                return objComCls.SpDtTbl("Sp_PBC958getAPPLfee", cmd);

            }

            catch (Exception le) { return null; }
        }

        /// <summary>
        /// Returns the procedure's rows for one school as a DataTable, or null on any exception.
        /// </summary>
        public DataTable getSchoolSTD(int CCODE, Int64 SchoolCde)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@SchoolCde", SchoolCde);
                cmd.Parameters.AddWithValue("@CCode", CCODE);
                return objComCls.SpDtTbl("SP_PBC961STUDFETCHSTD", cmd);

            }

            catch (Exception le) { return null; }
        }


        public DataTable getSchoolFeedeatils(int CCODE, Int64 SchoolCde, string STD)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@SchoolCde", SchoolCde);
                cmd.Parameters.AddWithValue("@std", STD);
                cmd.Parameters.AddWithValue("@CCode", CCODE);
                return objComCls.SpDtTbl("SP_PBC961STUDFEEDETAILS", cmd);
            }
            catch (Exception le) { return null; }
        }

        public Int32 Insert_SCLFEETRANSACTION(Int32 Ccode, Int32 RefNo, string srName, string year, string Entity, Int32 startNo, Int32 PageRefNo, DateTime Date, Int32 Status, Int32 SchoolCode,
                                              Int32 State, Int64 ParentID, Int32 CustID, Int32 ApplfeeStrct, Int32 ApplyfeeType, Int32 AnnualfeeCheck, Int32 fromMonth, Int32 ToMonth,
                                              Decimal TotalAmount, string Remarks, Int32 UserID, string Operation, DataTable DtItems, string Nationality, Int32 IDtype, string IdNo, string MobileNo)
        {
            SqlConnection con = null;
            try
            {
                string x = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand cmd = new SqlCommand();
                con = objComCls.NewConnection();
                // Insert_FeeSettlement and Insert_schoolDefine_fee send the same group of @Ref,
                // @Nme, @Yr, @En and @No parameters.
                cmd.Parameters.AddWithValue("@Ref", RefNo);
                cmd.Parameters.AddWithValue("@Nme", srName);
                cmd.Parameters.AddWithValue("@Yr", year);
                cmd.Parameters.AddWithValue("@En", Entity);
                cmd.Parameters.AddWithValue("@No", startNo);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@RefNo", PageRefNo);
                // AddWithValue infers SqlDbType.DateTime from the DateTime value. A value earlier
                // than 1753, such as DateTime.MinValue, is outside that range, makes execution
                // throw, and leads to -1.
                cmd.Parameters.AddWithValue("@Date", Date);
                cmd.Parameters.AddWithValue("@Status", Status);
                cmd.Parameters.AddWithValue("@SchoolCode", SchoolCode);
                cmd.Parameters.AddWithValue("@State", State);
                cmd.Parameters.AddWithValue("@ParentId", ParentID);
                cmd.Parameters.AddWithValue("@CustId", CustID);
                cmd.Parameters.AddWithValue("@ApcbleFeeStructure", ApplfeeStrct);
                cmd.Parameters.AddWithValue("@IncAnnulaFeeType", ApplyfeeType);
                cmd.Parameters.AddWithValue("@IncAnnulaFee", AnnualfeeCheck);
                cmd.Parameters.AddWithValue("@FRMMounth", fromMonth);
                cmd.Parameters.AddWithValue("@TOMounth", ToMonth);
                // A decimal argument is sent as SQL Decimal, with its precision and scale inferred
                // from the value itself, for example 1250.50 is sent with scale 2.
                cmd.Parameters.AddWithValue("@TotalFEEpaid", TotalAmount);
                cmd.Parameters.AddWithValue("@Remarks", Remarks);
                cmd.Parameters.AddWithValue("@UserID", UserID);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@xmlString", x);
                cmd.Parameters.AddWithValue("@Nationality", Nationality);
                cmd.Parameters.AddWithValue("@IDType", IDtype);
                cmd.Parameters.AddWithValue("@IdNo", IdNo);
                cmd.Parameters.AddWithValue("@MobileNo", MobileNo);
                // Declared Int, so the procedure's value must fit in 32 bits. It is read back with
                // int.Parse after execution.
                SqlParameter pm = new SqlParameter("@Newno", SqlDbType.Int);
                pm.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(pm);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SP_PBC961STUD_INSERT";
                cmd.Connection = con;
                cmd.ExecuteNonQuery();
                // int.Parse of a DBNull output throws on the empty text, and the catch turns that
                // into -1. The same holds for any non-numeric output.
                int newno = int.Parse(cmd.Parameters["@Newno"].Value.ToString());
                return newno;
            }
            catch (Exception le) { return -1; }
            finally
            {
                if (con != null) con.Dispose();
            }
        }

        /// <summary>
        /// Fetches a stored fee transaction by the number that Insert_SCLFEETRANSACTION returned,
        /// as a DataSet that may hold several tables, or null on failure.
        /// </summary>
        public DataSet GetSchoolFeeTransDetails(int Ccode, int RefNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@RefNo", RefNo);                
                return objComCls.SpDsTbl("SP_FetchPBC961STUDFEETRANS", cmd);

            }

            catch (Exception le) { return null; }
        }

        public DataTable SearchSchoolFeeTrans(int CCODE, long RegNo, string Name)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@SCL_REF", RegNo);
                cmd.Parameters.AddWithValue("@SCL_NAME", Name);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SP_PBC961STUD_SEARCH", cmd);

            }
            catch (Exception le) { return null; }
        }

        /// <summary>
        /// Only returns the procedure's rows for the admission number within a school. Deciding
        /// whether the number is already taken is left to the caller that reads the table. Null
        /// means an exception, not an absence of rows.
        /// </summary>
        public  DataTable CheckAdmissinNoDuplicate(int CCODE, long SchoolCde, string AdmsnNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                // The parameter name @SCLOCDE is kept exactly as the procedure expects it.
                cmd.Parameters.AddWithValue("@SCLOCDE", SchoolCde);               
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@ADMNO", AdmsnNo);
                return objComCls.SpDtTbl("PBC959CHD_FINDADMISSIONNO", cmd);

            }
            catch (Exception le) { return null; }

        }

        /// <summary>
        /// Filters by parent and school together. The ParentId and SchoolCode values are longs, so
        /// both are sent as BigInt.
        /// </summary>
        public DataTable fetchStudentDetails(int CCODE, long ParentId, long SchoolCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@PARENTID", ParentId);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@SCHOOLCODE", SchoolCode);
                return objComCls.SpDtTbl("PBC959CHD_FETCHSTUDENT", cmd);
            }
            catch (Exception le) { return null; }
        }



        public Int64 Insert_schoolDefine_fee(int Ccode, Int64 RegNo, string Name, string ARName, string Address, string ContPerson1, string ContPerson2,                                            
                                            string PhoneNo1, string PhoneNo2, string MobileNo1, string MobileNo2,string Email1, string Email2, string WebSite,string FaxNo, Int32 ForanyKid, Int32 ForallKids,
                                            string AccountName, string AccountNo, string Bank, string Branch, Int32 StudChType, decimal StudCharge, Int32 SchoolChType, decimal SchoolCharge, 
                                            string Remarks, Int32 UserId, Int32 STATUS, Int32 STATE, string Operation,string BranchCode, Int32 RefNo, string srName, string year, string Entity,
                                             Int32 Monthly ,Int32 Quarterly, Int32 HalfYearly, Int32 Annualy,Int32 OnlyAnuly, Int32 Periodic)
        {
            SqlConnection con = null;
            try
            {
                SqlCommand cmd = new SqlCommand();
                con = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@SCL_REF", RegNo);
                cmd.Parameters.AddWithValue("@SCL_NAME", Name);
                cmd.Parameters.AddWithValue("@SCL_ARNAME", ARName);
                cmd.Parameters.AddWithValue("@SCL_ADD", Address);
                cmd.Parameters.AddWithValue("@SCL_CONPER1", ContPerson1);
                cmd.Parameters.AddWithValue("@SCL_CONTPER2", ContPerson2);

                cmd.Parameters.AddWithValue("@SCL_EMAIL1", Email1);
                cmd.Parameters.AddWithValue("@SCL_EMAIL2", Email2);
                cmd.Parameters.AddWithValue("@SCL_WEB", WebSite);
                cmd.Parameters.AddWithValue("@SCL_PHONENO1", PhoneNo1);
                cmd.Parameters.AddWithValue("@SCL_PHONENO2", PhoneNo2);
                cmd.Parameters.AddWithValue("@SCL_MOBILE1", MobileNo1);
                cmd.Parameters.AddWithValue("@SCL_MOBILE2", MobileNo2);
                cmd.Parameters.AddWithValue("@SCL_FAXNO", FaxNo);
                cmd.Parameters.AddWithValue("@SCL_ForanyKid", ForanyKid);
                cmd.Parameters.AddWithValue("@SCL_ForallKids", ForallKids);
                cmd.Parameters.AddWithValue("@SCL_ACCNAME", AccountName);
                cmd.Parameters.AddWithValue("@SCL_ACCNO", AccountNo);
                cmd.Parameters.AddWithValue("@SCL_BANKCDE", Bank);
                cmd.Parameters.AddWithValue("@SCL_BRANCHCDE", Branch);
                cmd.Parameters.AddWithValue("@SCL_STUDCHTYP", StudChType);
                cmd.Parameters.AddWithValue("@SCL_STUDCHARGE", StudCharge);
                cmd.Parameters.AddWithValue("@SCL_SCHCHRTYP", SchoolChType);
                cmd.Parameters.AddWithValue("@SCL_SCHCHARGE", SchoolCharge);
                cmd.Parameters.AddWithValue("@SCL_REMARKS", Remarks);
                cmd.Parameters.AddWithValue("@SCL_STATE", STATE);
                cmd.Parameters.AddWithValue("@SCL_STATUS", STATUS);
                cmd.Parameters.AddWithValue("@SCL_USERID", UserId);
                // BranchCode is sent as text under @BRANCHCODE, whereas ScholFeeProcess sends its
                // branch as an Int32 under @BRcde.
                cmd.Parameters.AddWithValue("@BRANCHCODE", BranchCode);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@Ref", RefNo);
                cmd.Parameters.AddWithValue("@Nme", srName);
                cmd.Parameters.AddWithValue("@Yr", year);
                cmd.Parameters.AddWithValue("@En", Entity);
                // Always sends 1000 as @No. Insert_SCLFEETRANSACTION and Insert_FeeSettlement take
                // this value from their startNo argument instead.
                cmd.Parameters.AddWithValue("@No", 1000);
                // Each of the six frequency values is an Int32 passed as it is, so AddWithValue
                // sends them as Int rather than bit.
                cmd.Parameters.AddWithValue("@Monthly", Monthly);
                cmd.Parameters.AddWithValue("@Quarterly", Quarterly);
                cmd.Parameters.AddWithValue("@HalfYearly", HalfYearly);
                cmd.Parameters.AddWithValue("@Annualy", Annualy);
                cmd.Parameters.AddWithValue("@OnlyAnnualy", OnlyAnuly);
                cmd.Parameters.AddWithValue("@Periodic", Periodic);
                
                // Declared Int even though the method returns Int64, so values are limited to the
                // 32-bit range. It is read back below under the same @NewNo name.
                SqlParameter pm = new SqlParameter("@NewNo", SqlDbType.Int);
                pm.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(pm);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SP_PBC958SCHOOLINSERTDETAILS";
                cmd.Connection = con;
                cmd.ExecuteNonQuery();
                // Convert.ToInt64 of the text form of the output. A DBNull output produces empty
                // text, which throws and returns -1.
                Int64 newno = Convert.ToInt64(cmd.Parameters["@NewNo"].Value.ToString());
                return newno;
            }
            catch (Exception le) { return -1; }
            finally
            {
                if (con != null) con.Dispose();
            }
        }
        /// <summary>
        /// Returns the school master data as a DataSet, so the procedure can return the school row
        /// and related tables together. Returns null on any exception.
        /// </summary>
        public DataSet GetSchoolFeeDetls(int Ccode, Int64 RegNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@SCL_REF", RegNo);
                return objComCls.SpDsTbl("SP_PBC958SCHOOL_FETCHDETAILS", cmd);

            }
            catch (Exception le) { return null; }

        }

        /// <summary>
        /// Same parameters as SearchSchoolFeeTrans but runs a different procedure. RegNo is sent as
        /// BigInt.
        /// </summary>
        public DataTable SearchSchoolMastr(int CCODE, long RegNo, string Name)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@SCL_REF", RegNo);
                cmd.Parameters.AddWithValue("@SCL_NAME", Name);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SP_PBC958SCHOOL_SEARCHSCHOOL", cmd);

            }
            catch (Exception le) { return null; }
        }

        public DataSet SchoolFeeTransDetls(int Ccode, int SclRefNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@SCHOOLREF", SclRefNo);
                return objComCls.SpDsTbl("FetchPBC961STUD_SETLEMNTGRID_new", cmd);
            }
            catch (Exception le) { return null; }
        }
        public Int32 Insert_FeeSettlement(Int32 Ccode, Int32 RefNo, string srName, string year, string Entity, Int32 startNo, Int32 PageRefNo, DateTime Date, Int32 status, Int32 State, Int64 SchoolCode, decimal TotalFee, Int32 SettlmtMode, Int64 BankCode, Int32 Cheque, DateTime ChequeDate, string AccName, string AccNo, string Accbank, string AccBranch, string remarks, Int32 Userid, string Operation, DataTable DtItems)
        {
            SqlConnection con = null;
            try
            {
                string x = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand cmd = new SqlCommand();
                con = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@Ref", RefNo);
                cmd.Parameters.AddWithValue("@Nme", srName);
                cmd.Parameters.AddWithValue("@Yr", year);
                cmd.Parameters.AddWithValue("@En", Entity);
                cmd.Parameters.AddWithValue("@No", startNo);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@RefNo", PageRefNo);
                // Both Date and ChequeDate are non-nullable and always sent, whatever SettlmtMode
                // is. Each must therefore lie inside the SQL datetime range, or execution throws
                // and the method returns -1.
                cmd.Parameters.AddWithValue("@Date", Date);
                cmd.Parameters.AddWithValue("@Status", status);
                cmd.Parameters.AddWithValue("@State", State);
                cmd.Parameters.AddWithValue("@SchoolCode", SchoolCode);
                cmd.Parameters.AddWithValue("@TotalFee", TotalFee);
                cmd.Parameters.AddWithValue("@SettlMode", SettlmtMode);
                // BankCode is an Int64 and goes out as BigInt, while Cheque is an Int32 and goes
                // out as Int.
                cmd.Parameters.AddWithValue("@BankCode", BankCode);
                cmd.Parameters.AddWithValue("@Cheque", Cheque);
                cmd.Parameters.AddWithValue("@Chequedate", ChequeDate);
                cmd.Parameters.AddWithValue("@AccName", AccName);
                cmd.Parameters.AddWithValue("@AccNo", AccNo);
                cmd.Parameters.AddWithValue("@AccBank", Accbank);
                cmd.Parameters.AddWithValue("@AccBranch", AccBranch);
                cmd.Parameters.AddWithValue("@AccRemarks", remarks);
                cmd.Parameters.AddWithValue("@UserID", Userid);
                cmd.Parameters.AddWithValue("@Operation", Operation);
                cmd.Parameters.AddWithValue("@xmlString", x);
                SqlParameter pm = new SqlParameter("@Newno", SqlDbType.Int);
                pm.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(pm);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "PBC964SETTLSCLFEE_INSERT_NEW";
                cmd.Connection = con;
                cmd.ExecuteNonQuery();
                // The output is parsed the same way as in Insert_SCLFEETRANSACTION, so a DBNull
                // output also ends in -1.
                int newno = int.Parse(cmd.Parameters["@Newno"].Value.ToString());
                return newno;
            }
            catch (Exception le) { return -1; }
            finally
            {
                if (con != null) con.Dispose();
            }
        }
        /// <summary>
        /// Fetches a saved settlement by the number that Insert_FeeSettlement returned, as a
        /// DataSet, or null on failure.
        /// </summary>
        public DataSet Get_SettlementDetails(int Ccode, int RefNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@RefNo", RefNo);
                return objComCls.SpDsTbl("PBC964SETTLSCLFEE_RETREIVE", cmd);
            }
            catch (Exception le) { return null; }
        }
        public DataTable SearchFEESETTLEMENT(int CCODE, int RegNo, long SchoolCode, string SchoolName)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@REFNO", RegNo);
                cmd.Parameters.AddWithValue("@SCLCODE", SchoolCode);
                cmd.Parameters.AddWithValue("@SCL_NAME", SchoolName);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("PBC964SETTLSCLFEE_SEARCH", cmd);
            }
            catch (Exception le) { return null; }
        }
        /// <summary>
        /// Reads the account details held for one school in a company through
        /// PBC958SCHOOL_GETBANKACCDETLS, returning null if anything throws.
        /// </summary>
        public DataTable GetSchoolAccountDetails(int Ccode,Int64 SchoolCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@SCHOOLCODE", SchoolCode);
                return objComCls.SpDtTbl("PBC958SCHOOL_GETBANKACCDETLS", cmd);
            }
            catch (Exception le) { return null; }
        }
    }
}
