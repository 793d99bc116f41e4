/*
 * Serves the mobile school-fee, student and cash-collection requests. Each entry method first
 * checks the request's signature fields, then calls TORNENO_LOGIC for the data and wraps the
 * result with a status block from GetApiResponse. It then writes an MLog entry through the same
 * logic object, whether or not the check passed. The activation and cash-collection signatures are
 * rebuilt here as a chain of HMAC-SHA256 steps and compared as Base64 text. Mail and SMS work is
 * started through delegate BeginInvoke so the caller returns at once, and the matching callbacks
 * end those calls. The shared logic field is replaced at the start of each entry method, so
 * overlapping calls on one instance overwrite it.
 */
#region using ...
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Remoting.Messaging;

using System.Text;


using System.Security.Cryptography;
using System.Net.Http.Headers;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Formatting;

using TALTAREL.MobMailFactorys;
using TALTAREL.MobMails;
using TALTAREL.MobBLL;
using TALTAREL.MobDAL;
using TALTAREL.Commonclasses;

#endregion
namespace TALTAREL.MobHelper
{
    public partial class MobHelperClass
    {
        commonclass objComCls = new commonclass();
        string ResponseMessage = string.Empty;
        /// <summary>
        /// Same signature as SendMailNotificationInSeperateThread, so BeginInvoke can run that
        /// method with the same five arguments.
        /// </summary>
        private delegate void AsyncMethodCaller(string toEmail, string Name, string otp, string fromMethod, string mesg);
        /// <summary>
        /// Shared by the entry methods. Each assigns a new TORNENO_LOGIC before use and writes its
        /// log through that same instance at the end.
        /// </summary>
        private TORNENO_LOGIC logic;

        /// <summary>
        /// Codes put into StatusCode. Code 3 (no report data) and -1 (receipt fetch failed) are
        /// passed as plain literals, not through this enum.
        /// </summary>
        public enum ResponseCode { SUCCESS = 1, FAILURE = 2, duplicaterecord = 4 }
        /// <summary>
        /// Only the names matter here: ToString gives the words SUCCESS and FAILURE for the status
        /// field.
        /// </summary>
        public enum ResponseStatus { SUCCESS, FAILURE }

        /// <summary>
        /// The status block of every response: code, status word, message and the UTC time.
        /// </summary>
        public ApiResponseData GetApiResponse(int statusCode, string status, string message)
        {
            // The status word goes into Message and the readable text into Details, so the reason
            // is read from Details. The time is UTC in 24-hour form with no zone marker; 2:05 pm
            // UTC ends in 14:05:00.
            return new ApiResponseData { StatusCode = statusCode, Message = status, Details = message, TimeStamp = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss") };
        }

        /// <summary>
        /// The request as JSON for the service log, with the named PIN fields left out.
        /// </summary>
        private static string RequestWithout(object request, params string[] pinFields)
        {
            // FromObject turns the request's public members into JSON properties. Remove on a name
            // that isn't present just returns false, so listing an absent field does no harm.
            Newtonsoft.Json.Linq.JObject logged = Newtonsoft.Json.Linq.JObject.FromObject(request);
            foreach (string field in pinFields)
                logged.Remove(field);
            // Formatting.None writes the JSON on a single line.
            return logged.ToString(Formatting.None);
        }

        /// <summary>
        /// HMAC-SHA256 of the UTF-8 bytes of data under key, always 32 bytes. The signature
        /// builders chain it so that each result becomes the key of the next step.
        /// </summary>
        private static byte[] HmacSHA256(string data, byte[] key)
        {
            using (HMACSHA256 hmac = new HMACSHA256(key))
            {
                return hmac.ComputeHash(Encoding.UTF8.GetBytes(data));
            }
        }

        private static List<T> ConvertDataTable<T>(DataTable dt) where T : new()
        {
            // T needs a parameterless constructor to satisfy the constraint of the
            // TORNENO_LOGIC.ToList helper it hands the table to.
            return TORNENO_LOGIC.ToList<T>(dt);
        }

        /// <summary>
        /// Completion callback for SendMail. EndInvoke finishes the BeginInvoke call and rethrows
        /// any exception the mail routine raised; the empty catch drops it, so the caller of
        /// SendMail never sees a failed send.
        /// </summary>
        void AsyncCallback(IAsyncResult ar)
        {
            try
            {
                // AsyncResult gives back the delegate that started the call, so one callback can
                // end any call made through AsyncMethodCaller.
                AsyncResult result = (AsyncResult)ar;
                AsyncMethodCaller caller = (AsyncMethodCaller)result.AsyncDelegate;
                caller.EndInvoke(ar);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Chooses an XML mail template by substrings of fromMethod, reads subject and message from
        /// its first row and hands the mail to MobMailFactory. It runs on a pool thread when
        /// started by SendMail.
        /// </summary>
        public void SendMailNotificationInSeperateThread(string toEmail, string Name, string otp, string fromMethod,string mesg)
        {
            Mobile_TORNENO_DAL mobileObj = new Mobile_TORNENO_DAL();
            string xmlMailBody = string.Empty;
            // This check stands alone and the chain below still runs. A fromMethod containing both
            // ActiveAccount and ChangePIN therefore ends with the ChangePIN body.
            if (fromMethod.Contains("ActiveAccount") || fromMethod.Contains("ForgotPIN"))
            {
                xmlMailBody = PrepareMailBodyWith(Name, otp, fromMethod);
            }
            // Contains is an ordinal, case-sensitive match, so differently cased names select
            // nothing. mesg reaches only the customer template.
            if (fromMethod.Contains("OnlineRegister") || fromMethod.Contains("Beneficiary") || fromMethod.Contains("Remitance") || fromMethod.Contains("CustomerMobileRegOTP"))
            {
                xmlMailBody = PrepareMailBodyWithCustomer(Name, otp, fromMethod,mesg);
            }
            else if (fromMethod.Contains("ChangePassword"))
            {
                xmlMailBody = PrepareMailBodyWithChangePwd(Name, otp);
            }
            else if (fromMethod.Contains("ChangePIN"))
            {
                xmlMailBody = PrepareMailBodyWithChangePIN(Name, otp);
            }
            // When fromMethod matches none of the names, the body stays empty and ReadXml throws
            // before the connection is opened or any mail is built.
            StringReader theReader = new StringReader(xmlMailBody);
            DataSet theDataSet = new DataSet();
            theDataSet.ReadXml(theReader);
            MobMail objMail = new MobMail();
            MobMailFactory mailFactory = new MobMailFactory();
            SqlConnection connection = null;
            // Opened before the try and disposed in the finally, so the connection is released
            // even when the address, template lookup or send throws.
            connection = mobileObj.openConnection(connection);
            try
            {
            // MailAddress throws on an empty or malformed toEmail; the finally block still
            // disposes the connection.
            objMail.To.Add(new System.Net.Mail.MailAddress(toEmail,Name));
            MobMailFactory objMailFactory = new MobMailFactory();
            // The template must yield a first table whose first row has subject and Message
            // columns. A missing table, row or column throws here.
            objMail.Subject = theDataSet.Tables[0].Rows[0]["subject"].ToString();
            objMail.Body = theDataSet.Tables[0].Rows[0]["Message"].ToString();
            objMail.Priority = System.Net.Mail.MailPriority.Normal;            
            objMailFactory.SendEmail(objMail);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Starts SendMailNotificationInSeperateThread on a thread-pool thread and returns true at
        /// once. True only means the send was started, never that it succeeded. Delegate
        /// BeginInvoke works on .NET Framework only.
        /// </summary>
        public bool SendMail(string toEmail, string Name, string otp, string fromMethod,string mesg)
        {
            AsyncMethodCaller caller = new AsyncMethodCaller(SendMailNotificationInSeperateThread);
            AsyncCallback callbackHandler = new AsyncCallback(AsyncCallback);
            caller.BeginInvoke(toEmail, Name, otp, fromMethod, mesg, callbackHandler, null);
            return true;
        }

        private delegate void AsyncMethodCallerMobile(string mobileNumber, string otp, string name, string beneName, int src);
        /// <summary>
        /// Ends the SMS call started by SendSMS. Exceptions from the SMS routine surface at
        /// EndInvoke and are dropped by the empty catch.
        /// </summary>
        void AsyncCallbackMobile(IAsyncResult ar)
        {
            try
            {
                AsyncResult result = (AsyncResult)ar;
                AsyncMethodCallerMobile caller = (AsyncMethodCallerMobile)result.AsyncDelegate;
                caller.EndInvoke(ar);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Picks the message text by src. Codes 1, 6 and 7 name the beneficiary, 8 and 9 present
        /// otp as a reference number, and 10 carries no code. Any src outside 1 to 11 leaves the
        /// text empty.
        /// </summary>
        public void SendSMSNotificationInSeperateThread(string mobileNumber, string otp, string name, string beneName,int src)
        {
            string SMSText = string.Empty;
            WebClient client = new WebClient();
            if (src == 1)
            {
                SMSText = "Dear " + name + ", You have added or update beneficiary " + beneName + " from GALVAVAN. OTP to verify the same is: " + otp;
            }
            else if (src == 2)
            {
                SMSText = "Dear " + name + ", You have initiated an activate account request from GALVAVAN. OTP to verify the same is: " + otp;
            }
            else if (src == 3)
            {
                SMSText = "Dear " + name + ", You have forgot pin request from GALVAVAN. OTP to verify the same is: " + otp;
            }
            else if (src == 4)
            {
                SMSText = "Dear " + name + ", You have forgot pin resend otp request from GALVAVAN. OTP to verify the same is: " + otp;
            }
            else if (src == 5)
            {
                SMSText = "Dear " + name + ",  You have initiated transaction resend OTP request from GALVAVAN. OTP to verify the same is: " + otp;
            }
            else if (src == 6)
            {
                SMSText = "Dear " + name + ",  You have added new transaction to beneficiary " + beneName + " OTP request from GALVAVAN. OTP to verify the same is: " + otp;
            }
            else if (src == 7)
            {
                SMSText = "Dear " + name + ", You have initiated beneficiary " + beneName + " resend OTP request from GALVAVAN. OTP to verify the same is: " + otp;
            }
            else if (src == 8)
            {
                SMSText = "Dear " + name + ", Thank you for registering with us.Please visit any nearest branch with a valid ID proof and your Reference no is " + otp;
            }
            else if(src == 9)
            {
                SMSText = "Dear " + name + ", Thank you for registering with us. Our representative will contact you as soon as possible and your Reference no is:" + otp;
            }
            else if (src == 10)
            {
                SMSText = "Dear " + name + ", Your PIN changed from GALVAVAN mobile service.";
            }
            else if (src == 11)
            {
                SMSText = "Dear " + name + ", Thank you for registering with us.To verify your account OTP is: " + otp;
            }
        }

        /// <summary>
        /// Starts the SMS routine asynchronously. The literal "success" is returned before that
        /// routine runs, so it says nothing about the outcome.
        /// </summary>
        public string SendSMS(string mobileNumber, string otp, string name, string beneName, int src)
        {
            AsyncMethodCallerMobile caller = new AsyncMethodCallerMobile(SendSMSNotificationInSeperateThread);
            AsyncCallback callbackHandler = new AsyncCallback(AsyncCallbackMobile);
            caller.BeginInvoke(mobileNumber, otp, name,beneName, src, callbackHandler, null);            
            return "success";
        }       
        /// <summary>
        /// Loads the receipt data set from TORNENO_LOGIC. Table 0 becomes the receipt rows and
        /// table 1 the student fee summary. Logs the exchange under PBC966STUDFEETRANSDELT.
        /// </summary>
        internal FetchTxnSchReceiptResponse FetchTXNSchoolReceipt(FetchTxnSchReceiptRequest objReceipt)
        {
            FetchTxnSchReceiptResponse objTXN = new FetchTxnSchReceiptResponse();
            logic = new TORNENO_LOGIC();

            DataSet ds = logic.FetchTXNSchoolReceipt(objReceipt);
            List<SchFeeTxnReceipt> schfeeList = new List<SchFeeTxnReceipt>();
            List<StudFeeSumry> studfeeList = new List<StudFeeSumry>();

            // Success needs rows in both tables. If either table is empty, the call takes the else
            // branch with both lists empty.
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
            {
                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    schfeeList = ConvertDataTable<SchFeeTxnReceipt>(ds.Tables[0]);
                }

                if (ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                {
                    studfeeList = ConvertDataTable<StudFeeSumry>(ds.Tables[1]);
                }                
                objTXN.TxnReceipt = schfeeList;
                // The fee summary list goes into the property named jsonString and is serialized
                // with the rest of the response.
                objTXN.jsonString = studfeeList;
                // Date cuts the UTC time to midnight, and ToString formats it with the current
                // culture: the day plus a midnight time part.
                objTXN.latestDataFetchTime = System.DateTime.UtcNow.Date.ToString();
                objTXN.ApiResponse = GetApiResponse((int)ResponseCode.SUCCESS, ResponseStatus.SUCCESS.ToString(), "Get Transaction details Successfully");
            }
            else
            {
                objTXN.TxnReceipt = schfeeList;
                objTXN.jsonString = studfeeList;
                objTXN.latestDataFetchTime = System.DateTime.UtcNow.Date.ToString();
                // Here StatusCode is -1 while the status word stays SUCCESS; the code and Details
                // carry the failure.
                objTXN.ApiResponse = GetApiResponse(-1, ResponseStatus.SUCCESS.ToString(), "Fetching Details Failed");
            }
            // Written on both branches. Request and response are stored as JSON, with the status
            // block kept separately in serviceStatus.
            MLog objLog = new MLog();
            objLog.tableName = "PBC966STUDFEETRANSDELT";
            objLog.serviceName = "FetchTXNSchoolReceipt";
            objLog.reqValue = JsonConvert.SerializeObject(objReceipt);
            objLog.resValue = JsonConvert.SerializeObject(objTXN);
            objLog.deviceID = Convert.ToString(objReceipt.DeviceId);
            // userID is only set when the customer ID converts to non-empty text; otherwise MLog
            // keeps its default.
            if (Convert.ToString(objReceipt.customerID) != string.Empty)
            {
                objLog.userID = Convert.ToString(objReceipt.customerID);
            }
            objLog.serviceStatus = JsonConvert.SerializeObject(objTXN.ApiResponse);
            objLog.reqFrom = "1"; //1 in for mobile                                    
            logic.writeLog(objLog);
            return objTXN;
        }
        /// <summary>
        /// Passes the six signature fields to VerifySignatureForSchoolData. On a match it loads the
        /// school list from TORNENO_LOGIC. On a mismatch only the failure status is set, and
        /// SchoolList and latestDataFetchTime stay unset. Either way the exchange is logged under
        /// PBC960PNT.
        /// </summary>
        internal FetchSchoolListResponse AuthenticateUserSchoolList(FetchSchoolListRequest objSchool)
        {
            FetchSchoolListResponse objResponse = new FetchSchoolListResponse();

            logic = new TORNENO_LOGIC();
            Boolean blnIsMPINEnrypted = VerifySignatureForSchoolData(Convert.ToString(objSchool.signature), Convert.ToString(objSchool.dateStamp),
                                 Convert.ToString(objSchool.serviceName), Convert.ToString(objSchool.customerID), Convert.ToString(objSchool.companyCode), Convert.ToString(objSchool.DeviceId));

            if (blnIsMPINEnrypted)
            {
                objResponse.SchoolList = logic.SchoolList(objSchool);
                objResponse.latestDataFetchTime = System.DateTime.UtcNow.Date.ToString();
                objResponse.ApiResponse = GetApiResponse((int)ResponseCode.SUCCESS, ResponseStatus.SUCCESS.ToString(), "Insert Details Succesfully");
            }
            else
            {
                objResponse.ApiResponse = GetApiResponse((int)ResponseCode.FAILURE, ResponseStatus.FAILURE.ToString(), "Authentication is failed");
            }

            MLog objLog = new MLog();
            objLog.tableName = "PBC960PNT";
            objLog.serviceName = "AuthenticateUserSchoolList";
            objLog.reqValue = JsonConvert.SerializeObject(objSchool);
            objLog.resValue = JsonConvert.SerializeObject(objResponse);
            objLog.deviceID = Convert.ToString(objSchool.DeviceId);
            if (Convert.ToString(objSchool.customerID) != string.Empty)
            { objLog.userID = Convert.ToString(objSchool.customerID); }
            objLog.serviceStatus = JsonConvert.SerializeObject(objResponse.ApiResponse);
            objLog.reqFrom = "1"; //1 in for mobile                                    
            logic.writeLog(objLog);

            return objResponse;
        }
        /// <summary>
        /// Same flow as AuthenticateUserSchoolList, except that on success the whole response
        /// object comes from FetchApplSchFee. It is then stamped with the time and a success
        /// status, which replaces any ApiResponse that call set.
        /// </summary>
        internal FetchSchoolFeeStudResponse AuthenticateUserSchoolApplFee(FetchSchoolApplFeeRequest objSchool)
        {
            FetchSchoolFeeStudResponse objResponse = new FetchSchoolFeeStudResponse();

            logic = new TORNENO_LOGIC();
            Boolean blnIsMPINEnrypted = VerifySignatureForSchoolData(Convert.ToString(objSchool.signature), Convert.ToString(objSchool.dateStamp),
                                 Convert.ToString(objSchool.serviceName), Convert.ToString(objSchool.customerID), Convert.ToString(objSchool.companyCode), Convert.ToString(objSchool.DeviceId));

            if (blnIsMPINEnrypted)
            {
                objResponse = logic.FetchApplSchFee(objSchool);
                objResponse.latestDataFetchTime = System.DateTime.UtcNow.Date.ToString();
                objResponse.ApiResponse = GetApiResponse((int)ResponseCode.SUCCESS, ResponseStatus.SUCCESS.ToString(), "Insert Details Succesfully");
            }
            else
            {
                objResponse.ApiResponse = GetApiResponse((int)ResponseCode.FAILURE, ResponseStatus.FAILURE.ToString(), "Authentication is failed");
            }

            MLog objLog = new MLog();
            objLog.tableName = "PBC960PNT";
            objLog.serviceName = "AuthenticateUserSchoolApplFee";
            objLog.reqValue = JsonConvert.SerializeObject(objSchool);
            objLog.resValue = JsonConvert.SerializeObject(objResponse);
            objLog.deviceID = Convert.ToString(objSchool.DeviceId);
            if (Convert.ToString(objSchool.customerID) != string.Empty)
            { objLog.userID = Convert.ToString(objSchool.customerID); }
            objLog.serviceStatus = JsonConvert.SerializeObject(objResponse.ApiResponse);
            objLog.reqFrom = "1"; //1 in for mobile                                    
            logic.writeLog(objLog);

            return objResponse;
        }
        /// <summary>
        /// Same verify, fetch and log flow, filling SchoolFeeList from FetchSchoolFeeList on a
        /// signature match.
        /// </summary>
        internal FetchSchoolFeeGridResponse AuthenticateUserSchoolFeeList(FetchSchoolFeeGridRequest objSchool)
        {
            FetchSchoolFeeGridResponse objResponse = new FetchSchoolFeeGridResponse();

            logic = new TORNENO_LOGIC();
            Boolean blnIsMPINEnrypted = VerifySignatureForSchoolData(Convert.ToString(objSchool.signature), Convert.ToString(objSchool.dateStamp),
                                 Convert.ToString(objSchool.serviceName), Convert.ToString(objSchool.customerID), Convert.ToString(objSchool.companyCode), Convert.ToString(objSchool.DeviceId));

            if (blnIsMPINEnrypted)
            {
                objResponse.SchoolFeeList = logic.FetchSchoolFeeList(objSchool);
                objResponse.latestDataFetchTime = System.DateTime.UtcNow.Date.ToString();
                objResponse.ApiResponse = GetApiResponse((int)ResponseCode.SUCCESS, ResponseStatus.SUCCESS.ToString(), "Insert Details Succesfully");
            }
            else
            {
                objResponse.ApiResponse = GetApiResponse((int)ResponseCode.FAILURE, ResponseStatus.FAILURE.ToString(), "Authentication is failed");
            }

            MLog objLog = new MLog();
            objLog.tableName = "PBC960PNT";
            objLog.serviceName = "AuthenticateUserSchoolFeeList";
            objLog.reqValue = JsonConvert.SerializeObject(objSchool);
            objLog.resValue = JsonConvert.SerializeObject(objResponse);
            objLog.deviceID = Convert.ToString(objSchool.DeviceId);
            if (Convert.ToString(objSchool.customerID) != string.Empty)
            { objLog.userID = Convert.ToString(objSchool.customerID); }
            objLog.serviceStatus = JsonConvert.SerializeObject(objResponse.ApiResponse);
            objLog.reqFrom = "1"; //1 in for mobile                                    
            logic.writeLog(objLog);

            return objResponse;
        }
        /// <summary>
        /// Verifies the signature and asks TORNENO_LOGIC to add the student. It returns the student
        /// rows and a duplicate flag, and logs the exchange. Unlike the other school methods, it
        /// reads deviceId with a lower-case d.
        /// </summary>
        internal AddStudentResponse AuthenticateUserInsertStud(AddStudentRequest objAddStud)
        {
            AddStudentResponse objResponse = new AddStudentResponse();

            logic = new TORNENO_LOGIC();
            int isDuplicate = 0;
            Boolean blnIsMPINEnrypted = VerifySignatureForSchoolData(Convert.ToString(objAddStud.signature), Convert.ToString(objAddStud.dateStamp),
                                 Convert.ToString(objAddStud.serviceName), Convert.ToString(objAddStud.customerID), 
                                 Convert.ToString(objAddStud.companyCode), Convert.ToString(objAddStud.deviceId));

            if (blnIsMPINEnrypted)
            {
                DataSet ds = logic.AddStudent(objAddStud);
                List<AddStudentList> schfeeList = new List<AddStudentList>();

                // Table 0 holds the student rows, and table 1, when present, holds a duplicate
                // flag in its first cell. Without rows in table 0 the flag stays 0 even if table 1
                // exists.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    schfeeList = ConvertDataTable<AddStudentList>(ds.Tables[0]);
                    if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                    {
                        // A first cell of 1 gives IsDuplicate "1". A non-numeric or empty cell
                        // makes Convert.ToInt32 throw FormatException.
                        isDuplicate = Convert.ToInt32(ds.Tables[1].Rows[0][0].ToString());
                    }

                }
                objResponse.studList = schfeeList;
                objResponse.IsDuplicate = Convert.ToString(isDuplicate);
                objResponse.latestDataFetchTime = System.DateTime.UtcNow.Date.ToString();
                // Success is reported even when no rows came back; studList is then empty and
                // IsDuplicate is "0".
                objResponse.ApiResponse = GetApiResponse((int)ResponseCode.SUCCESS, ResponseStatus.SUCCESS.ToString(), "Insert Details Succesfully");
            }
            else
            {
                objResponse.ApiResponse = GetApiResponse((int)ResponseCode.FAILURE, ResponseStatus.FAILURE.ToString(), "Authentication is failed");
            }

            MLog objLog = new MLog();
            objLog.tableName = "PBC960PNT";
            objLog.serviceName = "AuthenticateUserInsertStud";
            objLog.reqValue = JsonConvert.SerializeObject(objAddStud);
            objLog.resValue = JsonConvert.SerializeObject(objResponse);
            objLog.deviceID = Convert.ToString(objAddStud.deviceId);
            if (Convert.ToString(objAddStud.customerID) != string.Empty)
            { objLog.userID = Convert.ToString(objAddStud.customerID); }
            objLog.serviceStatus = JsonConvert.SerializeObject(objResponse.ApiResponse);
            objLog.reqFrom = "1"; //1 in for mobile                                    
            logic.writeLog(objLog);

            return objResponse;
        }
        /// <summary>
        /// Verifies the signature and inserts a school fee transaction through Insert_SclFee_Txn.
        /// It reports a new number as success and an existing one with code 4, then logs the
        /// exchange.
        /// </summary>
        internal FetchSchoolFeeTxnResponse AuthenticateSchoolFeeTXN(AddSchoolFeeTxnRequest objSchool)
        {
            FetchSchoolFeeTxnResponse objResponse = new FetchSchoolFeeTxnResponse();
            logic = new TORNENO_LOGIC();
            Boolean blnIsMPINEnrypted = VerifySignatureForSchoolData(Convert.ToString(objSchool.signature), Convert.ToString(objSchool.dateStamp),
                                 Convert.ToString(objSchool.serviceName), Convert.ToString(objSchool.CustomerID), Convert.ToString(objSchool.CompanyCode), Convert.ToString(objSchool.DeviceId));

            if (blnIsMPINEnrypted)
            {
                objResponse.schoolFeeTxnNo = logic.Insert_SclFee_Txn(objSchool);

                objResponse.latestDataFetchTime = System.DateTime.UtcNow.Date.ToString();

                // A result containing Duplicate (case-sensitive) marks an existing record, and the
                // second underscore-separated part becomes the number. Duplicate_5521 gives 5521
                // with code 4. Without an underscore the whole text is returned unchanged.
                if (objResponse.schoolFeeTxnNo.Contains("Duplicate"))
                {
                    string[] arrString = objResponse.schoolFeeTxnNo.Split('_');
                    if (arrString.Length > 1)
                    {
                        objResponse.schoolFeeTxnNo = arrString[1].ToString();
                    }
                    objResponse.ApiResponse = GetApiResponse((int)ResponseCode.duplicaterecord, ResponseStatus.FAILURE.ToString(), "Record already exist");
                }
                else
                {
                    objResponse.ApiResponse = GetApiResponse((int)ResponseCode.SUCCESS, ResponseStatus.SUCCESS.ToString(), "Insert Details Succesfully");
                }
            }
            else
            {
                objResponse.ApiResponse = GetApiResponse((int)ResponseCode.FAILURE, ResponseStatus.FAILURE.ToString(), "Authentication is failed");
            }

            MLog objLog = new MLog();
            objLog.tableName = "PBC960PNT";
            objLog.serviceName = "AuthenticateSchoolFeeTXN";
            objLog.reqValue = JsonConvert.SerializeObject(objSchool);
            objLog.resValue = JsonConvert.SerializeObject(objResponse);
            objLog.deviceID = Convert.ToString(objSchool.DeviceId);
            if (Convert.ToString(objSchool.CustomerID) != string.Empty)
            { objLog.userID = Convert.ToString(objSchool.CustomerID); }
            objLog.serviceStatus = JsonConvert.SerializeObject(objResponse.ApiResponse);
            objLog.reqFrom = "1"; //1 in for mobile                                    
            logic.writeLog(objLog);

            return objResponse;
        }
        /// <summary>
        /// Rebuilds the expected signature, Base64-encodes it and compares it after trimming both
        /// sides. Outer spaces in the received value don't matter, but any other difference,
        /// including letter case, fails the check.
        /// </summary>
        private Boolean VerifySignatureForActivatePMIN(string signatureReceived, string mPin, string dateStamp, string serviceName, string DeviceID)
        {
            Boolean matchFlag = false;
            string validateSignature = Convert.ToBase64String(getSignatureKeyForActivatePMIN(dateStamp, serviceName, mPin, DeviceID));
            if (validateSignature.Trim().Equals(signatureReceived.Trim()))
            {
                matchFlag = true;
            }
            return matchFlag;
        }
        /// <summary>
        /// Each HMAC result keys the next step, in the order mPIN, dateStamp, serviceName,
        /// DeviceID, then the constant SignatureVersion4. The signer must chain the same values in
        /// the same order; swapping any two changes the result. kDate here holds the mPIN step.
        /// </summary>
        private byte[] getSignatureKeyForActivatePMIN(string dateStamp, string serviceName, string mPIN, string DeviceID)
        {
            string key = "SIGNATURE_KEY_PLACEHOLDER";
            // ToCharArray followed by GetBytes gives the same UTF-8 bytes as encoding the string
            // directly.
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kDate = HmacSHA256(mPIN, kSecret);
            byte[] kMob = HmacSHA256(dateStamp, kDate);
            byte[] kService = HmacSHA256(serviceName, kMob);
            byte[] kDeviceId = HmacSHA256(DeviceID, kService);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceId);

            return kSigning;
        }
        
        /// <summary>
        /// Verifies eight signed fields. On a match the whole response is replaced by the one from
        /// TORNENO_LOGIC.CashCollectReport, and the file name, time and status are then set on it.
        /// The log goes to PBC147RM with an empty userID.
        /// </summary>
        internal CashCollectionReportResponse CashCollectReport(CashCollectionReportRequest ObjCashCollectionReportRequest)
        {
            CashCollectionReportResponse objCashCollectionResponse = new CashCollectionReportResponse();
            logic = new TORNENO_LOGIC();
            Boolean blnIsMPINEnrypted = VerifySignatureForCashCollectReport(Convert.ToString(ObjCashCollectionReportRequest.signature), Convert.ToString(ObjCashCollectionReportRequest.dateStamp),
                                 Convert.ToString(ObjCashCollectionReportRequest.serviceName), Convert.ToString(ObjCashCollectionReportRequest.CompanyCode), 
                                 Convert.ToString(ObjCashCollectionReportRequest.DeviceId), Convert.ToString(ObjCashCollectionReportRequest.AgentId),Convert.ToString(ObjCashCollectionReportRequest.FromDate)
                                 ,Convert.ToString(ObjCashCollectionReportRequest.ToDate) );

            // On a mismatch only ApiResponse is set; the details list, file name and time stay at
            // their defaults.
            if (!blnIsMPINEnrypted)
            {
                objCashCollectionResponse.ApiResponse = GetApiResponse((int)ResponseCode.FAILURE, ResponseStatus.FAILURE.ToString(), "Authentication is failed");
            }
            else
            {
            objCashCollectionResponse = logic.CashCollectReport(ObjCashCollectionReportRequest);

            if (objCashCollectionResponse.CashCollectionDetails != null && objCashCollectionResponse.CashCollectionDetails.Count > 0)
            {
                // ToString is called on AgentId directly, so this branch needs a non-null AgentId.
                string custid = ObjCashCollectionReportRequest.AgentId.ToString();
                var random = new Random();
                // Next(9999) yields 0 to 9998 without zero padding, so file names vary in length.
                int r = random.Next(9999);
                string b = r.ToString();

                // With AgentId 15 and r 42, the name is 15_CashCollRpt_, then the UTC day as
                // ddMMMyyyy (month abbreviation from the current culture), then _42.pdf.
                string pdfname = custid + "_CashCollRpt_" + System.DateTime.UtcNow.Date.ToString("ddMMMyyyy_") + b + ".pdf";
                objCashCollectionResponse.PdfFileName = pdfname;

                objCashCollectionResponse.latestDataFetchTime = System.DateTime.UtcNow.Date.ToString();
                objCashCollectionResponse.ApiResponse = GetApiResponse((int)ResponseCode.SUCCESS, ResponseStatus.SUCCESS.ToString(), "Cash Collection report data fetched Succesfully");
            }
            else
            {
                objCashCollectionResponse.latestDataFetchTime = System.DateTime.UtcNow.Date.ToString();
                // Code 3 is a literal outside ResponseCode. It marks an empty result for the
                // requested date range.
                objCashCollectionResponse.ApiResponse = GetApiResponse(3, ResponseStatus.FAILURE.ToString(), "No Data between these dates");
            }          
            }
            MLog objLog = new MLog();
            objLog.tableName = "PBC147RM";
            objLog.serviceName = "CashCollectReport";
            objLog.reqValue = JsonConvert.SerializeObject(ObjCashCollectionReportRequest);
            objLog.resValue = JsonConvert.SerializeObject(objCashCollectionResponse);
            objLog.deviceID = Convert.ToString(ObjCashCollectionReportRequest.DeviceId);
            objLog.userID = string.Empty;
            objLog.serviceStatus = JsonConvert.SerializeObject(objCashCollectionResponse.ApiResponse);
            objLog.reqFrom = "1"; //1 in for mobile                                    
            logic.writeLog(objLog);

            return objCashCollectionResponse;
        }

        #region "Cash Collection Report"
        /// <summary>
        /// Same trim-and-compare check as VerifySignatureForActivatePMIN, over the eight report
        /// fields.
        /// </summary>
        private Boolean VerifySignatureForCashCollectReport(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID,string CustId, string FromDate, string ToDate)
        {
            Boolean matchFlag = false;
            string validateSignature = Convert.ToBase64String(getAddCashCollectReport(dateStamp, serviceName, CompanyCode, deviceID,CustId,FromDate, ToDate));
            if (validateSignature.Trim().Equals(signatureReceived.Trim()))
            {
                matchFlag = true;
            }
            return matchFlag;
        }
        /// <summary>
        /// Chain order: dateStamp, serviceName, CompanyCode, deviceID, CustId, FromDate, ToDate,
        /// then SignatureVersion4. CashCollectReport passes AgentId as CustId and the dates as
        /// Convert.ToString renders them, so the signer must use that same text.
        /// </summary>
        private byte[] getAddCashCollectReport(string dateStamp, string serviceName, string CompanyCode, string deviceID,string CustId, string FromDate, string ToDate)
        {
            string key = "SIGNATURE_KEY_PLACEHOLDER";
            byte[] kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kMob = HmacSHA256(serviceName, kDate);
            byte[] kCompany = HmacSHA256(CompanyCode, kMob);
            byte[] kDeviceId = HmacSHA256(deviceID, kCompany);            
            byte[] CustID = HmacSHA256(CustId, kDeviceId);
            byte[] FromDt = HmacSHA256(FromDate, CustID);
            byte[] ToDt = HmacSHA256(ToDate, FromDt);
            byte[] kSigning = HmacSHA256("SignatureVersion4", ToDt);
            return kSigning;
        }
        # endregion
    }

    /// <summary>
    /// Carries the fields for a customer's first mail as plain strings: ID, name, mobile, email,
    /// OTP, and the existCheck and Sources values.
    /// </summary>
    public class CustomerFirstMail
    {
        public string custID { get; set; }
        public string existCheck { get; set; }
        public string Sources { get; set; }
        public string CustName { get; set; }
        public string MobileNo { get; set; }
        public string Email { get; set; }
        public string OTP { get; set; }
    }
    /// <summary>
    /// Registration mail data as strings: status, contact fields, name and subBy.
    /// </summary>
    public class CustomerRegMail
    {
        public string Status { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        public string subBy { get; set; }
        public string CustName { get; set; }
    }

    /// <summary>
    /// Fields for resending a registration OTP. FULLNAME, Email and Mobile are spelled differently
    /// from the other mail types, so code filling them must use these exact names.
    /// </summary>
    public class CustomerRegResendMail
    {
        public string OTP { get; set; }
        public string FULLNAME { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }

    }
    /// <summary>
    /// The protected internal constructor lets only this assembly or derived types create it. It
    /// holds the status block, fetch time, customer ID and a CustomerRegMail list.
    /// </summary>
    public class FetchCustOTPResponse
    {
        protected internal FetchCustOTPResponse() { }

        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }

        public List<CustomerRegMail> CustomerMail { get; set; }
    }
    /// <summary>
    /// OTP verification request: the signature with its service name and date stamp, plus company
    /// code, OTP and customer ID, all as strings.
    /// </summary>
    public class FetchVerfiyCustOTPRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }

        public string CompanyCode { get; set; }
        public string OTP { get; set; }
        public string CustomerID { get; set; }
    }

}
