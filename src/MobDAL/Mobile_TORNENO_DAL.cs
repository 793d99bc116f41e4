/*
 * Exposes each mobile-app operation (login, OTP, beneficiaries, remittances, loyalty, KYC, school
 * fees) as a call to a named SQL Server stored procedure. Most methods build a fresh SqlCommand,
 * fill its parameters from a request object with Convert calls, and pass it with the procedure
 * name to the shared commonclass helper, which returns a DataTable or DataSet. A few methods
 * instead take a connection from the helper, execute the command themselves and read an @Newno
 * output parameter. Most failures come back as null, -1 or "-1" rather than as an exception, and
 * some catch blocks first record the request through writeLog. Calls share no state beyond the
 * helper instance and the connection members in the Reload region.
 */
using TALTAREL.Commonclasses;
using TALTAREL.MobHelper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web.Configuration;

namespace TALTAREL.MobDAL
{
    /// <summary>
    /// Each data method is self-contained: it creates its own SqlCommand, so calls can be made in
    /// any order and no command is reused between them. sqlConn is read only by openConnection().
    /// The methods that need a connection declare a local _con, which hides the public field of the
    /// same name.
    /// </summary>
    public class Mobile_TORNENO_DAL
    {
        /// <summary>
        /// openConnection() opens this connection but never creates it, so the caller must assign
        /// it first; if it is left null, that call throws NullReferenceException.
        /// </summary>
        public SqlConnection sqlConn;

        /// <summary>
        /// Shared helper that runs the stored procedures, supplies connections to the methods that
        /// execute commands themselves, and writes the trace logs. One instance is created with
        /// each DAL object.
        /// </summary>
        commonclass objComCls = new commonclass();
        /// <summary>
        /// Starts as an unopened connection with no connection string. The methods that open
        /// connections use their own local _con instead of this field.
        /// </summary>
        public SqlConnection _con = new SqlConnection();


        /// <summary>
        /// Returns a fixed two-row lookup table built in memory. No database call is made, so the
        /// only failure path is the catch that returns null.
        /// </summary>
        public DataTable LanguageDLL()
        {
            try
            {
                DataTable dt = new DataTable();
                // CODE is a string column, so the integer codes added below are stored as "1" and
                // "2"; consumers must compare against strings, not numbers.
                dt.Columns.Add("CODE", typeof(string));
                dt.Columns.Add("LANG", typeof(string));
                dt.Rows.Add(1, "English");
                dt.Rows.Add(2, "Arabic");
                // AcceptChanges marks the new rows Unchanged, so the returned table reports no
                // pending changes and GetChanges on it returns null.
                dt.AcceptChanges();
                return dt;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #region "Common"
        /// <summary>
        /// Writes a request/response pair to the trace log through the helper. reqFrom picks the
        /// normal trace or the error trace, and an exception while building the message is itself
        /// traced instead of reaching the caller.
        /// </summary>
        public void writeLog(MLog logs)
        {
            try
            {
                // Only the exact string "1" takes the normal trace branch. Every catch block in
                // this class sets reqFrom to "1", so those DAL failures go through TraceService
                // rather than TraceError. A null reqFrom throws here and lands in the catch below.
                if (logs.reqFrom.Equals("1"))
                {
                    // Convert.ToInt32(logs.reqFrom) parses the flag again for the message text, so
                    // on this branch it always prints 1. String concatenation treats null fields
                    // as empty text, so a missing deviceID or reqValue does not stop the line from
                    // being written.
                    objComCls.TraceService("Mobile", "Service Name:" + logs.serviceName + " & Request Value:" + logs.reqValue + " & Device ID:" + logs.deviceID + " & User Name:" + Convert.ToString(logs.userID) + " & Request From:" + Convert.ToInt32(logs.reqFrom));
                    // The response goes out as a second trace line under the same serviceName, so
                    // readers must pair the two lines by name and order.
                    objComCls.TraceService("Mobile", "Service Name:" + logs.serviceName + " & Response:" + logs.resValue);
                }
                else
                {
                    // serviceStatus, which the catch blocks fill with ex.ToString(), appears only
                    // in this error branch. A non-numeric reqFrom makes Convert.ToInt32 throw
                    // here, and the catch below then reports that failure.
                    objComCls.TraceError("Mobile", "Exception Occured:" + logs.serviceStatus + " & Service Name:" + logs.serviceName + " & Request Value:" + logs.reqValue + " & Response:" + logs.resValue + " & Device ID:" + logs.deviceID + " & User Name:" + Convert.ToString(logs.userID) + " & Request From:" + Convert.ToInt32(logs.reqFrom));
                    objComCls.TraceError("Mobile", "Service Name:" + logs.serviceName + " & Response:" + logs.resValue);
                }
            }
            catch (Exception ex)
            {
                // If formatting the message fails, the failure is traced with its exception text
                // and swallowed, so it does not reach the caller of writeLog.
                objComCls.TraceError("Mobile", "Exception Occured-writelog:" + ex.ToString());
            }
        }
        #endregion
        #region "Notification list"
        /// <summary>
        /// To get notifications of a customer
        /// </summary>
        public DataTable Notification(string cmpycode, string custID)
        {

            // Runs SPMOB_GETNOTIFICATION_NEW with the company code and customer ID as given, with
            // no conversion, and a fixed source value of 1. Any exception, including one from the
            // helper, is swallowed and the caller gets null, which it must tell apart from an
            // empty table.
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE ", cmpycode);
                _cmd.Parameters.AddWithValue("@CUSTID", custID);
                _cmd.Parameters.AddWithValue("@SRC", 1); //source 1-android 2-IOS
                return objComCls.SpDtTbl("SPMOB_GETNOTIFICATION_NEW", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// To get details after notification read call the service
        /// </summary>
        public DataTable NotificationIsRead(string cmpycode, string custID, string NotifiID)
        {
            // Same shape as Notification plus the notification ID, sent to
            // SPMOB_GETNOTIFICATION_READ_NEW. The source is again fixed at 1, and a failure yields
            // null.
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE ", cmpycode);
                _cmd.Parameters.AddWithValue("@CUSTID", custID);
                _cmd.Parameters.AddWithValue("@NOTID", NotifiID);
                _cmd.Parameters.AddWithValue("@SRC", 1); //source 1-android 2-IOS
                return objComCls.SpDtTbl("SPMOB_GETNOTIFICATION_READ_NEW", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region "Database Operations"
        /// <summary>
        /// To fetch User Details based on UserName while validating login
        /// </summary>
        public DataTable AuthenticateUser(string userName, string deviceID)
        {
            // The company code is the literal 100 here, not a caller value, so login lookups by
            // e-mail always run against that code. The user name and device ID pass through
            // unchanged.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", 100);
                _cmd.Parameters.AddWithValue("@REM_EMAIL", userName);
                _cmd.Parameters.AddWithValue("@DEVICEID", deviceID);
                return objComCls.SpDtTbl("SPMOB_REM_VALIDATECUSTOMER", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// To Compare the playstore build number and latest installed appversion
        /// Use the return datatable convert to string Camparestring["Camparestring"].ToString() return in string format
        /// </summary>
        public DataTable fetchBuildVersion(string companyCode, string buildVer, string platformVer)
        {

            // All three values go to SPMOB_GETBUILDVER as strings, so this method does no version
            // parsing or comparison. A failure returns null.
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", companyCode);
                _cmd.Parameters.AddWithValue("@BVER", buildVer);
                _cmd.Parameters.AddWithValue("@PVER", platformVer);
                return objComCls.SpDtTbl("SPMOB_GETBUILDVER", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To fetch terms & condition 
        /// </summary>
        public DataSet FetchTermCondition(string companyCode, string type, string lang)
        {
            // Uses SpDsTbl and returns a DataSet, so the caller can read every result set the
            // procedure produces.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                // Convert.ToInt16 limits the company code to -32768..32767. "100" becomes 100,
                // "40000" throws OverflowException and "abc" throws FormatException, and both of
                // those end in a null result. A null string converts to 0.
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt16(companyCode));
                _cmd.Parameters.AddWithValue("@TYPE", type);
                _cmd.Parameters.AddWithValue("@LANG", lang);
                return objComCls.SpDsTbl("SPMOB_GETTERMCON", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To fetch User Details based on Mobno while validating login
        /// </summary>
        public DataTable AuthenticateUserWithMob(string phoneNumb, string deviceID)
        {
            // Mobile-number variant of AuthenticateUser: the same fixed company code 100 and
            // device ID, with the phone number sent as @REM_Mob to a separate procedure.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", 100);
                _cmd.Parameters.AddWithValue("@REM_Mob", phoneNumb);
                _cmd.Parameters.AddWithValue("@DEVICEID", deviceID);
                return objComCls.SpDtTbl("SPMOB_REM_VALIDATECUSTOMERWITHMOB", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// To fetch User Details based on mPIN while validating login
        /// </summary>
        public DataTable AuthenticateUserWithMPIN(string mPIN, string deviceID, string fcmcode, string Cprno, string MobileNo, string UserName, string Password)
        {
            // Sends the MPIN, device ID, ID number, mobile number, user name and password to
            // SPMOB_REM_VALIDATECUSTOMERWITHMPIN_V5 under company 100. Every value is sent as
            // received, and a null return signals that an exception was thrown during the call.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", 100);
                _cmd.Parameters.AddWithValue("@MPIN", mPIN);
                _cmd.Parameters.AddWithValue("@DEVICEID", deviceID);
                _cmd.Parameters.AddWithValue("@CPRNO", Cprno);
                _cmd.Parameters.AddWithValue("@MOBILENO", MobileNo);
                _cmd.Parameters.AddWithValue("@USERNAME", UserName);
                _cmd.Parameters.AddWithValue("@PASSWORD", Password);
                return objComCls.SpDtTbl("SPMOB_REM_VALIDATECUSTOMERWITHMPIN_V5", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To fetch the device ID registered for a mobile number
        /// </summary>
        public DataTable fetchDeviceId(FetchActivateAccountRequest userData)
        {
            // Looks up the device registered for a phone number. CompanyCode must parse as an
            // Int32; otherwise the conversion throws before the procedure runs, and the catch logs
            // the request and returns null.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(userData.CompanyCode));
                _cmd.Parameters.AddWithValue("@MUSR_MOBILE", userData.Phone);

                return objComCls.SpDtTbl("SPMOB_FETCHDEVICEID", _cmd);
            }
            catch (Exception ex)
            {

                // The failure is logged with the whole request serialized to JSON and the
                // exception text in serviceStatus, then null is returned. The service name
                // authenticateAndActivateAccount is shared with fetchActivateUserAccount, so
                // entries from the two methods differ only in their request JSON.
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "authenticateAndActivateAccount";
                logs.reqValue = JsonConvert.SerializeObject(userData);
                logs.deviceID = Convert.ToString(userData.DeviceId.ToString());
                logs.resValue = "fetchActivateUserAccount --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }

        /// <summary>
        /// To fetch User Details based cpr no for AuthenticateAndActivateAccount
        /// </summary>
        public DataTable fetchActivateUserAccount(FetchActivateAccountRequest userData)
        {
            // Sends ID type, ID number, device, phone, expiry date and the configured OTP time
            // limit to SPMOB_ACTIVATEACCOUNT_V1. CompanyCode and IDType must be numeric strings,
            // and ExpiryDate is passed exactly as received.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(userData.CompanyCode));
                _cmd.Parameters.AddWithValue("@IDType", Convert.ToInt32(userData.IDType));
                _cmd.Parameters.AddWithValue("@IDNo", userData.cprno);
                _cmd.Parameters.AddWithValue("@MUSR_DEVICEUID", userData.DeviceId);
                _cmd.Parameters.AddWithValue("@MUSR_MOBILE", userData.Phone);
                _cmd.Parameters.AddWithValue("@MUSR_EXPDATE", userData.ExpiryDate);
                // OTPTimeLimited is read from appSettings on every call and must be an integer
                // string; "5" is sent as 5. If the key is missing, AppSettings returns null and
                // ToString throws, so the method logs and returns null. Every method below that
                // reads this key behaves the same way.
                _cmd.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));

                return objComCls.SpDtTbl("SPMOB_ACTIVATEACCOUNT_V1", _cmd);
            }
            catch (Exception ex)
            {

                // Logged the same way as fetchDeviceId's failures, with the request JSON and
                // exception text, before returning null.
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "authenticateAndActivateAccount";
                logs.reqValue = JsonConvert.SerializeObject(userData);
                logs.deviceID = Convert.ToString(userData.DeviceId.ToString());
                logs.resValue = "fetchActivateUserAccount --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        /// <summary>
        /// To request an MPIN reset for a mobile number and device
        /// </summary>
        public DataTable FetchResetMPin(FetchMPinResetRequest FetchResetMPinData)
        {
            // Starts an MPIN reset for a device and phone by calling SPMOB_ACTIVATERESETMPIN_V4
            // with the configured OTP time limit. CompanyCode must be numeric, and the device and
            // phone pass through unchanged.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(FetchResetMPinData.CompanyCode));
                _cmd.Parameters.AddWithValue("@MUSR_DEVICEUID", FetchResetMPinData.DeviceId);
                _cmd.Parameters.AddWithValue("@MUSR_MOBILE", FetchResetMPinData.Phone);
                _cmd.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));

                return objComCls.SpDtTbl("SPMOB_ACTIVATERESETMPIN_V4", _cmd);
            }
            catch (Exception ex)
            {

                // Logs under FetchResetMPin with the request JSON and exception text, then returns
                // null. The resValue label is the same text the activation methods use.
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "FetchResetMPin";
                logs.reqValue = JsonConvert.SerializeObject(FetchResetMPinData);
                logs.deviceID = Convert.ToString(FetchResetMPinData.DeviceId.ToString());
                logs.resValue = "fetchActivateUserAccount --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        /// <summary>
        /// To check IpAdress exists or not for AuthenticateAndActivateAccount
        /// </summary>
        public DataTable CheckActivateIpAddress(FetchActivateAccountRequest ActivateAccount)
        {
            // Checks an IP address with SPMOB_CHECKIPADDRESS. Only the address is sent, without a
            // company code or device.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                // IPAddress.ToString() throws if IPAddress is null; the catch turns that into a
                // null result, the same as a database failure.
                _cmd.Parameters.AddWithValue("@IPADDRESS", ActivateAccount.IPAddress.ToString());
                return objComCls.SpDtTbl("SPMOB_CHECKIPADDRESS", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To check IpAdress exists or not for login 
        /// </summary>
        public DataTable CheckLoginIpAddress(SignatureDataMPIN signatureData)
        {
            // Same procedure and single parameter as CheckActivateIpAddress, fed from the login
            // signature instead of the activation request, so both flows share one IP check.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@IPADDRESS", signatureData.IPAddress.ToString());
                return objComCls.SpDtTbl("SPMOB_CHECKIPADDRESS", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To request a forgotten PIN OTP based on ID number and mobile
        /// </summary>
        public DataTable ForgetPINWithOTP(FetchForgetPINRequest userData)
        {
            // Requests a forgot-PIN OTP. CompanyCode and IDType are parsed to Int32, the other
            // values pass through unchanged, and the time limit comes from OTPTimeLimited. A
            // failure only returns null and is not logged.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(userData.CompanyCode));
                _cmd.Parameters.AddWithValue("@IDType", Convert.ToInt32(userData.IDType));
                _cmd.Parameters.AddWithValue("@IDNO", userData.IDNo);
                _cmd.Parameters.AddWithValue("@MUSR_DEVICEUID", userData.DeviceId);
                _cmd.Parameters.AddWithValue("@MUSR_MOBILE", userData.Phone);
                _cmd.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));

                return objComCls.SpDtTbl("SPMOB_FORGETPIN", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To insert the MPIN of a user
        /// </summary>
        public DataTable fetchActivateMPIN(FetchActivateMPINRequest userData)
        {
            // Stores the MPIN through SPMOB_INSERTMPIN. The password and user name are sent
            // exactly as received, with no transformation in this method.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(userData.CompanyCode));
                _cmd.Parameters.AddWithValue("@MUSR_DEVICEUID", userData.DeviceId);
                _cmd.Parameters.AddWithValue("@MUSR_MOBILE", userData.Phone);
                _cmd.Parameters.AddWithValue("@MUSR_PWD", userData.Password);
                _cmd.Parameters.AddWithValue("@MUSR_USERNAME", userData.UserName);
                // RemitterID must parse as Int32. A non-numeric value throws here, before any
                // database work, and the method returns null.
                _cmd.Parameters.AddWithValue("@MUSR_REMCODE", Convert.ToInt32(userData.RemitterID));
                return objComCls.SpDtTbl("SPMOB_INSERTMPIN", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region "Master Selection"

        /// <summary>
        /// To Fetch bank Details
        /// </summary>
        public DataSet FillBankByCou(string Cou, int product)
        {
            // Fetches the banks for a country and product under company code 100. It returns the
            // helper's DataSet, or null on any exception.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@CCODE", 100);
                _cmd.Parameters.AddWithValue("@COU", Cou);
                _cmd.Parameters.AddWithValue("@PRODUCT", product);
                return objComCls.SpDsTbl("SPMOB_FILLBANKBYCOU_NEW", _cmd);

            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To Fetch State Details
        /// </summary>
        public DataTable FillState(FetchStateRequest objState)
        {
            // Returns the states for a bank and company, with both values sent as given and no
            // type conversion.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@BBM_CODE", objState.bankCode);
                _cmd.Parameters.AddWithValue("@ST_CCODE", objState.cmpyCode);
                return objComCls.SpDtTbl("SPMOB_FILLSTATE", _cmd); //qc
            }
            catch (Exception ex)
            {
                // Unlike most methods here, a failure is rethrown rather than turned into null, so
                // callers of FillState and FillDistrict must handle exceptions themselves.
                throw ex;
            }
        }
        /// <summary>
        /// To Fetch District Details
        /// </summary>
        public DataTable FillDistrict(FetchDistrictRequest objDist)
        {
            // State code, company code and bank code pass unconverted to SPMOB_FILLDISTRICT.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@DST_ST", objDist.beneStateCode);
                _cmd.Parameters.AddWithValue("@DST_CCODE", objDist.cmpyCode);
                _cmd.Parameters.AddWithValue("@BankID", objDist.beneBankCode);
                return objComCls.SpDtTbl("SPMOB_FILLDISTRICT", _cmd); //qc
            }
            catch (Exception ex)
            {
                // Rethrown to the caller, the same as in FillState.
                throw ex;
            }
        }
        /// <summary>
        /// To fetch UBLBranchList for benebank
        /// </summary>
        public DataTable FetchUBLBranchList(FetchUBLBranchNameRequest FetchUBLBranchListData)
        {
            // Searches the branches of a beneficiary bank by country, company, bank code and
            // branch name. Every value is sent as received, and the matching happens in
            // SPMOB_FILLUBLBRANCHBYBANK.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@COU", FetchUBLBranchListData.country);
                _cmd.Parameters.AddWithValue("@CCODE", FetchUBLBranchListData.cmpyCode);
                _cmd.Parameters.AddWithValue("@BNKCODE", FetchUBLBranchListData.beneBankCode);
                _cmd.Parameters.AddWithValue("@BRNAME", FetchUBLBranchListData.branchName);
                return objComCls.SpDtTbl("SPMOB_FILLUBLBRANCHBYBANK", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region "Resend OTP"
        /// <summary>
        ///To Resend OTP for bene
        /// </summary>
        public DataTable fetchResendOTPBENE(FetchResendOTPBeneRequest resendData)
        {
            // Resends a beneficiary OTP: the company code as Int32, the device, beneficiary and
            // customer IDs unchanged, plus the configured OTP time limit. Any failure returns
            // null.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(resendData.CompanyCode));
                _cmd.Parameters.AddWithValue("@MUSR_DEVICEUID", resendData.DeviceId);
                _cmd.Parameters.AddWithValue("@BEN_ID", resendData.BeneficiaryID);
                _cmd.Parameters.AddWithValue("@CUST_ID", resendData.CustomerID);
                _cmd.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));

                return objComCls.SpDtTbl("SPMOB_RESENDOTP_BENE", _cmd);

            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        ///To Resend OTP for TXN
        /// </summary>
        public DataTable fetchResendOTPTXN(FetchResendOTPTxnRequest resendData)
        {
            // Transaction variant: the reference number is sent as @TXNID together with the device
            // and the OTP time limit.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(resendData.CompanyCode));
                _cmd.Parameters.AddWithValue("@MUSR_DEVICEUID", resendData.DeviceId);
                _cmd.Parameters.AddWithValue("@TXNID", resendData.txnRefNo);
                _cmd.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));

                return objComCls.SpDtTbl("SPMOB_RESENDOTP_TXN", _cmd);

            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        ///To Resend OTP for MPIN
        /// </summary>
        public DataTable fetchResendOTPMPIN(FetchResendOTPPINRequest resendData)
        {
            // MPIN variant, keyed by device and phone number and sent to SPMOB_RESENDOTP_MPIN.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(resendData.CompanyCode));
                _cmd.Parameters.AddWithValue("@MUSR_DEVICEUID", resendData.DeviceId);
                _cmd.Parameters.AddWithValue("@MUSR_MOBILE", resendData.Phone);
                _cmd.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));

                return objComCls.SpDtTbl("SPMOB_RESENDOTP_MPIN", _cmd);

            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        ///To Resend OTP 
        /// </summary>
        public DataTable fetchResendOTP(FetchResendOTPRequest resendData)
        {
            // General resend with the same device, phone and time-limit parameters as
            // fetchResendOTPMPIN, sent to a different procedure.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(resendData.CompanyCode));
                _cmd.Parameters.AddWithValue("@MUSR_DEVICEUID", resendData.DeviceId);
                _cmd.Parameters.AddWithValue("@MUSR_MOBILE", resendData.Phone);
                _cmd.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));

                return objComCls.SpDtTbl("SPMOB_RESENDOTP", _cmd);

            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        ///To Register ResendOTP 
        /// </summary>
        public DataTable fetchRegisterResendOTP(FetchRegResendOTPRequest resendData)
        {
            // Registration resend, keyed only by customer ID, with no device or phone.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(resendData.CompanyCode));
                _cmd.Parameters.AddWithValue("@CUSTID", resendData.CustomerID);
                _cmd.Parameters.AddWithValue("@OTPLIMIT", Convert.ToInt32(WebConfigurationManager.AppSettings["OTPTimeLimited"].ToString()));
                return objComCls.SpDtTbl("SPMOB_RESENDOTP_REG", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
        #region "Verify OTP"
        /// <summary>
        /// To verify transaction OTP
        /// </summary>
        public DataTable VerifyOTPTXN(int remID, long txnRefNo, int CCode, int OTP)
        {
            // Verifies a transaction OTP. All four values arrive already typed, with the reference
            // number as a long, so no parsing can fail here; a null result means the call itself
            // failed.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@REM_ID", remID);
                _cmd.Parameters.AddWithValue("@TXNID", txnRefNo);
                _cmd.Parameters.AddWithValue("@CCODE", CCode);
                _cmd.Parameters.AddWithValue("@OTP", OTP);
                return objComCls.SpDtTbl("SPMOB_VERIFYOTP_TXN", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To verify bene OTP
        /// </summary>
        public DataTable VerifyBeneOTP(int remID, int beneID, int CCode, int OTP)
        {
            // Beneficiary OTP check using @REMID and @BENEID. These names differ from
            // VerifyOTPTXN's @REM_ID, so each method must keep the names its own procedure
            // expects.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@REMID", remID);
                _cmd.Parameters.AddWithValue("@BENEID", beneID);
                _cmd.Parameters.AddWithValue("@CCODE", CCode);
                _cmd.Parameters.AddWithValue("@OTP", OTP);
                return objComCls.SpDtTbl("SPMOB_VERIFYOTP_BENE", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To verify MPIN OTP
        /// </summary>
        public DataTable fetchVerifyMPINOTP(FetchVerfiyOTPPINRequest verifyData)
        {
            // Verifies an MPIN OTP by device and phone. The OTP is passed as received, with no
            // conversion to a number.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(verifyData.CompanyCode));
                _cmd.Parameters.AddWithValue("@MUSR_DEVICEUID", verifyData.DeviceId);
                _cmd.Parameters.AddWithValue("@MUSR_MOBILE", verifyData.Phone);
                _cmd.Parameters.AddWithValue("@OTP", verifyData.OTP);

                return objComCls.SpDtTbl("SPMOB_VERIFYMPINOTP", _cmd);

            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To Verify OTP 
        /// </summary>
        public DataTable fetchVerifyOTP(FetchOTPRequest verifyData)
        {
            // Same parameters as fetchVerifyMPINOTP, sent to SPMOB_VERIFYOTP instead.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(verifyData.CompanyCode));
                _cmd.Parameters.AddWithValue("@MUSR_DEVICEUID", verifyData.DeviceId);
                _cmd.Parameters.AddWithValue("@MUSR_MOBILE", verifyData.Phone);
                _cmd.Parameters.AddWithValue("@OTP", verifyData.OTP);

                return objComCls.SpDtTbl("SPMOB_VERIFYOTP", _cmd);

            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region "Add Remittance"
        /// <summary>
        /// To add Remittance using purpose of txn and souurce of income
        /// </summary>
        public DataSet addRemittance(AddTransactionRequest verifyData)
        {
            // Creates a remittance from the request's string fields. Every numeric field is parsed
            // before the call, so a single malformed value such as RMRate "abc" stops the insert
            // and returns null before anything reaches the database.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@RM_CCODE", Convert.ToInt32(verifyData.CompanyCode));
                _cmd.Parameters.AddWithValue("@RM_REMID", Convert.ToInt32(verifyData.CustomerID));
                // REMITTERID is sent as the beneficiary serial number (@RM_BENSLNO), while
                // CustomerID fills @RM_REMID.
                _cmd.Parameters.AddWithValue("@RM_BENSLNO", Convert.ToInt32(verifyData.REMITTERID));
                // Convert.ToDecimal parses with the server's current culture, so "1,250.500"
                // parses only where those are the group and decimal separators; a null string
                // becomes 0.
                _cmd.Parameters.AddWithValue("@RM_FCAMT", Convert.ToDecimal(verifyData.RMFCAmount));
                _cmd.Parameters.AddWithValue("@RM_SOI", Convert.ToInt32(verifyData.REMSRCINCOME));
                _cmd.Parameters.AddWithValue("@RM_POT", Convert.ToInt32(verifyData.REMPOT));
                _cmd.Parameters.AddWithValue("@RM_RATE", Convert.ToDecimal(verifyData.RMRate));
                _cmd.Parameters.AddWithValue("@RM_LCAMNT", Convert.ToDecimal(verifyData.RMLCAmt));
                // An empty or null RedeemAmt means no redemption and is sent as 0.00; "12.5" is
                // sent as 12.5.
                _cmd.Parameters.AddWithValue("@RM_AMT", Convert.ToDecimal(string.IsNullOrEmpty(verifyData.RedeemAmt) ? "0.00" : verifyData.RedeemAmt));
                _cmd.Parameters.AddWithValue("@REMARKS", verifyData.remark);
                _cmd.Parameters.AddWithValue("@BENEFICIARYAMOUNT", Convert.ToDecimal(verifyData.BeneficiaryAmount));
                _cmd.Parameters.AddWithValue("@CHARGE", Convert.ToDecimal(verifyData.Charge));
                _cmd.Parameters.AddWithValue("@CHARGEINUSD", Convert.ToDecimal(verifyData.ChargeinUSD));
                _cmd.Parameters.AddWithValue("@BACKENDCHARGE", Convert.ToDecimal(verifyData.BackendCharge));
                // IsBenefit is narrowed to Int16, so it must fit in -32768..32767.
                _cmd.Parameters.AddWithValue("@ISBENEFIT", Convert.ToInt16(verifyData.IsBenefit));
                // The ID type depends on redemption. With RedeemAmt "", 0 is sent whatever
                // PdtRemIDType holds; with RedeemAmt "12.5" and PdtRemIDType "3", 3 is sent. When
                // RedeemAmt is set, PdtRemIDType must be numeric or the method returns null.
                _cmd.Parameters.AddWithValue("@REMIDTYPE", Convert.ToInt32(string.IsNullOrEmpty(verifyData.RedeemAmt) ? 0 : Convert.ToInt32(verifyData.PdtRemIDType)));


                // Returns the helper's DataSet, so callers can read more than one result set from
                // the insert.
                return objComCls.SpDsTbl("SPMOB_TT_INSERT_V2_TEST", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region "ExistReferalList"
        /// <summary>
        /// To get Exist referal list
        /// </summary>
        public DataTable GetExistReferalList(CheckPromotionRequest verifyData)
        {
            // Lists a customer's existing referrals. The customer ID is sent as received and the
            // company code as Int32.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CUSTID", verifyData.customerID);
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(verifyData.companyCode));
                return objComCls.SpDtTbl("SPMOB_GETEXISTREFERALLIST", _cmd);

            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region "GetLPHistoryList"
        /// <summary>
        /// To get LP History list
        /// </summary>
        public DataTable GetLPHistoryList(LPRequest verifyData)
        {
            // Same parameters as GetExistReferalList, read from SPMOB_LPHISTORYLIST.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CUSTID", verifyData.customerID);
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(verifyData.companyCode));
                return objComCls.SpDtTbl("SPMOB_LPHISTORYLIST", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region "Remittance"
        /// <summary>
        /// To update remittance status
        /// </summary>
        public DataTable updateRemittanceStatus(TransactionStatusUpdateRequest verifyData)
        {
            // Updates a remittance status. Only CompanyCode is converted; customer, beneficiary
            // serial, status and reference number are sent in their request types.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@RM_CCODE", Convert.ToInt32(verifyData.CompanyCode));
                _cmd.Parameters.AddWithValue("@RM_REMID", verifyData.CustomerID);
                _cmd.Parameters.AddWithValue("@RM_BENSLNO", verifyData.REMITTERID);
                _cmd.Parameters.AddWithValue("@RM_STATUS", verifyData.Status);
                _cmd.Parameters.AddWithValue("@RM_TXNREFNO", verifyData.txnRefNo);
                return objComCls.SpDtTbl("SPMOB_TT_UPDATESTATUS", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region "End-User Details"
        /// <summary>
        /// Returns an empty customer detail object
        /// </summary>
        public FetchCustomerDetail fetchCustomerDetails(int CustomerId)
        {
            // No database call is made: each call returns a new FetchCustomerDetail with default
            // values.
            FetchCustomerDetail _userDetails = new FetchCustomerDetail();
            return _userDetails;
        }
        /// <summary>
        /// To fetch beneficiary Details
        /// </summary>
        public DataSet fetchBeneficiaryDetail(int CustomerId)
        {
            // Loads a customer's beneficiary details under company code 100 and returns them as a
            // DataSet.
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", 100);
                _cmd.Parameters.AddWithValue("@CustID", CustomerId);
                return objComCls.SpDsTbl("SPMOB_BENE_GETDETAILS_V4_TEST", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region "Registration"
        /// <summary>
        /// To fetch registration input details
        /// </summary>
        public DataSet fetchRegistrationInputDetails()
        {
            // Takes no input and loads the registration lists for company 100. A failure is logged
            // with placeholder request and device text before null is returned.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", 100);
                return objComCls.SpDsTbl("SPMOB_REG_GETNATIONALITYANDID_V1", _cmd);

            }
            catch (Exception ex)
            {
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "fetchRegistrationInputDetails";
                logs.reqValue = "NO input";
                logs.deviceID = " NO devideid";
                logs.resValue = "fetchRegistrationInputDetails --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        #endregion
        #region"Branch Locator"


        /// <summary>
        /// To Fetch Mobile Branch Details
        /// </summary>
        public DataSet FetchMobileBranch(string ccode)
        {
            // Returns the branch-locator DataSet for company 100, or null on failure.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", 100);
                return objComCls.SpDsTbl("SPMOB_BRANCHLOCATOR", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }


        #endregion
        #region "End-Others"
        /// <summary>
        /// To Update JudoPay Txn Status
        /// </summary>
        public DataTable UpdateJudoPayStatus(JudoPayStatusRequest objJudoPay)
        {

            // Records a card-payment result. Each optional field falls back to a neutral value, so
            // no field from this method reaches the procedure as null.
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                // A missing value becomes 0 or "": a null referenceNo sends 0, while "98765" sends
                // 98765 as an Int64. A value that is present but non-numeric still throws, and the
                // method returns null.
                _cmd.Parameters.AddWithValue("@ReferenceNo", objJudoPay.referenceNo == null ? 0 : Convert.ToInt64(objJudoPay.referenceNo));
                _cmd.Parameters.AddWithValue("@Status", objJudoPay.Status == null ? 0 : Convert.ToInt32(objJudoPay.Status));
                _cmd.Parameters.AddWithValue("@Message", objJudoPay.Message == null ? "" : objJudoPay.Message);
                _cmd.Parameters.AddWithValue("@ReceiptID", objJudoPay.ReceiptID == null ? "" : Convert.ToString(objJudoPay.ReceiptID));
                _cmd.Parameters.AddWithValue("@PaymentRef", objJudoPay.PaymentRef == null ? "" : Convert.ToString(objJudoPay.PaymentRef));
                return objComCls.SpDtTbl("Sp_JudopayStatusUpdation", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// To update the agent verification of a transaction
        /// </summary>
        public DataTable AgentTxnVerifcation(AgentTxnVerifcationRequest objAgentTxnVerifcation)
        {
            // Holds the result for the single return at the end. Both the success path and the
            // catch assign it, so it is always definitely assigned.
            DataTable xTableRow;

            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                // ReferenceNo and CustID default to 0 when null, and Remarks defaults to "".
                _cmd.Parameters.AddWithValue("@ReferenceNo", objAgentTxnVerifcation.TxnRefno == null ? 0 : Convert.ToInt64(objAgentTxnVerifcation.TxnRefno));
                _cmd.Parameters.AddWithValue("@Message", objAgentTxnVerifcation.Remarks == null ? "" : objAgentTxnVerifcation.Remarks);
                _cmd.Parameters.AddWithValue("@CustID", objAgentTxnVerifcation.AgetntCustID == null ? 0 : Convert.ToInt32(objAgentTxnVerifcation.AgetntCustID));
                // Each amount goes through ToString and back to decimal: "150.25" becomes 150.25
                // and an empty string becomes 0.00.
                _cmd.Parameters.AddWithValue("@CollectedAmount", Convert.ToDecimal(string.IsNullOrEmpty(objAgentTxnVerifcation.CollectedAmount.ToString()) ? "0.00" : objAgentTxnVerifcation.CollectedAmount.ToString()));
                _cmd.Parameters.AddWithValue("@BalanceAmount", Convert.ToDecimal(string.IsNullOrEmpty(objAgentTxnVerifcation.BalancedAmount.ToString()) ? "0.00" : objAgentTxnVerifcation.BalancedAmount.ToString()));
                _cmd.Parameters.AddWithValue("@CashierID", objAgentTxnVerifcation.AgetntCustID == null ? 0 : Convert.ToInt32(objAgentTxnVerifcation.CashierID));

                xTableRow = objComCls.SpDtTbl("SPMOB_UPDATEAGENTTXN", _cmd);


            }
            catch (Exception ex)
            {
                xTableRow = null;
            }
            // Null here means the update threw; a table, even an empty one, means the procedure
            // ran.
            return xTableRow;
        }
        #endregion
        #region "End-Rate"
        /// <summary>
        /// To get products by currency, destination country and delivery type
        /// </summary>
        public DataTable GetProductByCurr(FetchProductRequest reqBeneProd)
        {
            // Lists the products for a currency, destination country and delivery type. The
            // company code and delivery type must be numeric strings.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(reqBeneProd.cmpyCode));
                _cmd.Parameters.AddWithValue("@CURRENCY", reqBeneProd.currency);
                _cmd.Parameters.AddWithValue("@COUNTRY", reqBeneProd.DestCountry);
                _cmd.Parameters.AddWithValue("@DELTYPE", Convert.ToInt32(reqBeneProd.DeliveryType));
                return objComCls.SpDtTbl("SPMOB_GETPRODUCTBYCURRENCY", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }

        /// <summary>
        /// To Get Beneficiary Bank Branches
        /// </summary>
        public DataTable GetBenBranchByBnk(FetchBranchRequest objBranch)
        {
            // Branch search with nine filters, all passed as received to SPMOB_FILLBENBRANCHBYCOU.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@COU", objBranch.country);
                _cmd.Parameters.AddWithValue("@CUR", objBranch.currency);
                _cmd.Parameters.AddWithValue("@DEVTYPE", objBranch.deliveryType);
                _cmd.Parameters.AddWithValue("@CCODE", objBranch.cmpyCode);
                _cmd.Parameters.AddWithValue("@SWIFTCODE", objBranch.swiftCode);
                _cmd.Parameters.AddWithValue("@BNKCODE", objBranch.beneBankCode);
                _cmd.Parameters.AddWithValue("@BRNAME", objBranch.branchName);
                _cmd.Parameters.AddWithValue("@State", objBranch.beneState);
                _cmd.Parameters.AddWithValue("@District", objBranch.beneDistrict);
                return objComCls.SpDtTbl("SPMOB_FILLBENBRANCHBYCOU", _cmd); //qc
            }
            catch (Exception ex)
            {

                return null;
            }
        }


        #endregion
        #region "Action Services"
        /// <summary>
        /// To add contact.Us Records.
        /// </summary>
        public int AddContactUs(AddContactUsRequest objCus)
        {

            // Inserts a contact-us record and returns the new ID from the @Newno output parameter,
            // or -1 on any failure. The command runs here directly rather than through SpDtTbl, so
            // this method attaches the connection and releases it itself.
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _con = new SqlConnection();
            int _newID = 0;
            try
            {

                // The helper's connection replaces the unopened placeholder. It is released in
                // finally even when the catch returns -1.
                _con = objComCls.NewConnection();
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objCus.companyCode));
                _cmd.Parameters.AddWithValue("@Name", objCus.name);
                _cmd.Parameters.AddWithValue("@Mobile", objCus.mobile);
                _cmd.Parameters.AddWithValue("@Email", objCus.email);
                _cmd.Parameters.AddWithValue("@DeviceId", objCus.deviceId);
                _cmd.Parameters.AddWithValue("@RType", objCus.reasonType);
                _cmd.Parameters.AddWithValue("@Descp", objCus.description);
                // @Newno is declared as an Int output so the procedure can hand back the ID of the
                // inserted row.
                SqlParameter outputIdParam = new SqlParameter("@Newno", SqlDbType.Int);
                outputIdParam.Direction = ParameterDirection.Output;
                _cmd.Parameters.Add(outputIdParam);
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.CommandText = "SPMOB_ADDCONTACTUS";
                _cmd.Connection = _con;
                _cmd.ExecuteNonQuery();

                // The output goes through ToString and int.Parse, so 57 becomes 57. A DBNull
                // output becomes "" and int.Parse throws, so a procedure that sets no ID makes the
                // method return -1.
                _newID = int.Parse(_cmd.Parameters["@Newno"].Value.ToString());
            }
            catch (Exception ex)
            {
                // -1 is the failure marker callers must check for, because a real ID is read from
                // the output only on success.
                return -1;
            }
            finally
            {
                // Runs on both the success path and the -1 path, releasing the command and
                // connection through the helper.
                objComCls.CloseSqlCommand(_cmd, _con);
            }
            return _newID;
        }
        /// <summary>
        /// To add AddPromotion Records.
        /// </summary>
        public int AddPromotion(AddPromotionRequest objCus)
        {

            // Inserts a promotion request with the same pattern as AddContactUs: the new ID comes
            // from @Newno, -1 means failure, and the connection is released in finally.
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _con = new SqlConnection();
            int _newID = 0;
            try
            {

                _con = objComCls.NewConnection();
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objCus.companyCode));
                _cmd.Parameters.AddWithValue("@CUSTID", objCus.customerId);
                _cmd.Parameters.AddWithValue("@MOBILE", objCus.mobile);
                _cmd.Parameters.AddWithValue("@DEVICEUID", objCus.deviceId);
                _cmd.Parameters.AddWithValue("@DESCR", objCus.description);

                SqlParameter outputIdParam = new SqlParameter("@Newno", SqlDbType.Int);
                outputIdParam.Direction = ParameterDirection.Output;
                _cmd.Parameters.Add(outputIdParam);
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.CommandText = "SPMOB_INSERTPROMOTION";
                _cmd.Connection = _con;
                _cmd.ExecuteNonQuery();

                // A null @Newno again makes int.Parse fail, and the method returns -1.
                _newID = int.Parse(_cmd.Parameters["@Newno"].Value.ToString());
            }
            catch (Exception ex)
            {
                return -1;
            }
            finally
            {
                objComCls.CloseSqlCommand(_cmd, _con);
            }
            return _newID;
        }
        /// <summary>
        /// To getPromotionReferalFriendList
        /// </summary>
        public DataTable PromotionReferalFriendList(CheckPromotionRequest reqObj)
        {
            // Lists the referred friends for a mobile number within a company.
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(reqObj.companyCode));
                _cmd.Parameters.AddWithValue("@MOBILE", reqObj.mobile);
                return objComCls.SpDtTbl("SPMOB_GETREFERALFRIENDLIST", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To confirm a referral promotion.
        /// </summary>
        public int PromotionConfirmed(ConfirmPromotionRequest objCus)
        {

            // Confirms a referral between two customers and returns the @Newno value, or -1 on
            // failure, using the same execute-and-release pattern as AddContactUs.
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _con = new SqlConnection();
            int _newID = 0;
            try
            {

                _con = objComCls.NewConnection();
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objCus.companyCode));
                _cmd.Parameters.AddWithValue("@REFCUSTID", objCus.referedcustomerID);
                _cmd.Parameters.AddWithValue("@CUSTID", objCus.customerID);
                _cmd.Parameters.AddWithValue("@REFMOBILE", objCus.mobile);
                _cmd.Parameters.AddWithValue("@DEVICEID", objCus.deviceId);

                SqlParameter outputIdParam = new SqlParameter("@Newno", SqlDbType.Int);
                outputIdParam.Direction = ParameterDirection.Output;
                _cmd.Parameters.Add(outputIdParam);
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.CommandText = "SPMOB_CONFIRMPROMOTION";
                _cmd.Connection = _con;
                _cmd.ExecuteNonQuery();

                _newID = int.Parse(_cmd.Parameters["@Newno"].Value.ToString());
            }
            catch (Exception ex)
            {
                return -1;
            }
            finally
            {
                objComCls.CloseSqlCommand(_cmd, _con);
            }
            return _newID;
        }
        /// <summary>
        /// To Register Customer Records.
        /// </summary>
        public DataTable InsertCustomer(AddCustomerRequest objAddCustomer)
        {
            // Registers a customer through SPMOB_REG_CUSTOMERINSERT, with the source fixed at 1
            // and the operation fixed to "insert". Language and ID type must be numeric strings.
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objAddCustomer.CompanyCode));
                _cmd.Parameters.AddWithValue("@FName", objAddCustomer.CustomerFirstName);
                _cmd.Parameters.AddWithValue("@LName", objAddCustomer.CustomerLastName);
                _cmd.Parameters.AddWithValue("@Lang", Convert.ToInt32(objAddCustomer.CustomerLanguage));
                _cmd.Parameters.AddWithValue("@Nationlity", objAddCustomer.CustomerNationality);
                _cmd.Parameters.AddWithValue("@Idtype", Convert.ToInt32(objAddCustomer.CustomerIDType));
                _cmd.Parameters.AddWithValue("@IdNo", objAddCustomer.CustomerIDNo);
                _cmd.Parameters.AddWithValue("@Mobile", objAddCustomer.CustomerMobileNo);
                _cmd.Parameters.AddWithValue("@Email", objAddCustomer.CustomerEmail);
                _cmd.Parameters.AddWithValue("@deviceId", objAddCustomer.DeviceId);
                _cmd.Parameters.AddWithValue("@source", 1);
                _cmd.Parameters.AddWithValue("@SubBy", objAddCustomer.SubmittedBy);
                _cmd.Parameters.AddWithValue("@Operation", "insert");
                return objComCls.SpDtTbl("SPMOB_REG_CUSTOMERINSERT", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        ///To verify registration OTP
        /// </summary>
        public DataTable fetchCustVerifyOTP(int remID, int cCode, int OTP, string IP, string model)
        {
            // Verifies a registration OTP and sends the device model and IP with it; all values
            // are passed as received.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@REMID", remID);
                _cmd.Parameters.AddWithValue("@CCODE", cCode);
                _cmd.Parameters.AddWithValue("@OTP", OTP);
                _cmd.Parameters.AddWithValue("@MODEL", model);
                _cmd.Parameters.AddWithValue("@IP", IP);
                return objComCls.SpDtTbl("SPMOB_REG_VERIFYOTP", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To check if Beneficiary exists.
        /// </summary>
        public DataTable CheckBeneficiary(AddBeneficiaryRequest objAddBene)
        {
            // Checks for an existing beneficiary by destination country, customer, currency,
            // delivery type and first and last name; the match is done in SPMOB_CHECKBENE. The
            // customer ID and delivery type must parse as Int32.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@BEN_DCOU", objAddBene.destinationCountry);
                _cmd.Parameters.AddWithValue("@BEN_REMCODE", Convert.ToInt32(objAddBene.CustomerID));
                _cmd.Parameters.AddWithValue("@BEN_TTCURR", objAddBene.BeneCurrency);
                _cmd.Parameters.AddWithValue("@BEN_DELTYPE", Convert.ToInt32(objAddBene.BeneDeliveryType));
                _cmd.Parameters.AddWithValue("@BEN_FNAME", objAddBene.BeneFirstName);
                _cmd.Parameters.AddWithValue("@BEN_LNAME", objAddBene.BeneLastName);
                return objComCls.SpDtTbl("SPMOB_CHECKBENE", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To Insert New Beneficiary
        /// </summary>
        public DataTable InsertBeneficiary(AddBeneficiaryRequest objAddBene)
        {
            // Inserts a beneficiary through SPMOB_BENEINS_NEW, the same procedure
            // UpdateBeneficiary calls; @Operation and @BEN_SLNO tell the two calls apart.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@BEN_REM", Convert.ToInt32(objAddBene.CustomerID));
                // A parameter whose value is null (not DBNull) is sent by SqlClient as DEFAULT, so
                // the procedure's own default applies to every null field below. If such a
                // parameter has no default, execution fails and the method returns null.
                _cmd.Parameters.AddWithValue("@BEN_SLNO", null);
                _cmd.Parameters.AddWithValue("@BEN_DCOU", objAddBene.destinationCountry);
                _cmd.Parameters.AddWithValue("@BEN_TTPROD", Convert.ToInt64(objAddBene.product));
                _cmd.Parameters.AddWithValue("@BEN_TTCURR", objAddBene.BeneCurrency);
                _cmd.Parameters.AddWithValue("@BEN_DELTYPE", Convert.ToInt32(objAddBene.BeneDeliveryType));
                _cmd.Parameters.AddWithValue("@BEN_PREFIX", null);
                _cmd.Parameters.AddWithValue("@BEN_FNAME", objAddBene.BeneFirstName);
                _cmd.Parameters.AddWithValue("@BEN_MNAME", null);
                _cmd.Parameters.AddWithValue("@BEN_LNAME", objAddBene.BeneLastName);
                _cmd.Parameters.AddWithValue("@BEN_FANAME", objAddBene.BeneName);
                _cmd.Parameters.AddWithValue("@BEN_ALTBENE", null);
                _cmd.Parameters.AddWithValue("@BEN_DOB", null);
                _cmd.Parameters.AddWithValue("@BEN_MOB", objAddBene.BeneMobileNo);
                _cmd.Parameters.AddWithValue("@BEN_PHONE", null);
                _cmd.Parameters.AddWithValue("@BEN_EMAIL", null);
                _cmd.Parameters.AddWithValue("@BEN_POTRF", null);
                _cmd.Parameters.AddWithValue("@BEN_IDTYP", null);
                _cmd.Parameters.AddWithValue("@BEN_IDREF", null);
                _cmd.Parameters.AddWithValue("@BEN_IDPLISS", null);
                _cmd.Parameters.AddWithValue("@BEN_IDIDT", null);
                _cmd.Parameters.AddWithValue("@BEN_IDEDT", null);
                _cmd.Parameters.AddWithValue("@BEN_PRADD", null);
                _cmd.Parameters.AddWithValue("@BEN_STREET", null);
                _cmd.Parameters.AddWithValue("@BEN_NAT", null);
                _cmd.Parameters.AddWithValue("@BEN_DDACCNO", objAddBene.BeneAcIBANNo);
                // An empty bank, branch or SWIFT value is sent as "0"; any other value is sent
                // unchanged.
                _cmd.Parameters.AddWithValue("@BEN_DDBBANKC", Convert.ToString(objAddBene.BeneBeneficiaryBank) == string.Empty ? "0" : (objAddBene.BeneBeneficiaryBank));
                _cmd.Parameters.AddWithValue("@BEN_DDBBRC", Convert.ToString(objAddBene.BeneBeneficiaryBranch) == string.Empty ? "0" : (objAddBene.BeneBeneficiaryBranch));
                _cmd.Parameters.AddWithValue("@BEN_SWIFT", Convert.ToString(objAddBene.SwiftCode) == string.Empty ? "0" : (objAddBene.SwiftCode));
                _cmd.Parameters.AddWithValue("@BEN_ROUTTYPE", null);
                _cmd.Parameters.AddWithValue("@BEN_ROUTCODE", null);
                _cmd.Parameters.AddWithValue("@BEN_DDBBAD1", null);
                _cmd.Parameters.AddWithValue("@BEN_DDBBAD2", null);
                _cmd.Parameters.AddWithValue("@BEN_INTBANK1", null);
                _cmd.Parameters.AddWithValue("@BEN_INTBANK2", null);
                _cmd.Parameters.AddWithValue("@BEN_LTRDATE", null);
                _cmd.Parameters.AddWithValue("@BEN_LTRREF", null);
                _cmd.Parameters.AddWithValue("@BEN_RMRK", null);
                // The customer is recorded as the creator of the new beneficiary.
                _cmd.Parameters.AddWithValue("@BEN_MADEBY", Convert.ToInt32(objAddBene.CustomerID));
                _cmd.Parameters.AddWithValue("@BEN_CSTAT", null);
                _cmd.Parameters.AddWithValue("@BEN_STATE", null);
                _cmd.Parameters.AddWithValue("@BEN_STATUS", null);
                _cmd.Parameters.AddWithValue("@BEN_FLAG", null);
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objAddBene.CompanyCode));
                _cmd.Parameters.AddWithValue("@BEN_CORRBNK", null);
                _cmd.Parameters.AddWithValue("@BEN_ACCTYPE", null);
                _cmd.Parameters.AddWithValue("@BEN_CUSTRELATION", objAddBene.BeneRelation);
                _cmd.Parameters.AddWithValue("@BEN_CUSTREASON", null);
                _cmd.Parameters.AddWithValue("@BEN_AGENTCODE", objAddBene.AgntCode);
                _cmd.Parameters.AddWithValue("@BEN_SUBAGENTCODE", objAddBene.SubAgntCode);
                _cmd.Parameters.AddWithValue("@BEN_PICKUP", objAddBene.PickupLo);
                _cmd.Parameters.AddWithValue("@BEN_IDTYPE", objAddBene.IDtype);
                _cmd.Parameters.AddWithValue("@BEN_IDNO", objAddBene.Idnum);
                _cmd.Parameters.AddWithValue("@BEN_BENADDRESS", objAddBene.Address);
                _cmd.Parameters.AddWithValue("@BEN_BENSTREET", objAddBene.Street);
                _cmd.Parameters.AddWithValue("@BEN_ZIPCODE", objAddBene.Zipcode);
                _cmd.Parameters.AddWithValue("@BEN_BENCOUNTRY", objAddBene.Country);
                _cmd.Parameters.AddWithValue("@BEN_CITY", objAddBene.City);
                _cmd.Parameters.AddWithValue("@BEN_AGENTADDRESS", objAddBene.AgentAddress);
                _cmd.Parameters.AddWithValue("@BEN_SUBAGENTADDRESS", objAddBene.SubAgentAddress);
                // The literal "insert" selects the insert path of the shared procedure.
                _cmd.Parameters.AddWithValue("@Operation", "insert");
                // Missing bank and branch codes default to 0. Branch codes are parsed as Int64 and
                // bank codes as Int32.
                _cmd.Parameters.AddWithValue("@BankCode", objAddBene.BankCode == null ? 0 : Convert.ToInt32(objAddBene.BankCode));
                _cmd.Parameters.AddWithValue("@BranchCode", objAddBene.BranchCode == null ? 0 : Convert.ToInt64(objAddBene.BranchCode));
                _cmd.Parameters.AddWithValue("@BankAddress", objAddBene.BankAddress);
                return objComCls.SpDtTbl("SPMOB_BENEINS_NEW", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        ///To update Beneficiary 
        /// </summary>
        public DataTable UpdateBeneficiary(AddBeneficiaryRequest objUpdateBene)
        {
            // Updates a beneficiary with the same parameter list as InsertBeneficiary, but with
            // the existing serial number and the operation "update".
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@BEN_REM", Convert.ToInt32(objUpdateBene.CustomerID));
                // BeneID identifies the row to update and must be numeric.
                _cmd.Parameters.AddWithValue("@BEN_SLNO ", Convert.ToInt32(objUpdateBene.BeneID));
                _cmd.Parameters.AddWithValue("@BEN_DCOU", objUpdateBene.destinationCountry);
                _cmd.Parameters.AddWithValue("@BEN_TTPROD", Convert.ToInt64(objUpdateBene.product));
                _cmd.Parameters.AddWithValue("@BEN_TTCURR", objUpdateBene.BeneCurrency);
                // Delivery type is sent as received here, while InsertBeneficiary converts it to
                // Int32 first.
                _cmd.Parameters.AddWithValue("@BEN_DELTYPE", objUpdateBene.BeneDeliveryType);
                _cmd.Parameters.AddWithValue("@BEN_PREFIX", null);
                _cmd.Parameters.AddWithValue("@BEN_FNAME", objUpdateBene.BeneFirstName);
                _cmd.Parameters.AddWithValue("@BEN_MNAME", null);
                _cmd.Parameters.AddWithValue("@BEN_LNAME", objUpdateBene.BeneLastName);
                _cmd.Parameters.AddWithValue("@BEN_FANAME", objUpdateBene.BeneName);
                _cmd.Parameters.AddWithValue("@BEN_ALTBENE", null);
                _cmd.Parameters.AddWithValue("@BEN_DOB", null);
                _cmd.Parameters.AddWithValue("@BEN_MOB", objUpdateBene.BeneMobileNo);
                _cmd.Parameters.AddWithValue("@BEN_PHONE", null);
                _cmd.Parameters.AddWithValue("@BEN_EMAIL", null);
                _cmd.Parameters.AddWithValue("@BEN_POTRF", null);
                _cmd.Parameters.AddWithValue("@BEN_IDTYP", null);
                _cmd.Parameters.AddWithValue("@BEN_IDREF", null);
                _cmd.Parameters.AddWithValue("@BEN_IDPLISS", null);
                _cmd.Parameters.AddWithValue("@BEN_IDIDT", null);
                _cmd.Parameters.AddWithValue("@BEN_IDEDT", null);
                _cmd.Parameters.AddWithValue("@BEN_PRADD", null);
                _cmd.Parameters.AddWithValue("@BEN_STREET", null);
                _cmd.Parameters.AddWithValue("@BEN_NAT", null);
                _cmd.Parameters.AddWithValue("@BEN_DDACCNO", objUpdateBene.BeneAcIBANNo);
                _cmd.Parameters.AddWithValue("@BEN_DDBBANKC", Convert.ToString(objUpdateBene.BeneBeneficiaryBank) == string.Empty ? "0" : (objUpdateBene.BeneBeneficiaryBank));
                _cmd.Parameters.AddWithValue("@BEN_DDBBRC", Convert.ToString(objUpdateBene.BeneBeneficiaryBranch) == string.Empty ? "0" : (objUpdateBene.BeneBeneficiaryBranch));
                _cmd.Parameters.AddWithValue("@BEN_SWIFT", Convert.ToString(objUpdateBene.SwiftCode) == string.Empty ? "0" : (objUpdateBene.SwiftCode));
                _cmd.Parameters.AddWithValue("@BEN_ROUTTYPE", null);
                _cmd.Parameters.AddWithValue("@BEN_ROUTCODE", null);
                _cmd.Parameters.AddWithValue("@BEN_DDBBAD1", null);
                _cmd.Parameters.AddWithValue("@BEN_DDBBAD2", null);
                _cmd.Parameters.AddWithValue("@BEN_INTBANK1", null);
                _cmd.Parameters.AddWithValue("@BEN_INTBANK2", null);
                _cmd.Parameters.AddWithValue("@BEN_LTRDATE", null);
                _cmd.Parameters.AddWithValue("@BEN_LTRREF", null);
                _cmd.Parameters.AddWithValue("@BEN_RMRK", null);
                // No creator is sent on update, so the procedure's default applies to @BEN_MADEBY.
                _cmd.Parameters.AddWithValue("@BEN_MADEBY", null);
                _cmd.Parameters.AddWithValue("@BEN_CSTAT", null);
                _cmd.Parameters.AddWithValue("@BEN_STATE", null);
                _cmd.Parameters.AddWithValue("@BEN_STATUS", null);
                _cmd.Parameters.AddWithValue("@BEN_FLAG", null);
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objUpdateBene.CompanyCode));
                _cmd.Parameters.AddWithValue("@BEN_CORRBNK", null);
                _cmd.Parameters.AddWithValue("@BEN_ACCTYPE", null);
                _cmd.Parameters.AddWithValue("@BEN_CUSTRELATION", objUpdateBene.BeneRelation);
                _cmd.Parameters.AddWithValue("@BEN_CUSTREASON", null);
                _cmd.Parameters.AddWithValue("@BEN_AGENTCODE", objUpdateBene.AgntCode);
                _cmd.Parameters.AddWithValue("@BEN_SUBAGENTCODE", objUpdateBene.SubAgntCode);
                _cmd.Parameters.AddWithValue("@BEN_PICKUP", objUpdateBene.PickupLo);
                _cmd.Parameters.AddWithValue("@BEN_IDTYPE", objUpdateBene.IDtype);
                _cmd.Parameters.AddWithValue("@BEN_IDNO", objUpdateBene.Idnum);
                _cmd.Parameters.AddWithValue("@BEN_BENADDRESS", objUpdateBene.Address);
                _cmd.Parameters.AddWithValue("@BEN_BENSTREET", objUpdateBene.Street);
                _cmd.Parameters.AddWithValue("@BEN_ZIPCODE", objUpdateBene.Zipcode);
                _cmd.Parameters.AddWithValue("@BEN_BENCOUNTRY", objUpdateBene.Country);
                _cmd.Parameters.AddWithValue("@BEN_CITY", objUpdateBene.City);
                _cmd.Parameters.AddWithValue("@BEN_AGENTADDRESS", objUpdateBene.AgentAddress);
                _cmd.Parameters.AddWithValue("@BEN_SUBAGENTADDRESS", objUpdateBene.SubAgentAddress);
                // The literal "update" selects the update path of SPMOB_BENEINS_NEW.
                _cmd.Parameters.AddWithValue("@Operation", "update");
                _cmd.Parameters.AddWithValue("@BankCode", objUpdateBene.BankCode == null ? 0 : Convert.ToInt32(objUpdateBene.BankCode));
                _cmd.Parameters.AddWithValue("@BranchCode", objUpdateBene.BranchCode == null ? 0 : Convert.ToInt64(objUpdateBene.BranchCode));
                _cmd.Parameters.AddWithValue("@BankAddress", objUpdateBene.BankAddress);
                return objComCls.SpDtTbl("SPMOB_BENEINS_NEW", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        ///To delete Beneficiary 
        /// </summary>
        public DataTable DelteBeneficiary(DeleteBeneficiaryRequest objUpdateBene)
        {
            // Deletes a beneficiary by customer, serial number and company. The customer ID is
            // parsed as Int64 here, wider than in the insert and update methods.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@BEN_REM", Convert.ToInt64(objUpdateBene.CustomerID));
                _cmd.Parameters.AddWithValue("@BEN_SLNO ", Convert.ToInt32(objUpdateBene.BeneSlNo));
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objUpdateBene.CompanyCode));
                return objComCls.SpDtTbl("SPMOB_BENEDEL", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region"DIsplay Rate"
        /// <summary>
        /// To get display rates
        /// </summary>
        public DataTable GetRate(FetchRateRequest objRate)
        {
            // Loads the display rates for a company; the company code must be numeric.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objRate.companyCode));
                return objComCls.SpDtTbl("SPMOB_GETDISPLAYRATE", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To get rate details for a beneficiary
        /// </summary>
        public DataTable DisplayBeneRate(FetchBeneRateRequest objRate)
        {
            // Loads the rate for a customer and beneficiary pair; all three IDs must be numeric
            // strings.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@RM_REMID", Convert.ToInt32(objRate.customerID));
                _cmd.Parameters.AddWithValue("@RM_BENID", Convert.ToInt32(objRate.beneficiaryID));
                _cmd.Parameters.AddWithValue("@RM_CCODE", Convert.ToInt32(objRate.companyCode));
                return objComCls.SpDtTbl("SPMOB_GETREMBEN_RATE_TEST", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region"My Transaction"
        /// <summary>
        /// To Fetch receipt Details
        /// </summary>
        public DataTable FetchTXNReceipt(FetchTxnReceiptRequest objTxn, string ip, string browserAgent)
        {
            // Loads a transaction's details for the receipt and sends the caller's IP and browser
            // agent with the request. The reference number is sent as received.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@RM_REMID", Convert.ToInt32(objTxn.customerID));
                _cmd.Parameters.AddWithValue("@RM_TXNREFNO", objTxn.txnRefNo);
                _cmd.Parameters.AddWithValue("@RM_CCODE", Convert.ToInt32(objTxn.cmpyCode));
                _cmd.Parameters.AddWithValue("@IP", ip);
                _cmd.Parameters.AddWithValue("@BAgent", browserAgent);
                return objComCls.SpDtTbl("SPMOB_TT_GETTXNDETAILS_V5", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// To Fetch Agent receipt Details
        /// </summary>
        public DataTable FetchAgentTXNReceipt(FetchAgentTxnReceiptRequest objTxn, string ip, string browserAgent)
        {
            // Agent counterpart of FetchTXNReceipt, with identical parameters and a separate
            // procedure.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@RM_REMID", Convert.ToInt32(objTxn.customerID));
                _cmd.Parameters.AddWithValue("@RM_TXNREFNO", objTxn.txnRefNo);
                _cmd.Parameters.AddWithValue("@RM_CCODE", Convert.ToInt32(objTxn.cmpyCode));
                _cmd.Parameters.AddWithValue("@IP", ip);
                _cmd.Parameters.AddWithValue("@BAgent", browserAgent);
                return objComCls.SpDtTbl("SPMOB_AGENT_TT_GETTXNDETAILS_V5", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Get list of txns
        /// </summary>
        public DataTable GetTransactions(FetchTransactionStatusRequest objRate)
        {
            // Lists a customer's transactions for a company; both IDs must parse as Int32.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@RM_CCODE", Convert.ToInt32(objRate.companyCode));
                _cmd.Parameters.AddWithValue("@RM_REMID", Convert.ToInt32(objRate.customerID));
                return objComCls.SpDtTbl("SPMOB_TT_GETTXNFORREMID_V2", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region "Loyality Program"
        /// <summary>
        /// To fetch LP company list
        /// </summary>
        public DataTable GetLPCompany(FetchLPCmpyRequest objLpReq)
        {
            // Loads the loyalty-programme companies for a company code.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@LP_CCODE", Convert.ToInt32(objLpReq.companyCode));
                return objComCls.SpDtTbl("SPMOB_GETLPCMPY", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region" ChangePsswrd->CHG_PSWRD"

        /// <summary>
        /// To Change Passwrd 
        /// </summary>
        public DataTable ChangePasswrd(UserChangePwdRequest objUser)
        {

            CryptorEngine objencr = new CryptorEngine();

            // Sends the new value and the old value unchanged to SPMOB_RESETPIN, along with the
            // customer and company. A failure returns null.
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CustID", objUser.customerID);
                _cmd.Parameters.AddWithValue("@PWD", objUser.Passwrd);
                _cmd.Parameters.AddWithValue("@OLDPWD", objUser.OldPwd);
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objUser.companyCode));
                return objComCls.SpDtTbl("SPMOB_RESETPIN", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #endregion
        #region "Change MPIN"
        /// <summary>
        /// To UpdatePIN
        /// </summary>
        public DataTable UpdateMPIN(FetchUpdatePINRequest objUser)
        {
            // Updates the PIN for a customer, user and device; the new value is sent as received.
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CustID", objUser.custID);
                _cmd.Parameters.AddWithValue("@PASSWORD", objUser.newPassword);
                _cmd.Parameters.AddWithValue("@USERID", objUser.UserID);
                _cmd.Parameters.AddWithValue("@MUSR_DEVICEUID", objUser.DeviceID);
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objUser.CompanyCode));
                return objComCls.SpDtTbl("SPMOB_UPDATEPIN", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
        #region"PromotionCode"
        /// <summary>
        /// To verify a refer-a-friend promotion code
        /// </summary>
        public DataTable VerifyPromotionCode(FetchPromoCodeRequest objPromo)
        {
            // Checks a promotion code identified by the customer's unique ID. The company code and
            // customer ID pass through unconverted.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@UID", objPromo.customerUniqueID);
                _cmd.Parameters.AddWithValue("@CCODE", objPromo.companyCode);
                _cmd.Parameters.AddWithValue("@CustID", objPromo.customerID);
                return objComCls.SpDtTbl("SPMOB_VERIFY_REFERFRIENDLOYALITY", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region "Customer Redeem"
        /// <summary>
        /// To Add AddCustomerLoyaltyRedeem Records.
        /// </summary>
        public DataTable AddCustomerLoyaltyRedeem(AddCustomerLoyaltyRedeemRequest objCus)
        {
            // Records a loyalty redemption (points, amount and merchant) for a customer, with
            // @LPCUSTREF sent as 0. Any exception returns null.
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _con = new SqlConnection();
            try
            {
                _con = objComCls.NewConnection();
                _cmd.Parameters.AddWithValue("@LPCUSTCCODE", Convert.ToInt32(objCus.companyCode));
                _cmd.Parameters.AddWithValue("@LPCUSTMADEBY", objCus.CUSTID);
                _cmd.Parameters.AddWithValue("@LPCUSTPOINTS", objCus.LPPOINTS);
                _cmd.Parameters.AddWithValue("@LPCUSTAMT", objCus.LPREDEEMAMOUNT);
                _cmd.Parameters.AddWithValue("@LPCUSTMERCHANT", objCus.LPCUSTMERCHANT);
                _cmd.Parameters.AddWithValue("@LPCUSTREF", 0);

                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Connection = _con;

                return objComCls.SpDtTbl("SPMOB_CUSTREDEEMOPERATION", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        #endregion
        #region "Merchant Redeem"
        /// <summary>
        /// To Add AddMerchantRedeemApprove Records.
        /// </summary>
        public DataTable AddMerchantRedeemApprove(AddMerchantRedeemRequest objCus)
        {
            // Approves a merchant redemption identified by reference number, approver and
            // merchant.
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _con = new SqlConnection();
            try
            {
                _con = objComCls.NewConnection();
                _cmd.Parameters.AddWithValue("@LPCUSTCCODE", Convert.ToInt32(objCus.companyCode));
                _cmd.Parameters.AddWithValue("@LPCUSTAPPBY", objCus.custid);
                _cmd.Parameters.AddWithValue("@LPCUSTREF", objCus.refno);
                _cmd.Parameters.AddWithValue("@LPCUSTMERCHANT", objCus.merchantid);
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Connection = _con;

                return objComCls.SpDtTbl("SPMOB_UPDATECUSTREDEEMSTATUS", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        #endregion
        #region "Customer Loyalty Status"
        /// <summary>
        /// To Update Customer Redeem Status   
        /// </summary>
        public DataTable UpdateCustomerLoyalyStatus(UpdateCustomerLoyalityStatusRequest objCus)
        {
            // Changes the redemption status for a customer's reference number within a company.
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _con = new SqlConnection();
            try
            {
                _con = objComCls.NewConnection();
                _cmd.Parameters.AddWithValue("@LPCUSTCCODE", Convert.ToInt32(objCus.companyCode));
                _cmd.Parameters.AddWithValue("@LPCUSTMADEBY", objCus.custid);
                _cmd.Parameters.AddWithValue("@LPCUSTREF", objCus.refno);
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Connection = _con;
                return objComCls.SpDtTbl("SPMOB_CHANGECUSTREDEEMSTATUS", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        #endregion
        #region "Merchant List"
        /// <summary>
        /// To fetch merchant's details 
        /// </summary>
        public DataTable GetLPMerchantDetails(FetchMerchantRequest objMerchantList)
        {
            // Loads merchant details; the company, merchant and customer IDs must all be numeric
            // strings.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(objMerchantList.companyCode));
                _cmd.Parameters.AddWithValue("@MERCHANTID", Convert.ToInt32(objMerchantList.merchantID));
                _cmd.Parameters.AddWithValue("@CUSTOMERID", Convert.ToInt32(objMerchantList.customerID));
                return objComCls.SpDtTbl("SPMOB_LPMERCHANTLIST", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region "Transaction Receipt"
        /// <summary>
        /// Loads the receipt data for one transaction. There is no try/catch here, so unlike the
        /// neighbouring methods a database failure reaches the caller as an exception instead of a
        /// null result.
        /// </summary>
        public DataSet GetTransactionDetails(AddTransReceiptRequest TransReceipt)
        {

            SqlCommand _cmd = new SqlCommand();
            _cmd.CommandType = CommandType.StoredProcedure;
            _cmd.Parameters.AddWithValue("@RM_CCODE", TransReceipt.companyCode);
            _cmd.Parameters.AddWithValue("@RM_REMID", TransReceipt.custid);
            _cmd.Parameters.AddWithValue("@RM_TXNREFNO", TransReceipt.transrefno);
            return objComCls.SpDsTbl("SPMOB_TT_GETRECEIPTDTS", _cmd);
        }
        #endregion
        #region "KYC Operations"
        /// <summary>
        /// Creates a KYC pre-registration record from the applicant's names, phone, ID number, date
        /// of birth, device and registration type. Failures are logged and return null.
        /// </summary>
        public DataTable FetchPreRegistration(FetchPreRegistrationRequest PreRegistrationData)
        {
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(PreRegistrationData.CompanyCode));
                // The names are joined with single spaces and only the ends are trimmed. "Sam" +
                // "" + "Lee" gives "Sam  Lee", with two inner spaces, while an empty first and
                // middle name gives just "Lee". Null parts join as empty text.
                _cmd.Parameters.AddWithValue("@NAME", (PreRegistrationData.CustomerFName + " " + PreRegistrationData.CustomerMName + " " + PreRegistrationData.CustomerLName).Trim());
                _cmd.Parameters.AddWithValue("@MOB", PreRegistrationData.Phone);
                _cmd.Parameters.AddWithValue("@CPRNO", PreRegistrationData.IDNo);
                _cmd.Parameters.AddWithValue("@DOB", PreRegistrationData.Dob);
                // The IP address is sent as null, which SqlClient treats as the parameter's
                // default.
                _cmd.Parameters.AddWithValue("@IPADDRESS", null);
                _cmd.Parameters.AddWithValue("@MUSR_DEVICEUID", PreRegistrationData.DeviceId);
                // RegType is narrowed to Int16, so it must be a small numeric string.
                _cmd.Parameters.AddWithValue("@REG_TYPE", Convert.ToInt16(PreRegistrationData.RegType));
                return objComCls.SpDtTbl("SPMOBKYC_CUSTPREREG_V1", _cmd);

            }
            catch (Exception ex)
            {
                // Logged under PreRegistrationData with the full request JSON and the exception
                // text.
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "PreRegistrationData";
                logs.reqValue = JsonConvert.SerializeObject(PreRegistrationData);
                logs.deviceID = Convert.ToString(PreRegistrationData.DeviceId.ToString());
                logs.resValue = "PreRegistrationData --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }

        /// <summary>
        /// Verifies the pre-registration OTP by company, mobile and ID number. The OTP and ID are
        /// sent as received.
        /// </summary>
        public DataTable PreRegistrationOTPVerifyOTP(PreRegistrationOTPRequest PreRegVerify)
        {
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(PreRegVerify.CompanyCode));
                _cmd.Parameters.AddWithValue("@MOBNO", PreRegVerify.Phone);
                _cmd.Parameters.AddWithValue("@OTP", PreRegVerify.OTP);
                _cmd.Parameters.AddWithValue("@ID", PreRegVerify.IDNO);
                return objComCls.SpDtTbl("SPMOBKYC_VERIFIED_NEW", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }

        /// <summary>
        /// Inserts the full KYC registration record. Only the company code, source of income and
        /// service industry are converted; everything else passes through as received.
        /// </summary>
        public DataTable InsertCustomerRegistration(NewCustomerRegRequest CustomerRegistration)
        {
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(CustomerRegistration.CompanyCode));
                _cmd.Parameters.AddWithValue("@FNAME", CustomerRegistration.CustomerFirstName);
                _cmd.Parameters.AddWithValue("@MIDDLENME", CustomerRegistration.CustomerMiddleName);
                _cmd.Parameters.AddWithValue("@LASTNME", CustomerRegistration.CustomerLastName);
                _cmd.Parameters.AddWithValue("@DOB", CustomerRegistration.DOB);
                _cmd.Parameters.AddWithValue("@NATIONALITY", CustomerRegistration.Nationality);
                _cmd.Parameters.AddWithValue("@EMAIL", CustomerRegistration.CustomerEmail);
                _cmd.Parameters.AddWithValue("@MOBILENO", CustomerRegistration.CustomerMobileNo);
                _cmd.Parameters.AddWithValue("@IDTYPE", CustomerRegistration.CustomerIDType);
                _cmd.Parameters.AddWithValue("@IDNUMBER", CustomerRegistration.CustomerIDNo);
                _cmd.Parameters.AddWithValue("@EXPDATE", CustomerRegistration.IDExpDate);
                _cmd.Parameters.AddWithValue("@PLACEISSUE", CustomerRegistration.IDPlaceOfIssue);
                _cmd.Parameters.AddWithValue("@IDISSUEDATE", CustomerRegistration.IDIssueDate);
                _cmd.Parameters.AddWithValue("@GENDER", CustomerRegistration.Gender);
                _cmd.Parameters.AddWithValue("@ADDRESS", CustomerRegistration.Address);
                _cmd.Parameters.AddWithValue("@ZIPCODE", CustomerRegistration.ZipCode);
                _cmd.Parameters.AddWithValue("@CNTISSUE", CustomerRegistration.IDIssueCountry);
                _cmd.Parameters.AddWithValue("@POB", CustomerRegistration.PlaceOfBirth);
                _cmd.Parameters.AddWithValue("@COB", CustomerRegistration.CountryofBirth);
                // A null source of income or service industry sends 0, and "4" sends 4. A
                // non-numeric value throws, and the method returns null.
                _cmd.Parameters.AddWithValue("@SOI", CustomerRegistration.SOI == null ? 0 : Convert.ToInt32(CustomerRegistration.SOI));
                _cmd.Parameters.AddWithValue("@SERVICE", CustomerRegistration.ServiceIndustry == null ? 0 : Convert.ToInt32(CustomerRegistration.ServiceIndustry));
                _cmd.Parameters.AddWithValue("@OPERATION", "insert");
                return objComCls.SpDtTbl("SPMOBKYC_CUSTREGOPR_NEW", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }

        /// <summary>
        /// Records an uploaded KYC video file name against the pre-registration ID, with the
        /// operation "insert".
        /// </summary>
        public DataTable VideoUploadOperation(VideoUploadRequest VideoUploadData)
        {
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(VideoUploadData.CompanyCode));
                _cmd.Parameters.AddWithValue("@NAME", VideoUploadData.ImageName);
                _cmd.Parameters.AddWithValue("@REMCODE", VideoUploadData.customerPreRegID);
                _cmd.Parameters.AddWithValue("@OPERATION", "insert");
                return objComCls.SpDtTbl("SPMOBKYC_VIDEOUPOPR_NEW", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// Records an image uploaded for a transaction. The transaction reference and customer ID
        /// are parsed as Int64, and the image name is sent both as the name and as the path.
        /// </summary>
        public DataTable ImageUploadOperation(ImageUploadRequest ImageUploadData)
        {
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(ImageUploadData.CompanyCode));
                _cmd.Parameters.AddWithValue("@REFNO", Convert.ToInt64(ImageUploadData.TxnRefNo));
                _cmd.Parameters.AddWithValue("@MADEBY", Convert.ToInt64(ImageUploadData.CustId));
                _cmd.Parameters.AddWithValue("@DEPOSIT", ImageUploadData.DepositRefNo);
                _cmd.Parameters.AddWithValue("@IMGNAME", ImageUploadData.ImgName);
                _cmd.Parameters.AddWithValue("@IMGPATH", ImageUploadData.ImgName);
                _cmd.Parameters.AddWithValue("@REMARK", ImageUploadData.Remark);
                return objComCls.SpDtTbl("SPMOB_TXNIMGUPOPR_130922", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// Records the front, back and selfie image names for a pre-registered customer. The dt
        /// argument is serialized to XML first, so a failure there also returns null.
        /// </summary>
        public DataTable DocUploadOperation(DocUploadRequest DocUploadData, DataTable dt)
        {
            try
            {
                string strWrDataTable = objComCls.ConvertDataTableToXML(dt);

                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(DocUploadData.CompanyCode));
                _cmd.Parameters.AddWithValue("@DOCBACKIMAGE", DocUploadData.DocBackImage);
                _cmd.Parameters.AddWithValue("@DOCFRONTIMAGE", DocUploadData.DocFrontImage);
                _cmd.Parameters.AddWithValue("@SELFEEIMAGE", DocUploadData.selfieImage);
                _cmd.Parameters.AddWithValue("@REMCODE", DocUploadData.customerPreRegID);
                return objComCls.SpDtTbl("SPMOBKYC_DOCUPOPRIMG_V1", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// Completes KYC processing for a pre-registered customer with its registration status. The
        /// pre-registration ID must fit Int64 and RegStatus must fit Int16.
        /// </summary>
        public DataSet KYCOperation(KycApproveRequest KycApproveData)
        {
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(KycApproveData.CompanyCode));
                _cmd.Parameters.AddWithValue("@MOB", KycApproveData.CustMobileNo);
                _cmd.Parameters.AddWithValue("@IDNO", KycApproveData.CustIIDNo);
                _cmd.Parameters.AddWithValue("@REMCODE", Convert.ToInt64(KycApproveData.customerPreRegID));
                _cmd.Parameters.AddWithValue("@PASSWORD", KycApproveData.Password);
                _cmd.Parameters.AddWithValue("@DEVICEID", KycApproveData.DeviceId);
                _cmd.Parameters.AddWithValue("@REGSTATUS", Convert.ToInt16(KycApproveData.RegStatus));
                _cmd.Parameters.AddWithValue("@USERID", KycApproveData.UserID);
                return objComCls.SpDsTbl("SPMOBKYC_CUSTPROCESS_V1", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// Stores card details for a customer, with all values sent as received.
        /// </summary>
        public DataTable CustCardOperation(CustCardRequest CustCardData)
        {
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(CustCardData.CompanyCode));
                _cmd.Parameters.AddWithValue("@REMCODE", CustCardData.CustID);
                _cmd.Parameters.AddWithValue("@HOLDERNAME", CustCardData.AccountHolderName);
                _cmd.Parameters.AddWithValue("@EXPIRYDATE", CustCardData.CardExpiryDate);
                _cmd.Parameters.AddWithValue("@CARDNO", CustCardData.CardNo);
                return objComCls.SpDtTbl("SPMOB_CARDOPR", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// Sends a customer's transaction reference to SPMOB_SUCESSTXNOPR, with the company code
        /// parsed as Int32.
        /// </summary>
        public DataTable TxnSucessOpr(TxnSucessRequest TxnSucessData)
        {
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(TxnSucessData.CompanyCode));
                _cmd.Parameters.AddWithValue("@REMCODE", TxnSucessData.CustID);
                _cmd.Parameters.AddWithValue("@TXNREFNO", TxnSucessData.txnRefno);
                return objComCls.SpDtTbl("SPMOB_SUCESSTXNOPR", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region ContactUs
        /// <summary>
        /// Takes no parameters and returns the contact-us table, or null on failure.
        /// </summary>
        public DataTable getContactUS()
        {
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                return objComCls.SpDtTbl("SPMOB_CONTACTUS", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region SchoolFee
        /// <summary>
        /// To Fetch School Receipt Details
        /// </summary>
        public DataSet FetchTXNSchoolReceipt(FetchTxnSchReceiptRequest objTxn)
        {
            // Loads school fee transaction details as a DataSet; the customer ID and company code
            // must be numeric.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@custID", Convert.ToInt32(objTxn.customerID));
                _cmd.Parameters.AddWithValue("@ST_TXNREFNO", objTxn.txnRefNo);
                _cmd.Parameters.AddWithValue("@CCode", Convert.ToInt32(objTxn.cmpyCode));
                return objComCls.SpDsTbl("SPMOB_SCH_GETTXNDETAILS", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To Fetch List of School
        /// </summary>
        public DataTable FetchSchoolList_DLL(int cCode)
        {
            // Lists the schools for a company code.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", cCode); //qc
                return objComCls.SpDtTbl("SPMOB_SCHOOLLIST", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// To fetch school applicable amount
        /// </summary>
        public DataSet FetchApplSchFee(int cCode, long schCode, string customerID)
        {
            // Loads the applicable fee for a school and customer; the customer ID string is parsed
            // as Int32.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCode", cCode);
                _cmd.Parameters.AddWithValue("@SchoolCde", schCode);
                _cmd.Parameters.AddWithValue("@custID", Convert.ToInt32(customerID));
                return objComCls.SpDsTbl("SPMOB_GETAPPL_FEE", _cmd); //qc
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// To Get Student Fee List for parent
        /// </summary>
        public DataTable FetchSchoolFeeList(int Ccode, long SclRefNo)
        {
            // Lists the student fees for a school reference.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Ccode);
                _cmd.Parameters.AddWithValue("@SCHOOLREF", SclRefNo);
                return objComCls.SpDtTbl("SPMOB_FetchPBC961STUDGRID", _cmd); //qc
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// To Insert Student
        /// </summary>
        public DataSet InsertStudent(int cCode, string RegNo, int RemId, string Name, string standard, string division, decimal Fee, int schoolID, string stdId, string action = null, int SlNo = 0)
        {
            // Sends a student record, with an optional action and serial number, to
            // SPMOB_INSERTSTUD and returns its DataSet.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@RegNo", RegNo);
                _cmd.Parameters.AddWithValue("@RemId", RemId);
                _cmd.Parameters.AddWithValue("@Name", Name);
                _cmd.Parameters.AddWithValue("@Standard", standard);
                _cmd.Parameters.AddWithValue("@Division", division);
                _cmd.Parameters.AddWithValue("@Fee", Fee);
                _cmd.Parameters.AddWithValue("@Ccode", cCode);
                _cmd.Parameters.AddWithValue("@SchoolId", schoolID);
                _cmd.Parameters.AddWithValue("@StdId", stdId);
                // When action keeps its default of null, the parameter is sent as DEFAULT and the
                // procedure's default applies; SlNo defaults to 0.
                _cmd.Parameters.AddWithValue("@action", action);
                _cmd.Parameters.AddWithValue("@SlNo", SlNo);
                return objComCls.SpDsTbl("SPMOB_INSERTSTUD", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// To Bind Student
        /// </summary>
        public DataTable BindStudent(int Ccode, long RemId, int SchoolID = 0)
        {
            // Lists a customer's students, optionally limited to one school.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@RemId", RemId);
                _cmd.Parameters.AddWithValue("@Ccode", Ccode);
                // SchoolID 0 means no filter: the parameter is left off entirely. SchoolID 7 adds
                // @SchoolID = 7.
                if (SchoolID != 0)
                {
                    _cmd.Parameters.AddWithValue("@SchoolID", SchoolID);
                }
                return objComCls.SpDtTbl("SPONLINE_BINDSTUD", _cmd); //qc
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        #region School_Fee_Txn_Inset onview 26-06-2020
        /// <summary>
        /// To insert school fee payment
        /// </summary>
        public string Insert_SclFee_Txn(AddSchoolFeeTxnRequest obj, DataTable DtItems)
        {
            // Inserts a school fee payment with its line items and returns the string from @Newno;
            // "-1" marks a failure.
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _con = new SqlConnection();
            string _newID = "0";
            try
            {
                // The item table is serialized to XML and sent as @xmlString, so the procedure
                // receives the fee lines as that text.
                string strDataTable = objComCls.ConvertDataTableToXML(DtItems);
                _con = objComCls.NewConnection();
                _cmd.Parameters.AddWithValue("@CCODE", obj.CompanyCode);
                _cmd.Parameters.AddWithValue("@SchoolCode", Convert.ToInt64(obj.schoolCode));
                _cmd.Parameters.AddWithValue("@ParentId", Convert.ToInt32(obj.CustomerID));
                _cmd.Parameters.AddWithValue("@RefNo", Convert.ToInt64(obj.RefNo));
                _cmd.Parameters.AddWithValue("@ApcbleFeeStructure", Convert.ToInt32(obj.applfeeStrct));
                _cmd.Parameters.AddWithValue("@IncAnnulaFeeType", Convert.ToInt32(obj.applyfeeType));
                _cmd.Parameters.AddWithValue("@IncAnnulaFee", Convert.ToInt32(obj.annualfeeCheck));
                _cmd.Parameters.AddWithValue("@FRMMounth", Convert.ToInt32(obj.fromMonth));
                _cmd.Parameters.AddWithValue("@TOMounth", Convert.ToInt32(obj.toMonth));
                _cmd.Parameters.AddWithValue("@TotalFEEpaid", Convert.ToDecimal(obj.totalAmount));
                _cmd.Parameters.AddWithValue("@AddCharge", Convert.ToDecimal(obj.addCharge));
                _cmd.Parameters.AddWithValue("@UserID", Convert.ToInt32(obj.CustomerID));
                _cmd.Parameters.AddWithValue("@xmlString", strDataTable);
                _cmd.Parameters.AddWithValue("@Operation", obj.operation);
                _cmd.Parameters.AddWithValue("@Nationality", obj.nationlity);
                _cmd.Parameters.AddWithValue("@IDType", Convert.ToInt32(obj.idType));
                _cmd.Parameters.AddWithValue("@IdNo", obj.idNo);
                _cmd.Parameters.AddWithValue("@MobileNo", obj.mobileNo);
                // A string output of up to 500 characters. A DBNull output becomes an empty string
                // on ToString rather than an error.
                SqlParameter outputIdParam = new SqlParameter("@Newno", SqlDbType.VarChar, 500);
                outputIdParam.Direction = ParameterDirection.Output;
                _cmd.Parameters.Add(outputIdParam);
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.CommandText = "SPMOB_PBC961STUDTXN";
                _cmd.Connection = _con;
                _cmd.ExecuteNonQuery();
                // Unlike the int-returning methods, the output is not parsed, so any text the
                // procedure sets is returned as it is.
                _newID = _cmd.Parameters["@Newno"].Value.ToString();
            }
            catch (Exception ex)
            {
                // A failure returns "-1" after the finally block releases the command and
                // connection.
                return "-1";
            }
            finally
            {
                objComCls.CloseSqlCommand(_cmd, _con);
            }
            return _newID;
        }
        #endregion
        #endregion
        #region "Reload"
        /// <summary>
        /// Opens the shared sqlConn only when it is not already open, so repeated calls do not
        /// reopen it. sqlConn must be assigned first.
        /// </summary>
        public void openConnection()
        {
            if (sqlConn.State != ConnectionState.Open)
            {
                sqlConn.Open();
            }
        }


        /// <summary>
        /// Returns a new, opened connection built from con_string. The caller owns it and should
        /// release it, for example through closeConnection.
        /// </summary>
        public SqlConnection openConnection(SqlConnection connectionNew)
        {
            // The argument is overwritten, so the connection the caller passed in is neither used
            // nor closed here.
            connectionNew = new SqlConnection(_sqlConnectionString);

            if (connectionNew.State != ConnectionState.Open)
            {
                connectionNew.Open();
            }

            return connectionNew;
        }

        /// <summary>
        /// Reads the con_string entry from configuration on every access. A missing entry makes the
        /// indexer return null, and ToString then throws.
        /// </summary>
        public string _sqlConnectionString
        {
            get
            {
                return ConfigurationManager.ConnectionStrings["con_string"].ToString();
            }
        }
        /// <summary>
        /// Closes, pool-clears and disposes a connection that is not closed, then returns null. A
        /// null or already closed connection is returned unchanged, so callers should assign the
        /// result back.
        /// </summary>
        public SqlConnection closeConnection(SqlConnection connectionNew)
        {
            if ((connectionNew != null) && (connectionNew.State != ConnectionState.Closed)) // check is sqlConn is valid and not closed
            {
                connectionNew.Close();
                // ClearPool discards the pooled connections for this connection's string, so the
                // next open creates a fresh physical connection.
                SqlConnection.ClearPool(connectionNew);
                connectionNew.Dispose(); // safe side dispose the connection
                connectionNew = null;
            }

            return connectionNew;
        }

        #endregion
        #region"POTSOI"
        /// <summary>
        /// To Fetch POT & SOI Details
        /// </summary>
        public DataSet FetchPOTSOI(int PdtCode)
        {
            // Loads the purpose-of-transfer and source-of-income lists for a product under company
            // 100.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", 100);
                _cmd.Parameters.AddWithValue("@PDTCODE", PdtCode);
                return objComCls.SpDsTbl("SPMOB_FILLSOIPOT_NEW", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        /// <summary>
        /// To Fetch beneficiary parameters for country, currency, delivery type and product
        /// </summary>
        public DataSet FetchParameter(FetchParameterRequest FetchParameterData)
        {
            // Loads the beneficiary parameter set for a country, currency, delivery type and
            // product under company 100. The values are sent as received.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", 100);
                _cmd.Parameters.AddWithValue("@DCOU", FetchParameterData.ContryCode);
                _cmd.Parameters.AddWithValue("@CURR", FetchParameterData.CurrCode);
                _cmd.Parameters.AddWithValue("@DELVTYPE", FetchParameterData.DeliveryType);
                _cmd.Parameters.AddWithValue("@PRODID", FetchParameterData.PdtCode);
                return objComCls.SpDsTbl("SPMOB_FetchBeneficiaryParams_NEW_TEST", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region "Agent"
        /// <summary>
        /// Loads the sub-agents for an agent code under company 100.
        /// </summary>
        public DataSet SubAgentData(string AGENTCODE)
        {
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@CCODE", 100);
                _cmd.Parameters.AddWithValue("@AGENTCODE", AGENTCODE);

                return objComCls.SpDsTbl("SPMOB_FILLSUBAGENT_13092022", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
        #region "TXN Charge"
        /// <summary>
        /// Loads slab-wise charges for a product under company 100, with the agent fixed at 155.
        /// </summary>
        public DataSet FetchCharge(int PdtCode)
        {
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", 100);
                _cmd.Parameters.AddWithValue("@PRDT", PdtCode);
                _cmd.Parameters.AddWithValue("@AGENT", 155);
                return objComCls.SpDsTbl("SP_SLABWISECHARGES_TEST", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
        #region JudoController
        public DataSet JudoGetTxnSp(string ccode)
        {
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@TXN_REFNO", ccode);
                return objComCls.SpDsTbl("GETJUDOPAYTXN", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion
        #region "KYC Registration  idkit"
        /// <summary>
        /// Logs an ID-verification response for a KYC attempt and returns the new log ID. A return
        /// of -1 signals an exception.
        /// </summary>
        public long KYCIDMISSIONLOG(string IDno, string MobileNo, string ErrorDescription, int Source, string Name)
        {
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@KYCIDMISSION_CPRNO", IDno);
                _cmd.Parameters.AddWithValue("@KYCIDMISSION_MOBILENO", MobileNo);
                _cmd.Parameters.AddWithValue("@KYCIDMISSION_RESPONSE", ErrorDescription);
                _cmd.Parameters.AddWithValue("@KYCREG_SOURCE", Source);
                _cmd.Parameters.AddWithValue("@KYCIDMISSION_NAME", Name);
                SqlParameter outputIdParam = new SqlParameter("@Newno", SqlDbType.Int);
                outputIdParam.Direction = ParameterDirection.Output;
                _cmd.Parameters.Add(outputIdParam);
                _cmd.CommandType = CommandType.StoredProcedure;
                // The Int output is declared above; ExecuteQueryLong runs the command and returns,
                // as a long, the value read under the name "Newno".
                long _newID = objComCls.ExecuteQueryLong("SPMOBKYC_IDMISSIONLOG", _cmd, "Newno");
                return _newID;
            }
            catch (Exception ex)
            {
                return -1;
            }

        }
        #endregion
        /// <summary>
        /// Updates a customer's names, mobile and e-mail. custid must be numeric, while companyCode
        /// is sent as received.
        /// </summary>
        public DataTable EditProfile(EditProfileRequest EditProfile)
        {

            SqlCommand _cmd = new SqlCommand();
            SqlConnection _con = new SqlConnection();
            try
            {
                _con = objComCls.NewConnection();
                _cmd.Parameters.AddWithValue("@REMID", Convert.ToInt32(EditProfile.custid));
                _cmd.Parameters.AddWithValue("@CCODE", EditProfile.companyCode);
                _cmd.Parameters.AddWithValue("@CUSTFNAME", EditProfile.CustFirstName);
                _cmd.Parameters.AddWithValue("@CUSTMNAME", EditProfile.CustMiddleName);
                _cmd.Parameters.AddWithValue("@CUSTLNAME", EditProfile.CustLastName);
                _cmd.Parameters.AddWithValue("@MOBILE", EditProfile.MobileNo);
                _cmd.Parameters.AddWithValue("@EMAIL", EditProfile.Email);
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Connection = _con;
                return objComCls.SpDtTbl("SPMOB_UPDATEREMITTERDETAILS", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        #region"Rekyc"
        /// <summary>
        ///To Insert ReKYC Details
        /// </summary>
        public DataTable RekycOperation(RekycRequest reqReKyc, DataTable dt)
        {
            // Records re-KYC documents: the document table becomes XML for @xmlStringDocDetails
            // and the expiry is parsed as a date. Failures are logged and return null.
            try
            {
                string strWrDataTable = objComCls.ConvertDataTableToXML(dt);

                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(reqReKyc.CompanyCode));
                _cmd.Parameters.AddWithValue("@xmlStringDocDetails", strWrDataTable);
                _cmd.Parameters.AddWithValue("@IDNO", reqReKyc.IDNo);
                _cmd.Parameters.AddWithValue("@MOBNO", reqReKyc.MobNo);
                // Convert.ToDateTime parses with the server's current culture, so "03/04/2030" can
                // mean March or April depending on that culture; a null string becomes
                // DateTime.MinValue.
                _cmd.Parameters.AddWithValue("@IDEXPIRY", Convert.ToDateTime(reqReKyc.IDExpiry));
                _cmd.Parameters.AddWithValue("@REMARK", reqReKyc.Remarks);
                _cmd.Parameters.AddWithValue("@FCM", reqReKyc.FCM);
                return objComCls.SpDtTbl("SPMOBREKYC_DOCUPOPR", _cmd);
            }
            catch (Exception ex)
            {

                // Logged under RekycOperation with the request JSON and an empty device ID.
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "RekycOperation";
                logs.reqValue = JsonConvert.SerializeObject(reqReKyc);
                logs.deviceID = Convert.ToString("");
                logs.resValue = "RekycOperation --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        #endregion
        #region"FCM Token Check"
        /// <summary>
        ///To check and store the FCM token of a customer
        /// </summary>
        public DataTable FetchFCMCheck(FetchFCMCheckRequest FetchFCMCheckData)
        {
            // Sends a customer's FCM token to SPMOB_FCMOPR. The company and customer codes must
            // parse as Int32, and failures are logged with the request JSON.
            try
            {

                SqlCommand _cmd = new SqlCommand();
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(FetchFCMCheckData.CompanyCode));
                _cmd.Parameters.AddWithValue("@REMCODE", Convert.ToInt32(FetchFCMCheckData.RemCode));
                _cmd.Parameters.AddWithValue("@FCM", FetchFCMCheckData.FcmCode);

                return objComCls.SpDtTbl("SPMOB_FCMOPR", _cmd);
            }
            catch (Exception ex)
            {

                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "FetchFCMCheck";
                logs.reqValue = JsonConvert.SerializeObject(FetchFCMCheckData);
                logs.deviceID = Convert.ToString(FetchFCMCheckData.DeviceId.ToString());
                logs.resValue = "FetchFCMCheck --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        #endregion
        #region "Txn limit Image Upload OPerations"
        /// <summary>
        /// Records the photo-ID, address-ID and source-of-funds image names for a customer's
        /// transaction-limit request. The customer ID is parsed as Int64.
        /// </summary>
        public DataTable TxnLtImageUploadOperation(TxnLTImageUploadRequest TxnLtImageUploadData)
        {
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(TxnLtImageUploadData.CompanyCode));
                _cmd.Parameters.AddWithValue("@REMCOE", Convert.ToInt64(TxnLtImageUploadData.CustId));
                _cmd.Parameters.AddWithValue("@IMGPHOTOID", TxnLtImageUploadData.imgPhotoId);
                _cmd.Parameters.AddWithValue("@IMGADDRID", TxnLtImageUploadData.imgAddrId);
                _cmd.Parameters.AddWithValue("@IMGSOFUNDID", TxnLtImageUploadData.imgSOFundId);
                _cmd.Parameters.AddWithValue("@IMGPRMYKEY", TxnLtImageUploadData.imgPrmyKey);
                return objComCls.SpDtTbl("SPMOB_TXNLTIMGUPOPR_V2", _cmd);
            }
            catch (Exception ex)
            {

                return null;
            }
        }
        #endregion

        #region "Live Chat"
        /// <summary>
        /// To add REMCODE And chatdata.
        /// </summary>
        public DataTable AddLiveChat(string RemCode, string ChatMsg,string companyCode)
        {
            // Stores a chat message for a customer and sends the customer code as both owner and
            // creator. The values are sent as received.
            SqlCommand _cmd = new SqlCommand();
            SqlConnection _con = new SqlConnection();
            try
            {

                _con = objComCls.NewConnection();
                _cmd.Parameters.AddWithValue("@LIVEREMCODE", RemCode);
                _cmd.Parameters.AddWithValue("@LIVEMSG", ChatMsg);
                _cmd.Parameters.AddWithValue("@LIVEMADEBY", RemCode);
                _cmd.Parameters.AddWithValue("@LIVECCODE", companyCode);
                _cmd.CommandType = CommandType.StoredProcedure;
                _cmd.Connection = _con;
                return objComCls.SpDtTbl("SPMOB_LIVECHAT", _cmd);
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region OfflineKYC
        /// <summary>
        /// To Register New OfflineKYC
        /// </summary>
        public DataTable OfflineKYC(CustOfflineKYCRegn ObjCustOfflineKYCRegn)
        {
            // Registers an offline KYC submission with its document and address-proof image names.
            // The address-proof type must be numeric, and failures are logged and return null.
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(ObjCustOfflineKYCRegn.CompanyCode));
                _cmd.Parameters.AddWithValue("@PREREGNCODE", ObjCustOfflineKYCRegn.PreRegnCode);
                _cmd.Parameters.AddWithValue("@CUSTNAME", ObjCustOfflineKYCRegn.CustName);
                _cmd.Parameters.AddWithValue("@CUSTMOBNO", ObjCustOfflineKYCRegn.CustMobNo);
                _cmd.Parameters.AddWithValue("@IDNO", ObjCustOfflineKYCRegn.IdNo);
                _cmd.Parameters.AddWithValue("@ADDR_PROOF_TYPE", Convert.ToInt32(ObjCustOfflineKYCRegn.AddrProofType));
                _cmd.Parameters.AddWithValue("@ADDR_PROOF_NAME", ObjCustOfflineKYCRegn.AddressProofDocImage);
                _cmd.Parameters.AddWithValue("@DOC_FRONTNAME", ObjCustOfflineKYCRegn.DocFrontImage);
                _cmd.Parameters.AddWithValue("@DOC_BACKNAME", ObjCustOfflineKYCRegn.DocBackImage);
                // The KYC status is always sent as 1 from this method.
                _cmd.Parameters.AddWithValue("@KYCSTATUS", 1);
                return objComCls.SpDtTbl("SP_CUST_KYCREGN", _cmd);
            }
            catch (Exception ex)
            {

                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "OfflineKYC";
                logs.reqValue = JsonConvert.SerializeObject(ObjCustOfflineKYCRegn);
                logs.deviceID = Convert.ToString("");
                logs.resValue = "OfflineKYC --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        #endregion

        #region Cash collection report
        /// <summary>
        /// Loads an agent's cash collection report between two dates. Both dates go through
        /// Convert.ToDateTime and so depend on the server culture.
        /// </summary>
        public DataSet CashCollectReport(CashCollectionReportRequest ObjCashCollectionReportRequest)
        {
            try
            {
                SqlCommand _cmd = new SqlCommand();
                _cmd.Parameters.AddWithValue("@CCODE", Convert.ToInt32(ObjCashCollectionReportRequest.CompanyCode));
                _cmd.Parameters.AddWithValue("@AGENTID", Convert.ToInt32(ObjCashCollectionReportRequest.AgentId));
                _cmd.Parameters.AddWithValue("@FromDate", Convert.ToDateTime(ObjCashCollectionReportRequest.FromDate));
                _cmd.Parameters.AddWithValue("@ToDate", Convert.ToDateTime(ObjCashCollectionReportRequest.ToDate));

                return objComCls.SpDsTbl("SP_MOB_CASH_REPORT", _cmd);
            }
            catch (Exception ex)
            {
                // Logged under CashCollectReport with the request JSON before null is returned.
                MLog logs = new MLog();
                logs.tableName = "Catch Error-DAL";
                logs.serviceName = "CashCollectReport";
                logs.reqValue = JsonConvert.SerializeObject(ObjCashCollectionReportRequest);
                logs.deviceID = Convert.ToString("");
                logs.resValue = "CashCollectReport --SQL Data";
                logs.userID = string.Empty;
                logs.serviceStatus = ex.ToString();
                logs.reqFrom = "1";
                writeLog(logs);
                return null;
            }
        }
        #endregion
    }
}
