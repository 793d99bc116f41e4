/*
 * Maps fixed-asset operations onto stored procedures through the shared commonclass helper. Read
 * methods build a parameterised SqlCommand and let SpDtTbl run it by procedure name. Writes for
 * the asset master, journal vouchers, write-offs and sales run on a connection from NewConnection
 * and read a bigint output. The group write uses ExecuteQuery's integer result instead. Failures
 * come back as return values, never as exceptions: reads give null, bigint writes give -1, and the
 * group write gives -1 on exception or 0 for a non-positive result. Nothing but the helper
 * instance is kept between calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TALTAREL
{
    public class FixedAssetCls
    {
        /// <summary>
        /// One helper per FixedAssetCls instance. It provides connections, XML conversion of
        /// DataTables, and the ExecuteQuery and SpDtTbl calls every method here depends on.
        /// </summary>
        Commonclasses.commonclass objComCls = new Commonclasses.commonclass();

        /// <summary>
        /// Returns the asset group rows for one company code from SP_GetAssetGroup, or null on any
        /// exception.
        /// </summary>
        public DataTable GetAssetGroup(int Ccode)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@CCODE", Ccode);
                return objComCls.SpDtTbl("SP_GetAssetGroup", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Passes company, branch, name text and asset number to SP_PBC217FAM_FAmasterDetails. How
        /// each value filters is up to the procedure. Returns null on any exception.
        /// </summary>
        public DataTable FAmasterDetails(int CCODE, int BrCode, string FANName, long FAMno)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@CCODE ", CCODE);
                sqlComd.Parameters.AddWithValue("@BrCode", BrCode);
                sqlComd.Parameters.AddWithValue("@FAMno ", FAMno);
                sqlComd.Parameters.AddWithValue("@FANName", FANName);
                return objComCls.SpDtTbl("SP_PBC217FAM_FAmasterDetails", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        public long FixedAssetmasterProces( int CCODE,int BrCode, int UserId,long FANO, string GroupCde, string Name, string Location, DateTime PurchaseDt, decimal PurchaseVal, DateTime DepreStrtDt, int DepType, decimal DeprePercent, decimal DepreTillAmt, DateTime DepreTillDt, decimal BookVal, long DrAcc, long CrAcc, int AssetStatus, string Remarks, int Status,long SaleRef,decimal SaleAmt,int Operation)
        {
            // Declared outside the try so the finally block can dispose it whether execution
            // succeeds or throws.
            SqlConnection conn = null;
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                conn = objComCls.NewConnection();
                // Parameters bind by name for stored procedures, so their order does not matter.
                // The three DateTime values go as datetime and the four decimals as decimal,
                // inferred by AddWithValue.
                sqlComd.Parameters.AddWithValue("@FAM_CCODE", CCODE);
                sqlComd.Parameters.AddWithValue("@FAM_ENT", BrCode);
                sqlComd.Parameters.AddWithValue("@FAM_FANO", FANO);
                sqlComd.Parameters.AddWithValue("@FAM_GRP", GroupCde);
                sqlComd.Parameters.AddWithValue("@FAM_NAME", Name);
                sqlComd.Parameters.AddWithValue("@FAM_LOC", Location);
                sqlComd.Parameters.AddWithValue("@FAM_PURDATE", PurchaseDt);
                sqlComd.Parameters.AddWithValue("@FAM_PURVAL", PurchaseVal);
                sqlComd.Parameters.AddWithValue("@FAM_DEPSTDT", DepreStrtDt);
                sqlComd.Parameters.AddWithValue("@FAM_DEPTYPE", DepType);
                sqlComd.Parameters.AddWithValue("@FAM_DEPPER", DeprePercent);
                sqlComd.Parameters.AddWithValue("@FAM_DEPTILLAMT",DepreTillAmt);
                sqlComd.Parameters.AddWithValue("@FAM_DEPTILLDT",DepreTillDt);
                sqlComd.Parameters.AddWithValue("@FAM_BOOKVAL", BookVal);
                sqlComd.Parameters.AddWithValue("@FAM_DRACC", DrAcc);
                sqlComd.Parameters.AddWithValue("@FAM_CRACC", CrAcc);
                sqlComd.Parameters.AddWithValue("@FAM_ASTATUS", AssetStatus);
                sqlComd.Parameters.AddWithValue("@FAM_REMARKS",Remarks);
                sqlComd.Parameters.AddWithValue("@FAM_STATUS", Status);
                sqlComd.Parameters.AddWithValue("@FAM_MADEBY", UserId);
                sqlComd.Parameters.AddWithValue("@FAM_SALEREF", SaleRef);
                sqlComd.Parameters.AddWithValue("@FAM_SALEAMT", SaleAmt);
                sqlComd.Parameters.AddWithValue("@Operation", Operation);

                // Added before execution so the server can fill @FANo. It is read back only after
                // ExecuteNonQuery returns.
                SqlParameter parm = new SqlParameter("@FANo", SqlDbType.BigInt);
                parm.Direction = ParameterDirection.Output;
                sqlComd.Parameters.Add(parm);

                sqlComd.CommandType = System.Data.CommandType.StoredProcedure;
                sqlComd.CommandText = "sp_PBC217FAMProcedures";
                sqlComd.Connection = conn;
                // ExecuteNonQuery throws InvalidOperationException if the connection is not open.
                // That reaches the catch and the method returns -1.
                sqlComd.ExecuteNonQuery();
                // The value is read through its string form. If the procedure leaves @FANo as
                // DBNull, the empty string makes Convert.ToInt64 throw FormatException, giving -1.
                // An output of 42 returns 42.
                long NewCode = Convert.ToInt64(sqlComd.Parameters["@FANo"].Value.ToString());
                return NewCode;
            }
            catch (Exception)
            {
                // Minus one marks failure, which keeps 0 free as a value the procedure itself can
                // return.
                return -1;
            }
            finally
            {
                // Only the connection is disposed here, on both the success and failure paths.
                if (conn != null) conn.Dispose();
            }
        }

        /// <summary>
        /// Fetches one asset master row set by company code and asset number through
        /// sp_GetFAmasterRrtrive. Returns null on any exception.
        /// </summary>
        public DataTable GetFAmasterRrtrive(int Ccode, long refNo)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@CCODE", Ccode);
                sqlComd.Parameters.AddWithValue("@FAM_FANO", refNo);
                return objComCls.SpDtTbl("sp_GetFAmasterRrtrive", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs the group procedure through ExecuteQuery and reduces its result to three outcomes.
        /// A positive value is returned unchanged, zero or negative becomes 0, and any exception
        /// gives -1. For example, 3 returns 3, while 0 and -2 both return 0.
        /// </summary>
        public int FAOperations(int CCODE, string FACode, string FAName, string FADiscription,int UserId, int Operation)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                SqlConnection conn = objComCls.NewConnection();
                sqlComd.Parameters.AddWithValue("@FAG_CODE", FACode);
                sqlComd.Parameters.AddWithValue("@FAG_NAME", FAName);
                sqlComd.Parameters.AddWithValue("@FAG_DES", FADiscription);
                sqlComd.Parameters.AddWithValue("@FAG_MADEBY", UserId);
                sqlComd.Parameters.AddWithValue("@Operation", Operation);
                sqlComd.Parameters.AddWithValue("@CCODE",CCODE);
                // ExecuteQuery receives the procedure name and the command. No CommandType or
                // Connection is set on sqlComd in this method.
                int NewCode = objComCls.ExecuteQuery("sp_PBC216FAGProcedures", sqlComd);
                // The clamp keeps -1 reserved for exceptions, so a negative value from
                // ExecuteQuery cannot be read as a thrown error.
                if (NewCode > 0)
                {
                    return NewCode;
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

        public DataTable GetAssetGroupByCode(int Ccode, string FACode)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@FAG_CCODE", Ccode);
                sqlComd.Parameters.AddWithValue("@FAG_CODE", FACode);
                return objComCls.SpDtTbl("SP_GetAssetGroupByCode", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable GetFAJournelVoucherDetails(int Ccode,int BrCode, DateTime JVdate)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@FAG_CCODE", Ccode);
                sqlComd.Parameters.AddWithValue("@FAM_EN", BrCode);
                sqlComd.Parameters.AddWithValue("@FAM_DEPTILLDT", JVdate);
                return objComCls.SpDtTbl("SP_GetFAJournelVoucherDetails", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public long FAJVprocess(int CCODE, int Brcode, long RefNo, int SOURCE, DateTime DATE, int UserID, int STATUS, int Operation, DataTable DtItems)
        {
            SqlConnection conn = null;
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                conn = objComCls.NewConnection();
                // The conversion runs after the connection is obtained, so if it throws, the
                // finally block still disposes the connection.
                string xmlString = objComCls.ConvertDataTableToXML(DtItems);
                sqlComd.Parameters.AddWithValue("@DEPJVM_CCODE", CCODE);
                sqlComd.Parameters.AddWithValue("@Brcode", Brcode);
                sqlComd.Parameters.AddWithValue("@DEPJVM_REF", RefNo);
                sqlComd.Parameters.AddWithValue("@DEPJVM_SOURC ", SOURCE);
                sqlComd.Parameters.AddWithValue("@DEPJVM_DATE", DATE);
                sqlComd.Parameters.AddWithValue("@DEPJVM_MADEBY", UserID);
                sqlComd.Parameters.AddWithValue("@DEPJVM_STATUS", STATUS);
                sqlComd.Parameters.AddWithValue("@Operation", Operation);
                sqlComd.Parameters.AddWithValue("@xmlString", xmlString);
                // The output name @FANo is the same one the asset master procedure uses. This
                // method reads the voucher's returned code from it after execution.
                SqlParameter parm = new SqlParameter("@FANo", SqlDbType.BigInt);
                parm.Direction = ParameterDirection.Output;
                sqlComd.Parameters.Add(parm);

                sqlComd.CommandType = System.Data.CommandType.StoredProcedure;
                sqlComd.CommandText = "sp_PBC218DEPJVMProcedures";
                sqlComd.Connection = conn;
                sqlComd.ExecuteNonQuery();
                
                // The same DBNull rule applies: an empty string fails Convert.ToInt64, and the
                // method returns -1.
                long NewCode = Convert.ToInt64(sqlComd.Parameters["@FANo"].Value.ToString());
                return NewCode;
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                if (conn != null) conn.Dispose();
            }
        }

        /// <summary>
        /// Returns sp_GetFAJVrefNo rows for a company and branch, or null on any exception.
        /// </summary>
        public DataTable GetFAJVrefNo(int Ccode, int BrCode)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@CCODE", Ccode);
                sqlComd.Parameters.AddWithValue("@BrCode", BrCode);
                return objComCls.SpDtTbl("sp_GetFAJVrefNo", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable GetFAJournelVoucherDetailsByRef(int Ccode, long refNo)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@CCODE", Ccode);
                sqlComd.Parameters.AddWithValue("@DEPJVD_MREF", refNo);
                return objComCls.SpDtTbl("SP_GetFAJournelVoucherDetailsByRef", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Takes the same two parameters as FAWORetrive but calls SP_GetFAWriteOffRef, so the two
        /// can return differently shaped tables for the same reference.
        /// </summary>
        public DataTable GetFAWriteOffRef(int Ccode, long RefNo)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@CCODE", Ccode);
                sqlComd.Parameters.AddWithValue("@FAWOF_REF", RefNo);
                return objComCls.SpDtTbl("SP_GetFAWriteOffRef", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Retrieves a write-off by reference through SP_FAWORetrive. Returns null on any
        /// exception.
        /// </summary>
        public DataTable FAWORetrive(int Ccode, long RefNo)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@CCODE", Ccode);
                sqlComd.Parameters.AddWithValue("@FAWOF_REF", RefNo);
                return objComCls.SpDtTbl("SP_FAWORetrive", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the rows SP_PBC217FAM_FAWOFFAssetNo gives for a company and branch, or null on
        /// any exception.
        /// </summary>
        public DataTable FAWOFFAssetNo(int Ccode, int BrCde)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@CCODE", Ccode);
                sqlComd.Parameters.AddWithValue("@BrCode", BrCde);
                return objComCls.SpDtTbl("SP_PBC217FAM_FAWOFFAssetNo", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public long FAWriteOffProcess(int CCODE, int BrCode, long RefNo, DateTime FAWOdate, int FamStatus, int FAWoNo, long CRACC, decimal AMT, long DRACC, string RMRK, int STATUS, int ASTATUS, int MADEBY, int Operation)
        {
            SqlConnection conn = null;
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                conn = objComCls.NewConnection();
                sqlComd.Parameters.AddWithValue("@CCODE", CCODE);
                sqlComd.Parameters.AddWithValue("@BRCODE", BrCode);
                sqlComd.Parameters.AddWithValue("@FAWOF_REF", RefNo);
                sqlComd.Parameters.AddWithValue("@FAWOF_DATE", FAWOdate);
                sqlComd.Parameters.AddWithValue("@FAWOF_NO", FAWoNo);
                sqlComd.Parameters.AddWithValue("@FAWOF_CRACC", CRACC);
                sqlComd.Parameters.AddWithValue("@FAWOF_AMT", AMT);
                sqlComd.Parameters.AddWithValue("@FAWOF_DRACC", DRACC);
                sqlComd.Parameters.AddWithValue("@FAWOF_RMRK", RMRK);
                sqlComd.Parameters.AddWithValue("@FAWOF_STATUS", STATUS);
                sqlComd.Parameters.AddWithValue("@FAWOF_MADEBY", MADEBY);
                sqlComd.Parameters.AddWithValue("@FAM_STATUS", FamStatus);
                sqlComd.Parameters.AddWithValue("@FAM_ASTATUS", ASTATUS);
                sqlComd.Parameters.AddWithValue("@Operation", Operation);

                // Must be added before ExecuteNonQuery for the server to fill it. It is read only
                // after the call returns.
                SqlParameter parm = new SqlParameter("@NewCode", SqlDbType.BigInt);
                parm.Direction = ParameterDirection.Output;
                sqlComd.Parameters.Add(parm);

                sqlComd.CommandType = System.Data.CommandType.StoredProcedure;
                sqlComd.CommandText = "sp_PBC219FAWOFProcedures";
                sqlComd.Connection = conn;
                sqlComd.ExecuteNonQuery();
                // A DBNull @NewCode becomes an empty string, Convert.ToInt64 throws
                // FormatException, and the method returns -1. An output of 7 returns 7.
                long NewCode = Convert.ToInt64(sqlComd.Parameters["@NewCode"].Value.ToString());
                return NewCode;
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                if (conn != null) conn.Dispose();
            }
        }

        /// <summary>
        /// Returns the rows SP_PBC217FAM_FAsaleAssetNo gives for a company and branch, or null on
        /// any exception.
        /// </summary>
        public DataTable FAsaleAssetNo(int Ccode, int BrCode)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@CCODE", Ccode);
                sqlComd.Parameters.AddWithValue("@BrCode", BrCode);
                return objComCls.SpDtTbl("SP_PBC217FAM_FAsaleAssetNo", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Sends the same parameters as FASaleRetrive to a different procedure,
        /// sp_FASaleRetrivePopup. Returns null on any exception.
        /// </summary>
        public DataTable FASaleRetrivePopup(int Ccode, long RefNo)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@CCODE", Ccode);
                sqlComd.Parameters.AddWithValue("@FASAL_REF", RefNo);
                return objComCls.SpDtTbl("sp_FASaleRetrivePopup", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Retrieves a sale by reference through SP_FASaleRetrive. Returns null on any exception.
        /// </summary>
        public DataTable FASaleRetrive(int Ccode, long RefNo)
        {
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                sqlComd.CommandType = CommandType.StoredProcedure;
                sqlComd.Parameters.AddWithValue("@CCODE", Ccode);
                sqlComd.Parameters.AddWithValue("@FASAL_REF", RefNo);
                return objComCls.SpDtTbl("SP_FASaleRetrive", sqlComd);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public long FASaleProcess(int CCODE, int BrCode, long RefNo, DateTime DATE, int NO, long CRACC, decimal AMT, int PTYP, long DRACC, string RMRK, int STATUS, int MADEBY, int FAM_STATUS, int FAM_ASTATUS, int Operation)
        {
            SqlConnection conn = null;
            try
            {
                SqlCommand sqlComd = new SqlCommand();
                conn = objComCls.NewConnection();
                sqlComd.Parameters.AddWithValue("@CCODE", CCODE);
                sqlComd.Parameters.AddWithValue("@BrCode", BrCode);
                sqlComd.Parameters.AddWithValue("@FASAL_REF", RefNo);
                sqlComd.Parameters.AddWithValue("@FASAL_DATE", DATE);
                sqlComd.Parameters.AddWithValue("@FASAL_NO", NO);
                sqlComd.Parameters.AddWithValue("@FASAL_CRACC", CRACC);
                sqlComd.Parameters.AddWithValue("@FASAL_AMT", AMT);
                sqlComd.Parameters.AddWithValue("@FASAL_PTYP", PTYP);
                sqlComd.Parameters.AddWithValue("@FASAL_DRACC", DRACC);
                sqlComd.Parameters.AddWithValue("@FASAL_RMRK", RMRK);
                sqlComd.Parameters.AddWithValue("@FASAL_STATUS", STATUS);
                sqlComd.Parameters.AddWithValue("@FASAL_MADEBY", MADEBY);
                sqlComd.Parameters.AddWithValue("@FAM_STATUS", FAM_STATUS);
                sqlComd.Parameters.AddWithValue("@FAM_ASTATUS", FAM_ASTATUS);
                sqlComd.Parameters.AddWithValue("@Operation", Operation);

                // Registered before execution so the procedure can set it. Reading it afterwards
                // is the only way this method learns the resulting code.
                SqlParameter parm = new SqlParameter("@NewCode", SqlDbType.BigInt);
                parm.Direction = ParameterDirection.Output;
                sqlComd.Parameters.Add(parm);

                sqlComd.CommandType = System.Data.CommandType.StoredProcedure;
                sqlComd.CommandText = "sp_PBC219FASALProcedures";
                sqlComd.Connection = conn;
                sqlComd.ExecuteNonQuery();
                // Converted through ToString, so a DBNull output fails the conversion and the
                // method returns -1 rather than 0.
                long NewCode = Convert.ToInt64(sqlComd.Parameters["@NewCode"].Value.ToString());
                return NewCode;
            }
            catch (Exception)
            {
                return -1;
            }
            finally
            {
                if (conn != null) conn.Dispose();
            }
        }

    }
}
