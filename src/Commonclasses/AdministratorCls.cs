/*
 * Data-access methods for a back-office administration module: each public method copies its
 * arguments into parameters of a new SqlCommand for one stored procedure and returns what comes
 * back. The areas covered are user groups, users, group assignments, menu privileges, employees,
 * banks, beneficiary banks and branches, beneficiaries, customers, activation, loyalty and push
 * lists. The methods run their procedure in one of two ways. Insert-style methods open a
 * connection from the shared helper, run ExecuteNonQuery themselves and read an integer output
 * parameter. The others hand the command to a helper method such as SpDtTbl, SpDsTbl, ExecuteQuery
 * or exeReader. The only state shared between calls is the helper instance, and no method here
 * depends on another having run first.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI;

namespace TALTAREL.Commonclasses
{
    /// <summary>
    /// Failures are reported as sentinels rather than exceptions: int methods give -1 and
    /// DataTable, DataSet or string methods give null. The exceptions are CheckOrderNo, FillDelType
    /// and FillPrdtCurrency, which rethrow. Callers therefore need to check for -1 or null before
    /// using a result.
    /// </summary>
    public class AdministratorCls
    {
        /// <summary>
        /// Single commonclass instance reused by every method. It supplies connections through
        /// NewConnection, turns DataTables into XML strings, and runs commands through
        /// ExecuteQuery, SpDtTbl, SpDsTbl, exeReader, exeScalarString, exeScalarint and
        /// ExecuteQueryInt.
        /// </summary>
        private commonclass objComCls = new commonclass();
        public int InsertGroup(int ccode, string groupName, string description, int userId, int Status)
        {
            try
            {
                SqlConnection connection;
                SqlCommand command = new SqlCommand();
                // ExecuteNonQuery further down needs an open connection, and this method never
                // calls Open. It therefore relies on NewConnection returning the connection
                // already open; a closed one would throw and the method would return -1.
                connection = objComCls.NewConnection();
                command.Parameters.AddWithValue("@UG_NME", groupName);
                command.Parameters.AddWithValue("@UG_DESC", description);
                command.Parameters.AddWithValue("@UG_MADEBY", userId);
                command.Parameters.AddWithValue("@UG_CCODE", ccode);
                command.Parameters.AddWithValue("@UG_STATUS", Status);
                // A value the procedure sets only reaches this code through a parameter marked
                // Direction Output. It is added before execution so the procedure receives it
                // alongside the input values.
                SqlParameter newno = new SqlParameter("@Newno", SqlDbType.Int);
                newno.Direction = ParameterDirection.Output;
                command.Parameters.Add(newno);
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "SPBACKOFF_PBC107INSERTUG";
                command.Connection = connection;
                // The using block disposes the connection as soon as ExecuteNonQuery returns. The
                // output value has already been copied onto the parameter object by then, so
                // reading @Newno on the next line still works.
                using (connection) command.ExecuteNonQuery();
                // The output is turned into text and parsed. For example, if the procedure sets
                // @Newno to 12, the text is "12" and 12 is returned. If the procedure leaves it
                // unset, the value is DBNull, int.Parse throws, and the catch returns -1.
                int validation = int.Parse(command.Parameters["@Newno"].Value.ToString());
                return validation;
            }
            catch (Exception ex)
            {
                // If the procedure itself ever writes -1 to @Newno, the caller sees the same value
                // as for an exception, so -1 from this method does not always mean a failure in
                // C#.
                return -1;
            }
        }
        public int UpdateGroup(int ccode, string groupName, string description, int userId, int code, int State)
        {
            try
            {
                SqlConnection connection;
                SqlCommand command = new SqlCommand();
                connection = objComCls.NewConnection();
                command.Parameters.AddWithValue("@UG_NME", groupName);
                command.Parameters.AddWithValue("@UG_DESC", description);
                command.Parameters.AddWithValue("@UG_MODIBY", userId);
                command.Parameters.AddWithValue("@UG_CCODE", ccode);
                // code and ccode are the only key values passed, so the procedure decides from
                // them which group row the new name, description and status apply to.
                command.Parameters.AddWithValue("@UG_CODE", code);
                command.Parameters.AddWithValue("@UG_STATUS", State);
                SqlParameter newno = new SqlParameter("@Newno", SqlDbType.Int);
                newno.Direction = ParameterDirection.Output;
                command.Parameters.Add(newno);
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "sp_PBC103_UpdateUG";
                command.Connection = connection;
                using (connection) command.ExecuteNonQuery();
                // As in InsertGroup, the procedure's @Newno integer is the result, and an unset or
                // non-numeric value turns into -1 through the catch.
                int validation = int.Parse(command.Parameters["@Newno"].Value.ToString());
                return validation;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Deletes a group through the helper's ExecuteQuery and returns that integer unchanged.
        /// UserProcess and UpdateUserPwd map non-positive results to 0; this method does not, so a
        /// 0 or negative helper result reaches the caller as is.
        /// </summary>
        public int DeleteGroup(int ccode, int userId, int code)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                objComCls.NewConnection();
                command.Parameters.AddWithValue("@UG_CODE", code);
                command.Parameters.AddWithValue("@UG_MODIBY", userId);
                command.Parameters.AddWithValue("@UG_CCODE", ccode);
                // The command goes to the helper with only the procedure name, and no CommandType
                // is set here, so how the call is finally made is decided inside ExecuteQuery.
                return (objComCls.ExecuteQuery("sp_PBC103_DeleteUG", command));
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Returns the table SpDtTbl builds for a single group looked up by ccode and code, or null
        /// if anything throws. An empty table and null mean different things: no match versus an
        /// exception.
        /// </summary>
        public DataTable FetchUserGroupDet(int ccode, int code)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@UG_CCODE",ccode);
                cmd.Parameters.AddWithValue("@UG_CODE", code); 
                return objComCls .SpDtTbl("SPBACKOFF_PBC107SELECTSINGLEUG", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Search over groups. All four filter values are always sent, including an empty name or a
        /// zero code, so any "match anything" meaning for such values is decided by the procedure,
        /// not by this method.
        /// </summary>
        public DataTable SearchUserGroup( int ccode,int code, string UGName, int status)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@UG_CCODE", ccode);
                cmd.Parameters.AddWithValue("@UG_CODE", code);
                cmd.Parameters.AddWithValue("@UG_NAME", UGName);
                cmd.Parameters.AddWithValue("@UG_STATUS", status);

                return objComCls.SpDtTbl( "SP_SEARCHUSERGROUP", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }          
        }
        /// <summary>
        /// Duplicate check for group names. The name, the group code and the Operation text all go
        /// to the procedure, which can vary the check by operation. The integer exeReader returns
        /// is the result, and an exception gives -1.
        /// </summary>
        public int CheckGrpDup(int ccode, int GroupCode, string Operation, string GroupName)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@UG_CCODE", ccode);
                command.Parameters.AddWithValue("@UG_NME", GroupName);
                command.Parameters.AddWithValue("@UG_CODE",GroupCode);
                command.Parameters.AddWithValue("@Operation", Operation);
                return objComCls.exeReader("SP_CHKGRPDUP", command);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
 //User Manager Starts
        public int CheckUserDup(int ccode, int EmpNo,string EmpName)
        {
            try
            {
                // Duplicate check for users, keyed by employee number and name within ccode. EmpNo
                // is an int here, while UserProcess and UpdateUserPwd take it as a string, so
                // callers convert between the two.
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@UM_CCODE", ccode);
                command.Parameters.AddWithValue("@UM_NAME", EmpName);
                command.Parameters.AddWithValue("@UM_EMP", EmpNo);
                return objComCls.exeReader("SPBACKOFF_CHKUSERDUP", command);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Single entry point for user records. The Operation string tells the procedure what to
        /// do. accessBit defaults to 0 when the caller leaves it out. The helper result is
        /// normalised so callers only ever see a positive count, 0 or -1.
        /// </summary>
        public int UserProcess(int Ccode,string EmpNo,string Ename,string Password,
            int PhFlag,string CashStatus,int Status,int State,int ModiBy,int REPSTATUS,
            string Operation,int accessBit =0)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@UM_EMP",EmpNo );
                cmd.Parameters.AddWithValue("@UM_NAME",Ename );
                // The password is sent exactly as passed in; this method applies no transformation
                // of its own before binding it.
                cmd.Parameters.AddWithValue("@UM_PWD",Password  );
                cmd.Parameters.AddWithValue("@UM_PCHFLG", PhFlag );
                cmd.Parameters.AddWithValue("@UM_CASHSTAT", CashStatus );
                cmd.Parameters.AddWithValue("@UM_STATUS", Status );
                cmd.Parameters.AddWithValue("@UM_MODIBY", ModiBy );
                cmd.Parameters.AddWithValue("@UM_STATE", State);
                cmd.Parameters.AddWithValue("@UM_CCODE", Ccode);
                cmd.Parameters.AddWithValue("@UM_ISPRESEN", REPSTATUS);
                // @UM_OUTACC receives the optional accessBit, so older callers that do not pass it
                // send 0.
                cmd.Parameters.AddWithValue("@UM_OUTACC", accessBit);
                cmd.Parameters.AddWithValue("@operation", Operation);
                int rel = objComCls.ExecuteQuery("SPBACKOFF_PBC106INSERTUM", cmd);
                // Example: ExecuteQuery returns 1, so 1 is returned. ExecuteQuery returns 0 or -1,
                // so 0 is returned. From this method, -1 therefore only ever means an exception
                // was caught.
                if (rel > 0) 
                {
                    return rel;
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

        //FetchUserDetails
        public DataTable FetchUserDetails(int ccode, string EmpNo, string Ename)
        {
            try
            {
                // The employee code, name and ccode go under different parameter names (@EMPCODE,
                // @NAME, @CCODE) from the @UM_ names used by the other user methods. Empty values
                // are still sent, and the procedure decides how they filter.
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@EMPCODE", EmpNo);
                cmd.Parameters.AddWithValue("@NAME", Ename);
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                return objComCls.SpDtTbl("SPBACKOFF_PBC106FETCHBRANCHDETAIL", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Sends the password and a second Value to a procedure and returns the single string
        /// exeScalarString yields, or null on exception. This C# code performs no hashing or
        /// encryption itself.
        /// </summary>
        public string GetEncrptPassword(string Password,string Value)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@PASSWORD", Password);
                cmd.Parameters.AddWithValue("@VALUE", Value);
                return objComCls.exeScalarString("SPBACKOFF_ENCRYPTPASSWORD", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable GetUserNAme (int Ccode, string EName)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@EM_CCODE", Ccode);
                cmd.Parameters.AddWithValue("@EM_FNME", EName);
                return objComCls.SpDtTbl("SPBACKOFF_GETUSER", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Changes a user's password through ExecuteQuery with the same normalisation as
        /// UserProcess: a positive result is returned as is, zero or negative becomes 0, and an
        /// exception becomes -1.
        /// </summary>
        public int UpdateUserPwd(int Ccode,string EmpNo, string Password )
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@UM_EMP", EmpNo);
                // Password is bound exactly as received, so any encoding it needs must already be
                // applied by the caller.
                cmd.Parameters.AddWithValue("@UM_PWD", Password);
                cmd.Parameters.AddWithValue("@UM_CCODE", Ccode);
                int rel = objComCls.ExecuteQuery("SPBACKOFF_CHANGEPASSWOD", cmd);
                if (rel > 0)
                {
                    return rel;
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
        //User Manager ends

        public int CheckUsrGrpDup(int ccode,int User,int Entity,int UsrGrp,int Code,string Operation)
        {
            try
            {
                // Duplicate check for assigning a user to a group under an entity. User, entity
                // and group form the key, and Code and Operation are passed as well so the
                // procedure can take the record being edited into account.
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@UGD_USER", User);
                command.Parameters.AddWithValue("@UGD_EN", Entity);
                command.Parameters.AddWithValue("@UGD_UG", UsrGrp);
                command.Parameters.AddWithValue("@UGD_CCODE", ccode);
                command.Parameters.AddWithValue("@UGD_CODE",Code);
                command.Parameters.AddWithValue("@Operation", Operation);
                return objComCls.exeReader("SPBACKOFF_CHKUSRGRPDUP", command);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        //Start This Code For User Group Assign

        public int InsertUserGrp(int Ccode, int User, int Entity, int UserGrp, int MadeBy, int Operation, int State, int Code)
        {
            try
            {
                // Processes a user-group assignment directly on its own connection and returns the
                // procedure's @Newno. Code identifies an existing assignment, and State and MadeBy
                // are forwarded unchanged.
                SqlCommand command = new SqlCommand();
                SqlConnection connection;
                connection = objComCls.NewConnection();
                command.Parameters.AddWithValue("@UGD_USER", User);
                command.Parameters.AddWithValue("@UGD_EN", Entity);
                command.Parameters.AddWithValue("@UGD_UG", UserGrp);
                command.Parameters.AddWithValue("@UGD_MADEBY", MadeBy);
                command.Parameters.AddWithValue("@UGD_CCODE", Ccode);
                command.Parameters.AddWithValue("@UGD_STATE", State);
                // Operation is an int in this method, while most other methods here send it as
                // text. AddWithValue binds whichever type it receives, so the procedure's
                // parameter type must accept an integer.
                command.Parameters.AddWithValue("@Operation", Operation);
                command.Parameters.AddWithValue("@CODE", Code);
                SqlParameter newno = new SqlParameter("@Newno", SqlDbType.Int);
                newno.Direction = ParameterDirection.Output;
                command.Parameters.Add(newno);
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "SPBACKOFF_PBC109UGDUGDDBOPERATIONS";
                command.Connection = connection;
                using (connection) command.ExecuteNonQuery();
                // The result is @Newno as set by the procedure. An unset output, a failed
                // connection or any other exception returns -1.
                int validation = int.Parse(command.Parameters["@Newno"].Value.ToString());
                return validation;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        public DataTable FetchUserGrpDet(int ccode,string code)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@UGD_CCODE", ccode);
                command.Parameters.AddWithValue("@UGD_CODE", code);
                return objComCls.SpDtTbl("SPBACKOFF_GETUSERGRPDET", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable SearchUserGrp(int ccode, int User, int Entity,int UserGrp)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@USER", User);
                cmd.Parameters.AddWithValue("@ENTITY", Entity);
                cmd.Parameters.AddWithValue("@USRGRP",UserGrp);
                return objComCls.SpDtTbl("SP_FETCHUSRGRPDET", cmd);
            }
            catch (Exception ex)
            {
                return null;

            }

        }
        //END User Group Assign Code

        public DataTable GetUserMenu(int Ccode,int UserGrp,int Menu)
        {
            try
            {
                // Fetches the menu grid rows for one menu number and user group. UpdateUserMenu
                // later writes privilege values back for a group number, so the two are used as a
                // read and write pair on the same group.
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@MMNO", Menu);
                cmd.Parameters.AddWithValue("@USERGROUP", UserGrp);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPBACKOFF_PBC150FETCHGRIDITEM", cmd);
            }
            catch (Exception ex)
            {
                return null;

            }
        }

        /// <summary>
        /// Writes five privilege strings for a group and returns the row count from ExecuteNonQuery
        /// instead of an output parameter. That is the only direct-execution method here that
        /// returns a count.
        /// </summary>
        public int UpdateUserMenu(int Ccode,int GrpNo,string Prv1,string Prv2,string Prv3,string Prv4,string Prv5)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                SqlConnection connection;
                connection = objComCls.NewConnection();
                command.Parameters.AddWithValue("@GROUPNO", GrpNo);
                // The five Prv values are bound as strings without any checks, so their format has
                // to be whatever the procedure parses.
                command.Parameters.AddWithValue("@CHKPRV1", Prv1);
                command.Parameters.AddWithValue("@CHKPRV2", Prv2);
                command.Parameters.AddWithValue("@CHKPRV3", Prv3);
                command.Parameters.AddWithValue("@CHKPRV4", Prv4);
                command.Parameters.AddWithValue("@CHKPRV5", Prv5);
                command.Parameters.AddWithValue("@CCODE", Ccode);

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "SPBACKOFF_PBC110INSERTUPM";
                command.Connection = connection;
                int rowAffctd;
                // The count is captured inside the using so the connection is closed straight
                // after. ADO.NET returns -1 here when the procedure suppresses row counts, which
                // looks the same as the catch's -1.
                using (connection) rowAffctd = command.ExecuteNonQuery();
                return rowAffctd;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns the scalar integer the helper produces for an employee order check. Unlike most
        /// methods here, exceptions propagate to the caller, so callers need their own try/catch
        /// around it.
        /// </summary>
        public int CheckOrderNo(int ccode,int EmpNo,string Operation,int OrderNo,string EmpCode)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.Parameters.AddWithValue("@EMPNO", EmpNo);
                command.Parameters.AddWithValue("@CCODE", ccode);
                command.Parameters.AddWithValue("@Operation", Operation);
                command.Parameters.AddWithValue("@ORDERNO", OrderNo);
                command.Parameters.AddWithValue("@EMPCODE", EmpCode);
                return objComCls.exeScalarint("SPBACKOFF_CHECKEMPORDER",command);
            }

            catch (Exception ex)
            {
                // Rethrows instead of returning a sentinel, so a database failure reaches the
                // caller as an exception rather than -1.
                throw ex;

            }

        }

        /// <summary>
        /// Loads ID-type rows for the given Type text within Ccode; returns null on exception.
        /// </summary>
        public DataTable GetIdDetails(int Ccode, string Type)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@TYPE", Type);
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLIDTYPE", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public int InsertEmployee(int Ccode, int RefNo, string srName, string year, string Entity, int startNo, int EmpNo,int EmpOrder, string FName, string MName, string LName,
            string ESex, string SPName,string DOB,string ENationality,string Religion,string Address1,string Address2, 
             string Phone, string Mobile,string Email,string Contact1,string Contact2,int Grade,string Department,
            string Designation, string Type, string DOJ, string DOT, string CurEntity, string CurDOJ,string AccBank,string AccNo,string AccBranch,
            int Status, int UserId,string Operation,string EmpCode,DataTable DtItems)
        {
            try
            {
                // The conversion runs before any connection is requested, so a failure in
                // ConvertDataTableToXML returns -1 without a connection having been created.
                string xmldataItems = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand command = new SqlCommand();
                SqlConnection connection;
                connection = objComCls.NewConnection();
                // @Ref, @Nme, @Yr, @En, @No and @CCODE also open InsertBank, InsertBenBank and
                // InsertCustomer, with the same argument names. This class only forwards them, and
                // the procedure gives them meaning.
                command.Parameters.AddWithValue("@Ref", RefNo);
                command.Parameters.AddWithValue("@Nme", srName);
                command.Parameters.AddWithValue("@Yr", year);
                command.Parameters.AddWithValue("@En", Entity);
                command.Parameters.AddWithValue("@No", startNo);
                command.Parameters.AddWithValue("@CCODE", Ccode);

                command.Parameters.AddWithValue("@EM_NO", EmpNo);
                command.Parameters.AddWithValue("@EM_CODE", EmpCode);
                command.Parameters.AddWithValue("@EM_ORD", EmpOrder);
                command.Parameters.AddWithValue("@EM_FNME", FName);
                command.Parameters.AddWithValue("@EM_MNME", MName);
                command.Parameters.AddWithValue("@EM_LNME", LName);
                command.Parameters.AddWithValue("@EM_SEX", ESex);
                command.Parameters.AddWithValue("@EM_SPNME", SPName);
                // DOB, DOJ, DOT and CurDOJ arrive as strings and are bound as text. Their format
                // must be one the procedure or SQL Server can convert to a date, or the call fails
                // and returns -1.
                command.Parameters.AddWithValue("@EM_DOB", DOB);
                command.Parameters.AddWithValue("@EM_NAT", ENationality);
                command.Parameters.AddWithValue("@EM_RELIGION", Religion);
                command.Parameters.AddWithValue("@EM_PDD1", Address1);
                command.Parameters.AddWithValue("@EM_PADD2", Address2);
                command.Parameters.AddWithValue("@EM_PHONE", Phone);
                command.Parameters.AddWithValue("@EM_MOB", Mobile);
                command.Parameters.AddWithValue("@EM_EMAIL", Email);
                command.Parameters.AddWithValue("@EM_CONTACT1", Contact1);
                command.Parameters.AddWithValue("@EM_CONTACT2", Contact2);
                command.Parameters.AddWithValue("@EM_GRADE", Grade);
                command.Parameters.AddWithValue("@EM_DEPT", Department);
                command.Parameters.AddWithValue("@EM_DESI", Designation);
                // @EM_TYPE and @Type are different parameters: the first takes the Type argument,
                // the second takes Operation. Swapping them would send the action code into the
                // employee record.
                command.Parameters.AddWithValue("@EM_TYPE", Type);
                command.Parameters.AddWithValue("@EM_DOJ", DOJ);
                command.Parameters.AddWithValue("@EM_DOT", DOT);
                command.Parameters.AddWithValue("@EM_CEN", CurEntity);
                command.Parameters.AddWithValue("@EM_DOJCEN", CurDOJ);

                command.Parameters.AddWithValue("@EM_ACCBANK", AccBank);
                command.Parameters.AddWithValue("@EM_ACCBR", AccBranch);
                command.Parameters.AddWithValue("@EM_ACCNO", AccNo);
                command.Parameters.AddWithValue("@EM_STATUS", Status);
                command.Parameters.AddWithValue("@EM_MADEBY", UserId);
                command.Parameters.AddWithValue("@Type", Operation);
                // The XML layout comes from ConvertDataTableToXML, so the column names in DtItems
                // must match what the procedure reads from @xmlString.
                command.Parameters.AddWithValue("@xmlString", xmldataItems);
               
             

                SqlParameter newno = new SqlParameter("@Newno", SqlDbType.Int);
                newno.Direction = ParameterDirection.Output;
                command.Parameters.Add(newno);
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "SPBACKOFF_PBC105EMEMPLOYEE";
                command.Connection = connection;
                using (connection) command.ExecuteNonQuery();
                // Same pattern as the other direct inserts: an integer from @Newno on success, -1
                // on any exception or unparsable output.
                int validation = int.Parse(command.Parameters["@Newno"].Value.ToString());
                return validation;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Returns a DataSet, so the procedure can send back more than one result set for the
        /// employee. Returns null on exception.
        /// </summary>
        public DataSet GetEmployeeDetails(int Ccode,int EmpNo)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@EM_CCODE", Ccode);
                command.Parameters.AddWithValue("@EM_NO",EmpNo);
                return objComCls.SpDsTbl("SPBACKOFF_FILLEMPLOYEE", command);
            }
            catch (Exception ex)
            {
                return null;

            }
        }
        /// <summary>
        /// Stores an image with its metadata through ExecuteQuery. MadeOn comes from the caller and
        /// not from the clock here. A positive result is returned as is, zero or negative becomes
        /// 0, and an exception becomes -1.
        /// </summary>
        public int EmployeeImage(int Ccode, int ImgID, string ImgName,byte[] ImgPicture, int Flag, int UserId, DateTime MadeOn)
        {

            try
            {
                SqlCommand cmdOrgImg = new SqlCommand();
                objComCls.NewConnection();
                cmdOrgImg.Parameters.AddWithValue("@IMG_ID", ImgID);
                cmdOrgImg.Parameters.AddWithValue("@IMG_NAME", ImgName );
                // AddWithValue maps the byte array to a variable-length binary parameter, so the
                // image goes to the procedure in one piece.
                cmdOrgImg.Parameters.AddWithValue("@IMG_PICTURE", ImgPicture);
                cmdOrgImg.Parameters.AddWithValue("@IMG_FLAG", Flag);
                cmdOrgImg.Parameters.AddWithValue("@IMG_MADEBY", UserId);
                cmdOrgImg.Parameters.AddWithValue("@IMG_MADEON", MadeOn);
                cmdOrgImg.Parameters.AddWithValue("@IMG_CCODE", Ccode);
                int rel = objComCls.ExecuteQuery("PBC950IMG_Insert", cmdOrgImg);
                if (rel > 0)
                {
                    return rel;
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
        public DataTable SearchEmployee(int Ccode, int EmpNo,string EmpOrder, 
            string EmpName,string EmpCode, int Type)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@EM_CCODE", Ccode);
                command.Parameters.AddWithValue("@EM_NO", EmpNo);
                command.Parameters.AddWithValue("@EM_ORD", EmpOrder);
                command.Parameters.AddWithValue("@EM_NAME", EmpName);
                command.Parameters.AddWithValue("@EM_CODE", EmpCode);
                command.Parameters.AddWithValue("@EM_STATUS", Type);
                return objComCls.SpDtTbl("SP_SEARCHEMPLOYEEDET", command);
            }
            catch (Exception ex)
            {
                return null;

            }

        }
        /// <summary>
        /// Deletes an employee by EmpNo within Ccode through ExecuteQuery. UserId is passed so the
        /// procedure receives who made the change.
        /// </summary>
        public int DeleteEmployee(int Ccode, int EmpNo, int UserId)
        {

            try
            {
                SqlCommand cmdOrgImg = new SqlCommand();
                objComCls.NewConnection();

                cmdOrgImg.Parameters.AddWithValue("@EM_CCODE", Ccode);
                cmdOrgImg.Parameters.AddWithValue("@EM_EMPNO", EmpNo);
                cmdOrgImg.Parameters.AddWithValue("@USERID", UserId);
                // Example: the helper returns 1, so 1 is returned. It returns 0, so 0 is returned.
                // A negative helper value also becomes 0, which leaves -1 for caught exceptions
                // only.
                int rel = objComCls.ExecuteQuery("SP_DELETEEMPLOYEE", cmdOrgImg);
                if (rel > 0)
                {
                    return rel;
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
//=============================Bank===============================
        public int InsertBank(int Ccode, int RefNo, string srName, string year, string Entity, int startNo,
            int bmCode, string bmName, string bmBCode, string bmShName, string bmAdd1, string bmAdd2, string bmAdd3,
            string bmReg, string bmCntry, string bmState, string bmDistrict, string bmCity, string bmPhone, string bmFax, 
            string bmEmail, string bmWeb, string bmContact1, string bmContact2, string bmContact3, int accType,
            string remark, int userId, int status, string swiftCode, int routeType, string routeCode,
            int CorBnk, string Operation,DataTable DtItems,int BnkState,DataTable DtContact, string CouOperation)
        {
            try
            {
                // Bank save with two child tables. DtItems and DtContact are both converted to XML
                // before the connection is requested, so if either conversion fails the method
                // returns -1 with no connection created.
                string xmldataItems = objComCls.ConvertDataTableToXML(DtItems);
                string xmldataContacts = objComCls.ConvertDataTableToXML(DtContact);
                SqlCommand command = new SqlCommand();
                SqlConnection connection;
                connection = objComCls.NewConnection();
                command.Parameters.AddWithValue("@Ref", RefNo);
                command.Parameters.AddWithValue("@Nme", srName);
                command.Parameters.AddWithValue("@Yr", year);
                command.Parameters.AddWithValue("@En", Entity);
                command.Parameters.AddWithValue("@No", startNo);
                command.Parameters.AddWithValue("@CCODE", Ccode);

                // The parameters are added in a different order from the method's arguments. For
                // stored procedures SqlClient binds by name, so the order of AddWithValue calls
                // does not matter, but each name must match the procedure.
                command.Parameters.AddWithValue("@bmcode", bmCode);
                command.Parameters.AddWithValue("@bmname", bmName);
                command.Parameters.AddWithValue("@bmbcode", bmBCode);
                command.Parameters.AddWithValue("@bmadd1", bmAdd1);
                command.Parameters.AddWithValue("@bmadd2", bmAdd2);
                command.Parameters.AddWithValue("@bmadd3",bmAdd3);
                command.Parameters.AddWithValue("@bmreg", bmReg);
                command.Parameters.AddWithValue("@bmcntry", bmCntry);
                command.Parameters.AddWithValue("@bmstate",bmState);
                command.Parameters.AddWithValue("@bmdistrict",bmDistrict);
                command.Parameters.AddWithValue("@bmcity", bmCity);
                command.Parameters.AddWithValue("@bmphone", bmPhone);
                command.Parameters.AddWithValue("@bmfax", bmFax);
                command.Parameters.AddWithValue("@bmmail", bmEmail);
                command.Parameters.AddWithValue("@bmweb", bmWeb);
                command.Parameters.AddWithValue("@bmcnt1", bmContact1);
                command.Parameters.AddWithValue("@bmcnt2", bmContact2);
                command.Parameters.AddWithValue("@bmcnt3",bmContact3);
                command.Parameters.AddWithValue("@acctype", accType);
                command.Parameters.AddWithValue("@bmremarks", remark);
                command.Parameters.AddWithValue("@BM_MADEBY",userId);
                // Operation is the action for the bank record. CouOperation, sent further down
                // next to the contact XML, is a second action value the procedure receives
                // separately.
                command.Parameters.AddWithValue("@Operation", Operation);
                command.Parameters.AddWithValue("@BM_STATUS", status);
                command.Parameters.AddWithValue("@BM_SWIFTCODE", swiftCode);
                command.Parameters.AddWithValue("@BM_ROUTETYPE", routeType);
                command.Parameters.AddWithValue("@BM_ROUTECODE",routeCode);
                command.Parameters.AddWithValue("@BM_CORBNK", CorBnk);
                command.Parameters.AddWithValue("@bmshname", bmShName);
                command.Parameters.AddWithValue("@xmlString", xmldataItems);
                command.Parameters.AddWithValue("@BnkState", BnkState);
                command.Parameters.AddWithValue("@xmlStringContact", xmldataContacts);
                command.Parameters.AddWithValue("@CouOperation", CouOperation);

                SqlParameter newno = new SqlParameter("@Newno", SqlDbType.Int);
                newno.Direction = ParameterDirection.Output;
                command.Parameters.Add(newno);
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "SP_PBC123BM_INSERT_NEW";
                command.Connection = connection;
                using (connection) command.ExecuteNonQuery();
                // The result is the integer the procedure places in @Newno; -1 if it is missing or
                // anything throws.
                int validation = int.Parse(command.Parameters["@Newno"].Value.ToString());
                return validation;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Fetches a bank's details as a DataSet so several result sets can come back together;
        /// null on exception.
        /// </summary>
        public DataSet GetBankDetails( int Ccode,int BankCode)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", Ccode);
                command.Parameters.AddWithValue("@bmcode", BankCode);
                return objComCls.SpDsTbl("SP_FetchPBC123BM_NEW", command);
            }
            catch (Exception ex)
            {
                return null;

            }

        }
        public DataTable SearchBank(int CCODE, string bnkAssignCode, string bnkName, string bnkCode, string shortName, string accType,
            string Region, string State, string District, string City, string Country)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", CCODE);
                command.Parameters.AddWithValue("@bmcode", bnkCode);
                command.Parameters.AddWithValue("@BM_NME", bnkName);
                command.Parameters.AddWithValue("@BM_BCODE", bnkAssignCode);
                command.Parameters.AddWithValue("@BM_SHNME", shortName);
                command.Parameters.AddWithValue("@BM_ACCTYP", accType);
                command.Parameters.AddWithValue("@BM_RG", Region);
                command.Parameters.AddWithValue("@BM_COU", Country);
                command.Parameters.AddWithValue("@BM_ST", State);
                command.Parameters.AddWithValue("@BM_DST",District);
                command.Parameters.AddWithValue("@BM_CT", City);
                return objComCls.SpDtTbl("SP_PBC123BM_select", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Duplicate check for banks. It sends both the bank name and the assigned code, plus
        /// BankCode and Operation for the record being edited. The result comes from exeReader, or
        /// -1 on exception.
        /// </summary>
        public int CheckBankDup(int ccode, string BankName, string Operation, int BankCode, string BANKASSIGNCODE)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", ccode);
                command.Parameters.AddWithValue("@Operation", Operation);
                command.Parameters.AddWithValue("@BANKNAME", BankName);
                command.Parameters.AddWithValue("@BANKCODE", BankCode);
                command.Parameters.AddWithValue("@BANKASSIGNCODE", BANKASSIGNCODE);
                return objComCls.exeReader("SP_CHKBANKDUP", command);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Returns account rows for the PTYP and BTYP values within Ccode. GETCOAACCTNOALL takes
        /// the same inputs but calls a different procedure.
        /// </summary>
        public DataTable GETCOAACCTNO(int Ccode, int PTYP, int BTYP)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", Ccode);
                command.Parameters.AddWithValue("@PTYP", PTYP);
                command.Parameters.AddWithValue("@BTYP", BTYP);
                return objComCls.SpDtTbl("SP_GETCOAACCTNO", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Same three inputs as GETCOAACCTNO, but runs the ALL procedure; null on exception.
        /// </summary>
        public DataTable GETCOAACCTNOALL(int Ccode, int PTYP, int BTYP)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", Ccode);
                command.Parameters.AddWithValue("@PTYP", PTYP);
                command.Parameters.AddWithValue("@BTYP", BTYP);
                return objComCls.SpDtTbl("SP_GETCOAACCTNOALL", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        //=====Bank End
        //=====Benificiary Bank Start
        public int InsertBenBank(int Ccode, int RefNo, string srName, string year, string Entity, int startNo,
            int bmCode, string bmName, string bmBCode, string bmShName, string bmAdd1, string bmAdd2, string bmAdd3,
            string bmReg, string bmCntry, string bmState, string bmDistrict, string bmCity, string bmPhone, string bmFax,
            string bmEmail, string bmWeb, string bmContact1, string bmContact2, string bmContact3, 
            string remark, int userId, int status, string swiftCode, int routeType, string routeCode,
            string Operation, DataTable DtItems
            , int ACCTTYPE,int IMPS)
        {
            try
            {
                // Saves a beneficiary bank. DtItems becomes XML in @xmlString, the header fields
                // use BBM_ names, ACCTTYPE and IMPS go as ints, and the procedure's @Newno is
                // returned.
                string xmldataItems = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand command = new SqlCommand();
                SqlConnection connection;
                connection = objComCls.NewConnection();
                command.Parameters.AddWithValue("@Ref", RefNo);
                command.Parameters.AddWithValue("@Nme", srName);
                command.Parameters.AddWithValue("@Yr", year);
                command.Parameters.AddWithValue("@En", Entity);
                command.Parameters.AddWithValue("@No", startNo);
                command.Parameters.AddWithValue("@CCODE", Ccode);

                // bmBCode maps to @BBM_BCODE and bmCode maps to @BBM_CODE. The search methods use
                // different argument names for the same values, so check each mapping on its own
                // when editing.
                command.Parameters.AddWithValue("@BBM_BCODE", bmBCode);
                command.Parameters.AddWithValue("@BBM_BNAME", bmName);
                command.Parameters.AddWithValue("@BBM_CODE", bmCode);
                command.Parameters.AddWithValue("@BBM_SNAME", bmShName);
                command.Parameters.AddWithValue("@BBM_ADD1", bmAdd1);
                command.Parameters.AddWithValue("@BBM_ADD2", bmAdd2);
                command.Parameters.AddWithValue("@BBM_ADD3", bmAdd3);
                command.Parameters.AddWithValue("@BBM_REGION", bmReg);
                command.Parameters.AddWithValue("@BBM_COUNTRY", bmCntry);
                command.Parameters.AddWithValue("@BBM_STATE", bmState);
                command.Parameters.AddWithValue("@BBM_DISTRICT",bmDistrict);
                command.Parameters.AddWithValue("@BBM_CITY", bmCity);
                command.Parameters.AddWithValue("@BBM_PHONE", bmPhone);
                command.Parameters.AddWithValue("@BBM_FAX", bmFax);
                command.Parameters.AddWithValue("@BBM_EMAIL", bmEmail);
                command.Parameters.AddWithValue("@BBM_WEB", bmWeb);
                command.Parameters.AddWithValue("@BBM_CONT1", bmContact1);
                command.Parameters.AddWithValue("@BBM_CONT2", bmContact2);
                command.Parameters.AddWithValue("@BBM_CONT3", bmContact3);
                command.Parameters.AddWithValue("@BBM_SWIFT", swiftCode);
                command.Parameters.AddWithValue("@BBM_REMARK", remark);
                command.Parameters.AddWithValue("@BBM_MADEBY", userId);
                command.Parameters.AddWithValue("@operation", Operation);
                command.Parameters.AddWithValue("@BBM_STATUS", status);
                command.Parameters.AddWithValue("@BBM_ROUTETYPE", routeType);
                command.Parameters.AddWithValue("@BBM_ROUTECODE", routeCode);
                command.Parameters.AddWithValue("@xmlString", xmldataItems);
                command.Parameters.AddWithValue("@ACCTTYPE", ACCTTYPE);
                command.Parameters.AddWithValue("@IMPS", IMPS);
             
                SqlParameter newno = new SqlParameter("@Newno", SqlDbType.Int);
                newno.Direction = ParameterDirection.Output;
                command.Parameters.Add(newno);
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "SPBACKOFF_PBC126INSERTBBM_NEW";
                command.Connection = connection;
                using (connection) command.ExecuteNonQuery();
                // The integer from @Newno is returned; an unset value or any exception returns -1.
                int validation = int.Parse(command.Parameters["@Newno"].Value.ToString());
                return validation;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Fetches one beneficiary bank by code within Ccode as a DataSet; null on exception.
        /// </summary>
        public DataSet GetBenBankDetails( int Ccode,int BenBnkCode)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@BBM_CCODE", Ccode);
                command.Parameters.AddWithValue("@BBM_CODE", BenBnkCode);
                return objComCls.SpDsTbl("SPBACKOFF_PBC126FETCHBENFBANK", command);
            }
            catch (Exception ex)
            {
                return null;

            }

        }
        public DataTable SearchBenBank(int Ccode, string BnkCode, string BnkName, string BnkAssignCode, string shortName, string Region, string state,
            string district, string city, string country,int Status)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@BBM_BBCODE", BnkCode);
                command.Parameters.AddWithValue("@BBM_BNAME", BnkName);
                command.Parameters.AddWithValue("@BBM_BCODE", BnkAssignCode);
                command.Parameters.AddWithValue("@BBM_SNAME", shortName);
                command.Parameters.AddWithValue("@BBM_REGION", Region);
                command.Parameters.AddWithValue("@BBM_COUNTRY", country);
                command.Parameters.AddWithValue("@BBM_STATE", state);
                command.Parameters.AddWithValue("@BBM_CITY",city);
                command.Parameters.AddWithValue("@BBM_STATUS",Status );
                command.Parameters.AddWithValue("@BBM_DISTRICT", district);
                command.Parameters.AddWithValue("@BBM_CCODE", Ccode);
                return objComCls.SpDtTbl("sp_PBC126_FetchBenfBankDetail", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Region record processing keyed by the string Code. MadeBy and ModiBy are both always
        /// sent, whatever Operation is. A positive helper result is kept, anything else becomes 0,
        /// and an exception returns -1.
        /// </summary>
        public int RegionProcess(int Ccode,string Code ,string Name,string Description, int MadeBy, int ModiBy,string Operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@rm_code",Code);
                cmd.Parameters.AddWithValue("@rm_ccode", Ccode);
                cmd.Parameters.AddWithValue("@rm_name", Name);
                cmd.Parameters.AddWithValue("@rm_des", Description);
                cmd.Parameters.AddWithValue("@RM_MADEBY", MadeBy);
                cmd.Parameters.AddWithValue("@RM_MODIBY", ModiBy);
                cmd.Parameters.AddWithValue("@operation", Operation);
                int rel = objComCls.ExecuteQuery("PBC112RM_DBOperations", cmd);
                if (rel > 0)
                {
                    return rel;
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
        /// Duplicate check for beneficiary banks by name, code and operation within ccode; -1 on
        /// exception.
        /// </summary>
        public int CheckBenBnkDup(int ccode, int Code, string Name, string operation)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@BBM_NAME", Name);
                command.Parameters.AddWithValue("@BBM_CODE", Code);
                command.Parameters.AddWithValue("@BBM_CCODE", ccode);
                command.Parameters.AddWithValue("@Operation", operation);
                return objComCls.exeReader("SPBACKOFF_CHKBENBNKDUPLICATE", command);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        public int InsertBenBranch(int Ccode, int bmCode, string bmName, string bmBCode, string bankCode, string bmAdd1, string bmAdd2, string bmAdd3,
            string bmReg, string bmCntry, string bmState, string bmDistrict, string bmCity, string bmPhone, string bmFax,
            string bmEmail, string bmWeb, string bmContact1, string bmContact2, string bmContact3, 
            string remark, int userId, int status, string swiftCode, int routeType, string routeCode,
            string Operation, DataTable DtItems)
        {
            try
            {
                string xmldataItems = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand command = new SqlCommand();
                SqlConnection connection;
                connection = objComCls.NewConnection();
                command.Parameters.AddWithValue("@BBR_CODE", bmCode);
                command.Parameters.AddWithValue("@BBR_BANK", bankCode);
                command.Parameters.AddWithValue("@BBR_BCODE", bmBCode);
                command.Parameters.AddWithValue("@BBR_NAME", bmName);
                command.Parameters.AddWithValue("@BBR_ADD1", bmAdd1);
                command.Parameters.AddWithValue("@BBR_ADD2", bmAdd2);
                command.Parameters.AddWithValue("@BBR_ADD3", bmAdd3);
                command.Parameters.AddWithValue("@BBR_COU", bmCntry);
                command.Parameters.AddWithValue("@BBR_ST", bmState);
                command.Parameters.AddWithValue("@BBR_RG", bmReg);
                command.Parameters.AddWithValue("@BBR_DST",bmDistrict);
                command.Parameters.AddWithValue("@BBR_CTY", bmCity);
                command.Parameters.AddWithValue("@BBR_PHONE", bmPhone);
                command.Parameters.AddWithValue("@BBR_FAX", bmFax);
                command.Parameters.AddWithValue("@BBR_EMAIL", bmEmail);
                command.Parameters.AddWithValue("@BBR_CONTACT", bmContact1);
                command.Parameters.AddWithValue("@BBR_REMARKS", remark);
                command.Parameters.AddWithValue("@BBR_MADEBY", userId);
                command.Parameters.AddWithValue("@BBR_ROUTTYPE", routeType);
                command.Parameters.AddWithValue("@BBR_ROUTECODE", routeCode);
                command.Parameters.AddWithValue("@BBR_CONTACT2", bmContact2);
                command.Parameters.AddWithValue("@BBR_CONTACT3", bmContact3);
                command.Parameters.AddWithValue("@BBR_WEB",bmWeb);
                command.Parameters.AddWithValue("@BBR_SWIFTCODE", swiftCode);
                command.Parameters.AddWithValue("@BBR_STATUS", status);
                command.Parameters.AddWithValue("@operation", Operation);
                command.Parameters.AddWithValue("@BBR_CCODE", Ccode);                
                command.Parameters.AddWithValue("@xmlString", xmldataItems);
                // Because this output is text, a value such as "15" parses to 15, while any
                // non-numeric text makes int.Parse throw and the method return -1.
                SqlParameter newno = new SqlParameter("@Newno", SqlDbType.NVarChar,50);
                newno.Direction = ParameterDirection.Output;
                command.Parameters.Add(newno);
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "SPBACKOFF_PBC127BBRBENEFICIARYBANKBRANCH1";
                command.Connection = connection;
                using (connection) command.ExecuteNonQuery();
                int validation =int.Parse(command.Parameters["@Newno"].Value.ToString());
                return validation;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Fetches one beneficiary branch by code within Ccode as a DataSet; null on exception.
        /// </summary>
        public DataSet GetBenBranchDet(int Ccode, int BenBnkCode)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@BBR_CCODE", Ccode);
                command.Parameters.AddWithValue("@BBR_CODE", BenBnkCode);
                return objComCls.SpDsTbl("SPBACKOFF_FILLBENBRANCH", command);
            }
            catch (Exception ex)
            {
                return null;

            }
        }
        /// <summary>
        /// Branch search. BenBank restricts results to one parent bank and Status is an int filter,
        /// and each value is sent even when empty.
        /// </summary>
        public DataTable SearchBenBranch(int Ccode, string BnkAssignCode, string BnkName,
            string Region, string state,
            string district, string city, string country, int Status, string BenBank)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", Ccode);
                command.Parameters.AddWithValue("@BNKNAME", BnkName);
                command.Parameters.AddWithValue("@BNKCODE", BnkAssignCode);
                command.Parameters.AddWithValue("@REGION", Region);
                command.Parameters.AddWithValue("@COUNTRY", country);
                command.Parameters.AddWithValue("@STATE", state);
                command.Parameters.AddWithValue("@DISTRICT", district);
                command.Parameters.AddWithValue("@CITY", city);
                command.Parameters.AddWithValue("@STATUS", Status);
                command.Parameters.AddWithValue("@BENBANK", BenBank);
                return objComCls.SpDtTbl("SP_SEARCHBENBRANCH", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Duplicate check for a branch name within a parent bank, identified by Bank, with Code
        /// for the row being edited. The result comes from exeReader, -1 on exception.
        /// </summary>
        public int CheckBenBranchDup(int ccode, int Code, string Name, int Bank)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@BBR_BNK", Bank);
                command.Parameters.AddWithValue("@BBR_CODE", Code);
                command.Parameters.AddWithValue("@BBR_NAME", Name);
                command.Parameters.AddWithValue("@BBR_CCODE", ccode);
                return objComCls.exeReader("SP_CHKBENBRNCHDUP", command);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Loads delivery-type rows for a destination country and currency. Exceptions are rethrown
        /// rather than turned into null, so callers must catch them.
        /// </summary>
        public DataTable FillDelType(int ccode, string DESTCNTRY, string curr)
        {
            try
            {
                SqlCommand cmdPrvldg = new SqlCommand();
                cmdPrvldg.Parameters.AddWithValue("@CCODE", ccode);
                cmdPrvldg.Parameters.AddWithValue("@PDT_DESTCNTRY", DESTCNTRY);
                cmdPrvldg.Parameters.AddWithValue("@PDT_CURR", curr);
                return objComCls.SpDtTbl("SPBACKOFF_FILLBeneDELTYPE", cmdPrvldg);
            }
            catch (Exception ex)
            {
                throw ex;

            }

        }
        /// <summary>
        /// Loads currency rows for a destination country. Like FillDelType it rethrows, so it never
        /// returns null because of an exception.
        /// </summary>
        public DataTable FillPrdtCurrency(int ccode, string DestCNTRY)
        {
            try
            {
                SqlCommand cmdPrvldg = new SqlCommand();
                cmdPrvldg.Parameters.AddWithValue("@CM_CCODE", ccode);
                cmdPrvldg.Parameters.AddWithValue("@DESTCNTRY",DestCNTRY);
                return objComCls.SpDtTbl("SPBACKOFF_FILLPRDTCURRENCY", cmdPrvldg);
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }
        //Start BenBnk Combo Values

        public DataTable GetCorrBnkByPrdt(int Ccode, long ProdCode)
        {
            try
            {
                // ProdCode is a long, which AddWithValue binds as a bigint parameter, so product
                // codes beyond the int range pass through intact.
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@PRDCODE", ProdCode);
                command.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPBACKOFF_GETCORRBNKBYPRDT", command);
            }
            catch (Exception ex)
            {
                return null;

            }

        }
        /// <summary>
        /// Product lookup by currency, country and delivery type. It is typically fed by the
        /// currency and delivery-type lists above, but nothing here enforces that order.
        /// </summary>
        public DataTable GetProductByCurr(int Ccode,string Currency,string Country,int DelType)
        {
            try
            {

                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CURRENCY", Currency);
                command.Parameters.AddWithValue("@CCODE", Ccode);
                command.Parameters.AddWithValue("@COUNTRY", Country);
                command.Parameters.AddWithValue("@DELTYPE", DelType);
                return objComCls.SpDtTbl("SPBACKOFF_GETPRODUCTBYCURRENCY", command);
            }
            catch (Exception ex)
            {
                return null;

            }
        }
        /// <summary>
        /// Beneficiary banks for a country within Ccode; null on exception.
        /// </summary>
        public DataTable GetBenBankByCntry(int Ccode,string Country)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@COUNTRY", Country);
                command.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_FILLBENBNKBYCNTRY", command);

            }
            catch (Exception ex)
            {
                return null;

            }
        }
        /// <summary>
        /// Beneficiary countries for a customer id (RemId) within Ccode; null on exception.
        /// </summary>
        public DataTable FILLBENECOUNTRY(int Ccode,int RemId)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", Ccode);
                command.Parameters.AddWithValue("@RemId", RemId);
                return objComCls.SpDtTbl("SPBACKOFF_FILLBeneCOUNTRY", command);
            }
            catch (Exception ex)
            {
                return null;

            }
        }
        /// <summary>
        /// Beneficiary banks narrowed by product (bound as bigint) and country; null on exception.
        /// </summary>
        public DataTable GetBenBankByPrdt(int Ccode, long Product,string country)
        {
            try
            {
             
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@PRODUCT", Product);
                command.Parameters.AddWithValue("@CCODE", Ccode);
                command.Parameters.AddWithValue("@country", country);
                return objComCls.SpDtTbl("SPBACKOFF_FILLBENBNKBYPRDT", command);
            }
            catch (Exception ex)
            {
                return null;

            }
        }
        /// <summary>
        /// Branches of one beneficiary bank, identified by BenBnkCode; null on exception.
        /// </summary>
        public DataTable GetBenBranchByBnk(int Ccode,int BenBnkCode)
        {
            try
            {

                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@BANKCODE", BenBnkCode);
                command.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPBACKOFF_FILLBENBRANCHBYBNK", command);
            }
            catch (Exception ex)
            {
                return null;

            }
        }
        //End BenBnk Combo Values

        public int InsertBene(int Ccode, int REMCODE,int BENSLNO,string BENDCOU,long BENTTPROD,string BENTTCURR,int BENDELTYPE,string BENPREFIX,
            string BENFNAME, string BENMNAME, string BENLNAME, string BENFANAME,string BENALTBENE, DateTime BENDOB, 
            string BENMOB, string BENPHONE, string BENEMAIL,string BENPOTRF,int BENIDTYP,string BENIDREF,
            string BENIDPLISS,DateTime BENIDIDT,DateTime BENIDEDT,string BENPRADD,string BENCITY,string BENSTREET,
            string BENZIPCODE,string BENNAT,string BENDDACCNAME,string BENDDACCNO,int BENDDBBANKC,int BENDDBBRC,
            string BENSWIFT,string BENROUTTYPE,string BENROUTCODE,string BENDDBBAD1,string BENDDBBAD2,string BENINTBANK1,
            string BENINTBANK2,DateTime BENLTRDATE,int BENLTRREF,string BENRMRK,int BENMADEBY,int BENCSTAT,int BENSTATE,
            int BENSTATUS,int BENFLAG,string Operation,long CORRBNK,string NICKNAME,string ORDERNO)
        {
            try
            {
              
                // Saves a beneficiary with no child tables. Every field is a separate parameter,
                // and the procedure's @Newno is returned. REMCODE together with BENSLNO identifies
                // the beneficiary, which is the same pair GetBeneByCode uses to read it back.
                SqlCommand command = new SqlCommand();
                SqlConnection connection;
                connection = objComCls.NewConnection();
                command.Parameters.AddWithValue("@BEN_REM", REMCODE);
                command.Parameters.AddWithValue("@BEN_SLNO",BENSLNO );
                command.Parameters.AddWithValue("@BEN_DCOU", BENDCOU );
                // BENTTPROD and, further down, CORRBNK are longs and bind as bigint. The other
                // codes are ints.
                command.Parameters.AddWithValue("@BEN_TTPROD", BENTTPROD);
                command.Parameters.AddWithValue("@BEN_TTCURR", BENTTCURR);
                command.Parameters.AddWithValue("@BEN_DELTYPE", BENDELTYPE);
                command.Parameters.AddWithValue("@BEN_PREFIX", BENPREFIX);
                command.Parameters.AddWithValue("@BEN_FNAME", BENFNAME);
                command.Parameters.AddWithValue("@BEN_MNAME", BENMNAME);
                command.Parameters.AddWithValue("@BEN_LNAME", BENLNAME);
                command.Parameters.AddWithValue("@BEN_FANAME", BENFANAME);
                command.Parameters.AddWithValue("@BEN_ALTBENE", BENALTBENE);
                // BENDOB, BENIDIDT, BENIDEDT and BENLTRDATE bind as SQL datetime. A default
                // DateTime falls outside that type's range, so passing one for an unknown date
                // makes the call throw and the method return -1.
                command.Parameters.AddWithValue("@BEN_DOB", BENDOB);
                command.Parameters.AddWithValue("@BEN_MOB", BENMOB);
                command.Parameters.AddWithValue("@BEN_PHONE", BENPHONE);
                command.Parameters.AddWithValue("@BEN_EMAIL", BENEMAIL);
                command.Parameters.AddWithValue("@BEN_POTRF", BENPOTRF);
                command.Parameters.AddWithValue("@BEN_IDTYP", BENIDTYP);
                command.Parameters.AddWithValue("@BEN_IDREF", BENIDREF);
                command.Parameters.AddWithValue("@BEN_IDPLISS", BENIDPLISS);
                command.Parameters.AddWithValue("@BEN_IDIDT", BENIDIDT);
                command.Parameters.AddWithValue("@BEN_IDEDT", BENIDEDT);
                command.Parameters.AddWithValue("@BEN_PRADD", BENPRADD);
                command.Parameters.AddWithValue("@BEN_CITY", BENCITY);
                command.Parameters.AddWithValue("@BEN_STREET", BENSTREET);
                command.Parameters.AddWithValue("@BEN_ZIPCODE", BENZIPCODE);
                command.Parameters.AddWithValue("@BEN_NAT", BENNAT);
                command.Parameters.AddWithValue("@BEN_DDACCNAME", BENDDACCNAME);
                command.Parameters.AddWithValue("@BEN_DDACCNO", BENDDACCNO);
                command.Parameters.AddWithValue("@BEN_DDBBANKC", BENDDBBANKC);
                command.Parameters.AddWithValue("@BEN_DDBBRC", BENDDBBRC);
                command.Parameters.AddWithValue("@BEN_SWIFT", BENSWIFT);
                command.Parameters.AddWithValue("@BEN_ROUTTYPE", BENROUTTYPE);
                command.Parameters.AddWithValue("@BEN_ROUTCODE", BENROUTCODE);
                command.Parameters.AddWithValue("@BEN_DDBBAD1", BENDDBBAD1);
                command.Parameters.AddWithValue("@BEN_DDBBAD2", BENDDBBAD2);
                command.Parameters.AddWithValue("@BEN_INTBANK1", BENINTBANK1);
                command.Parameters.AddWithValue("@BEN_INTBANK2", BENINTBANK2);
                command.Parameters.AddWithValue("@BEN_LTRDATE", BENLTRDATE);
                command.Parameters.AddWithValue("@BEN_LTRREF", BENLTRREF);
                command.Parameters.AddWithValue("@BEN_RMRK", BENRMRK);
                command.Parameters.AddWithValue("@BEN_MADEBY", BENMADEBY);
                command.Parameters.AddWithValue("@BEN_CSTAT", BENCSTAT);
                command.Parameters.AddWithValue("@BEN_STATE", BENSTATE);
                command.Parameters.AddWithValue("@BEN_STATUS", BENSTATUS);
                command.Parameters.AddWithValue("@BEN_FLAG", BENFLAG);
                command.Parameters.AddWithValue("@CCODE", Ccode);
                command.Parameters.AddWithValue("@BEN_CORRBNK", CORRBNK);
                command.Parameters.AddWithValue("@BEN_NICKNAME", NICKNAME);
                command.Parameters.AddWithValue("@Operation", Operation);
                // ORDERNO is a string bound to @OrderNo and is passed through without checks.
                command.Parameters.AddWithValue("@OrderNo", ORDERNO);
                SqlParameter newno = new SqlParameter("@Newno", SqlDbType.Int);
                newno.Direction = ParameterDirection.Output;
                command.Parameters.Add(newno);
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "SPBACKOFF_PBC144BENE";
                command.Connection = connection;
                using (connection) command.ExecuteNonQuery();
                // The result is @Newno from the procedure; -1 on any exception, including an unset
                // output.
                int validation = int.Parse(command.Parameters["@Newno"].Value.ToString());
                return validation;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        //Start Code For Beneficiary Search

        public DataTable SearchBene(int CCODE,int RemCode,int BenSlNo,string FirstName,string MiddleName,string LastName,string PhoneNo,string IdRefNo)
        {
            try
            {
                // Beneficiary search by customer code, serial number, names, phone and ID
                // reference within CCODE. All values are sent even when empty, and the procedure
                // applies the filters.
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@BEN_REM", RemCode);
                command.Parameters.AddWithValue("@BEN_SLNO", BenSlNo);
                command.Parameters.AddWithValue("@BEN_FNAME", FirstName);
                command.Parameters.AddWithValue("@BEN_MNAME", MiddleName);
                command.Parameters.AddWithValue("@BEN_LNAME", LastName);
                command.Parameters.AddWithValue("@BEN_PHONE", PhoneNo);
                command.Parameters.AddWithValue("@BEN_IDREF", IdRefNo);
                command.Parameters.AddWithValue("@CCODE", CCODE);               
                return objComCls.SpDtTbl("SPBACKOFF_PBC144BENERetrieve", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Reads one beneficiary by the pair RemCode and BenSlNo within Ccode; null on exception.
        /// </summary>
        public DataTable GetBeneByCode( int Ccode, int RemCode, int BenSlNo)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@BEN_REM", RemCode);
                command.Parameters.AddWithValue("@BEN_SLNO", BenSlNo);
                command.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl( "SPBACKOFF_PBC144BENEFetchRecords", command);
            }
            catch (Exception ex)
            {
                return null;

            }

            }
        /// <summary>
        /// Fetches beneficiary parameter rows for the given combination of country, currency,
        /// delivery type, product, correspondent bank and category, as a DataSet. madeBy is
        /// included in the call.
        /// </summary>
        public DataSet FetchBeneficiaryParameters(int cCode, string dCou, string curr, int delvType, long prod, int corrBank, int category, int madeBy)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", cCode);
                command.Parameters.AddWithValue("@DCOU", dCou);
                command.Parameters.AddWithValue("@CURR", curr);
                command.Parameters.AddWithValue("@DELVTYPE", delvType);
                command.Parameters.AddWithValue("@PRODID", prod);
                command.Parameters.AddWithValue("@CORRBANK", corrBank);
                command.Parameters.AddWithValue("@CATEGORY", category);
                command.Parameters.AddWithValue("@MADEBY", madeBy);
                return objComCls.SpDsTbl("PBC144BENE_FetchBeneficiaryParams", command);
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        public int UpdateBeneficiaryParameters(int cCode, int code, DataTable dtParams, int modiBy)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                // The conversion runs before NewConnection, so a conversion failure returns -1
                // without requesting a connection.
                var xmlData = objComCls.ConvertDataTableToXML(dtParams);
                command.Connection = objComCls.NewConnection();
                command.Parameters.AddWithValue("@CCODE", cCode);
                command.Parameters.AddWithValue("@CODE", code);
                command.Parameters.AddWithValue("@xmlData", xmlData);
                command.Parameters.AddWithValue("@MODIBY", modiBy);
                SqlParameter rel = new SqlParameter("@NewNo", SqlDbType.Int);
                rel.Direction = ParameterDirection.Output;
                command.Parameters.Add(rel);
                command.CommandText = "PBC144BENE_InsertBeneficiaryParams";
                // The using disposes command.Connection, which is the same connection object
                // NewConnection returned above.
                using (command.Connection) command.ExecuteNonQuery();
                int relt = int.Parse(command.Parameters["@NewNo"].Value.ToString());
                return relt;
            }
            catch (Exception ex)
            {
                return -1;
            }


        }
        /// <summary>
        /// Same filters as FetchBeneficiaryParameters without madeBy. It calls a different
        /// procedure and returns a single table instead of a DataSet.
        /// </summary>
        public DataTable GetBeneficiaryControls(int cCode, string dCou, string curr, int delvType, long prod, int corrBank, int category)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", cCode);
                command.Parameters.AddWithValue("@DCOU", dCou);
                command.Parameters.AddWithValue("@CURR", curr);
                command.Parameters.AddWithValue("@DELVTYPE", delvType);
                command.Parameters.AddWithValue("@CORRBANK", corrBank);
                command.Parameters.AddWithValue("@PRODID", prod);
                command.Parameters.AddWithValue("@CATEGORY", category);
                return objComCls.SpDtTbl("SPBACKOFF_PBC144BENEFetchBeneficiaryParams", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        //End Code For Beneficiary Search

        //Start Customer Master Coding
        public int InsertCustomer(int Ccode, int RefNo, string srName, string year, string Entity, int startNo,
            int CODE
            , DateTime REMDATE, DateTime RENEWDATE, int CATEGORY, int TYPE, string NATIONALITY,
        int IDTYPE, string IDNO, string CARDNO, string CNTISSUE, string ISSUEATHY, DateTime ISSDATE, DateTime EXPDATE,
        int CPIDTK, string GENDER, string PREFIX, string FNAME, string MNAME, string LNAME, string FAMNAME, string ARNAME,
        DateTime DOB, string POB, string COB, int LANGUAGE, string EMAIL, string PROF, string OTHPROF,
        string EMPLYR, string EMPLRADD, string EMPPHNO, int SOMI, decimal INCOME, int SOAI, decimal AINCOME, int POT,
        int EXPREMNO, decimal EXPREMAMT, string LOCHNO, string FLAT, string LSTRNAME, string BUILDING,
        string ROAD, string ROADNAME, string LCITY, string BLOCKNO, string BLOCK, string LZIP, string HOMCNTRY,
        string LCNTRY, string GOV, string LPHNE, string HOMMOBILE, string LMOBILE, int TRANSMS, int PRMSMS,
        string LASTTXNNO, DateTime LASTTXNDATE, int SUSSTATUS, string REMARK, int UserId, int STATUS, int STATE,
        int FLAG, string Operation, string Photopath, string IdPath, int SECIDTYPE, string SECIDNO, DateTime SECISSDATE,
        DateTime SECEXPDATE, string SECPOB, string SECCOB, string RESPRMTNO, string PRMTEXPRYNO, int ISVERIFY
        , int PRMACT, int SECACT, DataTable DtID, DataTable DtCOU
        , DataTable dtCOUPRD, int REMCEN, int OTCHECK, int STAFF, int RELNONO, string OTHREL, DataTable dtKyc)
        {
            try
            {
                // The four child tables DtID, DtCOU, dtCOUPRD and dtKyc are turned into XML before
                // any connection is requested. A failure in any one of them returns -1.
                string xmldataItems = objComCls.ConvertDataTableToXML(DtID);
                string xmldataItems1 = objComCls.ConvertDataTableToXML(DtCOU);
                string xmldataItems2 = objComCls.ConvertDataTableToXML(dtCOUPRD);
                string xmldataItems3 = objComCls.ConvertDataTableToXML(dtKyc);
                SqlCommand command = new SqlCommand();
                SqlConnection connection;
                connection = objComCls.NewConnection();
                command.Parameters.AddWithValue("@Ref", RefNo);
                command.Parameters.AddWithValue("@Nme", srName);
                command.Parameters.AddWithValue("@Yr", year);
                command.Parameters.AddWithValue("@En", Entity);
                command.Parameters.AddWithValue("@No", startNo);
                command.Parameters.AddWithValue("@CCODE", Ccode);


                // Header fields follow with REM_ names. Nothing is validated here, so empty
                // strings, zero codes and date values reach the procedure unchanged.
                command.Parameters.AddWithValue("@REM_CODE", CODE);
                command.Parameters.AddWithValue("@REM_DATE", REMDATE);
                command.Parameters.AddWithValue("@REM_REDATE", RENEWDATE);
                command.Parameters.AddWithValue("@REM_CATEGORY", CATEGORY);
                command.Parameters.AddWithValue("@REM_TYPE",TYPE);
                command.Parameters.AddWithValue("@REM_NATIONALITY", NATIONALITY);
                command.Parameters.AddWithValue("@REM_IDTYPE", IDTYPE);
                command.Parameters.AddWithValue("@REM_IDNO", IDNO);
                command.Parameters.AddWithValue("@REM_CARDNO", CARDNO);
                command.Parameters.AddWithValue("@REM_CNTISSUE", CNTISSUE);
                command.Parameters.AddWithValue("@REM_ISSUEATHY", ISSUEATHY);
                command.Parameters.AddWithValue("@REM_ISSDATE", ISSDATE);
                command.Parameters.AddWithValue("@REM_EXPDATE", EXPDATE);
                command.Parameters.AddWithValue("@REM_CPIDTK", CPIDTK);
                command.Parameters.AddWithValue("@REM_GENDER", GENDER);
                command.Parameters.AddWithValue("@REM_PREFIX", PREFIX);
                command.Parameters.AddWithValue("@REM_FNAME", FNAME);

                command.Parameters.AddWithValue("@REM_MNAME", MNAME);
                command.Parameters.AddWithValue("@REM_LNAME", LNAME);
                command.Parameters.AddWithValue("@REM_FAMNAME", FAMNAME);
                command.Parameters.AddWithValue("@REM_ARNAME", ARNAME);
                command.Parameters.AddWithValue("@REM_DOB", DOB);
                command.Parameters.AddWithValue("@REM_POB", POB);
                command.Parameters.AddWithValue("@REM_COB", COB);
                command.Parameters.AddWithValue("@REM_LANGUAGE", LANGUAGE);
                command.Parameters.AddWithValue("@REM_EMAIL", EMAIL);
                command.Parameters.AddWithValue("@REM_PROF", PROF);
                command.Parameters.AddWithValue("@REM_OTHPROF", OTHPROF);
                command.Parameters.AddWithValue("@REM_EMPLYR", EMPLYR);
                command.Parameters.AddWithValue("@REM_EMPLRADD", EMPLRADD);

                command.Parameters.AddWithValue("@REM_EMPPHNO", EMPPHNO);
                command.Parameters.AddWithValue("@REM_SOMI", SOMI);
                // INCOME, AINCOME and EXPREMAMT are decimals. AddWithValue takes the precision and
                // scale from each value, so the procedure's decimal parameters must be wide enough
                // for them.
                command.Parameters.AddWithValue("@REM_INCOME", INCOME);
                command.Parameters.AddWithValue("@REM_SOAI", SOAI);
                command.Parameters.AddWithValue("@REM_AINCOME", AINCOME);
                command.Parameters.AddWithValue("@REM_POT", POT);
                command.Parameters.AddWithValue("@REM_EXPREMNO", EXPREMNO);
                command.Parameters.AddWithValue("@REM_EXPREMAMT", EXPREMAMT);
                command.Parameters.AddWithValue("@REM_LOCHNO", LOCHNO);
                command.Parameters.AddWithValue("@REM_FLAT", FLAT);
                command.Parameters.AddWithValue("@REM_LSTRNAME", LSTRNAME);
                command.Parameters.AddWithValue("@REM_BUILDING", BUILDING);
                command.Parameters.AddWithValue("@REM_ROAD", ROAD);

                command.Parameters.AddWithValue("@REM_ROADNAME", ROADNAME);
                command.Parameters.AddWithValue("@REM_LCITY", LCITY);
                command.Parameters.AddWithValue("@REM_BLOCKNO", BLOCKNO);
                command.Parameters.AddWithValue("@REM_BLOCK", BLOCK);
                command.Parameters.AddWithValue("@REM_LZIP", LZIP);
                command.Parameters.AddWithValue("@REM_HOMCNTRY", HOMCNTRY);
                command.Parameters.AddWithValue("@REM_LCNTRY", LCNTRY);
                command.Parameters.AddWithValue("@REM_GOV", GOV);
                command.Parameters.AddWithValue("@REM_LPHNE", LPHNE);
                command.Parameters.AddWithValue("@REM_HOMMOBILE", HOMMOBILE);
                command.Parameters.AddWithValue("@REM_LMOBILE", LMOBILE);
                command.Parameters.AddWithValue("@REM_TRANSMS", TRANSMS);
                command.Parameters.AddWithValue("@REM_PRMSMS", PRMSMS);
                command.Parameters.AddWithValue("@REM_LASTTXNNO", LASTTXNNO);
                command.Parameters.AddWithValue("@REM_LASTTXNDATE", LASTTXNDATE);
                command.Parameters.AddWithValue("@REM_SUSSTATUS", SUSSTATUS);
                command.Parameters.AddWithValue("@REM_REMARK", REMARK);
                command.Parameters.AddWithValue("@REM_MADEBY", UserId);
                command.Parameters.AddWithValue("@REM_STATUS", STATUS);
                command.Parameters.AddWithValue("@REM_STATE", STATE);
                command.Parameters.AddWithValue("@REM_FLAG", FLAG);
                command.Parameters.AddWithValue("@Operation", Operation);
                // Photopath and IdPath are sent as path strings, not as file contents.
                command.Parameters.AddWithValue("@REM_PHOTO", Photopath);
                command.Parameters.AddWithValue("@REM_ID", IdPath);

                command.Parameters.AddWithValue("@REM_SECIDTYPE", SECIDTYPE);
                command.Parameters.AddWithValue("@REM_SECIDNO", SECIDNO);
                command.Parameters.AddWithValue("@REM_SECISSDATE", SECISSDATE);
                command.Parameters.AddWithValue("@REM_SECEXPDATE", SECEXPDATE);
                command.Parameters.AddWithValue("@REM_SECPOB", SECPOB);
                command.Parameters.AddWithValue("@REM_SECCOB", SECCOB);
                command.Parameters.AddWithValue("@REM_RESPRMTNO", RESPRMTNO);
                command.Parameters.AddWithValue("@REM_PRMTEXPRYNO", PRMTEXPRYNO);
                command.Parameters.AddWithValue("@REM_ISVERIFY", ISVERIFY);

                command.Parameters.AddWithValue("@REM_PRMACT", PRMACT);
                command.Parameters.AddWithValue("@REM_SECACT", SECACT);
                // The XML strings map to @xmlStrID, @xmlStrCOU and @xmlStrCOUPRD here, and to
                // @xmlStrKYC further down. Swapping them would hand the procedure the wrong child
                // rows.
                command.Parameters.AddWithValue("@xmlStrID", xmldataItems);
                command.Parameters.AddWithValue("@xmlStrCOU", xmldataItems1);
                command.Parameters.AddWithValue("@xmlStrCOUPRD", xmldataItems2);
                command.Parameters.AddWithValue("@REMCEN", REMCEN);

                command.Parameters.AddWithValue("@REM_OTCHK",OTCHECK);
                command.Parameters.AddWithValue("@REM_STAFFID", STAFF);
                command.Parameters.AddWithValue("@REM_RELPARTY", RELNONO);
                command.Parameters.AddWithValue("@REM_RELATEDOTHER", OTHREL);
                command.Parameters.AddWithValue("@xmlStrKYC", xmldataItems3);

                SqlParameter newno = new SqlParameter("@NewNo", SqlDbType.Int);
                newno.Direction = ParameterDirection.Output;
                command.Parameters.Add(newno);

                // The method's result is read from @NewRes after execution, not from @NewNo.
                SqlParameter newres = new SqlParameter("@NewRes", SqlDbType.Int);
                newres.Direction = ParameterDirection.Output;
                command.Parameters.Add(newres);

                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "SPBACKOFF_PBC143REMINSUPTEST";
                command.Connection = connection;
                using (connection) command.ExecuteNonQuery();
                // Example: the procedure sets @NewRes to 7, so 7 is returned. If it leaves @NewRes
                // unset, the DBNull value fails int.Parse and the method returns -1.
                int validation = int.Parse(command.Parameters["@NewRes"].Value.ToString());
                return validation;
                
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Fetches a customer by code and mobile number as a DataSet. GetCustomerDetByID calls the
        /// same procedure with one extra parameter.
        /// </summary>
        public DataSet GetCustomerDet(int Ccode, int RemCode, string Mobno)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", Ccode);
                command.Parameters.AddWithValue("@REM_CODE", RemCode);
                command.Parameters.AddWithValue("@mobno", Mobno);
                return objComCls.SpDsTbl("SPBACKOFF_PBC143REMFETCHRECORDS", command);
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        public DataSet GetCustomerDetByID(int Ccode, int RemCode, string Mobno, string IdNo)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", Ccode);
                command.Parameters.AddWithValue("@REM_CODE", RemCode);
                command.Parameters.AddWithValue("@mobno", Mobno);
                command.Parameters.AddWithValue("@IdNo", IdNo);
                return objComCls.SpDsTbl("SPBACKOFF_PBC143REMFETCHRECORDS", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Looks up a staff id for an ID type and number within ccode. The helper receives the
        /// command and the output name STAFFID, and its integer is returned unchanged; any
        /// exception gives -1.
        /// </summary>
        public int GETRELATEDSTAFF(int ccode, int IdType, string IdNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@IDTYPE", IdType);
                cmd.Parameters.AddWithValue("@IDNO", IdNo);
                SqlParameter newres = new SqlParameter("@STAFFID", SqlDbType.Int);
                newres.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(newres);
                cmd.CommandType = CommandType.StoredProcedure;
                int rel = objComCls.ExecuteQueryInt("PBC143REM_GETSTAFFDETAILS", cmd, "STAFFID");

                return rel;
            }
            catch
            {
                return -1;
            }
        }


        /// <summary>
        /// Country-by-product rows for Ccode; null on exception.
        /// </summary>
        public DataTable GetCountryPrdt(int Ccode)
        { 
            try
            {

                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPBK_COUBYPROD", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Profession lists for Ccode as a DataSet; null on exception.
        /// </summary>
        public DataSet GetProfessional(int Ccode)
        { try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDsTbl("SPBACKOFF_PBC143REMPROFESNALSELECT", command);
            }
            catch (Exception ex)
            {
                return null;
            }
            
        }

        /// <summary>
        /// Primary-activity rows for Ccode. GetSecAct takes a Pcode to narrow its own list.
        /// </summary>
        public DataTable GetPrimeAct(int Ccode)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPBACKOFF_GETPRIMEACT", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Secondary-activity rows filtered by Pcode within Ccode; null on exception.
        /// </summary>
        public DataTable GetSecAct(int Ccode,int Pcode)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", Ccode);
                command.Parameters.AddWithValue("@PCODE", Pcode);
                return objComCls.SpDtTbl("SPBACKOFF_GETSECACT", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable SearchCustomer(int CCODE,string RemCode,string RemOldCode,string FirstName,string MiddleName,string LastName,
            string PhoneNo,string MobileNo, string IdRefType, string IdNo, string CardNo, int searchFilter = -1)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@REM_CODE",RemCode);
                command.Parameters.AddWithValue("@REM_OLDCODE", RemOldCode);
                command.Parameters.AddWithValue("@REM_FNAME",FirstName);
                command.Parameters.AddWithValue("@REM_MNAME", MiddleName);
                command.Parameters.AddWithValue("@REM_LNAME", LastName);
                command.Parameters.AddWithValue("@REM_PHONE", PhoneNo);
                command.Parameters.AddWithValue("@REM_MOB",MobileNo);
                command.Parameters.AddWithValue("@REM_IDTYPE",IdRefType);
                command.Parameters.AddWithValue("@REM_IDNO",IdNo );
                command.Parameters.AddWithValue("@REM_CARDNO",CardNo);
                command.Parameters.AddWithValue("@REM_FILTER", searchFilter);
                command.Parameters.AddWithValue("@CCODE",CCODE);
                return objComCls.SpDtTbl("SPBACKOFF_PBC143REMSELECT", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public DataTable GETKYCDOCLIST(int Ccode,long REFNO,int SRC,int CustCat)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE ", Ccode);
                command.Parameters.AddWithValue("@REFNO", REFNO);
                command.Parameters.AddWithValue("@SRC", SRC);
                command.Parameters.AddWithValue("@Type", CustCat);
                return objComCls.SpDtTbl("GET_KYSDOCLIST", command);
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        /// <summary>
        /// Customer rows for the activation screen within CCODE only; null on exception.
        /// </summary>
        public DataTable SearchCustomerActivate(int CCODE)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;                
                command.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SP_PBC143_FETCHCUSTOACT", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Duplicate check for a customer's ID type and number. Operation and RemCode are passed so
        /// the check can take the customer being edited into account; -1 on exception.
        /// </summary>
        public int CheckCustDup(int ccode, int IdType, string IdNo, string Operation, int RemCode)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@IDTYPE", IdType);
                command.Parameters.AddWithValue("@IDNUMBER", IdNo );
                command.Parameters.AddWithValue("@CCODE", ccode);
                command.Parameters.AddWithValue("@Operation",Operation );
                command.Parameters.AddWithValue("@REMCODE", RemCode);
                return objComCls.exeReader("SP_CHKCUSTDUP", command);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Checks a mobile number against other customers and returns the procedure's DataSet, not
        /// an int like the other duplicate checks; null on exception.
        /// </summary>
        public DataSet CustMobleDuplication(int Ccode, int RemCode, string Mobno)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", Ccode);
                command.Parameters.AddWithValue("@REM_CODE", RemCode);
                command.Parameters.AddWithValue("@mobno", Mobno);
                return objComCls.SpDsTbl("SPBACKOFF_CHECKCUSTOMERMOBILEDUPLICATION", command);
            }
            catch (Exception ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Corporate-entity rows for Ccode; null on exception.
        /// </summary>
        public DataTable GetCorporateEntity(int Ccode)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SPBACKOFF_GETCORPORATEENTITIES", command);
            }
            catch (Exception ex)
            {
                return null;
            }


        }
        /// <summary>
        /// Sends a user code and password to the mobile-activation procedure and returns the
        /// integer from exeReader; -1 on exception.
        /// </summary>
        public int ProcessMActivateChange(int Ccode, int USERCODE, string USERPASSWORD)
            {
            try
            {
                SqlCommand cmd = new SqlCommand();
                objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CCODE",Ccode);
                cmd.Parameters.AddWithValue("@USRCODE",USERCODE);
                cmd.Parameters.AddWithValue("@PASSWORD",USERPASSWORD);
               

                return objComCls.exeReader("SPBACKOFF_MOBILEACTIVATECHANGE", cmd);
            }
            catch (Exception ex)
            {
                return -1;
            }



        }
        /// <summary>
        /// Mobile activation for a customer. Status and OnlineStatus go to separate parameters, the
        /// email and mobile number are passed along, and the procedure's DataSet is returned, or
        /// null on exception.
        /// </summary>
        public DataSet ProcessMActivate(int Ccode,int RemCode ,int Status,int UserId,string EmailId,string MobileNo,int OnlineStatus)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CCODE",Ccode);
                cmd.Parameters.AddWithValue("@REM_CODE",RemCode);
                cmd.Parameters.AddWithValue("@REM_STATUS", Status);
                cmd.Parameters.AddWithValue("@REM_OSTATUS", OnlineStatus);
                cmd.Parameters.AddWithValue("@USERID", UserId);
                cmd.Parameters.AddWithValue("@REM_EMAIL", EmailId);
                cmd.Parameters.AddWithValue("@REM_MOBILENO", MobileNo);

                return objComCls.SpDsTbl("SPBACKOFF_MOBILEACTIVATE", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        /// <summary>
        /// Online activation for a customer with email and mobile number; returns the procedure's
        /// DataSet, or null on exception.
        /// </summary>
        public DataSet ProcessOActivate(int Ccode, int RemCode, int UserId, string EmailId, string MobileNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CCODE", Ccode);
                cmd.Parameters.AddWithValue("@REM_CODE", RemCode);
                cmd.Parameters.AddWithValue("@USERID", UserId);
                cmd.Parameters.AddWithValue("@REM_EMAIL", EmailId);
                cmd.Parameters.AddWithValue("@REM_MOBILENO", MobileNo);

                return objComCls.SpDsTbl("SPBACKOFF_ONLINEACTIVATE", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Checks whether an email address is already used by a customer other than RemCode, as
        /// decided by the procedure; -1 on exception.
        /// </summary>
        public int CheckEmailDup(int ccode, int RemCode, string EmailId)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@REM_EMAIL", EmailId);
                command.Parameters.AddWithValue("@REM_CODE", RemCode);
                command.Parameters.AddWithValue("@REM_CCODE", ccode);
                return objComCls.exeReader("SPBACKOFF_CHECKEMAIL", command);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Same check as CheckEmailDup but for a phone number; -1 on exception.
        /// </summary>
        public int CheckPhoneDup(int ccode, int RemCode, string Phone)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@REM_PHONE", Phone);
                command.Parameters.AddWithValue("@REM_CODE", RemCode);
                command.Parameters.AddWithValue("@REM_CCODE", ccode);
                return objComCls.exeReader("SPBACKOFF_CHECKPHONE", command);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        public DataTable AuthenticateUser(int CCode, string userName, string Password)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@CCODE", CCode);
                command.Parameters.AddWithValue("@REM_EMAIL", userName);
                command.Parameters.AddWithValue("@REM_PASSWORD", Password);
                return objComCls.SpDtTbl("SPMON_REM_VALIDATECUSTOMER", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public int BranchGroupProcess(int cCode, int Code, string BrGroupNme, string Desc, int modiBy,
            int Status, string operation)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                SqlConnection connection;
                connection = objComCls.NewConnection();
                command.Parameters.AddWithValue("@BG_CODE", Code);
                command.Parameters.AddWithValue("@BG_NAME", BrGroupNme);
                command.Parameters.AddWithValue("@BG_DESC", Desc);
                command.Parameters.AddWithValue("@BG_MADEBY",modiBy);
                command.Parameters.AddWithValue("@BG_STATUS", Status);
                command.Parameters.AddWithValue("@BG_CCODE", cCode);
                command.Parameters.AddWithValue("@OPERATION", operation);
               
                SqlParameter newno = new SqlParameter("@BrGrpCode", SqlDbType.Int);
                newno.Direction = ParameterDirection.Output;
                command.Parameters.Add(newno);
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "PBC127BG_INSBRGRP";
                command.Connection = connection;
                using (connection) command.ExecuteNonQuery();
                // Example: the procedure sets @BrGrpCode to 4, so 4 is returned. An unset value
                // fails to parse and gives -1.
                int validation = int.Parse(command.Parameters["@BrGrpCode"].Value.ToString());
                return validation;

            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Duplicate check for a branch-group name within cCode through exeReader; -1 on exception.
        /// </summary>
        public int BranchGroupChkDup(int cCode, string BrGroupNme)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                objComCls.NewConnection();
                command.Parameters.AddWithValue("@BG_CCODE", cCode);
                command.Parameters.AddWithValue("@BG_NAME", BrGroupNme);
                return objComCls.exeReader("PBC127BG_CHKBRGRPDUP", command);
            }
            catch (Exception ex)
            {
                return -1;
            }
        }
        /// <summary>
        /// Reads one branch group by code within cCode; null on exception.
        /// </summary>
        public DataTable BranchGroupFetch(int cCode, int code)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@BG_CCODE", cCode);
                cmd.Parameters.AddWithValue("@BG_CODE", code);
                return objComCls.SpDtTbl("PBC127BG_FETCHBGGRP", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable BranchGroupDetails(int cCode, int Code,string BrGroupNme, int Status)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@BG_CODE",Code);
                cmd.Parameters.AddWithValue("@BG_NAME", BrGroupNme);
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@TYPE", Status);
                return objComCls.SpDtTbl("PBC127BG_FETCHBGDETAILS", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Loyalty operation for a customer. The OPERATION text, tag, description and point count
        /// go to the procedure, and its DataSet is returned; null on exception.
        /// </summary>
        public DataSet PromoOperations(int CCODE, int REFCUSTID, string OPERATION, string TAG, string DESC, int PTS, int USERID)
        {
            try
            {

                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE",CCODE);
                cmd.Parameters.AddWithValue("@REFCUSTID", REFCUSTID);
                cmd.Parameters.AddWithValue("@OPERATION",OPERATION);
                cmd.Parameters.AddWithValue("@PTS", PTS);
                cmd.Parameters.AddWithValue("@TAG", TAG);
                cmd.Parameters.AddWithValue("@DESC",DESC);
                cmd.Parameters.AddWithValue("@CUSTPTSMADEBY", USERID);
                return objComCls.SpDsTbl("SPONLINE_LOYALTYOPERATION", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Loyalty-source rows for a user within CCODE; null on exception.
        /// </summary>
        public DataTable GetLoyaltySource(int CCODE, int userid)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE",CCODE);
                cmd.Parameters.AddWithValue("@USERID", userid);
                return objComCls.SpDtTbl("SPBACKOFF_GETLOYALTYSOURCE", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public DataTable PromoOperationsSource(int CCODE, int source, int points, int userid)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@LP_CODE", source);
                cmd.Parameters.AddWithValue("@POINTS", points);
                cmd.Parameters.AddWithValue("@USERID", userid);
                return objComCls.SpDtTbl("SPBACKOFF_LOYALTYPROCES", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Push-notification rows for one customer code (MUSRREMCODE) within CCODE; null on
        /// exception.
        /// </summary>
        public DataTable FCMLIST( int CCODE, int MUSRREMCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@MUSRREMCODE", MUSRREMCODE);
                return objComCls.SpDtTbl("SPBACKOFF_GETPUSHFCM", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Push-user rows for CCODE; null on exception.
        /// </summary>
        public DataTable USERLIST( int CCODE)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SPBACKOFF_GETPUSHUSER", cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Takes the same text filters as SearchCustomer but runs the push-list procedure; null on
        /// exception.
        /// </summary>
        public DataTable SEARCHPUSHCUSTOMER(int CCODE, string RemCode, string RemOldCode, string FirstName, string MiddleName, string LastName,
          string PhoneNo, string MobileNo, string IdRefType, string IdNo, string CardNo, int searchFilter = -1)
        {
            try
            {
                SqlCommand command = new SqlCommand();
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@REM_CODE", RemCode);
                command.Parameters.AddWithValue("@REM_OLDCODE", RemOldCode);
                command.Parameters.AddWithValue("@REM_FNAME", FirstName);
                command.Parameters.AddWithValue("@REM_MNAME", MiddleName);
                command.Parameters.AddWithValue("@REM_LNAME", LastName);
                command.Parameters.AddWithValue("@REM_PHONE", PhoneNo);
                command.Parameters.AddWithValue("@REM_MOB", MobileNo);
                command.Parameters.AddWithValue("@REM_IDTYPE", IdRefType);
                command.Parameters.AddWithValue("@REM_IDNO", IdNo);
                command.Parameters.AddWithValue("@REM_CARDNO", CardNo);
                command.Parameters.AddWithValue("@CCODE", CCODE);
                return objComCls.SpDtTbl("SPBACKOFF_PBC143REMPUSH", command);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
