/*
 * Serves mobile-app requests for account activation, MPIN setup, OTP resend and verification,
 * notifications, terms, products and remittances. Most handlers first rebuild a request signature
 * by chaining HmacSHA256 calls over chosen request fields and compare its Base64 text with the one
 * the client sent. Only on a match do they call the TORNENO_LOGIC instance stored in the shared
 * logic field. Each database outcome (a sentinel string or int, a CHECKMPIN code, or a returned
 * object) becomes an ApiResponse from GetApiResponse: code 1 with SUCCESS, or code 2 with FAILURE.
 * Most handlers then write an MLog entry through the same logic instance.
 * authenticateAndFetchDeviceId checks no signature, and AuthenticateUserAndFetchProductDLL writes
 * no log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using TALTAREL.MobBLL;
using Newtonsoft.Json;

namespace TALTAREL.MobHelper
{
    public partial class MobHelperClass
    {

        /// <summary>
        /// Looks up the stored device UID and FCM token for the caller without any signature check.
        /// The result depends wholly on what fetchDeviceId returns, and a log entry is written on
        /// both the normal and the exception path.
        /// </summary>
        internal ActivateAccountResponse authenticateAndFetchDeviceId(FetchActivateAccountRequest userData)
        {
            // Created before the try so the catch block can serialize whatever was filled in
            // before a failure.
            ActivateAccountResponse response = new ActivateAccountResponse();
            try
            {
                // logic is a shared field, not a local, so the writeLog call in the catch reuses
                // whatever instance was assigned here.
                logic = new TORNENO_LOGIC();
                    DataTable data = logic.fetchDeviceId(userData);

                    // With a null or empty table the response keeps no UID, no token and no
                    // ApiResponse, and only the log entry records the call.
                    if (data != null && data.Rows.Count > 0)
                    {
                        // Every row overwrites the same two fields, so with several matching rows
                        // the last row's values are returned.
                        foreach (DataRow row in data.Rows)
                        {
                            response.UID = row["MUSR_DEVICEUID"].ToString();
                            response.fcmToken = row["MUSR_FCMCODE"].ToString();
                        }
                        // The message given to GetApiResponse is overwritten on the next line, so
                        // clients see the device-id text, not "Sucess".
                        response.ApiResponse = GetApiResponse(1, "Sucess", "Sucess");
                        response.ApiResponse.Message = "Deviced id fetched successfully";
                    }
                // The log entry is built after the response is settled, so serviceStatus holds the
                // final ApiResponse JSON, or JSON null when no row matched.
                MLog dao = new MLog();
                dao.tableName = "PBC143MUSER";
                dao.serviceName = "authenticateAndFetchDeviceId";
                dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(userData);
                // On this path the log's deviceID column is filled from Phone, while the catch
                // path below fills it from DeviceId.
                dao.deviceID = Convert.ToString(userData.Phone);
                dao.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(response.ApiResponse);
                dao.reqFrom = "1";
                logic.writeLog(dao);
                
            }
            catch (Exception ex)
            {
                // The exception path logs the full exception text in serviceStatus and the partly
                // built response in resValue, then falls through to return that same response.
                MLog dao = new MLog();
                dao.tableName = "Catch Error-Helper";
                dao.serviceName = "authenticateAndActivateAccount";
                dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(userData);
                // DeviceId.ToString() is called on the request value directly, so this line needs
                // DeviceId to be non-null.
                dao.deviceID = Convert.ToString(userData.DeviceId.ToString());
                dao.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(response);

                dao.userID = string.Empty;
                dao.serviceStatus = ex.ToString();
                dao.reqFrom = "1";
                logic.writeLog(dao);
            }
            // Exceptions are not rethrown, so callers get a response object on every path and must
            // check ApiResponse to tell outcomes apart.
            return response;
        }

        /// <summary>
        /// Checks the MPIN activation signature, then asks the database layer to save the password.
        /// It turns the CHECKMPIN code from the first returned row into a success or failure
        /// ApiResponse and logs the exchange.
        /// </summary>
        internal ActivateMPINResponse authenticateAndActivateMPIN(FetchActivateMPINRequest ActivateMPIN)
        {
            ActivateMPINResponse response = new ActivateMPINResponse();
            // A fresh logic instance is stored in the shared field before use, because the
            // writeLog call at the end reads the same field.
            logic = new TORNENO_LOGIC();
           
            // Starts empty and is passed to the userID filter further down.
            string customerUserId = string.Empty;
            // Field order in this signature chain differs from the other handlers: Phone comes
            // first and dateStamp fourth.
            bool verificationResult = VerifySignatureForActivateMPIN(ActivateMPIN);
            if (verificationResult)
            {
                // Rows.Count is read without a null check here, so fetchActivateMPINDetails must
                // return a table, even if it is empty.
                DataTable data = logic.fetchActivateMPINDetails(ActivateMPIN);
                if (data.Rows.Count > 0)
                {
                    // Only row 0 is read. CHECKMPIN 1 succeeds, while 0, 3 and 2 fail with
                    // "password exists", "user name taken" and "invalid user". Any other value
                    // leaves ApiResponse unassigned but still logs and returns.
                    if (data.Rows[0]["CHECKMPIN"].ToString() == "1")
                    {
                        // UtcNow.Date drops the time, so a call at 15:42 UTC reports that day at
                        // 00:00:00, turned into text by the current culture's date format.
                        response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        response.ApiResponse = GetApiResponse(1, "SUCCESS", "Password saved successfully");
                        // The customer id is returned for every known CHECKMPIN code, failures
                        // included, so clients cannot treat a non-empty id as proof of success.
                        response.customerId = Convert.ToString(data.Rows[0]["CustomerID"].ToString());
                    }
                    else if (data.Rows[0]["CHECKMPIN"].ToString() == "0")
                    {
                        response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        response.ApiResponse = GetApiResponse(2, "FAILURE", "Password Already exist ");
                        response.customerId = Convert.ToString(data.Rows[0]["CustomerID"].ToString());
                    }
                    else if (data.Rows[0]["CHECKMPIN"].ToString() == "3")
                    {
                        response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        response.ApiResponse = GetApiResponse(2, "FAILURE", "User name already exist. Please try another one. ");
                        response.customerId = Convert.ToString(data.Rows[0]["CustomerID"].ToString());
                    }
                    else if (data.Rows[0]["CHECKMPIN"].ToString() == "2")
                    {
                        response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        response.ApiResponse = GetApiResponse(2, "FAILURE", "Invalid User ");
                        response.customerId = Convert.ToString(data.Rows[0]["CustomerID"].ToString());
                    }
                }
                else
                {
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Invalid User ");
                }
            }
            else
            {
                // When the signature does not match, the database is never touched and
                // latestDataFetchTime stays unset.
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            // The log is written whether the signature check passed or failed, so rejected
            // attempts are recorded too.
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "authenticateAndActivateMPIN";
            dao.reqValue = JsonConvert.SerializeObject(ActivateMPIN);
            dao.deviceID = Convert.ToString(ActivateMPIN.DeviceId);
            // userID is copied only when customerUserId is not "0" and contains neither marker
            // text; in every other case the log gets an empty user id.
            if ((customerUserId != "0") && (!customerUserId.Contains("WrongInput")) && (!customerUserId.Contains("AlreadyActive")))
            {
                dao.userID = Convert.ToString(customerUserId);
            }
            else
            {
                dao.userID = string.Empty;
            }
            // resValue stores the whole response and serviceStatus only its ApiResponse part, so
            // the status column can be read without parsing the full body.
            dao.resValue = JsonConvert.SerializeObject(response);
            dao.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /// <summary>
        /// Resends a transaction OTP after a signature check that uses the beneficiary/transaction
        /// key chain. It returns the transaction id from the database together with the mail rows
        /// for the customer.
        /// </summary>
        internal FetchResendOTPTXNResponse authenticateAndResendOTPwithTXN(FetchResendOTPTxnRequest resendOTP)
        {
            FetchResendOTPTXNResponse response = new FetchResendOTPTXNResponse();
            logic = new TORNENO_LOGIC();
            // "0" is the sentinel for "no transaction found", and it stays "0" unless some row
            // supplies TXN_ID.
            string txnId = "0";
            // This key chain covers only dateStamp, DeviceId, serviceName and CompanyCode, so no
            // customer or transaction field is part of the signature.
            bool verifcationResult = VerifySignatureResendOTPBENE(resendOTP.signature, resendOTP.dateStamp, resendOTP.DeviceId, resendOTP.serviceName, resendOTP.CompanyCode);
            if (verifcationResult)
            {
                DataTable data = logic.fetchResendOTPTXN(resendOTP);
                if (data != null && data.Rows.Count > 0)
                {
                    // Each row overwrites txnId, so the id from the last row is the one reported.
                    foreach (DataRow row in data.Rows)
                    {
                        txnId = Convert.ToString(row["TXN_ID"].ToString());
                    }
                }

                List<CustomerTXNMail> cusMail = new List<CustomerTXNMail>();
                // The same table is mapped into CustomerTXNMail objects, so its columns must also
                // fit that type's properties.
                cusMail = ConvertDataTable<CustomerTXNMail>(data);
                response.CustomerMail = cusMail;

                // A row whose TXN_ID reads "0" is treated the same as no row at all.
                if (txnId!= "0")
                {
                    response.txnId = Convert.ToString(txnId);
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Resent OTP is sucessfully");
                }
                else
                {
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Resent OTP is failed");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "authenticateAndResendOTPwithTXN";
            dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(resendOTP);
            // response was created at the top and is only ever reassigned to new objects, so this
            // guard always passes in this method.
            if (response != null)
            {
                dao.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(response);

            }
            dao.deviceID = Convert.ToString(resendOTP.DeviceId);
            dao.userID = string.Empty; 
            dao.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }
        /// <summary>
        /// Resends a beneficiary OTP. Here the database layer returns a single string: "0" means
        /// failure, and any other value is passed back as the customer id.
        /// </summary>
        internal FetchResendOTPResponse authenticateAndResendOTPwithBENE(FetchResendOTPBeneRequest resendOTP)
        {
            FetchResendOTPResponse response = new FetchResendOTPResponse();
            logic = new TORNENO_LOGIC();
           
            // Shares VerifySignatureResendOTPBENE with the transaction resend, so the two requests
            // differ in their signatures only through the serviceName the client signs.
            bool verifcationResult = VerifySignatureResendOTPBENE(resendOTP.signature, resendOTP.dateStamp, resendOTP.DeviceId, resendOTP.serviceName, resendOTP.CompanyCode);
            if (verifcationResult)
            {
                string result = logic.fetchResendOTPBENE(resendOTP);
                // Only the exact text "0" counts as failure. An empty or null result would take
                // the success branch and be returned as the customer id.
                if (result != "0")
                {
                    response.customerId = result;
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Resent OTP is sucessfully");
                }
                else
                {
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Resent OTP is failed");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "authenticateAndResendOTPwithBENE";
            dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(resendOTP);
            if (response != null)
            {
                dao.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(response);

            }
            dao.deviceID = Convert.ToString(resendOTP.DeviceId);
            dao.userID = string.Empty;
            dao.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /// <summary>
        /// Resends a login OTP by phone. The signature chain includes the phone number, the
        /// customer id comes from the returned rows, and the mail rows are attached for the client.
        /// </summary>
        internal FetchResendOTPResponse authenticateAndResendOTP(FetchResendOTPRequest resendOTP)
        {
            FetchResendOTPResponse response = new FetchResendOTPResponse();
            logic = new TORNENO_LOGIC();
            // "0" is the not-found sentinel and is replaced only by a row's CustomerID.
            string customerId = "0";
            // Phone sits between serviceName and CompanyCode in this chain, so clients must sign
            // in exactly that order.
            bool verifcationResult = VerifySignatureResendOTP(resendOTP.signature, resendOTP.dateStamp, resendOTP.DeviceId, resendOTP.serviceName, resendOTP.Phone, resendOTP.CompanyCode);
            if (verifcationResult)
            {
                DataTable data = logic.fetchResendOTP(resendOTP);
                if (data !=null && data.Rows.Count > 0)
                {
                    foreach (DataRow row in data.Rows)
                    {
                        // With several rows the last CustomerID wins.
                        customerId = Convert.ToString(row["CustomerID"].ToString());
                    }

                    // Unlike the transaction resend, the mail list is filled only when rows exist,
                    // so CustomerMail stays at its default for an empty or null result.
                    List<CustomerMail> cusMail = new List<CustomerMail>();
                    cusMail = ConvertDataTable<CustomerMail>(data);
                    response.CustomerMail = cusMail;

                }

                // Success needs both a row and a CustomerID other than "0".
                if (customerId != "0")
                {
                    response.customerId = Convert.ToString(customerId);
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Resent OTP is sucessfully");
                }
                else
                {
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Resent OTP is failed");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "authenticateAndResendOTP";
            dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(resendOTP);
            if (response != null)
            {
                dao.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(response);

            }
            dao.deviceID = Convert.ToString(resendOTP.DeviceId);
            dao.userID = string.Empty; 
            dao.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }
        /// <summary>
        /// Returns terms and conditions. The request's lang value takes the customer-id slot of the
        /// notification signature chain, so the client must sign lang at that position.
        /// </summary>
        internal FetchTermCondResponse FetchTermCondition(FetchTermCondRequest term)
        {
            FetchTermCondResponse response = new FetchTermCondResponse();
            logic = new TORNENO_LOGIC();
            bool verifcationResult = VerifySignatureNotification(term.signature, term.dateStamp, term.DeviceId, term.serviceName,term.lang, term.CompanyCode);
            if (verifcationResult)
            {
                // The response object is replaced by the one logic builds, so any field set
                // earlier would be lost. The success ApiResponse is then attached whatever that
                // object contains.
                response = logic.FetchTermCondition(term);
                // Success here means only that the signature matched; it does not mean the
                // returned terms list has any entries.
                response.ApiResponse = GetApiResponse(1, "SUCCESS", " Fetch Term and condition Details");
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");

            }

            MLog dao = new MLog();
            // Logged against a different table name from the other handlers, which use the user
            // table.
            dao.tableName = "PBC143MOBTC";
            dao.serviceName = "FetchTermCondition";
            dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(term);
            if (response != null)
            {
                dao.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(response);

            }
            dao.deviceID = Convert.ToString(term.DeviceId);
            dao.userID = string.Empty;
            dao.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }


        /// <summary>
        /// Fetches notifications for the customer in custId after a notification-signature check.
        /// Whatever logic returns is marked as SUCCESS.
        /// </summary>
        internal FetchNotificResponse Notification(FetchNotificRequest resendOTP)
        {
            FetchNotificResponse response = new FetchNotificResponse();
            logic = new TORNENO_LOGIC();
            bool verifcationResult = VerifySignatureNotification(resendOTP.signature, resendOTP.dateStamp, resendOTP.DeviceId, resendOTP.serviceName, resendOTP.custId, resendOTP.CompanyCode);
            if (verifcationResult)
            {
                // If fetchNotification returned null, the next line would throw, because nothing
                // guards the property assignment.
                response = logic.fetchNotification(resendOTP);
                response.ApiResponse = GetApiResponse(1, "SUCCESS", " Fetch Notification Details");
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");

            }

            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "Notification";
            dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(resendOTP);
            if (response != null)
            {
                dao.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(response);

            }
            dao.deviceID = Convert.ToString(resendOTP.DeviceId);
            dao.userID = string.Empty;
            dao.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }


        /// <summary>
        /// Same flow as Notification, but it calls fetchNotificationIsRead and wraps the whole body
        /// in a try so that an exception is logged instead of reaching the caller.
        /// </summary>
        internal FetchNotificResponse NotificationIsRead(FetchNotificRequest resendOTP)
        {
            FetchNotificResponse response = new FetchNotificResponse();
            logic = new TORNENO_LOGIC();
            try
            {
                bool verifcationResult = VerifySignatureNotification(resendOTP.signature, resendOTP.dateStamp, resendOTP.DeviceId, resendOTP.serviceName, resendOTP.custId, resendOTP.CompanyCode);
                if (verifcationResult)
                {
                    // The reply is whatever object the database layer builds for this call; the
                    // method adds only the status and the date.
                    response = logic.fetchNotificationIsRead(resendOTP);
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", " Fetch Notification Details");
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                }
                else
                {
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");

                }

                MLog dao = new MLog();
                dao.tableName = "PBC143MUSR";
                dao.serviceName = "NotificationIsRead";
                dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(resendOTP);
                if (response != null)
                {
                    dao.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(response);

                }
                dao.deviceID = Convert.ToString(resendOTP.DeviceId);
                dao.userID = string.Empty;
                dao.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(response.ApiResponse);
                dao.reqFrom = "1";
                logic.writeLog(dao);
                return response;
            }
            catch (Exception ex)
            {
                // On exception the partly built response is logged and returned. reqFrom is "2"
                // here instead of "1", which separates exception entries from normal ones.
                MLog dao = new MLog();
                dao.tableName = "PBC143MUSR";
                dao.serviceName = "NotificationIsRead";
                dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(resendOTP);
                if (response != null)
                {
                    dao.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(response);

                }
                dao.deviceID = Convert.ToString(resendOTP.DeviceId);
                dao.userID = string.Empty;
                // The exception message is appended straight after the JSON status with "Failure"
                // between them, so this column is not valid JSON on this path.
                dao.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(response.ApiResponse)+"Failure"+ex.Message;
                dao.reqFrom = "2";
                logic.writeLog(dao);
                return response;
            }
           
        }

        /// <summary>
        /// Resends an MPIN OTP by phone. It mirrors authenticateAndResendOTP but calls
        /// fetchResendOTPMPIN and logs under its own service name.
        /// </summary>
        internal FetchResendOTPResponse authenticateAndResendOTPMPIN(FetchResendOTPPINRequest resendOTP)
        {
            FetchResendOTPResponse response = new FetchResendOTPResponse();
            string customerId = "0";
            logic = new TORNENO_LOGIC();
            // Uses the same key derivation as the plain phone resend, so the two are told apart
            // only by the serviceName in the signed data.
            bool verifcationResult = VerifySignatureResendOTPMPIN(resendOTP.signature, resendOTP.dateStamp, resendOTP.DeviceId, resendOTP.serviceName, resendOTP.Phone, resendOTP.CompanyCode);

            if (verifcationResult)
            {
                DataTable data = logic.fetchResendOTPMPIN(resendOTP);
                if (data != null && data.Rows.Count > 0)
                {
                   
                    foreach (DataRow row in data.Rows)
                    {
                        // As in the other resends, the last row's CustomerID is kept.
                        customerId = Convert.ToString(row["CustomerID"].ToString());
                    }

                    List<CustomerMail> cusMail = new List<CustomerMail>();
                    cusMail = ConvertDataTable<CustomerMail>(data);
                    response.CustomerMail = cusMail;

                }

                // Reports success only when a CustomerID other than "0" was read.
                if (customerId != "0")
                {
                    response.customerId = Convert.ToString(customerId);
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Resent OTP is sucessfully");
                }
                else
                {
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Resent OTP is failed");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "authenticateAndResendOTPMPIN";
            dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(resendOTP);
            if (response != null)
            {
                dao.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(response);

            }
            dao.deviceID = Convert.ToString(resendOTP.DeviceId);
            dao.userID = string.Empty;
            dao.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }
        /// <summary>
        /// Verifies a transaction OTP. The OTP itself is the last field in the signature chain, and
        /// the database layer returns an int id where 0 means the OTP was rejected.
        /// </summary>
        internal FetchOTPResponse authenticateAndVerifyOTPTXN(FetchVerfiyOTPTXNRequest verifyData)
        {
            FetchOTPResponse response = new FetchOTPResponse();
            logic = new TORNENO_LOGIC();
            // A changed OTP value changes the expected signature, so the client must sign the same
            // OTP it submits.
            bool verifcationResult = VerifySignatureForTXNOTPVerification(verifyData.signature, verifyData.dateStamp, verifyData.DeviceId, verifyData.serviceName, verifyData.CompanyCode, verifyData.OTP);
            if (verifcationResult)
            {
                // The int is named customerId here, but it is only tested against 0 and returned
                // as text.
                int customerId = logic.VerifyOTPTXN(verifyData);
                if (customerId != 0)
                {
                    response.customerId = Convert.ToString(customerId);
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "OTP Verified");
                }
                else
                {
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "OTP Verified is failed");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "authenticateAndVerifyOTPTXN";
            dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(verifyData);
            if (response != null)
            {
                dao.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(response);

            }
            dao.deviceID = Convert.ToString(verifyData.DeviceId);
            dao.userID = string.Empty;
            dao.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /// <summary>
        /// Verifies a beneficiary OTP. It uses the same key chain as the transaction OTP and treats
        /// a 0 result from VerifyBeneOTP as failure.
        /// </summary>
        internal FetchOTPResponse authenticateAndVerifyBENEOTP(FetchVerfiyOTPBeneRequest verifyData)
        {
            FetchOTPResponse response = new FetchOTPResponse();
            logic = new TORNENO_LOGIC();
            // VerifySignatureForBENEOTPVerification derives its key with
            // getTXNOTPVerificationSignatureKey, so beneficiary and transaction OTP signatures
            // differ only through serviceName.
            bool verifcationResult = VerifySignatureForBENEOTPVerification(verifyData.signature, verifyData.dateStamp, verifyData.DeviceId, verifyData.serviceName, verifyData.CompanyCode, verifyData.OTP);
            if (verifcationResult)
            {
                int customerId = logic.VerifyBeneOTP(verifyData);
                if (customerId != 0)
                {
                    response.customerId = Convert.ToString(customerId);
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "OTP Verified");
                }
                else
                {
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "OTP Verified is failed");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "authenticateAndVerifyBENEOTP";
            dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(verifyData);
            if (response != null)
            {
                dao.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(response);

            }
            dao.deviceID = Convert.ToString(verifyData.DeviceId);
            dao.userID = string.Empty;
            dao.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /// <summary>
        /// Verifies an MPIN OTP by phone. It signs Phone and OTP together with the common fields
        /// and maps a 0 result from verifyMPINOTP to failure.
        /// </summary>
        internal FetchOTPResponse authenticateAndVerifyMPINOTP(FetchVerfiyOTPPINRequest verifyData)
        {
            FetchOTPResponse response = new FetchOTPResponse();
            logic = new TORNENO_LOGIC();
            // Shares its key derivation with authenticateAndVerifyOTP, so only serviceName
            // separates the two.
            bool verifcationResult = VerifySignatureForMPINOTPVerification(verifyData.signature, verifyData.dateStamp, verifyData.DeviceId, verifyData.serviceName, verifyData.Phone, verifyData.CompanyCode, verifyData.OTP);
            if (verifcationResult)
            {
                int customerId = logic.verifyMPINOTP(verifyData);
                if (customerId != 0)
                {
                    response.customerId = Convert.ToString(customerId);
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "OTP Verified");
                }
                else
                {
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "OTP Verified is failed");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "authenticateAndVerifyMPINOTP";
            dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(verifyData);
            if (response != null)
            {
                dao.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(response);

            }
            dao.deviceID = Convert.ToString(verifyData.DeviceId);
            dao.userID = string.Empty;
            dao.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /// <summary>
        /// Verifies a login OTP by phone. It returns the customer id as text when verifyOTP gives a
        /// value other than 0.
        /// </summary>
        internal FetchOTPResponse authenticateAndVerifyOTP(FetchOTPRequest verifyData)
        {
            FetchOTPResponse response = new FetchOTPResponse();
            logic = new TORNENO_LOGIC();
            bool verifcationResult = VerifySignatureForOTPVerification(verifyData.signature, verifyData.dateStamp, verifyData.DeviceId, verifyData.serviceName, verifyData.Phone, verifyData.CompanyCode, verifyData.OTP);
            if (verifcationResult)
            {
                // Any value other than 0, negative values included, is treated as a verified OTP.
                int customerId = logic.verifyOTP(verifyData);
                if (customerId != 0)
                {
                    response.customerId = Convert.ToString(customerId);
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "OTP Verified");
                }
                else
                {
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "OTP Verified is failed");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "authenticateAndVerifyOTP";
            dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(verifyData);
            if (response != null)
            {
                dao.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(response);

            }
            dao.deviceID = Convert.ToString(verifyData.DeviceId);
            dao.userID = string.Empty;
            dao.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }


        /// <summary>
        /// Adds a remittance after checking a signature over fifteen request fields. The database
        /// result is then judged by the amount-exceeded flag on its first transaction row.
        /// </summary>
        internal AddTransactionResponse AddRemittance(AddTransactionRequest verifyData)
        {
            AddTransactionResponse response = new AddTransactionResponse();
            logic = new TORNENO_LOGIC();
            // All amounts, the rate and the charges are signed as strings, so the client must send
            // them with exactly the text it signed; for example "10.5" and "10.50" give different
            // signatures.
            bool verifcationResult = VerifySignatureForAddTransaction(verifyData.signature, verifyData.dateStamp, verifyData.CompanyCode, verifyData.serviceName, verifyData.CustomerID, verifyData.DeviceId, verifyData.REMITTERID, verifyData.RMFCAmount, verifyData.RMRate, verifyData.RMLCAmt, verifyData.Charge, verifyData.BackendCharge, verifyData.REMPOT, verifyData.REMSRCINCOME, verifyData.BeneficiaryAmount, verifyData.ChargeinUSD);
            if (verifcationResult)
            {
                // The response is replaced by the object addRemittance builds, so TxnDetail and
                // any fields it set are kept as they are.
                response = logic.addRemittance(verifyData);
                // ldt[0] is read next, so a non-null TxnDetail must hold at least one entry.
                List<TransactionOut> ldt = response.TxnDetail ;
                if (response.TxnDetail != null)
                {
                    // txnId1 is read but used nowhere further in this method; the transaction id
                    // reaches the client only through TxnDetail.
                    string txnId1 = Convert.ToString(ldt[0].transactionId.ToString());
                    string msg1= Convert.ToString(ldt[0].AmtExceedStatusMsg.ToString());
                    string AmtExceedStatus = Convert.ToString(ldt[0].AmtExceedStatus.ToString());
                    // AmtExceedStatus "0" means the transaction was accepted. "1" returns the
                    // backend's own message as the failure text. Any other value keeps whatever
                    // ApiResponse addRemittance set.
                    if (response.TxnDetail != null && AmtExceedStatus =="0")
                    {
                        response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        response.ApiResponse = GetApiResponse(1, "SUCCESS", "Transaction added Succesully");

                    }
                    else if (response.TxnDetail != null && AmtExceedStatus == "1")
                    {
                        // No latestDataFetchTime is set on the amount-exceeded path, unlike the
                        // other outcomes.
                        response.ApiResponse = GetApiResponse(2, "FAILURE", msg1);

                    }

                }
                else
                {
                    // A null TxnDetail is taken as a failed insert.
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Transaction failed");
                }

            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Signature verification failed");
            }
            MLog dao = new MLog();
            // Remittance actions are logged against their own table, not the user table used by
            // the OTP handlers.
            dao.tableName = "PBC147RM";
            dao.serviceName = "AddRemittance";
            dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(verifyData);
            dao.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(response);
            dao.deviceID = Convert.ToString(verifyData.DeviceId);
            // userID is filled only when CustomerID is non-null; otherwise it keeps whatever MLog
            // starts with.
            if (verifyData.CustomerID != null)
            {
                dao.userID = Convert.ToString(verifyData.CustomerID);
            }

            dao.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }
        /// <summary>
        /// Updates the status of an existing remittance after a signature check over its
        /// identifiers, Status and txnRefNo. The int from the database is returned as the
        /// transaction id, and 0 means the update failed.
        /// </summary>
        internal TransactionStatusUpdateResponse RemittanceStatusUpdate(TransactionStatusUpdateRequest verifyData)
        {
            TransactionStatusUpdateResponse response = new TransactionStatusUpdateResponse();
            logic = new TORNENO_LOGIC();
            // The chain order here is dateStamp, CompanyCode, serviceName, CustomerID, DeviceId,
            // REMITTERID, Status, txnRefNo, the same opening sequence as the add-remittance chain.
            bool verifcationResult = VerifySignatureForTransactionStatusUpdate(verifyData.signature, verifyData.dateStamp, verifyData.CompanyCode, verifyData.serviceName, verifyData.CustomerID, verifyData.DeviceId
, verifyData.REMITTERID, verifyData.Status, verifyData.txnRefNo);
            if (verifcationResult)
            {
                // A non-zero return is both the success signal and the transaction id sent back to
                // the client.
                int txnId = logic.updateRemittanceStatus(verifyData);
                if (txnId != 0)
                {
                    response.transactionId = Convert.ToString(txnId);
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Transaction Status updated Succesully");
                }
                else
                {
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Transaction status updation failed");

                }

            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Signature verification failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC147RM";
            dao.serviceName = "RemittanceStatusUpdate";
            dao.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(verifyData);
            dao.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(response);
            dao.deviceID = Convert.ToString(verifyData.DeviceId);
            // Both empty and null CustomerID are kept out of the log's userID.
            if (verifyData.CustomerID != string.Empty &&  verifyData.CustomerID!=null)
            {
                dao.userID = Convert.ToString(verifyData.CustomerID);
            }
            dao.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }


        /// <summary>
        /// Returns the product list for a beneficiary request. Unlike the other handlers, it writes
        /// no MLog entry on either outcome.
        /// </summary>
        internal FetchProductResponse AuthenticateUserAndFetchProductDLL(FetchProductRequest reqBeneProduct)
        {
            FetchProductResponse response = new FetchProductResponse();
            logic = new TORNENO_LOGIC();
            // This check takes the whole request object; its key derivation is not part of this
            // class section.
            bool verification = VerifySignatureForProductData(reqBeneProduct);
            if (verification)
            {
                // Only the product list is taken from logic, so the response object and its status
                // are built here.
                response.product = logic.fetchProduct(reqBeneProduct);
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                response.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            return response;
        }

        /// <summary>
        /// Terms and notification requests (FetchTermCondition passes lang as custId).
        /// </summary>
        private bool VerifySignatureNotification(string signatureReceived, string dateStamp, string DeviceId, string serviceName, string custId, string CompanyCode)
        {
            // The derived bytes are Base64-encoded before comparing, so the client must send the
            // same Base64 text; if HmacSHA256 returns a 32-byte digest, that text is 44 characters
            // ending in one '='.
            string testSignature = Convert.ToBase64String(getNotificationSignatureKey(dateStamp, DeviceId, serviceName, custId, CompanyCode));
            // Both sides are trimmed, so leading or trailing whitespace is ignored, but Equals is
            // ordinal and case-sensitive. signatureReceived must not be null, since Trim on null
            // throws NullReferenceException.
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Derives the expected signature by feeding each field through HmacSHA256, with the
        /// previous step's output as the second argument. Changing any field, or the order of the
        /// steps, changes the result.
        /// </summary>
        private byte[] getNotificationSignatureKey(string dateStamp, string DeviceId, string serviceName, string custId, string CompanyCode)
        {
            var secret = "YOUR_SIGNING_SECRET";
            // The secret text becomes UTF-8 bytes that seed the chain, so a client must use the
            // same literal and encoding.
            var kSecret = Encoding.UTF8.GetBytes(secret.ToCharArray());
            var kDateStamp = HmacSHA256(dateStamp, kSecret);
            var kDeviceId = HmacSHA256(DeviceId, kDateStamp);
            var kServiceName = HmacSHA256(serviceName, kDeviceId);
            var kCustId = HmacSHA256(custId, kServiceName);
            var kCompanyCode = HmacSHA256(CompanyCode, kCustId);
            // The fixed text "SignatureVersion4" is the last step, so every key derived here ends
            // with the same constant.
            var kSigning = HmacSHA256("SignatureVersion4", kCompanyCode);
            return kSigning;
        }

        /// <summary>
        /// Beneficiary and transaction OTP resend.
        /// </summary>
        private bool VerifySignatureResendOTPBENE(string signatureReceived, string dateStamp, string DeviceId, string serviceName, string CompanyCode)
        {
            // Builds the expected Base64 text from the four common fields and compares it after
            // trimming, as the notification check does.
            string testSignature = Convert.ToBase64String(getResendOTPBENESignatureKey(dateStamp, DeviceId, serviceName, CompanyCode));
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The chain here is dateStamp, DeviceId, serviceName, CompanyCode, then the fixed final
        /// text.
        /// </summary>
        private byte[] getResendOTPBENESignatureKey(string dateStamp, string DeviceId, string serviceName, string CompanyCode)
        {
            var secret = "YOUR_SIGNING_SECRET";
            var kSecret = Encoding.UTF8.GetBytes(secret.ToCharArray());
            var kDateStamp = HmacSHA256(dateStamp, kSecret);
            var kDeviceId = HmacSHA256(DeviceId, kDateStamp);
            var kServiceName = HmacSHA256(serviceName, kDeviceId);
            var kCompanyCode = HmacSHA256(CompanyCode, kServiceName);
            var kSigning = HmacSHA256("SignatureVersion4", kCompanyCode);
            return kSigning;
        }

        /// <summary>
        /// OTP resend by phone.
        /// </summary>
        private bool VerifySignatureResendOTP(string signatureReceived, string dateStamp, string DeviceId, string serviceName, string Phone, string CompanyCode)
        {
            // Phone is part of the signed data here, unlike the beneficiary resend.
            string testSignature = Convert.ToBase64String(getResendOTPSignatureKey(dateStamp, DeviceId, serviceName, Phone, CompanyCode));
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This derivation and getOTPVerificationSignatureKey seed their chains with a different
        /// literal from the other key methods, so clients must pick the matching secret for each
        /// request type.
        /// </summary>
        private byte[] getResendOTPSignatureKey(string dateStamp, string DeviceId, string serviceName, string Phone, string CompanyCode)
        {
            string key = "YOUR_SIGNATURE_KEY";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDateStamp = HmacSHA256(dateStamp, kSecret);
            var kDeviceId = HmacSHA256(DeviceId, kDateStamp);
            var kServiceName = HmacSHA256(serviceName, kDeviceId);
            // Phone is hashed after serviceName and before CompanyCode; a client that signs in any
            // other order is rejected.
            var kPhone = HmacSHA256(Phone, kServiceName);
            var kCompanyCode = HmacSHA256(CompanyCode, kPhone);
            var kSigning = HmacSHA256("SignatureVersion4", kCompanyCode);
            return kSigning;
        }

        /// <summary>
        /// MPIN OTP resend by phone.
        /// </summary>
        private bool VerifySignatureResendOTPMPIN(string signatureReceived, string dateStamp, string DeviceId, string serviceName, string Phone, string CompanyCode)
        {
            // Reuses getResendOTPSignatureKey, so MPIN and plain OTP resends share one key scheme.
            string testSignature = Convert.ToBase64String(getResendOTPSignatureKey(dateStamp, DeviceId, serviceName, Phone, CompanyCode));
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// OTP check by phone.
        /// </summary>
        private bool VerifySignatureForOTPVerification(string signatureReceived, string dateStamp, string DeviceId, string serviceName, string Phone, string CompanyCode, string OTP)
        {
            // The OTP is the last user field in this chain, so the signature binds the phone
            // number and the code together.
            string testSignature = Convert.ToBase64String(getOTPVerificationSignatureKey(dateStamp, DeviceId, serviceName, Phone, CompanyCode, OTP));
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Chain order: dateStamp, DeviceId, serviceName, Phone, CompanyCode, OTP, then the fixed
        /// final text.
        /// </summary>
        private byte[] getOTPVerificationSignatureKey(string dateStamp, string DeviceId, string serviceName, string Phone, string CompanyCode, string OTP)
        {
            string key = "YOUR_SIGNATURE_KEY";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDateStamp = HmacSHA256(dateStamp, kSecret);
            var kDeviceId = HmacSHA256(DeviceId, kDateStamp);
            var kServiceName = HmacSHA256(serviceName, kDeviceId);
            var kPhone = HmacSHA256(Phone, kServiceName);
            var kCompanyCode = HmacSHA256(CompanyCode, kPhone);
            var kOTP = HmacSHA256(OTP, kCompanyCode);
            var kSigning = HmacSHA256("SignatureVersion4", kOTP);
            return kSigning;
        }

        /// <summary>
        /// MPIN OTP check by phone.
        /// </summary>
        private bool VerifySignatureForMPINOTPVerification(string signatureReceived, string dateStamp, string DeviceId, string serviceName, string Phone, string CompanyCode, string OTP)
        {
            // Same derivation as VerifySignatureForOTPVerification; only serviceName in the signed
            // data tells the two apart.
            string testSignature = Convert.ToBase64String(getOTPVerificationSignatureKey(dateStamp, DeviceId, serviceName, Phone, CompanyCode, OTP));
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Transaction OTP check.
        /// </summary>
        private bool VerifySignatureForTXNOTPVerification(string signatureReceived, string dateStamp, string DeviceId, string serviceName, string CompanyCode, string OTP)
        {
            // No phone number here: the chain covers the common fields and the OTP.
            string testSignature = Convert.ToBase64String(getTXNOTPVerificationSignatureKey(dateStamp, DeviceId, serviceName, CompanyCode, OTP));
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Chain order: dateStamp, DeviceId, serviceName, CompanyCode, OTP, then the fixed final
        /// text. Both transaction and beneficiary OTP checks use it.
        /// </summary>
        private byte[] getTXNOTPVerificationSignatureKey(string dateStamp, string DeviceId, string serviceName, string CompanyCode, string OTP)
        {
            var secret = "YOUR_SIGNING_SECRET";
            var kSecret = Encoding.UTF8.GetBytes(secret.ToCharArray());
            var kDateStamp = HmacSHA256(dateStamp, kSecret);
            var kDeviceId = HmacSHA256(DeviceId, kDateStamp);
            var kServiceName = HmacSHA256(serviceName, kDeviceId);
            var kCompanyCode = HmacSHA256(CompanyCode, kServiceName);
            var kOTP = HmacSHA256(OTP, kCompanyCode);
            var kSigning = HmacSHA256("SignatureVersion4", kOTP);
            return kSigning;
        }

        /// <summary>
        /// Beneficiary OTP check.
        /// </summary>
        private bool VerifySignatureForBENEOTPVerification(string signatureReceived, string dateStamp, string DeviceId, string serviceName, string CompanyCode, string OTP)
        {
            // Calls the transaction OTP derivation, so a beneficiary OTP check needs the same
            // field order from the client.
            string testSignature = Convert.ToBase64String(getTXNOTPVerificationSignatureKey(dateStamp, DeviceId, serviceName, CompanyCode, OTP));
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// New remittance.
        /// </summary>
        private bool VerifySignatureForAddTransaction(string signatureReceived, string dateStamp, string CompanyCode, string serviceName, string CustomerID, string DeviceId, string REMITTERID, string RMFCAmount, string RMRate, string RMLCAmt, string Charge, string BackendCharge, string REMPOT, string REMSRCINCOME, string BeneficiaryAmount, string ChargeinUSD)
        {
            // The arguments are passed in the same order as the parameters, and that order sets
            // the signing chain below.
            string testSignature = Convert.ToBase64String(getAddTransactionSignatureKey(dateStamp, CompanyCode, serviceName, CustomerID, DeviceId, REMITTERID, RMFCAmount, RMRate, RMLCAmt, Charge, BackendCharge, REMPOT, REMSRCINCOME, BeneficiaryAmount, ChargeinUSD));
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fifteen fields are chained one after another. Because each step keys off the previous
        /// one, changing any single amount text changes the final bytes completely.
        /// </summary>
        private byte[] getAddTransactionSignatureKey(string dateStamp, string CompanyCode, string serviceName, string CustomerID, string DeviceId, string REMITTERID, string RMFCAmount, string RMRate, string RMLCAmt, string Charge, string BackendCharge, string REMPOT, string REMSRCINCOME, string BeneficiaryAmount, string ChargeinUSD)
        {
            var secret = "YOUR_SIGNING_SECRET";
            var kSecret = Encoding.UTF8.GetBytes(secret.ToCharArray());
            var kDateStamp = HmacSHA256(dateStamp, kSecret);
            // CompanyCode comes straight after dateStamp in this chain, and DeviceId only fifth,
            // unlike the OTP chains where DeviceId is second.
            var kCompanyCode = HmacSHA256(CompanyCode, kDateStamp);
            var kServiceName = HmacSHA256(serviceName, kCompanyCode);
            var kCustomerID = HmacSHA256(CustomerID, kServiceName);
            var kDeviceId = HmacSHA256(DeviceId, kCustomerID);
            var kREMITTERID = HmacSHA256(REMITTERID, kDeviceId);
            var kRMFCAmount = HmacSHA256(RMFCAmount, kREMITTERID);
            var kRMRate = HmacSHA256(RMRate, kRMFCAmount);
            var kRMLCAmt = HmacSHA256(RMLCAmt, kRMRate);
            var kCharge = HmacSHA256(Charge, kRMLCAmt);
            var kBackendCharge = HmacSHA256(BackendCharge, kCharge);
            var kREMPOT = HmacSHA256(REMPOT, kBackendCharge);
            var kREMSRCINCOME = HmacSHA256(REMSRCINCOME, kREMPOT);
            var kBeneficiaryAmount = HmacSHA256(BeneficiaryAmount, kREMSRCINCOME);
            var kChargeinUSD = HmacSHA256(ChargeinUSD, kBeneficiaryAmount);
            // The fixed text closes the chain after ChargeinUSD, which is the last request field
            // signed.
            var kSigning = HmacSHA256("SignatureVersion4", kChargeinUSD);
            return kSigning;
        }

        /// <summary>
        /// Remittance status update.
        /// </summary>
        private bool VerifySignatureForTransactionStatusUpdate(string signatureReceived, string dateStamp, string CompanyCode, string serviceName, string CustomerID, string DeviceId, string REMITTERID, string Status, string txnRefNo)
        {
            // Eight fields are signed in the order of this method's parameters.
            string testSignature = Convert.ToBase64String(getTransactionStatusUpdateSignatureKey(dateStamp, CompanyCode, serviceName, CustomerID, DeviceId, REMITTERID, Status, txnRefNo));
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Chain order: dateStamp, CompanyCode, serviceName, CustomerID, DeviceId, REMITTERID,
        /// Status, txnRefNo, then the fixed final text.
        /// </summary>
        private byte[] getTransactionStatusUpdateSignatureKey(string dateStamp, string CompanyCode, string serviceName, string CustomerID, string DeviceId, string REMITTERID, string Status, string txnRefNo)
        {
            var secret = "YOUR_SIGNING_SECRET";
            var kSecret = Encoding.UTF8.GetBytes(secret.ToCharArray());
            var kDateStamp = HmacSHA256(dateStamp, kSecret);
            var kCompanyCode = HmacSHA256(CompanyCode, kDateStamp);
            var kServiceName = HmacSHA256(serviceName, kCompanyCode);
            var kCustomerID = HmacSHA256(CustomerID, kServiceName);
            var kDeviceId = HmacSHA256(DeviceId, kCustomerID);
            var kREMITTERID = HmacSHA256(REMITTERID, kDeviceId);
            var kStatus = HmacSHA256(Status, kREMITTERID);
            var kTxnRefNo = HmacSHA256(txnRefNo, kStatus);
            var kSigning = HmacSHA256("SignatureVersion4", kTxnRefNo);
            return kSigning;
        }

        /// <summary>
        /// MPIN activation: signs the fields the web method requires, in the order the request declares them.
        /// </summary>
        private bool VerifySignatureForActivateMPIN(FetchActivateMPINRequest ActivateMPIN)
        {
            // Reads signature from the request itself, so a request with a null signature throws
            // NullReferenceException at the Trim call.
            string testSignature = Convert.ToBase64String(getActivateMPINSignatureKey(ActivateMPIN));
            if (testSignature.Trim().Equals(ActivateMPIN.signature.Trim()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The only key method here that starts from Phone instead of dateStamp. The chain is
        /// Phone, DeviceId, serviceName, dateStamp, CompanyCode, then the fixed final text.
        /// </summary>
        private byte[] getActivateMPINSignatureKey(FetchActivateMPINRequest ActivateMPIN)
        {
            var secret = "YOUR_SIGNING_SECRET";
            var kSecret = Encoding.UTF8.GetBytes(secret.ToCharArray());
            var kPhone = HmacSHA256(ActivateMPIN.Phone, kSecret);
            var kDeviceId = HmacSHA256(ActivateMPIN.DeviceId, kPhone);
            var kServiceName = HmacSHA256(ActivateMPIN.serviceName, kDeviceId);
            var kDateStamp = HmacSHA256(ActivateMPIN.dateStamp, kServiceName);
            // CompanyCode is the last request field signed before the fixed final text.
            var kCompanyCode = HmacSHA256(ActivateMPIN.CompanyCode, kDateStamp);
            var kSigning = HmacSHA256("SignatureVersion4", kCompanyCode);
            return kSigning;
        }
    }
}
