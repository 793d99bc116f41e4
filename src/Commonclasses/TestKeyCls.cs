/*
 * Wraps a group of stored procedures for test-key setup and generation behind one method per
 * procedure call. Each public method builds a fresh SqlCommand marked as a stored procedure and
 * adds its arguments as named parameters. It then hands that command and a procedure name to the
 * shared commonclass instance. Read methods return the DataTable or DataSet from SpDtTbl or
 * SpDsTbl, and update methods return an int from ExecuteQuery. Several Fetch and Update pairs call
 * the same procedure and differ only in the extra values sent and in whether rows or a number come
 * back. The only state held between calls is the helper instance, and no method here depends on
 * another having been called first.
 */
using System.Data;
using System.Web;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Net.Mail;    

using System;
using System.Security.Cryptography;
using System.Xml.Serialization;


namespace TALTAREL.Commonclasses
{
    public class TestKeyCls
    {
        /// <summary>
        /// The one helper every method routes its command through. It is created with the object,
        /// so all calls on the same TestKeyCls instance share it.
        /// </summary>
        commonclass objComCls = new commonclass();

        public DataTable FetchFixNo(int CCODE, int Bank, int Prefix, int Operation, int UserId)
        {
            try
            {
                // The command is given no connection or command text here, and the procedure name
                // travels to the helper as a separate argument. Actually running it therefore
                // rests entirely on SpDtTbl.
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                // AddWithValue infers the SQL type from the .NET type, so each int argument here
                // is sent as an int parameter. Each name must match a parameter the procedure
                // declares.
                cmdcommand.Parameters.AddWithValue("@YKPRFX_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@YKPRFX_PREFIX", Prefix);
                cmdcommand.Parameters.AddWithValue("@operation", Operation);
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@userid", UserId);

                DataTable dtTable = objComCls.SpDtTbl("SP_PBC328YKPREFX_Operation", cmdcommand);
                return dtTable;
            }
            catch (Exception ex)
            {
                // Any exception, whether from building parameters or from the helper, becomes a
                // null table and the exception object is dropped. Callers must check for null as
                // well as for an empty table.
                DataTable dtTable = null;
                return dtTable;
            }
        }

        /// <summary>
        /// Lists rows from SP_GETTESTKEYBANK with CCODE as the only input; failure gives null, as
        /// in every reader here.
        /// </summary>
        public DataTable FetchBank(int CCODE)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);

                DataTable dtTable = objComCls.SpDtTbl("SP_GETTESTKEYBANK", cmdcommand);
                return dtTable;
            }
            catch (Exception ex)
            {
                DataTable dtTable = null;
                return dtTable;
            }
        }

        /// <summary>
        /// Sends the same seven values as UpdatePrefix, including Fno, Tk and Type, but to
        /// SP_PBC321YKF_FETCHDET1. That procedure name ends in 1, unlike the one UpdatePrefix
        /// executes, and the result is read as rows.
        /// </summary>
        public DataTable FetchPrefix(int CCODE, int Userid, int Bank, int Operation, int Fno, int Tk, string Type)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKF_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@operation", Operation);
                cmdcommand.Parameters.AddWithValue("@userid", Userid);
                cmdcommand.Parameters.AddWithValue("@YKF_FNO", Fno);
                cmdcommand.Parameters.AddWithValue("@YKF_TK", Tk);
                // Type is a string, so AddWithValue sends it as nvarchar sized from the value. A
                // null reference leaves the parameter without a value when the command runs; if
                // the resulting exception reaches this method, it returns null.
                cmdcommand.Parameters.AddWithValue("@YKF_TYPE", Type);

                DataTable dtTable = objComCls.SpDtTbl("SP_PBC321YKF_FETCHDET1", cmdcommand);
                return dtTable;
            }
            catch (Exception ex)
            {
                DataTable dtTable = null;
                return dtTable;
            }
        }

        /// <summary>
        /// Same parameter set as FetchPrefix, sent to SP_PBC321YKF_FETCHDET through ExecuteQuery.
        /// It returns a status number instead of rows.
        /// </summary>
        public int UpdatePrefix(int CCODE, int Userid, int Bank, int Operation, int Fno, int Tk, string Type)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKF_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@operation", Operation);
                cmdcommand.Parameters.AddWithValue("@userid", Userid);
                cmdcommand.Parameters.AddWithValue("@YKF_FNO", Fno);
                cmdcommand.Parameters.AddWithValue("@YKF_TK", Tk);
                cmdcommand.Parameters.AddWithValue("@YKF_TYPE", Type);

                int ret = objComCls.ExecuteQuery("SP_PBC321YKF_FETCHDET", cmdcommand);

                // Clamps the helper's result. A positive value is returned as is, while zero or
                // any negative value becomes 0. For example, 3 from ExecuteQuery returns 3, and -1
                // from it returns 0, so -1 from this method can only mean an exception.
                if (ret > 0)
                {
                    return ret;
                }
                else
                    return 0;
            }
            catch (Exception ex)
            {

                // Any exception lands here, making -1 the only negative value this method can
                // return.
                return -1;
            }
        }

        public DataTable FetchFixMonth(int CCODE, int Userid, int Bank, int Operation)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKM_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@operation", Operation);
                cmdcommand.Parameters.AddWithValue("@userid", Userid);

                DataTable dtTable = objComCls.SpDtTbl("SP_PBC322YKM_FETCHDET", cmdcommand);
                return dtTable;
            }
            catch (Exception ex)
            {
                DataTable dtTable = null;
                return dtTable;
            }
        }

        /// <summary>
        /// Adds Tm and Tk to the FetchFixMonth parameters and executes the same procedure. The
        /// result mapping matches UpdatePrefix: positive passed through, otherwise 0, and -1 on
        /// exception.
        /// </summary>
        public int UpdateFixMonth(int CCODE, int Userid, int Bank, int Operation, int Tm, int Tk)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKM_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@operation", Operation);
                cmdcommand.Parameters.AddWithValue("@userid", Userid);
                cmdcommand.Parameters.AddWithValue("@YKM_TM", Tm);
                cmdcommand.Parameters.AddWithValue("@YKM_TK", Tk);

                int ret = objComCls.ExecuteQuery("SP_PBC322YKM_FETCHDET", cmdcommand);

                if (ret > 0)
                {
                    return ret;
                }
                else
                    return 0;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        public DataTable FetchFixDay(int CCODE, int Bank, int Operation)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKDY_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@operation", Operation);

                DataTable dtTable = objComCls.SpDtTbl("SP_PBC326YKDY_FETCHDET", cmdcommand);
                return dtTable;
            }
            catch (Exception ex)
            {
                DataTable dtTable = null;
                return dtTable;
            }
        }

        /// <summary>
        /// Writes DyNo and Value to the procedure FetchFixDay reads from. Both are ints, and the
        /// result is clamped as in UpdatePrefix.
        /// </summary>
        public int UpdateFixDay(int CCODE, int Userid, int Bank, int Operation, int DyNo, int Value)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKDY_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@operation", Operation);
                cmdcommand.Parameters.AddWithValue("@userid", Userid);
                cmdcommand.Parameters.AddWithValue("@YKDY_DYNO", DyNo);
                cmdcommand.Parameters.AddWithValue("@YKDY_VAL", Value);

                int ret = objComCls.ExecuteQuery("SP_PBC326YKDY_FETCHDET", cmdcommand);

                if (ret > 0)
                {
                    return ret;
                }
                else
                    return 0;
            }
            catch (Exception ex)
            {
                return -1;
            }

        }

        /// <summary>
        /// Reader for SP_PBC324YKD_FETCHDET, taking only CCODE, bank and operation. Like
        /// FetchFixDay, it relies on the procedure's remaining parameters being optional.
        /// </summary>
        public DataTable FetchFixDate(int CCODE, int Bank, int Operation)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKD_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@operation", Operation);

                DataTable dtTable = objComCls.SpDtTbl("SP_PBC324YKD_FETCHDET", cmdcommand);
                return dtTable;
            }
            catch (Exception ex)
            {
                DataTable dtTable = null;
                return dtTable;
            }
        }

        public int UpdateFixDate(int CCODE, int Userid, int Bank, int Operation, int DyNo, int Value)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKD_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@operation", Operation);
                cmdcommand.Parameters.AddWithValue("@userid", Userid);
                // The argument named DyNo is sent under @YKD_DT. It is an int, so the procedure
                // receives a number here, not a DateTime.
                cmdcommand.Parameters.AddWithValue("@YKD_DT", DyNo);
                cmdcommand.Parameters.AddWithValue("@YKD_VAL", Value);

                // Executes the same procedure FetchFixDate reads. Which action it takes is left to
                // the Operation value passed alongside.
                int ret = objComCls.ExecuteQuery("SP_PBC324YKD_FETCHDET", cmdcommand);

                if (ret > 0)
                {
                    return ret;
                }
                else
                    return 0;
            }
            catch (Exception ex)
            {
                return -1;
            }

        }

        /// <summary>
        /// Reader for SP_PBC327YKCUR_FETCHDET, taking CCODE, bank and operation only.
        /// </summary>
        public DataTable FetchFixCurrency(int CCODE, int Bank, int Operation)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKCUR_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@operation", Operation);

                DataTable dtTable = objComCls.SpDtTbl("SP_PBC327YKCUR_FETCHDET", cmdcommand);
                return dtTable;
            }
            catch (Exception ex)
            {
                DataTable dtTable = null;
                return dtTable;
            }
        }

        public int UpdateFixCurrency(int CCODE, int Userid, int Bank, int Operation, string Currency, int Value)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKCUR_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@operation", Operation);
                cmdcommand.Parameters.AddWithValue("@userid", Userid);
                // Currency is sent as an nvarchar sized from the string, unlike the int keys of
                // the day and date updates. A null currency gives -1 if the resulting exception
                // reaches this method.
                cmdcommand.Parameters.AddWithValue("@YKCUR_CUR", Currency);
                cmdcommand.Parameters.AddWithValue("@YKCUR_VAL", Value);

                int ret = objComCls.ExecuteQuery("SP_PBC327YKCUR_FETCHDET", cmdcommand);

                if (ret > 0)
                {
                    return ret;
                }
                else
                    return 0;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Reads from PBC331YKA_FETCHDET, the procedure UpdateFixAmount also executes, passing only
        /// CCODE, bank and operation.
        /// </summary>
        public DataTable FetchFixAmount(int CCODE, int Bank, int Operation)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKA_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@operation", Operation);

                DataTable dtTable = objComCls.SpDtTbl("PBC331YKA_FETCHDET", cmdcommand);
                return dtTable;
            }
            catch (Exception ex)
            {
                DataTable dtTable = null;
                return dtTable;
            }
        }

        public int UpdateFixAmount(int CCODE, int Userid, int Bank, int Operation, long AmtNo, int Tk)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKA_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@operation", Operation);
                cmdcommand.Parameters.AddWithValue("@userid", Userid);
                // AmtNo is a long, so AddWithValue sends it as bigint, while Tk stays an int
                // parameter.
                cmdcommand.Parameters.AddWithValue("@YKA_AMTNO", AmtNo);
                cmdcommand.Parameters.AddWithValue("@YKA_TK", Tk);

                int ret = objComCls.ExecuteQuery("PBC331YKA_FETCHDET", cmdcommand);

                if (ret > 0)
                {
                    return ret;
                }
                else
                    return 0;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        public DataTable BindUpdatePrefix( int CCODE, int Bank, short Prefix, int UserId, string Type, string Operation)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@BANKCODE", Bank);
                cmdcommand.Parameters.AddWithValue("@TYPE", Type);
                cmdcommand.Parameters.AddWithValue("@PREFIX", Prefix);
                cmdcommand.Parameters.AddWithValue("@MADEBY", UserId);
                cmdcommand.Parameters.AddWithValue("@OP", Operation);

                DataTable dtTable = objComCls.SpDtTbl("PBC333YKFC_OPERATIONS", cmdcommand);
                return dtTable;
            }
            catch (Exception ex)
            {
                DataTable dtTable = null;
                return dtTable;
            }
        }

        /// <summary>
        /// Write counterpart of BindUpdatePrefix using identical parameters. ExecuteQuery's result
        /// is clamped as in UpdatePrefix.
        /// </summary>
        public int PrefixUpdate(int CCODE, int Bank, short Prefix, int UserId, string Type, string Operation)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@BANKCODE", Bank);
                cmdcommand.Parameters.AddWithValue("@TYPE", Type);
                cmdcommand.Parameters.AddWithValue("@PREFIX", Prefix);
                cmdcommand.Parameters.AddWithValue("@MADEBY", UserId);
                cmdcommand.Parameters.AddWithValue("@OP", Operation);

                int ret = objComCls.ExecuteQuery("PBC333YKFC_OPERATIONS", cmdcommand);

                if (ret > 0)
                {
                    return ret;
                }
                else
                    return 0;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Reads from SP_PBC329YKSEL_Operation with only bank and operation. UpdateTestKey sends
        /// nine more values to the same procedure, so those must be optional for this read.
        /// </summary>
        public DataTable BindSelectKey(int CCODE, int Bank, int Operation)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKSEL_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@operation", Operation);

                DataTable dtTable = objComCls.SpDtTbl("SP_PBC329YKSEL_Operation", cmdcommand);
                return dtTable;
            }
            catch (Exception ex)
            {
                DataTable dtTable = null;
                return dtTable;
            }
        }

        /// <summary>
        /// Sends one int each for FixNo, Month, Date, Day, Currency and Prefix, plus MaxPrefix as a
        /// short (smallint). Parameters are added in a different order from the signature; a
        /// stored-procedure call binds them by name, so the order does not matter.
        /// </summary>
        public int UpdateTestKey(int CCODE, int Bank, int FixNo, int Month, int Date, int Day, int Currency, int Prefix, short MaxPrefix, int UserId, int Operation)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKSEL_FIXNO", FixNo);
                cmdcommand.Parameters.AddWithValue("@YKSEL_MONTH", Month);
                cmdcommand.Parameters.AddWithValue("@YKSEL_DATE", Date);
                cmdcommand.Parameters.AddWithValue("@YKSEL_DAY", Day);
                cmdcommand.Parameters.AddWithValue("@YKSEL_CURR", Currency);
                cmdcommand.Parameters.AddWithValue("@YKSEL_PREFIX", Prefix);
                cmdcommand.Parameters.AddWithValue("@YKSEL_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@userid", UserId);
                cmdcommand.Parameters.AddWithValue("@YKSEL_MAXPREFIX", MaxPrefix);
                cmdcommand.Parameters.AddWithValue("@operation", Operation);

                int ret = objComCls.ExecuteQuery("SP_PBC329YKSEL_Operation", cmdcommand);

                // Same clamping as the other updates: positive passed through, anything else 0,
                // and -1 only from the catch below.
                if (ret > 0)
                    return ret;
                else
                    return 0;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Reads SP_TESTKEYPREFNO with CCODE as the only input.
        /// </summary>
        public DataTable BindPORefNo(int CCODE)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);

                DataTable dtTable = objComCls.SpDtTbl("SP_TESTKEYPREFNO", cmdcommand);
                return dtTable;
            }
            catch (Exception ex)
            {
                DataTable dtTable = null;
                return dtTable;
            }
        }

        /// <summary>
        /// PORefNo is a long and is sent as bigint, and Type is sent as nvarchar. Both narrow the
        /// rows SP_GETTESTPOREFBANK returns for the given CCODE.
        /// </summary>
        public DataTable BindPORefBank(int CCODE, long PORefNo, string Type)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@POREFNO", PORefNo);
                cmdcommand.Parameters.AddWithValue("@Type", Type);

                DataTable dtTable = objComCls.SpDtTbl("SP_GETTESTPOREFBANK", cmdcommand);
                return dtTable;
            }
            catch (Exception ex)
            {
                DataTable dtTable = null;
                return dtTable;
            }
        }

        public DataTable TestKeyCurr(int CCODE, int Bank, string Type)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKSEL_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@operation", Type);

                DataTable dtTable = objComCls.SpDtTbl("SP_GETGENTESTKEYCURR", cmdcommand);
                return dtTable;
            }
            catch (Exception ex)
            {
                DataTable dtTable = null;
                return dtTable;
            }
        }

        /// <summary>
        /// Sends fourteen values to PBC330YKG_FETCHDET and returns IdentityProRETREF's long
        /// unchanged, without the clamping the int updates apply. Zero or a negative value from the
        /// helper passes straight through, so a helper result of -1 looks the same as the -1 this
        /// method returns on an exception.
        /// </summary>
        public long GenerateTestKey(int CCODE, string PType, long RefNo, int Bank, long PORefNo, string Currency, DateTime TkDate, decimal Amount, int Prefix1, int Prefixv1, int Operation, int UserId, string Type, int BranchCode)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKG_REF", RefNo);
                cmdcommand.Parameters.AddWithValue("@YKG_PTYP", PType);
                cmdcommand.Parameters.AddWithValue("@YKG_POREF", PORefNo);
                cmdcommand.Parameters.AddWithValue("@YKG_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@YKG_CURR", Currency);
                // TkDate goes as datetime and Amount as decimal. AddWithValue infers the decimal's
                // precision and scale from the value passed.
                cmdcommand.Parameters.AddWithValue("@YKG_TKDATE", TkDate);
                cmdcommand.Parameters.AddWithValue("@YKG_AMT", Amount);
                cmdcommand.Parameters.AddWithValue("@userid", UserId);
                cmdcommand.Parameters.AddWithValue("@YKG_PREFIX1", Prefix1);
                cmdcommand.Parameters.AddWithValue("@YKG_TYPE", Type);
                cmdcommand.Parameters.AddWithValue("@YKG_PREFIXV1", Prefixv1);
                cmdcommand.Parameters.AddWithValue("@Operation", Operation);
                // BranchCode is sent under @BR, while the remaining keys use the @YKG_ names and
                // @userid.
                cmdcommand.Parameters.AddWithValue("@BR", BranchCode);

                long ret = objComCls.IdentityProRETREF("PBC330YKG_FETCHDET", cmdcommand);

                return ret;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Reads SP_GETTESTPOREFDET for one CCODE and PO reference; PORefNo is sent as bigint.
        /// </summary>
        public DataTable BindPORefDetail( int CCODE, long PORefNo )
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKG_POREF", PORefNo);

                DataTable dtTable = objComCls.SpDtTbl("SP_GETTESTPOREFDET", cmdcommand);
                return dtTable;
            }
            catch (Exception ex)
            {
                DataTable dtTable = null;
                return dtTable;
            }
        }

        public DataTable RetrieveTestKey(int CCODE, long PORefNo, int Bank, string Currency, DateTime FrDate, DateTime ToDate)
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);
                cmdcommand.Parameters.AddWithValue("@YKG_REF", PORefNo);
                cmdcommand.Parameters.AddWithValue("@YKG_BANK", Bank);
                cmdcommand.Parameters.AddWithValue("@YKG_CURR", Currency);
                cmdcommand.Parameters.AddWithValue("@fromdate", FrDate);
                cmdcommand.Parameters.AddWithValue("@todate", ToDate );

                DataTable dtTable = objComCls.SpDtTbl("PBC330YKG_Retrievepopup", cmdcommand);
                return dtTable;
            }
            catch (Exception ex)
            {
                DataTable dtTable = null;
                return dtTable;
            }
        }

        /// <summary>
        /// The only reader that returns a DataSet, via SpDsTbl, so every result set the procedure
        /// yields can come back together. On exception it returns null, like the DataTable readers.
        /// </summary>
        public DataSet BindBnkCurr( int CCODE )
        {
            try
            {
                SqlCommand cmdcommand = new SqlCommand();
                cmdcommand.CommandType = CommandType.StoredProcedure;
                cmdcommand.Parameters.AddWithValue("@CCODE", CCODE);

                DataSet dTable = objComCls.SpDsTbl("SP_GETTESTBANKCURRENCY", cmdcommand);
                return dTable;
            }
            catch (Exception ex)
            {
                DataSet dTable = null;
                return dTable;
            }
        }

       
    }
}
