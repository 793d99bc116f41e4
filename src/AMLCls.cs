/*
 * Each public method wraps one SQL Server stored procedure: it builds a fresh SqlCommand with
 * named parameters and either hands it to the shared objComCls helper or runs it itself. Reads
 * pass the procedure name and command to SpDtTbl or SpDsTbl and return whatever DataTable or
 * DataSet comes back. Writes come in two styles: the approve, delete and reject methods call
 * ExecuteQuery and report 1, while the insert and process methods run ExecuteNonQuery on a
 * connection from NewConnection and return the procedure's @Newno or @NewNo output. No state is
 * shared between calls except the objComCls instance, so calls need no fixed order. Most methods
 * turn any exception into null or -1, but the Fill lookups and FILLRISKWGH let exceptions reach
 * the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace TALTAREL
{
    /// <summary>
    /// Keeps no per-call state: every method creates its own SqlCommand and, for writes, its own
    /// connection, so one instance can serve repeated calls. What a write does is chosen by the
    /// procedure from the Operation string the caller passes, not by anything in this class.
    /// </summary>
    public class AMLCls
    {
        /// <summary>
        /// The single helper that every method depends on for connections, procedure execution and
        /// XML conversion; it is created once per AMLCls instance and is never replaced.
        /// </summary>
        TALTAREL.Commonclasses.commonclass objComCls = new TALTAREL.Commonclasses.commonclass();

        // PBC352

        public DataTable SelectSuspectDB(int cCode, int slNo)
        {
            // Fetches one record keyed by the pair (cCode, slNo). The command carries only its
            // type and parameters, and SpDtTbl receives the procedure name separately, so
            // CommandText stays unset here. Any exception, including one raised inside SpDtTbl, is
            // swallowed and null is returned. Callers must therefore test for null before touching
            // Rows.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@SUS_CCODE", cCode);
                cmd.Parameters.AddWithValue("@SUS_SLNO", slNo);

                return objComCls.SpDtTbl("PBC352SUS_SELECT", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public DataTable SelectSuspectDBAll(int cCode, long CODE, string NAME, int TYPE, int state, int status)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@SUS_CCODE", cCode);
                cmd.Parameters.AddWithValue("@CODE", CODE);
                cmd.Parameters.AddWithValue("@NAME", NAME);
                cmd.Parameters.AddWithValue("@TYPE", TYPE);
                cmd.Parameters.AddWithValue("@SUS_STATE", state);
                cmd.Parameters.AddWithValue("@SUS_STATUS", status);

                return objComCls.SpDtTbl("PBC352SUS_SELECTALL", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public int SuspectDBProcess(int Ccode, int srcno, int type, string value, int status, int state, int UserId, int slno, string Operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                // ExecuteNonQuery requires an open connection, and nothing in this method calls
                // Open. NewConnection must therefore return a connection that is already open;
                // otherwise ExecuteNonQuery throws InvalidOperationException and the method
                // returns -1.
                SqlConnection cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@SUS_CCODE", Ccode);
                cmd.Parameters.AddWithValue("@SUS_SRCNO", srcno);
                cmd.Parameters.AddWithValue("@SUS_BLSTTYP", type);
                cmd.Parameters.AddWithValue("@SUS_VALUE", value);
                cmd.Parameters.AddWithValue("@SUS_STATE", state);
                cmd.Parameters.AddWithValue("@SUS_STATUS", status);
                cmd.Parameters.AddWithValue("@SUS_MADEBY", UserId);
                cmd.Parameters.AddWithValue("@SUS_SLNO", slno);
                cmd.Parameters.AddWithValue("@Operation", Operation);

                // For a stored procedure SqlClient binds parameters by name, so adding the output
                // parameter after the inputs is fine. Its Value is filled in only once
                // ExecuteNonQuery has completed.
                SqlParameter Newno = new SqlParameter("@Newno", SqlDbType.Int);
                Newno.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(Newno);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "PBC352SUS_INSERT";
                cmd.Connection = cnn;
                // The using statement disposes cnn as soon as the call returns or throws. The
                // output value stays on the SqlParameter object, so the next line can still read
                // it after the connection is closed.
                using (cnn) cmd.ExecuteNonQuery();
                // If the procedure returns 42, Value.ToString() gives "42" and the method returns
                // 42. If the procedure leaves @Newno unassigned, Value is DBNull, int.Parse
                // throws, and the catch returns -1.
                int returnValue = int.Parse(cmd.Parameters["@Newno"].Value.ToString());

                return returnValue;
            }
            catch (Exception ex) { return -1; }
        }

        /// <summary>
        /// Filtered search over a second record set. The parameters are sent exactly as given, and
        /// code goes out as BigInt because it is a long. On any failure the method returns null.
        /// </summary>
        public DataTable SelectSuspectSrcAll(int cCode, long code, string name, int state, int status)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@SUSSRC_CCODE", cCode);
                cmd.Parameters.AddWithValue("@CODE", code);
                cmd.Parameters.AddWithValue("@SUSSRC_NME", name);
                cmd.Parameters.AddWithValue("@SUSSRC_STATE", state);
                cmd.Parameters.AddWithValue("@SUSSRC_STATUS", status);

                return objComCls.SpDtTbl("PBC352SUSSRC_SELECTALL", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public DataTable SelectSuspectSrc(int cCode, int slNo)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@SUSSRC_CCODE", cCode);
                cmd.Parameters.AddWithValue("@SUSSRC_SRNO", slNo);

                return objComCls.SpDtTbl("PBC352SUSSRC_SELECT", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public int SuspectSrcProcess(int Ccode, string name, int status, int state, int UserId, int slno, string Operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                // This must be an open connection, because ExecuteNonQuery below is called without
                // any Open call.
                SqlConnection cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@SUSSRC_CCODE", Ccode);
                cmd.Parameters.AddWithValue("@SUSSRC_NME", name);
                cmd.Parameters.AddWithValue("@SUSSRC_STATE", state);
                cmd.Parameters.AddWithValue("@SUSSRC_STATUS", status);

                cmd.Parameters.AddWithValue("@SUSSRC_MADEBY", UserId);
                cmd.Parameters.AddWithValue("@SUSSRC_SRNO", slno);
                cmd.Parameters.AddWithValue("@Operation", Operation);

                SqlParameter Newno = new SqlParameter("@Newno", SqlDbType.Int);
                Newno.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(Newno);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "PBC352SUSSRC_INSERT";
                cmd.Connection = cnn;
                // The connection is disposed here whether or not the call succeeds; the output
                // parameter read on the next line does not depend on it staying open.
                using (cnn) cmd.ExecuteNonQuery();
                int returnValue = int.Parse(cmd.Parameters["@Newno"].Value.ToString());

                return returnValue;
            }
            catch (Exception ex) { return -1; }
        }

        public DataTable SelectSuspectCtrlDLL(int cCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@SUSSRC_CCODE", cCode);

                return objComCls.SpDtTbl("PBC352SUSCTL_SRCDDL", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public DataTable SelectSuspectDBTypeDLL(int cCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@SUSTYP_CCODE", cCode);

                return objComCls.SpDtTbl("PBC352SUSDB_TYPEDDL", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public DataTable SelectSuspectCtrl(int cCode, int slNo)
        {
            // Fetches one record keyed by (cCode, slNo), bound to the @SUSCTL_ parameter names.
            // The method returns null on any exception.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@SUSCTL_CCODE", cCode);
                cmd.Parameters.AddWithValue("@SUSCTL_SLNO", slNo);

                return objComCls.SpDtTbl("PBC352SUSCTL_SELECT", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public DataTable DelSuspectCtrl(int cCode, int slNo)
        {
            // Returns a DataTable like the lookups do, even though the procedure it runs is
            // PBC352SUSCTL_DEL. Whatever rows that procedure selects become the result, and null
            // is returned when SpDtTbl throws. The method has no row count or output value to
            // report success.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@SUSCTL_CCODE", cCode);
                cmd.Parameters.AddWithValue("@SUSCTL_SLNO", slNo);

                return objComCls.SpDtTbl("PBC352SUSCTL_DEL", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public int SuspectCtrlProcess(int Ccode, int src, int typ, int chkStat, int alwTxn, int alwSendTxn, string desc, int status, int state, int UserId, int slno, string Operation)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                // ExecuteNonQuery below needs this connection to be open already.
                SqlConnection cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@SUSCTL_CCODE", Ccode);
                cmd.Parameters.AddWithValue("@SUSCTL_SRC", src);
                cmd.Parameters.AddWithValue("@SUSCTL_TYPE", typ);
                cmd.Parameters.AddWithValue("@SUSCTL_STAT", chkStat);
                cmd.Parameters.AddWithValue("@SUSCTL_ALDOTXN", alwTxn);
                cmd.Parameters.AddWithValue("@SUSCTL_ALGOTXN", alwSendTxn);
                cmd.Parameters.AddWithValue("@SUSCTL_DESC", desc);
                cmd.Parameters.AddWithValue("@SUSCTL_STATE", state);
                cmd.Parameters.AddWithValue("@SUSCTL_STATUS", status);
                cmd.Parameters.AddWithValue("@SUSCTL_MADEBY", UserId);
                cmd.Parameters.AddWithValue("@SUSCTL_SLNO", slno);
                cmd.Parameters.AddWithValue("@Operation", Operation);

                SqlParameter Newno = new SqlParameter("@Newno", SqlDbType.Int);
                Newno.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(Newno);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "PBC352SUSCTL_INSERT";
                cmd.Connection = cnn;
                // The using statement closes the connection immediately after execution; the
                // @Newno value survives on the parameter for the next line.
                using (cnn) cmd.ExecuteNonQuery();
                // When the output is unset, Value is DBNull and int.Parse throws, so the method
                // returns -1 rather than a record number.
                int returnValue = int.Parse(cmd.Parameters["@Newno"].Value.ToString());

                return returnValue;
            }
            catch (Exception ex) { return -1; }
        }

        //PBC351

        public DataTable RuleRetrivePopup(int cCode, long CODE, string NAME, int TYPE, int state, int status)
        {
            // Search with six filters against SP_PBC351AMLRD_SEARCH. It mirrors SelectSuspectDBAll
            // but uses the generic @CCODE, @STATE and @STATUS names, and returns null on failure.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", cCode);
                cmd.Parameters.AddWithValue("@CODE", CODE);
                cmd.Parameters.AddWithValue("@NAME", NAME);
                cmd.Parameters.AddWithValue("@TYPE", TYPE);
                cmd.Parameters.AddWithValue("@STATE", state);
                cmd.Parameters.AddWithValue("@STATUS", status);

                return objComCls.SpDtTbl("SP_PBC351AMLRD_SEARCH", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public DataSet GetDefaultAmlVal(int ccode)
        {
            // Uses SpDsTbl rather than SpDtTbl, so every result set the procedure returns for this
            // company arrives as its own table in the DataSet. Any exception gives null.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDsTbl("SP_DEFAULTAMLVALUE", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public DataSet GetAmlByRefNo(int ccode, int RefNo)
        {
            // The RefNo argument is bound to @AMLRLD_RLNO. Each result set of PBC351AMLRLD_SELECT
            // appears as a separate table in the returned DataSet, and the method returns null on
            // failure.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@AMLRLD_RLNO", RefNo);

                return objComCls.SpDsTbl("PBC351AMLRLD_SELECT", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public int AmlRuleProcess(int CCODE, int RuleNo, string RuleName, string Description, int Type, int Number, int CustDep, int CustBenRel, int MaxTranCount, decimal MaxTranAmount, string ViolMsg, string ActMsg, int UserId, int Status, int State, DataTable xmlData, DataTable xmlData1, string Operation, int BranchCode)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                // The connection must already be open for ExecuteNonQuery to succeed.
                SqlConnection cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@AMLRD_CCODE", CCODE);
                cmd.Parameters.AddWithValue("@AMLRD_NO", RuleNo);
                cmd.Parameters.AddWithValue("@AMLRD_NAME", RuleName);
                cmd.Parameters.AddWithValue("@AMLRD_DESC", Description);
                cmd.Parameters.AddWithValue("@AMLRD_STATE", State);
                cmd.Parameters.AddWithValue("@AMLRD_STATUS", Status);
                cmd.Parameters.AddWithValue("@AMLRD_MADEBY", UserId);
                cmd.Parameters.AddWithValue("@AMLRD_TYPE", Type);
                cmd.Parameters.AddWithValue("@AMLRD_NUMBER", Number);
                cmd.Parameters.AddWithValue("@AMLRD_CUSDEP", CustDep);
                cmd.Parameters.AddWithValue("@AMLRD_CUSBENREL", CustBenRel);
                cmd.Parameters.AddWithValue("@AMLRD_MAXTRANCOUNT", MaxTranCount);
                // AddWithValue infers a Decimal parameter whose precision and scale come from the
                // value itself. For example, 1500.25 is sent with a scale of 2.
                cmd.Parameters.AddWithValue("@AMLRD_MAXTRANAMT", MaxTranAmount);
                cmd.Parameters.AddWithValue("@AMLRD_VIOLMSG", ViolMsg);
                cmd.Parameters.AddWithValue("@AMLRD_ACTMSG", ActMsg);
                cmd.Parameters.AddWithValue("@BranchCode", BranchCode);
                // Passing a DataTable makes AddWithValue infer SqlDbType.Structured, so @xmlString
                // and @xmlString1 are sent as table-valued parameters. Despite their names, they
                // are not XML text. The procedure must therefore declare matching table types, and
                // the column layout of each DataTable must fit those types or execution fails and
                // the method returns -1.
                cmd.Parameters.AddWithValue("@xmlString", xmlData);
                cmd.Parameters.AddWithValue("@xmlString1", xmlData1);
                cmd.Parameters.AddWithValue("@Operation", Operation);

                SqlParameter Newno = new SqlParameter("@Newno", SqlDbType.Int);
                Newno.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(Newno);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SP_PBC351AMLRD_PROCESS";
                cmd.Connection = cnn;
                // Disposing the connection here does not clear the output parameter that is read
                // next.
                using (cnn) cmd.ExecuteNonQuery();
                // An unset @Newno arrives as DBNull, so int.Parse throws and the method reports
                // -1.
                int returnValue = int.Parse(cmd.Parameters["@Newno"].Value.ToString());

                return returnValue;
            }
            catch (Exception ex) { return -1; }
        }

        //PBC353

        public DataSet GetSusResultMng(int ccode, int Source, int ChkLoc)
        {
            try
            {
                // Sends three filter values and returns every result set of
                // SP_PBC354SUSRD_GET_SUSPECT_RESULT as tables of one DataSet. The method returns
                // null when the call fails.
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@SOURCE", Source);
                cmd.Parameters.AddWithValue("@CHKLOC", ChkLoc);

                return objComCls.SpDsTbl("SP_PBC354SUSRD_GET_SUSPECT_RESULT", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public DataSet GetSusResultWord(int ccode, long SlNo, int ChkLoc, int Type)
        {
            try
            {
                // SlNo is a long, so @SLNO goes out as BigInt. The DataSet holds all result sets
                // produced for this SlNo, ChkLoc and Type, or the method returns null on error.
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@SLNO", SlNo);
                cmd.Parameters.AddWithValue("@CHKLOC", ChkLoc);
                cmd.Parameters.AddWithValue("@TYPE", Type);

                return objComCls.SpDsTbl("SP_SUSPRESULT_WORD", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public DataSet GetAmlResultMng(int ccode, int Source, int ChkLoc)
        {
            try
            {
                // This has the same parameter shape as GetSusResultMng but targets
                // SP_PBC353AMLRM_RETRIEVE. Each result set becomes a table in the returned
                // DataSet.
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@SOURCE", Source);
                cmd.Parameters.AddWithValue("@CHKLOC", ChkLoc);

                return objComCls.SpDsTbl("SP_PBC353AMLRM_RETRIEVE", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public DataSet GetAmlDetails(int ccode, long SlNo)
        {
            try
            {
                // Fetches the details for one long serial number, sent as BigInt. The method
                // returns null if SpDsTbl throws.
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@SLNO", SlNo);

                return objComCls.SpDsTbl("SP_pbc353_RetriveRVDet", cmd);
            }
            catch (Exception ex) { return null; }
        }

        // PBC357

        public DataSet GetSusp(int ccode)
        {
            try
            {
                // Returns the DataSet built from SP_BINDBLCOU for one company, or null on any
                // failure.
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDsTbl("SP_BINDBLCOU", cmd);
            }
            catch (Exception ex) { return null; }
        }

        /// <summary>
        /// Builds the command with the operation, status, user and company values, and hands it to
        /// ExecuteQuery under the name SP_PBC357BLCOU_OPERATION. The command type and connection
        /// are left to ExecuteQuery. The method returns 1 whenever ExecuteQuery completes without
        /// throwing, and -1 otherwise, so 1 does not say how many rows changed.
        /// </summary>
        public int ApproveSusp(int CCODE, int USERID, int STATUS, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@Operation", OPERATION);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);

                // The @NewNo output is included in the command, but its value is not read in this
                // method.
                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                objComCls.ExecuteQuery("SP_PBC357BLCOU_OPERATION", cmd);

                return 1;
            }
            catch (Exception ex) { return -1; }
        }

        /// <summary>
        /// The body is identical to ApproveSusp. Only the OPERATION and STATUS values chosen by the
        /// caller tell the procedure to delete, so passing an approve operation string here would
        /// approve instead.
        /// </summary>
        public int DeleteSusp(int CCODE, int USERID, int STATUS, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@Operation", OPERATION);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);

                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                objComCls.ExecuteQuery("SP_PBC357BLCOU_OPERATION", cmd);

                return 1;
            }
            catch (Exception ex) { return -1; }
        }

        /// <summary>
        /// This is the third copy of the same call. The action depends entirely on OPERATION and
        /// STATUS, and the method returns 1 when ExecuteQuery returns and -1 if it throws.
        /// </summary>
        public int RejectSusp(int CCODE, int USERID, int STATUS, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@Operation", OPERATION);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);

                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                objComCls.ExecuteQuery("SP_PBC357BLCOU_OPERATION", cmd);

                return 1;
            }
            catch (Exception ex) { return -1; }
        }

        public int InsUpSusp(int CCODE, string CODE, int RISK, int CUST, int BEN, int TRAN, string REMARKS, int STATUS, int USERID, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                // The connection assigned from NewConnection must already be open, because
                // ExecuteNonQuery is called without Open.
                SqlConnection cnn = new SqlConnection();
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@CODE", CODE);
                cmd.Parameters.AddWithValue("@RISK", RISK);
                cmd.Parameters.AddWithValue("@CUST", CUST);
                cmd.Parameters.AddWithValue("@BEN", BEN);
                cmd.Parameters.AddWithValue("@TRAN", TRAN);
                cmd.Parameters.AddWithValue("@REMARKS", REMARKS);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@Operation", OPERATION);

                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SP_PBC357BLCOU_OPERATION";
                cmd.Connection = cnn;
                using (cnn) cmd.ExecuteNonQuery();
                // The parameter name here is @NewNo, matching the name used when it was declared
                // above. An unset value makes int.Parse throw, and the method then returns -1.
                int returnValue = int.Parse(cmd.Parameters["@NewNo"].Value.ToString());

                return returnValue;
            }
            catch (Exception ex) { return -1; }
        }

        public DataTable FILLBLCOU(int ccode)
        {
            // Unlike the DataSet lookups, this method rethrows any exception, so callers get the
            // error instead of null. CommandType is not set on the command before it is passed to
            // SpDtTbl.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDtTbl("SP_FILLBLCOU", cmd);
            }
            catch (Exception ex) { throw ex; }
        }

        public DataSet GetBlk(int ccode)
        {
            // Returns the DataSet produced by SP_BINDBLKWRD for the company, or null if anything
            // throws.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDsTbl("SP_BINDBLKWRD", cmd);
            }
            catch (Exception ex) { return null; }
        }

        /// <summary>
        /// Passes the four values to ExecuteQuery under SP_PBC357BLK_OPERATION, and the procedure
        /// picks its action from OPERATION. The method returns 1 on completion and -1 on any
        /// exception.
        /// </summary>
        public int ApproveBlk(int CCODE, int USERID, int STATUS, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@Operation", OPERATION);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);

                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                objComCls.ExecuteQuery("SP_PBC357BLK_OPERATION", cmd);

                return 1;
            }
            catch (Exception ex) { return -1; }
        }

        /// <summary>
        /// This is the same call shape as ApproveBlk, so the delete behaviour comes only from the
        /// OPERATION and STATUS the caller supplies.
        /// </summary>
        public int DeleteBlk(int CCODE, int USERID, int STATUS, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@Operation", OPERATION);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);

                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                objComCls.ExecuteQuery("SP_PBC357BLK_OPERATION", cmd);

                return 1;
            }
            catch (Exception ex) { return -1; }
        }

        /// <summary>
        /// This is the same call again, driven by the caller's OPERATION and STATUS. It returns 1
        /// when ExecuteQuery finishes and -1 when it throws.
        /// </summary>
        public int RejectBlk(int CCODE, int USERID, int STATUS, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@Operation", OPERATION);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);

                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                objComCls.ExecuteQuery("SP_PBC357BLK_OPERATION", cmd);

                return 1;
            }
            catch (Exception ex) { return -1; }
        }

        public int InsUpBlk(int CCODE, string CODE, string NAME, int CUST, int BEN, int TRAN, string REMARKS, int STATUS, int USERID, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                // This connection must be open on return from NewConnection, because nothing here
                // opens it before ExecuteNonQuery.
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@SLNO", CODE);
                cmd.Parameters.AddWithValue("@NAME", NAME);
                cmd.Parameters.AddWithValue("@CUST", CUST);
                cmd.Parameters.AddWithValue("@BEN", BEN);
                cmd.Parameters.AddWithValue("@TRAN", TRAN);
                cmd.Parameters.AddWithValue("@REMARKS", REMARKS);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@Operation", OPERATION);

                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SP_PBC357BLK_OPERATION";
                cmd.Connection = cnn;
                using (cnn) cmd.ExecuteNonQuery();
                // The connection is disposed right after execution; the output value is still
                // readable on the following line.
                int returnValue = int.Parse(cmd.Parameters["@NewNo"].Value.ToString());

                return returnValue;
            }
            catch (Exception ex) { return -1; }
        }

        public DataSet CheckBlkDup(int ccode, string Name, string SLNO, string operation)
        {
            // Returns the DataSet from SP_CHKBLKDUP for the given name and serial number, or null
            // if anything fails.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@NAME", Name);
                // SLNO is converted before the call. A null SLNO becomes 0, "15" becomes 15, and
                // text such as "15a" throws FormatException. In that last case the method returns
                // null, so callers cannot tell a bad number from a failed query.
                cmd.Parameters.AddWithValue("@SLNO", Convert.ToInt32(SLNO));
                cmd.Parameters.AddWithValue("@OPERATION", operation);

                return objComCls.SpDsTbl("SP_CHKBLKDUP", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public DataTable FillCustNat(int ccode)
        {
            // Rethrows any exception instead of returning null. The command carries only @CCODE
            // and no CommandType.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDtTbl("SPBACKOFF_FILLCOUNTRY", cmd);
            }
            catch (Exception ex) { throw ex; }
        }

        public DataTable FillBenNat(int ccode)
        {
            // Makes exactly the same call as FillCustNat, with the same procedure and the same
            // @CCODE, so both return the same rows. Errors propagate to the caller.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDtTbl("SPBACKOFF_FILLCOUNTRY", cmd);
            }
            catch (Exception ex) { throw ex; }
        }

        public DataTable FillCorrBank(int ccode)
        {
            // Looks up SPBACKOFF_FILLCORBANK for the company and lets any exception reach the
            // caller.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDtTbl("SPBACKOFF_FILLCORBANK", cmd);
            }
            catch (Exception ex) { throw ex; }
        }

        public DataTable FillDestCou(int ccode)
        {
            // This is the third identical call to SPBACKOFF_FILLCOUNTRY, so its result matches
            // FillCustNat and FillBenNat for the same ccode.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDtTbl("SPBACKOFF_FILLCOUNTRY", cmd);
            }
            catch (Exception ex) { throw ex; }
        }

        public DataTable FillCurrency(int ccode)
        {
            // The company code is bound as @CM_CCODE rather than @CCODE, so the name must match
            // SP_FILLCURRENCY's declaration. Exceptions propagate to the caller.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.Parameters.AddWithValue("@CM_CCODE", ccode);

                return objComCls.SpDtTbl("SP_FILLCURRENCY", cmd);
            }
            catch (Exception ex) { throw ex; }
        }

        public DataTable FillService(int ccode)
        {
            // Fills from SP_FILLSERVICE for one company and lets errors propagate instead of
            // returning null.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDtTbl("SP_FILLSERVICE", cmd);
            }
            catch (Exception ex) { throw ex; }
        }

        public DataTable FillSanList(int ccode)
        {
            // Fills from SP_FILLSANLIST and rethrows on failure.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDtTbl("SP_FILLSANLIST", cmd);
            }
            catch (Exception ex) { throw ex; }
        }

        public DataTable FillChkFld(int ccode)
        {
            // Fills from SP_FILLSUSCHKFLD and rethrows on failure.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDtTbl("SP_FILLSUSCHKFLD", cmd);
            }
            catch (Exception ex) { throw ex; }
        }

        public int InsUpChkLst(int CCODE, int RefNo, string srName, string year, string Entity, int startNo, long REFNO, int STATUS, int TYPE, int STATE, string CUSTNAT, string BENNAT, int BANK, string COU, string CURR, int SRV, string LIST1, string LIST2, string REMARKS, int USERID, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                // The connection must already be open, since both branches call ExecuteNonQuery
                // without Open.
                cnn = objComCls.NewConnection();
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@REFNO", REFNO);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@TYP", TYPE);
                cmd.Parameters.AddWithValue("@STATE", STATE);
                cmd.Parameters.AddWithValue("@CUSTNAT", CUSTNAT);
                cmd.Parameters.AddWithValue("@BENNAT", BENNAT);
                cmd.Parameters.AddWithValue("@BANK", BANK);
                cmd.Parameters.AddWithValue("@COU", COU);
                cmd.Parameters.AddWithValue("@CURR", CURR);
                cmd.Parameters.AddWithValue("@SRV", SRV);
                cmd.Parameters.AddWithValue("@LIST1", LIST1);
                cmd.Parameters.AddWithValue("@LIST2", LIST2);
                cmd.Parameters.AddWithValue("@REMARKS", REMARKS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@Operation", OPERATION);
                cmd.Parameters.AddWithValue("@Ref", RefNo);
                cmd.Parameters.AddWithValue("@Nme", srName);
                cmd.Parameters.AddWithValue("@Yr", year);
                cmd.Parameters.AddWithValue("@En", Entity);
                cmd.Parameters.AddWithValue("@No", startNo);

                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                // The comparison is exact and case-sensitive. Only "Insert" reads @NewNo, so
                // "insert" or any other value takes the else branch and returns 1 without looking
                // at the output.
                if (OPERATION == "Insert")
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "SP_PBC357SUSPCHKLST_OPERATION";
                    cmd.Connection = cnn;
                    using (cnn) cmd.ExecuteNonQuery();
                    // After an insert the procedure's @NewNo is returned. If it is left as DBNull,
                    // int.Parse throws and the method returns -1.
                    int returnValue = int.Parse(cmd.Parameters["@NewNo"].Value.ToString());

                    return returnValue;
                }
                else
                {
                    // This runs the same procedure with the same parameters. Success is reported
                    // as a plain 1, which tells the caller only that no exception occurred.
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = "SP_PBC357SUSPCHKLST_OPERATION";
                    cmd.Connection = cnn;
                    using (cnn) cmd.ExecuteNonQuery();
                    return 1;
                }
            }
            catch (Exception ex) { return -1; }
        }

        public DataSet GetChkLst(int ccode, long REFNO)
        {
            // REFNO is a long, so it is sent as BigInt. The method returns the DataSet produced
            // for that reference, or null on error.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@REFNO", REFNO);

                return objComCls.SpDsTbl("PBC357SUSPCHKLST_FetchRecords", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public DataSet GetChkLstPopUp(int CCODE, long REFNO, int TYP, int STATE, int STATUS)
        {
            try
            {
                // Filtered search by reference number, type, state and status. Each result set of
                // PBC357SUSPCHKLST_FetchPopUp becomes a table in the result, and the method
                // returns null if the call throws.
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@REFNO", REFNO);
                cmd.Parameters.AddWithValue("@TYP", TYP);
                cmd.Parameters.AddWithValue("@STATE", STATE);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);

                return objComCls.SpDsTbl("PBC357SUSPCHKLST_FetchPopUp", cmd);
            }
            catch (Exception ex) { return null; }
        }

        /// <summary>
        /// Adds REFNO to the usual four values, so that the action applies to one reference, and
        /// hands the command to ExecuteQuery. The method returns 1 when that call completes and -1
        /// on any exception.
        /// </summary>
        public int ApproveChkLst(int CCODE, long REFNO, int USERID, int STATUS, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@Operation", OPERATION);
                cmd.Parameters.AddWithValue("@REFNO", REFNO);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);

                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                objComCls.ExecuteQuery("SP_PBC357SUSPCHKLST_OPERATION", cmd);

                return 1;
            }
            catch (Exception ex) { return -1; }
        }

        /// <summary>
        /// This is the same call as ApproveChkLst. The delete comes only from the OPERATION and
        /// STATUS supplied by the caller.
        /// </summary>
        public int DeleteChkLst(int CCODE, long REFNO, int USERID, int STATUS, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@Operation", OPERATION);
                cmd.Parameters.AddWithValue("@REFNO", REFNO);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);

                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                objComCls.ExecuteQuery("SP_PBC357SUSPCHKLST_OPERATION", cmd);

                return 1;
            }
            catch (Exception ex) { return -1; }
        }

        /// <summary>
        /// This is the same call again, for the reject action. The meaning comes entirely from
        /// OPERATION and STATUS.
        /// </summary>
        public int RejectChkLst(int CCODE, long REFNO, int USERID, int STATUS, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@Operation", OPERATION);
                cmd.Parameters.AddWithValue("@REFNO", REFNO);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);

                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                objComCls.ExecuteQuery("SP_PBC357SUSPCHKLST_OPERATION", cmd);

                return 1;
            }
            catch (Exception ex) { return -1; }
        }

        public int InsUpSCR(int CCODE, int CHKW, int CHKL, string WORD, int SND, string LRISK, string HRISK, 
            int REML, int REMM, int REMH, int BENL, int BENM, int BENH, int TRANL, int TRANM, int TRANH,string REM, string BEN, string TRAN, string REMARKS, int STATUS, int USERID, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                // ExecuteNonQuery further down needs this connection to be open already.
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@CHKW", CHKW);
                cmd.Parameters.AddWithValue("@CHKL", CHKL);
                cmd.Parameters.AddWithValue("@WORD", WORD);
                cmd.Parameters.AddWithValue("@SND", SND);
                // LRISK and HRISK are strings and go out as NVarChar. REML through TRANH are ints,
                // and no relation between them, such as REML being at most REMM, is checked here.
                cmd.Parameters.AddWithValue("@LRISK", LRISK);
                cmd.Parameters.AddWithValue("@HRISK", HRISK);
                cmd.Parameters.AddWithValue("@REML", REML);
                cmd.Parameters.AddWithValue("@REMM", REMM);
                cmd.Parameters.AddWithValue("@REMH", REMH);
                cmd.Parameters.AddWithValue("@BENL", BENL);
                cmd.Parameters.AddWithValue("@BENM", BENM);
                cmd.Parameters.AddWithValue("@BENH", BENH);
                cmd.Parameters.AddWithValue("@TRANL", TRANL);
                cmd.Parameters.AddWithValue("@TRANM", TRANM);
                cmd.Parameters.AddWithValue("@TRANH", TRANH);
                cmd.Parameters.AddWithValue("@REM", REM);
                cmd.Parameters.AddWithValue("@BEN", BEN);
                cmd.Parameters.AddWithValue("@TRAN", TRAN);
                cmd.Parameters.AddWithValue("@REMARKS", REMARKS);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@OPERATION", OPERATION);

                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SP_PBC357SCR_OPERATION";
                cmd.Connection = cnn;
                using (cnn) cmd.ExecuteNonQuery();
                // The value is read after the connection has been disposed. DBNull or non-numeric
                // output makes int.Parse throw, and the method returns -1.
                int returnValue = int.Parse(cmd.Parameters["@NewNo"].Value.ToString());

                return returnValue;
            }
            catch (Exception ex) { return -1; }
        }

        public DataSet GetSCR(int ccode)
        {
            // Returns the DataSet from PBC357SCR_FetchRecords for the company, or null if the call
            // throws.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDsTbl("PBC357SCR_FetchRecords", cmd);
            }
            catch (Exception ex) { return null; }
        }

        /// <summary>
        /// Passes the operation, status, user and company values to ExecuteQuery under
        /// SP_PBC357SCR_OPERATION, the same procedure InsUpSCR runs. The method returns 1 when
        /// ExecuteQuery completes and -1 when it throws.
        /// </summary>
        public int ApproveSCR(int CCODE, int USERID, int STATUS, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@Operation", OPERATION);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                objComCls.ExecuteQuery("SP_PBC357SCR_OPERATION", cmd);

                return 1;
            }
            catch (Exception ex) { return -1; }
        }

        /// <summary>
        /// This has the same body as ApproveSCR. OPERATION and STATUS determine that a delete is
        /// performed.
        /// </summary>
        public int DeleteSCR(int CCODE, int USERID, int STATUS, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@Operation", OPERATION);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                objComCls.ExecuteQuery("SP_PBC357SCR_OPERATION", cmd);

                return 1;
            }
            catch (Exception ex) { return -1; }
        }

        /// <summary>
        /// This is the same call again. The reject action is selected solely by the caller's
        /// OPERATION and STATUS.
        /// </summary>
        public int RejectSCR(int CCODE, int USERID, int STATUS, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@Operation", OPERATION);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                SqlParameter NewNo = new SqlParameter("@NewNo", SqlDbType.Int);
                NewNo.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(NewNo);
                objComCls.ExecuteQuery("SP_PBC357SCR_OPERATION", cmd);

                return 1;
            }
            catch (Exception ex) { return -1; }
        }

        public DataSet GetSusChkClr(int ccode, int type, long REFNO, long AMLREFNO)
        {
            // REFNO is sent as @REF and AMLREFNO as @NO, both as BigInt. The method returns every
            // result set as a table, or null on failure.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);
                cmd.Parameters.AddWithValue("@TYP", type);
                cmd.Parameters.AddWithValue("@REF", REFNO);
                cmd.Parameters.AddWithValue("@NO", AMLREFNO);

                return objComCls.SpDsTbl("SPBACKOFF_PBC357SUSCHKCLRFETCH", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public long GetSusChkOpr(int CCODE, DataTable DtItems, string Operation)
        {
            try
            {
                // The conversion runs inside the try block, so an exception thrown while building
                // the XML also ends in -1, and no database call is made.
                string strTransDtls = objComCls.ConvertDataTableToXML(DtItems);
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@xmlString", strTransDtls);
                cmd.Parameters.AddWithValue("@OPR", Operation);

                // BigInt is used here instead of Int, so numbers above the int range can be
                // returned without overflow.
                SqlParameter Newno = new SqlParameter("@Newno", SqlDbType.BigInt);
                Newno.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(Newno);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SPBACKOFF_PBC357SUSCHKCLR_OPR";
                cmd.Connection = cnn;
                using (cnn) cmd.ExecuteNonQuery();
                // Convert.ToInt64 on the text form accepts any value within the long range. A
                // DBNull output has no numeric text, so the conversion throws and the method
                // returns -1.
                long returnValue = Convert.ToInt64(cmd.Parameters["@Newno"].Value.ToString());

                return returnValue;
            }
            catch (Exception ex) { return -1; }
        }

        public long SuspChkFld(int CCODE, string LIST1, string REMARKS, int STATUS, int USERID, string OPERATION)
        {
            try
            {
                SqlCommand cmd = new SqlCommand();
                SqlConnection cnn = new SqlConnection();
                // The connection returned here must be open, because ExecuteNonQuery is called
                // without Open.
                cnn = objComCls.NewConnection();

                cmd.Parameters.AddWithValue("@CCODE", CCODE);
                cmd.Parameters.AddWithValue("@STATUS", STATUS);
                cmd.Parameters.AddWithValue("@LIST1", LIST1);
                cmd.Parameters.AddWithValue("@REMARKS", REMARKS);
                cmd.Parameters.AddWithValue("@USERID", USERID);
                cmd.Parameters.AddWithValue("@OPERATION", OPERATION);

                SqlParameter Newno = new SqlParameter("@Newno", SqlDbType.BigInt);
                Newno.Direction = ParameterDirection.Output;
                cmd.Parameters.Add(Newno);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = "SP_PBC357SUSPCHKFLD_OPERATION";
                cmd.Connection = cnn;
                using (cnn) cmd.ExecuteNonQuery();
                // The connection has already been disposed at this point. The output is read from
                // the parameter, and a DBNull output makes the conversion throw, giving -1.
                long returnValue = Convert.ToInt64(cmd.Parameters["@Newno"].Value.ToString());

                return returnValue;
            }
            catch (Exception ex) { return -1; }
        }

        public DataSet SuspChkFldFetch(int ccode)
        {
            try
            {
                // Returns the DataSet from PBC357SUSPCHKFLD_Fetch for the company, or null on any
                // exception.
                SqlCommand cmd = new SqlCommand();

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDsTbl("PBC357SUSPCHKFLD_Fetch", cmd);
            }
            catch (Exception ex) { return null; }
        }

        public DataTable FILLRISKWGH(int ccode)
        {
            // Like the other Fill lookups, this rethrows errors rather than returning null. It
            // sends only @CCODE to SP_FILLRISKWEIGH.
            try
            {
                SqlCommand cmd = new SqlCommand();

                cmd.Parameters.AddWithValue("@CCODE", ccode);

                return objComCls.SpDtTbl("SP_FILLRISKWEIGH", cmd);
            }
            catch (Exception ex) { throw ex; }
        }
    }
}
