/*
 * Handles mobile sign-in and account recovery: password and mPIN login, account activation,
 * build-version lookup, forgotten, updated and reset PINs, and the self-registration steps. Every
 * method follows the same sequence. It recomputes the request signature and compares it with the
 * client's value. On a match it calls a freshly created TORNENO_LOGIC and turns the DataTable
 * result into an ApiResponse, with code 1 for success and 2, 4 or 5 for failures. It then writes
 * one MLog audit entry through that same logic instance. The private helpers at the end build
 * chains of HmacSHA256 calls over request fields, ending with a "SignatureVersion4" step, and
 * compare the Base64 result with the signature the client sent.
 */
using TALTAREL.MobBLL;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace TALTAREL.MobHelper
{
    public partial class MobHelperClass
    {
        /********** Sign-in with user name and password **********/
        internal AuthenticateUserResponse authenticateUser(SignatureData signatureData)
        {
            // Sign-in by user name and password. The request signature is checked first. Then the
            // stored row for the user is fetched and its Password column is compared with the
            // supplied value. Only the first row is examined, and every outcome, including a
            // failed signature, ends in one audit log entry.
            AuthenticateUserResponse response = new AuthenticateUserResponse();
            // logic is a class field that each call replaces. The later writeLog call goes through
            // this same instance, so it has to be assigned before any path reaches the log step.
            logic = new TORNENO_LOGIC();
            // The signature is built from UserName, dateStamp, serviceName and deviceUID. The
            // password is not an input to it.
            bool verifcationResult = VerifySignatureForLogin(signatureData.signature, Convert.ToString(signatureData.UserName), signatureData.dateStamp, signatureData.serviceName, Convert.ToString(signatureData.deviceUID));
            if (verifcationResult)
            {
                DataTable data = logic.AuthenticateUser(signatureData);
                // All three conditions must hold: a table came back, it has at least one row, and
                // the string forms of the stored and supplied passwords are equal under an
                // ordinal, case-sensitive comparison.
                if (data != null && data.Rows.Count > 0 && Convert.ToString(data.Rows[0]["Password"]) == Convert.ToString(signatureData.Password))
                {
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in");
                }
                else
                {
                    // LogFailedLogin runs only when a user row exists, meaning a known user sent a
                    // wrong password. An unknown user name or a null table gets the same message
                    // but is not recorded as a failed attempt.
                    if (data != null && data.Rows.Count > 0)
                        logic.LogFailedLogin(signatureData);
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Invalid user name or password");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            // tableName and serviceName identify the area and the endpoint. reqValue and resValue
            // hold the JSON of the request and the response, and serviceStatus holds the JSON of
            // ApiResponse alone. reqFrom is "1" in every method here.
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "authenticateUser";
            dao.reqValue = JsonConvert.SerializeObject(signatureData);
            dao.resValue = JsonConvert.SerializeObject(response);
            dao.deviceID = Convert.ToString(signatureData.deviceUID);
            // Plain login has no user id available, so the log carries an empty userID whatever
            // the outcome.
            dao.userID = string.Empty;
            dao.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /// <summary>
        /// Makes the same checks as authenticateUser. On success it also maps the first row of the
        /// authentication result into a FetchCustomerDetail and returns it, and the log records
        /// that customer's REM_CODE.
        /// </summary>
        internal AuthenticateAndFetchDataResponse AuthenticateUserAndFetchCustomer(SignatureData signatureData)
        {
            AuthenticateAndFetchDataResponse response = new AuthenticateAndFetchDataResponse();
            logic = new TORNENO_LOGIC();
            bool verifcationResult = VerifySignatureForLogin(signatureData.signature, Convert.ToString(signatureData.UserName), signatureData.dateStamp, signatureData.serviceName, Convert.ToString(signatureData.deviceUID));
            if (verifcationResult)
            {
                DataTable data = logic.AuthenticateUser(signatureData);
                if (data != null && data.Rows.Count > 0 && Convert.ToString(data.Rows[0]["Password"]) == Convert.ToString(signatureData.Password))
                {
                    // ConvertDataTable maps the whole table and [0] takes the first item. That
                    // item exists because Rows.Count > 0 was checked just above.
                    response.fetchCustomer = ConvertDataTable<FetchCustomerDetail>(data)[0];
                    // DateTime.UtcNow.Date drops the time of day, so the value is today's UTC date
                    // at midnight, formatted with the current culture. For example, at 15:30 UTC
                    // the time part reads 00:00:00. It is set on both credential outcomes but not
                    // when the signature check fails.
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
                }
                else
                {
                    if (data != null && data.Rows.Count > 0)
                        logic.LogFailedLogin(signatureData);
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Invalid user name or password");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "AuthenticateUserAndFetchCustomer";
            dao.reqValue = JsonConvert.SerializeObject(signatureData);
            dao.resValue = JsonConvert.SerializeObject(response);
            dao.deviceID = Convert.ToString(signatureData.deviceUID);
            // fetchCustomer is assigned only on success, so every failed attempt logs an empty
            // userID.
            dao.userID = response.fetchCustomer != null ? Convert.ToString(response.fetchCustomer.REM_CODE) : string.Empty;
            dao.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /********** Sign-in with mPIN **********/
        internal AuthenticateUserResponse authenticateUserWithMPIN(SignatureDataMPIN signatureData)
        {
            // mPIN sign-in. After the signature check, a blocked-IP lookup runs before the PIN is
            // looked up. A blocked address gets its own failure message and the PIN lookup is
            // skipped.
            AuthenticateUserResponse response = new AuthenticateUserResponse();
            logic = new TORNENO_LOGIC();
            // The mPIN takes the position that UserName takes in VerifySignatureForLogin. Both
            // calls pass dateStamp, serviceName and deviceUID after it, in the same order.
            bool verifcationResult = VerifySignatureForActivatePMIN(signatureData.signature, Convert.ToString(signatureData.mPIN), signatureData.dateStamp, signatureData.serviceName, Convert.ToString(signatureData.deviceUID));
            if (verifcationResult)
            {
                DataTable blocked = logic.CheckLoginIpAddress(signatureData);
                // Any row returned means the address is blocked. A null or empty table lets the
                // request continue.
                if (blocked != null && blocked.Rows.Count > 0)
                {
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Access from this IP address is blocked");
                }
                else
                {
                    DataTable data = logic.AuthenticateUserWithMPIN(signatureData);
                    // Unlike password login, nothing is compared here. Any row returned by
                    // AuthenticateUserWithMPIN counts as a correct PIN, so the match is decided
                    // entirely by what that call returns.
                    if (data != null && data.Rows.Count > 0)
                    {
                        response.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in");
                    }
                    else
                    {
                        // Unlike the password path, this path makes no LogFailedLogin call.
                        response.ApiResponse = GetApiResponse(2, "FAILURE", "Invalid PIN");
                    }
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "authenticateUserWithMPIN";
            dao.reqValue = JsonConvert.SerializeObject(signatureData);
            dao.resValue = JsonConvert.SerializeObject(response);
            dao.deviceID = Convert.ToString(signatureData.deviceUID);
            dao.userID = string.Empty;
            dao.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /// <summary>
        /// The mPIN counterpart of AuthenticateUserAndFetchCustomer. It runs the blocked-IP check,
        /// then the PIN lookup, and on success maps the first returned row to a
        /// FetchCustomerDetail.
        /// </summary>
        internal AuthenticateAndFetchDataResponse AuthenticateUserAndFetchCustomerWithMPIN(SignatureDataMPIN signatureData)
        {
            AuthenticateAndFetchDataResponse response = new AuthenticateAndFetchDataResponse();
            logic = new TORNENO_LOGIC();
            bool verifcationResult = VerifySignatureForActivatePMIN(signatureData.signature, Convert.ToString(signatureData.mPIN), signatureData.dateStamp, signatureData.serviceName, Convert.ToString(signatureData.deviceUID));
            if (verifcationResult)
            {
                DataTable blocked = logic.CheckLoginIpAddress(signatureData);
                if (blocked != null && blocked.Rows.Count > 0)
                {
                    // latestDataFetchTime is set on the blocked and invalid-PIN paths too. Only a
                    // failed signature leaves it unset.
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Access from this IP address is blocked");
                }
                else
                {
                    DataTable data = logic.AuthenticateUserWithMPIN(signatureData);
                    if (data != null && data.Rows.Count > 0)
                    {
                        response.fetchCustomer = ConvertDataTable<FetchCustomerDetail>(data)[0];
                        response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        response.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
                    }
                    else
                    {
                        response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        response.ApiResponse = GetApiResponse(2, "FAILURE", "Invalid PIN");
                    }
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "AuthenticateUserAndFetchCustomerWithMPIN";
            dao.reqValue = JsonConvert.SerializeObject(signatureData);
            dao.resValue = JsonConvert.SerializeObject(response);
            dao.deviceID = Convert.ToString(signatureData.deviceUID);
            // REM_CODE is logged only when the PIN lookup returned a row.
            dao.userID = response.fetchCustomer != null ? Convert.ToString(response.fetchCustomer.REM_CODE) : string.Empty;
            dao.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /********** Account activation **********/
        internal ActivateAccountResponse authenticateAndActivateAccount(FetchActivateAccountRequest userData)
        {
            // Activation flow. The result's CustomerID column doubles as an outcome code: it holds
            // either a real id or text containing "WrongInput" or "AlreadyActive". The branches
            // below test those cases in that order.
            ActivateAccountResponse response = new ActivateAccountResponse();
            // "0" stands for "no row came back". It is also the customerId the client receives in
            // that case.
            string customerUserId = "0";
            // This is the only method here that wraps its work in try/catch. Any exception inside,
            // such as Trim on a null signature, is logged under tableName "Catch Error-Helper"
            // with the exception text as serviceStatus. The partly filled response is then
            // returned, possibly with ApiResponse still unset.
            try
            {
                logic = new TORNENO_LOGIC();
                bool verifcationResult = VerifySignatureForActivateAccount(userData);
                if (verifcationResult)
                {
                    // Activation uses CheckActivateIpAddress, separate from the login IP check.
                    // Here too, any row blocks the request.
                    DataTable blocked = logic.CheckActivateIpAddress(userData);
                    if (blocked != null && blocked.Rows.Count > 0)
                    {
                        response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        response.ApiResponse = GetApiResponse(2, "FAILURE", "Access from this IP address is blocked");
                    }
                    else
                    {
                        DataTable data = logic.fetchActivateUserAccount(userData);
                        if (data != null && data.Rows.Count > 0)
                        {
                            customerUserId = Convert.ToString(data.Rows[0]["CustomerID"]);
                            // Every returned row is mapped to a CustomerMail item, while
                            // customerUserId is read from the first row only.
                            response.CustomerMail = ConvertDataTable<CustomerMail>(data);
                        }
                        // customerId is returned even when it holds a marker, so the client can
                        // receive "0" or the text containing "WrongInput" or "AlreadyActive".
                        response.customerId = customerUserId;
                        response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        // These tests use Contains rather than equality, so any value that
                        // includes a marker counts as that outcome. For example, CustomerID "1234"
                        // matches neither marker, is neither "0" nor empty, and gives SUCCESS. A
                        // DBNull becomes an empty string through Convert.ToString and falls
                        // through to "Invalid User ".
                        if (customerUserId.Contains("WrongInput"))
                        {
                            response.ApiResponse = GetApiResponse(2, "FAILURE", "Invalid ID or mobile number");
                        }
                        else if (customerUserId.Contains("AlreadyActive"))
                        {
                            response.ApiResponse = GetApiResponse(2, "FAILURE", "Account is already active");
                        }
                        else if (customerUserId != "0" && customerUserId != string.Empty)
                        {
                            response.ApiResponse = GetApiResponse(1, "SUCCESS", "OTP has been sent");
                        }
                        else
                        {
                            response.ApiResponse = GetApiResponse(2, "FAILURE", "Invalid User ");
                        }
                    }
                }
                else
                {
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
                }
                MLog dao = new MLog();
                dao.tableName = "PBC143MUSR";
                dao.serviceName = "authenticateAndActivateAccount";
                dao.reqValue = JsonConvert.SerializeObject(userData);
                dao.resValue = JsonConvert.SerializeObject(response);
                dao.deviceID = Convert.ToString(userData.DeviceId);
                // userID is the customer id only when it is a real id. "0" and values containing
                // either marker log an empty userID.
                if ((customerUserId != "0") && (!customerUserId.Contains("WrongInput")) && (!customerUserId.Contains("AlreadyActive")))
                {
                    dao.userID = Convert.ToString(customerUserId);
                }
                else
                {
                    dao.userID = string.Empty;
                }
                dao.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                dao.reqFrom = "1";
                logic.writeLog(dao);
            }
            catch (Exception ex)
            {
                MLog dao = new MLog();
                dao.tableName = "Catch Error-Helper";
                dao.serviceName = "authenticateAndActivateAccount";
                dao.reqValue = JsonConvert.SerializeObject(userData);
                dao.deviceID = Convert.ToString(userData.DeviceId);
                dao.resValue = JsonConvert.SerializeObject(response);
                dao.userID = string.Empty;
                dao.serviceStatus = ex.ToString();
                dao.reqFrom = "1";
                logic.writeLog(dao);
            }
            return response;
        }

        /********** Build version check **********/
        internal FetchBuildVerResponse authenticateAndCheckBuildVers(FetchBuildVerRequest vers)
        {
            // Build-version check. The signature covers dateStamp, serviceName, companyCode and
            // deviceId. On a match, the first row's URL and Status columns are copied into a new
            // BuildVer.
            FetchBuildVerResponse response = new FetchBuildVerResponse();
            logic = new TORNENO_LOGIC();
            bool verifcationResult = VerifySignatureForBuildVersion(vers.signature, vers.dateStamp, vers.serviceName, vers.companyCode, vers.deviceId);
            if (verifcationResult)
            {
                DataTable data = logic.fetchBuildVersion(vers);
                if (data != null && data.Rows.Count > 0)
                {
                    // BuildVer is created only when a row exists, so a failed lookup returns no
                    // BuildVer object at all.
                    response.BuildVer = new BuildVer();
                    response.BuildVer.URL = Convert.ToString(data.Rows[0]["URL"]);
                    response.BuildVer.Status = Convert.ToString(data.Rows[0]["Status"]);
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Build version fetched");
                }
                else
                {
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Build version not found");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            // Logged under its own tableName, separate from the sign-in entries.
            dao.tableName = "PBC143MOBVER";
            dao.serviceName = "authenticateAndCheckBuildVers";
            dao.reqValue = JsonConvert.SerializeObject(vers);
            dao.resValue = JsonConvert.SerializeObject(response);
            dao.deviceID = Convert.ToString(vers.deviceId);
            dao.userID = string.Empty;
            dao.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /********** Forgotten PIN **********/
        internal ForgetPINResponse ForgetPINWithOTP(FetchForgetPINRequest forgetPIN)
        {
            // Forgotten PIN. A signed request goes to ForgetPINWithOTP, and a usable CustomerID in
            // the first row is reported as "OTP has been sent".
            ForgetPINResponse response = new ForgetPINResponse();
            string customerId = "0";
            logic = new TORNENO_LOGIC();
            bool verifcationResult = VerifySignatureForForgetPIN(forgetPIN);
            if (verifcationResult)
            {
                DataTable data = logic.ForgetPINWithOTP(forgetPIN);
                if (data != null && data.Rows.Count > 0)
                {
                    customerId = Convert.ToString(data.Rows[0]["CustomerID"]);
                    response.CustomerMail = ConvertDataTable<CustomerMail>(data);
                }
                // A null or empty table leaves customerId at "0", so this test fails. A row whose
                // CustomerID is "0", or DBNull (which becomes an empty string), fails in the same
                // way.
                if (customerId != "0" && customerId != string.Empty)
                {
                    response.customerId = customerId;
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "OTP has been sent");
                }
                else
                {
                    // The failure path sets customerId to "0" explicitly, so an empty value from
                    // the row is never passed back.
                    response.customerId = "0";
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Invalid User ");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "ForgetPINWithOTP";
            // Unlike most methods here, the request goes through RequestWithout with the property
            // name "Passwrd" instead of being serialized whole.
            dao.reqValue = RequestWithout(forgetPIN, "Passwrd");
            dao.resValue = JsonConvert.SerializeObject(response);
            dao.deviceID = Convert.ToString(forgetPIN.DeviceId);
            dao.userID = string.Empty;
            dao.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /********** Update PIN **********/
        internal UpdatePINResponse authenticateAndUpdateMPIN(FetchUpdatePINRequest updatePIN)
        {
            // Update PIN. The signature covers the new PIN, and the result's Flag column decides
            // the outcome. flag starts as "Failed", so a missing row lands in the generic failure
            // branch.
            UpdatePINResponse response = new UpdatePINResponse();
            string flag = "Failed";
            logic = new TORNENO_LOGIC();
            // custID and newPassword are converted to strings before signing. The old PIN is not
            // an input to this chain.
            bool verifcationResult = VerifySignatureForUpdatePIN(updatePIN.signature, updatePIN.dateStamp, updatePIN.serviceName, Convert.ToString(updatePIN.custID), updatePIN.CompanyCode, updatePIN.DeviceID, Convert.ToString(updatePIN.newPassword));
            if (verifcationResult)
            {
                DataTable data = logic.UpdateMPIN(updatePIN);
                if (data != null && data.Rows.Count > 0)
                {
                    flag = Convert.ToString(data.Rows[0]["Flag"]);
                    // IDNo is copied from the row even when Flag reports a failure.
                    response.IDNo = Convert.ToString(data.Rows[0]["IDNo"]);
                }
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                // The test uses Contains with the spelling "Sucess", and the response flag is set
                // to exactly "Sucess" or "Failed". For example, Flag "SamepasswordExist" gives
                // code 2, while an empty or any other value gives code 4.
                if (flag.Contains("Sucess"))
                {
                    response.flag = "Sucess";
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Pin updated succesfully");
                }
                else if (flag.Contains("SamepasswordExist"))
                {
                    response.flag = "Failed";
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Same new Pin already exist. So please give new Pin.");
                }
                else
                {
                    response.flag = "Failed";
                    response.ApiResponse = GetApiResponse(4, "FAILURE", "Pin updated failed");
                }
            }
            else
            {
                // This method uses code 5 for a failed signature, where every other method here
                // uses 2. Callers that compare codes must allow for this.
                response.ApiResponse = GetApiResponse(5, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "authenticateAndUpdateMPIN";
            // The property name passed to RequestWithout here is "newPassword".
            dao.reqValue = RequestWithout(updatePIN, "newPassword");
            dao.resValue = JsonConvert.SerializeObject(response);
            dao.deviceID = Convert.ToString(updatePIN.DeviceID);
            // The customer id comes from the request, so it is logged on every outcome, including
            // a failed signature.
            dao.userID = Convert.ToString(updatePIN.custID);
            dao.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /********** Reset mPIN **********/
        internal FetchMPinResetResponse FetchResetMPin(FetchMPinResetRequest FetchResetMPinData)
        {
            // Reset mPIN follows the forgotten-PIN pattern. FetchResetMPin returns rows, the first
            // row's CustomerID decides success, and every row becomes a CustomerMail entry.
            FetchMPinResetResponse response = new FetchMPinResetResponse();
            string customerId = "0";
            logic = new TORNENO_LOGIC();
            bool verifcationResult = VerifySignatureForResetMPin(FetchResetMPinData);
            if (verifcationResult)
            {
                DataTable data = logic.FetchResetMPin(FetchResetMPinData);
                if (data != null && data.Rows.Count > 0)
                {
                    customerId = Convert.ToString(data.Rows[0]["CustomerID"]);
                    response.CustomerMail = ConvertDataTable<CustomerMail>(data);
                }
                if (customerId != "0" && customerId != string.Empty)
                {
                    response.customerId = customerId;
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "OTP has been sent");
                }
                else
                {
                    response.customerId = "0";
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Invalid User ");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143MUSR";
            dao.serviceName = "FetchResetMPin";
            // Unlike ForgetPINWithOTP, this request is serialized whole for the log.
            dao.reqValue = JsonConvert.SerializeObject(FetchResetMPinData);
            dao.resValue = JsonConvert.SerializeObject(response);
            dao.deviceID = Convert.ToString(FetchResetMPinData.DeviceId);
            dao.userID = string.Empty;
            dao.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /********** Self-registration: lookup lists **********/
        internal FetchRegistrationResponse FetchRegistrationRequest(FetchRegistrationRequest fetchRegistrationRequest)
        {
            // Registration lookup lists. The logic call returns a ready FetchRegistrationResponse,
            // which replaces the locally created object entirely. The status fields are then set
            // on the returned object.
            FetchRegistrationResponse response = new FetchRegistrationResponse();
            logic = new TORNENO_LOGIC();
            bool verifcationResult = VerifySignatureForRegistrationData(fetchRegistrationRequest.signature, fetchRegistrationRequest.dateStamp, fetchRegistrationRequest.serviceName, fetchRegistrationRequest.DeviceID, fetchRegistrationRequest.CompanyCode);
            if (verifcationResult)
            {
                FetchRegistrationResponse data = logic.fetchRegistrationInputDetails(fetchRegistrationRequest);
                // Only null counts as failure. Any non-null object reports success whatever it
                // contains.
                if (data != null)
                {
                    response = data;
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Registration details fetched");
                }
                else
                {
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Registration details not fetched");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            // The registration steps log under their own tableName, separate from the sign-in and
            // PIN entries.
            dao.tableName = "PBC143REM";
            dao.serviceName = "FetchRegistrationRequest";
            dao.reqValue = JsonConvert.SerializeObject(fetchRegistrationRequest);
            dao.deviceID = Convert.ToString(fetchRegistrationRequest.DeviceID);
            dao.userID = string.Empty;
            dao.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /********** Self-registration: new customer **********/
        internal AddCustomerResponse AddNewCustomer(AddCustomerRequest addCustomerRequest)
        {
            // New customer registration. Besides the usual fields, the signature covers the mobile
            // number, nationality, ID number and first name. The existCheck column in
            // InsertCustomer's first row tells whether the customer was already registered.
            AddCustomerResponse response = new AddCustomerResponse();
            logic = new TORNENO_LOGIC();
            bool verifcationResult = VerifySignatureForAddCustomerData(addCustomerRequest.signature, addCustomerRequest.dateStamp, addCustomerRequest.serviceName, Convert.ToString(addCustomerRequest.CustomerMobileNo), addCustomerRequest.CompanyCode, addCustomerRequest.DeviceId, Convert.ToString(addCustomerRequest.CustomerNationality), Convert.ToString(addCustomerRequest.CustomerIDNo), Convert.ToString(addCustomerRequest.CustomerFirstName));
            if (verifcationResult)
            {
                DataTable data = logic.InsertCustomer(addCustomerRequest);
                // This is set as soon as the insert returns, so every outcome past the signature
                // check carries it.
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                if (data != null && data.Rows.Count > 0)
                {
                    // The mail rows are mapped before existCheck is read, so they are returned in
                    // the already-registered case too.
                    response.CustomerMail = ConvertDataTable<CustomerFirstMail>(data);
                    // Only the exact string "1" means already registered, which gives code 4. Any
                    // other value, including an empty string from DBNull, is treated as a new
                    // registration with an OTP sent.
                    if (Convert.ToString(data.Rows[0]["existCheck"]) == "1")
                    {
                        response.SucessFlag = "Failed";
                        response.ApiResponse = GetApiResponse(4, "FAILURE", "Customer already registered");
                    }
                    else
                    {
                        response.SucessFlag = "Sucess";
                        response.ApiResponse = GetApiResponse(1, "SUCCESS", "OTP has been Sent");
                    }
                }
                else
                {
                    response.SucessFlag = "Failed";
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Failed to Register");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143REM";
            dao.serviceName = "AddNewCustomer";
            dao.reqValue = JsonConvert.SerializeObject(addCustomerRequest);
            dao.resValue = JsonConvert.SerializeObject(response);
            dao.deviceID = Convert.ToString(addCustomerRequest.DeviceId);
            dao.userID = string.Empty;
            dao.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /********** Self-registration: verify OTP **********/
        internal FetchCustOTPResponse VerifyNewCustomerOTP(FetchVerfiyCustOTPRequest custOTPData, string ip, string userAgent)
        {
            // OTP verification for self-registration. ip and userAgent come from the caller and
            // are passed to the data layer, and userAgent is also what the log stores as deviceID.
            FetchCustOTPResponse response = new FetchCustOTPResponse();
            logic = new TORNENO_LOGIC();
            // The signature covers the OTP itself along with dateStamp, serviceName and
            // CompanyCode.
            bool verifcationResult = VerifySignatureForCustOTP(custOTPData.signature, custOTPData.dateStamp, custOTPData.serviceName, custOTPData.CompanyCode, custOTPData.OTP);
            if (verifcationResult)
            {
                DataTable data = logic.fetchCustVerifyOTP(custOTPData, ip, userAgent);
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                // Success requires the first row's Status column to be exactly "1". Any other
                // value, a null table or no rows all fail.
                if (data != null && data.Rows.Count > 0 && Convert.ToString(data.Rows[0]["Status"]) == "1")
                {
                    // The returned customerId is echoed from the request, not read from the
                    // result.
                    response.customerId = Convert.ToString(custOTPData.CustomerID);
                    response.CustomerMail = ConvertDataTable<CustomerRegMail>(data);
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "OTP Verified");
                }
                else
                {
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "OTP Verified is failed");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143REM";
            dao.serviceName = "VerifyNewCustomerOTP";
            dao.reqValue = JsonConvert.SerializeObject(custOTPData);
            dao.resValue = JsonConvert.SerializeObject(response);
            dao.deviceID = Convert.ToString(userAgent);
            dao.userID = Convert.ToString(custOTPData.CustomerID);
            dao.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /********** Self-registration: resend OTP **********/
        internal FetchRegResendOTPResponse authenticateAndCustRegResendOTP(FetchRegResendOTPRequest custResendOTP)
        {
            // Resend OTP for registration. It uses the same CustomerID-based success test as
            // ForgetPINWithOTP and maps the rows to CustomerRegResendMail.
            FetchRegResendOTPResponse response = new FetchRegResendOTPResponse();
            string customerId = "0";
            logic = new TORNENO_LOGIC();
            bool verifcationResult = VerifySignatureForCustResendOTP(custResendOTP.signature, custResendOTP.dateStamp, custResendOTP.serviceName, custResendOTP.CompanyCode, custResendOTP.CustomerID);
            if (verifcationResult)
            {
                DataTable data = logic.fetchRegisterResendOTP(custResendOTP);
                if (data != null && data.Rows.Count > 0)
                {
                    customerId = Convert.ToString(data.Rows[0]["CustomerID"]);
                    response.CustomerMail = ConvertDataTable<CustomerRegResendMail>(data);
                }
                if (customerId != "0" && customerId != string.Empty)
                {
                    response.customerId = customerId;
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Resent OTP is sucessfully");
                }
                else
                {
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    // customerId is left unassigned on this path, whereas ForgetPINWithOTP and
                    // FetchResetMPin set it to "0".
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Resent OTP is failed");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog dao = new MLog();
            dao.tableName = "PBC143REM";
            dao.serviceName = "authenticateAndCustRegResendOTP";
            dao.reqValue = JsonConvert.SerializeObject(custResendOTP);
            dao.resValue = JsonConvert.SerializeObject(response);
            // This request type is not read for a device id, so deviceID is logged empty and
            // userID is the request's CustomerID.
            dao.deviceID = string.Empty;
            dao.userID = Convert.ToString(custResendOTP.CustomerID);
            dao.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            dao.reqFrom = "1";
            logic.writeLog(dao);
            return response;
        }

        /********** Signatures (same chains as the getters they copy, with those files' secrets) **********/

        /// <summary>SignatureData: UserName, dateStamp, serviceName, deviceUID (chain of getSignatureKeyForActivatePMIN, MobHelper.cs).</summary>
        private bool VerifySignatureForLogin(string signatureReceived, string UserName, string dateStamp, string serviceName, string DeviceID)
        {
            // The chain is delegated to getSignatureKeyForActivatePMIN with arguments in the order
            // dateStamp, serviceName, UserName, DeviceID, which differs from this method's
            // parameter order. The Base64 result must equal the client's value after both are
            // trimmed. The comparison is ordinal and case-sensitive, and a null signatureReceived
            // makes Trim throw.
            string testSignature = Convert.ToBase64String(getSignatureKeyForActivatePMIN(dateStamp, serviceName, UserName, DeviceID));
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }

        /// <summary>FetchActivateAccountRequest: cprno, dateStamp, Phone, DeviceId, serviceName, CompanyCode (object style of MobHelperClass.RegistrationKyc.cs).</summary>
        private bool VerifySignatureForActivateAccount(FetchActivateAccountRequest ActivateAccount)
        {
            // A null signature throws at Trim here. The try/catch in
            // authenticateAndActivateAccount turns that into a logged error.
            string testSignature = Convert.ToBase64String(getActivateAccountSignatureKey(ActivateAccount));
            if (testSignature.Trim().Equals(ActivateAccount.signature.Trim()))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Each step passes the previous step's bytes into the next HmacSHA256 call together with
        /// one request field. The result therefore depends on every field and its position: cprno,
        /// dateStamp, Phone, DeviceId, serviceName, CompanyCode, then the constant
        /// "SignatureVersion4". Reordering or adding a field breaks signatures that clients already
        /// compute.
        /// </summary>
        private byte[] getActivateAccountSignatureKey(FetchActivateAccountRequest ActivateAccount)
        {
            string key = "YOUR_SIGNATURE_KEY";
            // The chain starts from the UTF-8 bytes of key. A client has to start from the same
            // bytes for the results to match.
            var kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kDate = HmacSHA256(ActivateAccount.cprno, kSecret);
            byte[] kDate1 = HmacSHA256(ActivateAccount.dateStamp, kDate);
            byte[] kDate2 = HmacSHA256(ActivateAccount.Phone, kDate1);
            byte[] kDate3 = HmacSHA256(ActivateAccount.DeviceId, kDate2);
            byte[] kDate4 = HmacSHA256(ActivateAccount.serviceName, kDate3);
            byte[] kDate5 = HmacSHA256(ActivateAccount.CompanyCode, kDate4);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDate5);
            return kSigning;
        }

        /// <summary>FetchForgetPINRequest: IDNo, dateStamp, Phone, DeviceId, serviceName, CompanyCode (object style of MobHelperClass.RegistrationKyc.cs).</summary>
        private bool VerifySignatureForForgetPIN(FetchForgetPINRequest forgetPIN)
        {
            // Same trim-and-compare as the activation check. A null forgetPIN.signature throws,
            // and this method's caller has no catch.
            string testSignature = Convert.ToBase64String(getForgetPINSignatureKey(forgetPIN));
            if (testSignature.Trim().Equals(forgetPIN.signature.Trim()))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same shape as the activation chain, but it starts with IDNo where that chain starts with
        /// cprno. The remaining fields follow in the same order.
        /// </summary>
        private byte[] getForgetPINSignatureKey(FetchForgetPINRequest forgetPIN)
        {
            string key = "YOUR_SIGNATURE_KEY";
            var kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kDate = HmacSHA256(forgetPIN.IDNo, kSecret);
            byte[] kDate1 = HmacSHA256(forgetPIN.dateStamp, kDate);
            byte[] kDate2 = HmacSHA256(forgetPIN.Phone, kDate1);
            byte[] kDate3 = HmacSHA256(forgetPIN.DeviceId, kDate2);
            byte[] kDate4 = HmacSHA256(forgetPIN.serviceName, kDate3);
            byte[] kDate5 = HmacSHA256(forgetPIN.CompanyCode, kDate4);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDate5);
            return kSigning;
        }

        /// <summary>FetchMPinResetRequest: dateStamp, Phone, DeviceId, serviceName, CompanyCode (getVerifyKYCOTPSignatureKey of MobHelperClass.RegistrationKyc.cs without the OTP).</summary>
        private bool VerifySignatureForResetMPin(FetchMPinResetRequest FetchResetMPinData)
        {
            // Same trim-and-compare pattern. Only the field list feeding the chain differs.
            string testSignature = Convert.ToBase64String(getResetMPinSignatureKey(FetchResetMPinData));
            if (testSignature.Trim().Equals(FetchResetMPinData.signature.Trim()))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// This chain has no identity-number step and begins directly with dateStamp. It is one
        /// call shorter than the forgotten-PIN chain.
        /// </summary>
        private byte[] getResetMPinSignatureKey(FetchMPinResetRequest FetchResetMPinData)
        {
            string key = "YOUR_SIGNATURE_KEY";
            var kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            byte[] kDate1 = HmacSHA256(FetchResetMPinData.dateStamp, kSecret);
            byte[] kDate2 = HmacSHA256(FetchResetMPinData.Phone, kDate1);
            byte[] kDate3 = HmacSHA256(FetchResetMPinData.DeviceId, kDate2);
            byte[] kDate4 = HmacSHA256(FetchResetMPinData.serviceName, kDate3);
            byte[] kDate5 = HmacSHA256(FetchResetMPinData.CompanyCode, kDate4);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDate5);
            return kSigning;
        }

        /// <summary>FetchBuildVerRequest: dateStamp, serviceName, companyCode, deviceId (chain of getfcmCheckData, MobHelperClass.Signatures.cs).</summary>
        private bool VerifySignatureForBuildVersion(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID)
        {
            // Delegated to getfcmCheckData with dateStamp, serviceName, CompanyCode and deviceID,
            // then compared as in the other checks.
            string testSignature = Convert.ToBase64String(getfcmCheckData(dateStamp, serviceName, CompanyCode, deviceID));
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }

        /// <summary>FetchUpdatePINRequest: dateStamp, CompanyCode, serviceName, custID, DeviceID, newPassword (chain of getChangePwdSignatureKey, MobHelperClass.Signatures.cs, without the old PIN).</summary>
        private bool VerifySignatureForUpdatePIN(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID, string newPwd)
        {
            // Argument order is passed through unchanged. The field order inside the chain is
            // fixed by getUpdatePINSignatureKey.
            string testSignature = Convert.ToBase64String(getUpdatePINSignatureKey(dateStamp, serviceName, CustomerID, CompanyCode, deviceID, newPwd));
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The chain order is dateStamp, CompanyCode, serviceName, CustomerID, deviceID, newPwd,
        /// then "SignatureVersion4". CompanyCode is hashed before serviceName, although it comes
        /// after it in the parameter list. The starting key string also differs from the one used
        /// by the other chains here.
        /// </summary>
        private byte[] getUpdatePINSignatureKey(string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID, string newPwd)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDate = HmacSHA256(dateStamp, kSecret);
            var kServiceCode = HmacSHA256(CompanyCode, kDate);
            var kservice = HmacSHA256(serviceName, kServiceCode);
            var kCustomerID = HmacSHA256(CustomerID, kservice);
            var kDeviceID = HmacSHA256(deviceID, kCustomerID);
            var kNewPwd = HmacSHA256(newPwd, kDeviceID);
            var kSigning = HmacSHA256("SignatureVersion4", kNewPwd);
            return kSigning;
        }
    }
}
