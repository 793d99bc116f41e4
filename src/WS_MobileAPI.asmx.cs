/*
 * Validates and dispatches each request from the mobile client as an ASMX web method, covering
 * authentication, OTP and PIN handling, registration, beneficiaries and lookup lists, rates,
 * remittances, school fees, receipts, uploads, KYC and reports. Most methods follow one pattern:
 * create an empty response, check that the request's required string fields are non-empty, and if
 * any is missing set its ApiResponse from GetApiResponse with Constants.FAILURE_CODE,
 * FAILURE_MESSAGE and INVALID_REQUEST. When the check passes, the method replaces the response
 * with whatever the matching MobHelperClass method returns. Many methods wrap this in try/catch
 * and turn an exception into a failure ApiResponse carrying ex.Message, and some of them also
 * trace it through AppLog. Every method except KYCIDMISSIONLOG forces a garbage collection just
 * before returning. The only field is a MobHelperClass instance that some methods use, while the
 * others create their own.
 */
using System;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.Configuration;
using TALTAREL.Models;
using TALTAREL.MobHelper;
using TALTAREL.AppClasses;

namespace TALTAREL
{
    /// <summary>
    /// ScriptService lets client script call these web methods, with the request and response
    /// objects carried as JSON in that case instead of SOAP.
    /// </summary>
    [System.Web.Script.Services.ScriptService]

    public class WS_MobileAPI : System.Web.Services.WebService
    {
        /// <summary>
        /// Helper instance used by the methods that call helper.*. ASMX creates a service object
        /// for each request, so this instance lasts for a single call. Methods that declare a local
        /// mobhelper use that instance instead and never touch this field.
        /// </summary>
        MobHelperClass helper = new MobHelperClass();
        /// <summary>
        /// Authenticates from a SignatureData request. It requires signature, serviceName,
        /// dateStamp and UserName. If any of them is null or empty, for example UserName = "", the
        /// response carries only the INVALID_REQUEST failure and authenticateUser is never called.
        /// There is no try/catch, so a null request or an exception from authenticateUser
        /// propagates out of the method.
        /// </summary>
        [WebMethod]
        public AuthenticateUserResponse AuthenticateUser(SignatureData signatureData)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            AuthenticateUserResponse response = new AuthenticateUserResponse();
            // string.IsNullOrEmpty treats null and "" alike, but a value of only spaces passes
            // this check and is forwarded.
            if (string.IsNullOrEmpty(signatureData.signature) || string.IsNullOrEmpty(signatureData.serviceName) || string.IsNullOrEmpty(signatureData.dateStamp) || string.IsNullOrEmpty(signatureData.UserName))
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
            else
            {
                // The helper's return value replaces the empty response entirely, so nothing set
                // on the original instance survives on success.
                response = mobhelper.authenticateUser(signatureData);
            }
            // Runs on both the rejected path and the forwarded path, forcing a full collection
            // before the response object is handed back.
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Forwards a registration lookup to the shared helper once signature, serviceName,
        /// dateStamp, CompanyCode and DeviceID are all non-empty. Unlike AuthenticateUser, the
        /// check and the call sit inside try. Even a null request object, which throws on the first
        /// property read, therefore comes back as a failure response rather than an exception.
        /// </summary>
        [WebMethod]
        public FetchRegistrationResponse FetchRegistrationRequest(FetchRegistrationRequest fetchRegistrationRequest)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchRegistrationResponse response = new FetchRegistrationResponse();
            try
            {
                if (string.IsNullOrEmpty(fetchRegistrationRequest.signature) || string.IsNullOrEmpty(fetchRegistrationRequest.serviceName) || string.IsNullOrEmpty(fetchRegistrationRequest.dateStamp)
                    || string.IsNullOrEmpty(fetchRegistrationRequest.CompanyCode) || string.IsNullOrEmpty(fetchRegistrationRequest.DeviceID))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    // If FetchRegistrationRequest throws, this assignment never happens, so the
                    // catch works on the original empty response.
                    response = helper.FetchRegistrationRequest(fetchRegistrationRequest);
                }
            }
            catch (Exception ex)
            {
                // Logs the full exception text from ex.ToString(), which includes the stack trace,
                // under the MObileAPISecondServiceErrorLog name. The client gets only ex.Message
                // in the next line.
                AppLog.TraceService("MObileAPISecondServiceErrorLog", " FetchRegistrationRequest-Internals 2 nd service" + Convert.ToString(ex.ToString()));
                // Only ApiResponse is set here. Every other field of the response keeps its
                // default value.
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Adds a customer through helper.AddNewCustomer. The required fields are the signature,
        /// serviceName and dateStamp plus CompanyCode and DeviceId. The property here is DeviceId,
        /// while the registration request type spells it DeviceID, so each check follows its own
        /// request class's casing.
        /// </summary>
        [WebMethod]
        public AddCustomerResponse AddNewCustomer(AddCustomerRequest addCustomerRequest)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            AddCustomerResponse response = new AddCustomerResponse();
            try
            {
                if (string.IsNullOrEmpty(addCustomerRequest.signature) || string.IsNullOrEmpty(addCustomerRequest.serviceName) || string.IsNullOrEmpty(addCustomerRequest.dateStamp)
                    || string.IsNullOrEmpty(addCustomerRequest.CompanyCode) || string.IsNullOrEmpty(addCustomerRequest.DeviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AddNewCustomer(addCustomerRequest);
                }
            }
            catch (Exception ex)
            {
                // This catch writes no trace. Only ex.Message reaches the caller, through
                // ApiResponse.
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }


        /// <summary>
        /// Takes the client's IP and user-agent strings as separate web method parameters next to
        /// the request. Both are passed to VerifyNewCustomerOTP without any check, so a null ip or
        /// userAgent reaches the helper as is. Only the request's signature, serviceName,
        /// dateStamp, CompanyCode and OTP must be non-empty.
        /// </summary>
        [WebMethod]
        public FetchCustOTPResponse VerifyNewCustOTP(FetchVerfiyCustOTPRequest custOTPData, string ip, string userAgent)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchCustOTPResponse response = new FetchCustOTPResponse();
            try
            {
                if (string.IsNullOrEmpty(custOTPData.signature) || string.IsNullOrEmpty(custOTPData.serviceName) || string.IsNullOrEmpty(custOTPData.dateStamp)
                    || string.IsNullOrEmpty(custOTPData.CompanyCode) || string.IsNullOrEmpty(custOTPData.OTP))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    // The ip and userAgent parameters are passed in the same order they arrive.
                    response = helper.VerifyNewCustomerOTP(custOTPData, ip, userAgent);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }


        /// <summary>
        /// Forwards a contact-us submission to helper.AddContactUs. Fields on AddContactUsRequest
        /// are lower camel case (companyCode, deviceId). A request with deviceId = "" is rejected
        /// before the helper runs.
        /// </summary>
        [WebMethod]
        public AddContactUsResponse AddContactUs(AddContactUsRequest contactUsReq)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            AddContactUsResponse response = new AddContactUsResponse();
            try
            {
                if (string.IsNullOrEmpty(contactUsReq.signature) || string.IsNullOrEmpty(contactUsReq.serviceName) || string.IsNullOrEmpty(contactUsReq.dateStamp)
                    || string.IsNullOrEmpty(contactUsReq.companyCode) || string.IsNullOrEmpty(contactUsReq.deviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AddContactUs(contactUsReq);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }


        /// <summary>
        /// Returns a referral list for a customer. Unlike most methods, dateStamp is not required;
        /// customerID takes its place next to signature, serviceName, companyCode and deviceId.
        /// PromotionReferalFriendList uses the same request and response types and differs only in
        /// the helper method it calls.
        /// </summary>
        [WebMethod]
        public FetchReferalPromoResponse ExistReferalFriendList(CheckPromotionRequest reqRefredList)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchReferalPromoResponse response = new FetchReferalPromoResponse();
            try
            {
                // Example: customerID "C1" with dateStamp "" still passes, because dateStamp is
                // not part of this check.
                if (string.IsNullOrEmpty(reqRefredList.signature) || string.IsNullOrEmpty(reqRefredList.serviceName) || string.IsNullOrEmpty(reqRefredList.customerID)
                    || string.IsNullOrEmpty(reqRefredList.companyCode) || string.IsNullOrEmpty(reqRefredList.deviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.ExistReferalFriendList(reqRefredList);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }


        /// <summary>
        /// Requires customerId, spelled with a lower-case d unlike customerID on
        /// CheckPromotionRequest, and does not require dateStamp. The flow is otherwise validate,
        /// forward to helper.AddPromotion, and on exception return a failure ApiResponse carrying
        /// the exception message.
        /// </summary>
        [WebMethod]
        public AddPromotionResponse AddPromotion(AddPromotionRequest req)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            AddPromotionResponse response = new AddPromotionResponse();
            try
            {
                if (string.IsNullOrEmpty(req.signature) || string.IsNullOrEmpty(req.serviceName) || string.IsNullOrEmpty(req.customerId)
                    || string.IsNullOrEmpty(req.companyCode) || string.IsNullOrEmpty(req.deviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AddPromotion(req);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }


        /// <summary>
        /// Runs the same validation as ExistReferalFriendList on the same request type, but
        /// dispatches to helper.PromotionReferalFriendList. A request valid for one of the two
        /// methods is valid for the other.
        /// </summary>
        [WebMethod]
        public FetchReferalPromoResponse PromotionReferalFriendList(CheckPromotionRequest reqCheckPromotion)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchReferalPromoResponse response = new FetchReferalPromoResponse();
            try
            {
                if (string.IsNullOrEmpty(reqCheckPromotion.signature) || string.IsNullOrEmpty(reqCheckPromotion.serviceName) || string.IsNullOrEmpty(reqCheckPromotion.customerID)
                    || string.IsNullOrEmpty(reqCheckPromotion.companyCode) || string.IsNullOrEmpty(reqCheckPromotion.deviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.PromotionReferalFriendList(reqCheckPromotion);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }


        /// <summary>
        /// Uses referedcustomerID, not customerID, as the required identity field, together with
        /// signature, serviceName, companyCode and deviceId. The helper method called is
        /// PromotionConfirmed, and its result becomes the whole response.
        /// </summary>
        [WebMethod]
        public FetchConfirmPromotionResponse PromotionConfirm(ConfirmPromotionRequest reqConfirmPromotion)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchConfirmPromotionResponse response = new FetchConfirmPromotionResponse();
            try
            {
                if (string.IsNullOrEmpty(reqConfirmPromotion.signature) || string.IsNullOrEmpty(reqConfirmPromotion.serviceName) || string.IsNullOrEmpty(reqConfirmPromotion.referedcustomerID)
                    || string.IsNullOrEmpty(reqConfirmPromotion.companyCode) || string.IsNullOrEmpty(reqConfirmPromotion.deviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.PromotionConfirmed(reqConfirmPromotion);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Fetches a history for customerID through helper.LoltyPTSHistory. dateStamp is not part
        /// of the check, so a request with an empty dateStamp but the other five fields set is
        /// forwarded.
        /// </summary>
        [WebMethod]
        public FetchLPHistoryResponse LoltyPTSHistory(LPRequest reqLP)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchLPHistoryResponse response = new FetchLPHistoryResponse();
            try
            {
                if (string.IsNullOrEmpty(reqLP.signature) || string.IsNullOrEmpty(reqLP.serviceName) || string.IsNullOrEmpty(reqLP.customerID)
                    || string.IsNullOrEmpty(reqLP.companyCode) || string.IsNullOrEmpty(reqLP.deviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.LoltyPTSHistory(reqLP);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }


        /// <summary>
        /// Forwards to helper.FetchTermCondition after checking signature, serviceName, dateStamp,
        /// CompanyCode and DeviceId. No customer identifier is required.
        /// </summary>
        [WebMethod]
        public FetchTermCondResponse FetchTermCondition(FetchTermCondRequest objReq)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchTermCondResponse response = new FetchTermCondResponse();
            try
            {
                if (string.IsNullOrEmpty(objReq.signature) || string.IsNullOrEmpty(objReq.serviceName) || string.IsNullOrEmpty(objReq.dateStamp)
                    || string.IsNullOrEmpty(objReq.CompanyCode) || string.IsNullOrEmpty(objReq.DeviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.FetchTermCondition(objReq);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }


        /// <summary>
        /// PIN-based counterpart of AuthenticateUser: the request type is SignatureDataMPIN, and
        /// mPIN replaces UserName as the fourth required field. Like AuthenticateUser, it has no
        /// try/catch, so exceptions from authenticateUserWithMPIN propagate to the web service
        /// host.
        /// </summary>
        [WebMethod]
        public AuthenticateUserResponse AuthenticateUserWithPIN(SignatureDataMPIN signatureData)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            AuthenticateUserResponse response = new AuthenticateUserResponse();
            // Example: signature, serviceName and dateStamp set but mPIN = "" is rejected here,
            // and authenticateUserWithMPIN is not called.
            if (string.IsNullOrEmpty(signatureData.signature) || string.IsNullOrEmpty(signatureData.serviceName) || string.IsNullOrEmpty(signatureData.dateStamp) || string.IsNullOrEmpty(signatureData.mPIN))
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
            else
            {
                response = mobhelper.authenticateUserWithMPIN(signatureData);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Activates an account after checking seven fields: signature, serviceName, dateStamp,
        /// cprno, DeviceId, Phone and CompanyCode. On rejection it also sets customerId, so a
        /// client reading customerId sees the failure message text instead of an identifier.
        /// </summary>
        [WebMethod]
        public ActivateAccountResponse ActivateUserAccount(FetchActivateAccountRequest ActivateAccount)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            ActivateAccountResponse response = new ActivateAccountResponse();
            try
            {
                if (string.IsNullOrEmpty(ActivateAccount.signature) || string.IsNullOrEmpty(ActivateAccount.serviceName) || string.IsNullOrEmpty(ActivateAccount.dateStamp) || string.IsNullOrEmpty(ActivateAccount.cprno) || string.IsNullOrEmpty(ActivateAccount.DeviceId) || string.IsNullOrEmpty(ActivateAccount.Phone) || string.IsNullOrEmpty(ActivateAccount.CompanyCode))
                {
                    response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                    // customerId is filled only on this validation path. The catch below leaves it
                    // at the response type's default.
                    response.customerId = Constants.FAILURE_MESSAGE;
                }

                else
                {
                    response = mobhelper.authenticateAndActivateAccount(ActivateAccount);
                }
            }
            catch (Exception ex)
            {
                // Traces the exception under the method's name before the failure response is
                // built.
                AppLog.TraceService("MObileAPISecondServiceErrorLog", " ActivateUserAccount-Internals 2 nd service" + Convert.ToString(ex.ToString()));
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Uses the same request type, the same seven-field check and the same customerId =
        /// FAILURE_MESSAGE marker on rejection as ActivateUserAccount. It dispatches to
        /// authenticateAndFetchDeviceId instead and returns that call's ActivateAccountResponse.
        /// </summary>
        [WebMethod]
        public ActivateAccountResponse FetchDeviceId(FetchActivateAccountRequest ActivateAccount)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            ActivateAccountResponse response = new ActivateAccountResponse();

            try
            {
                if (string.IsNullOrEmpty(ActivateAccount.signature) || string.IsNullOrEmpty(ActivateAccount.serviceName) || string.IsNullOrEmpty(ActivateAccount.dateStamp) || string.IsNullOrEmpty(ActivateAccount.cprno) || string.IsNullOrEmpty(ActivateAccount.DeviceId) || string.IsNullOrEmpty(ActivateAccount.Phone) || string.IsNullOrEmpty(ActivateAccount.CompanyCode))
                {
                    response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                    response.customerId = Constants.FAILURE_MESSAGE;
                }
                else
                {
                    response = mobhelper.authenticateAndFetchDeviceId(ActivateAccount);
                }
            }
            catch (Exception ex)
            {
                AppLog.TraceService("MObileAPISecondServiceErrorLog", " FetchDeviceId-Internals 2 nd service" + Convert.ToString(ex.ToString()));
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Fetches notifications for custId on DeviceId. Six fields are required. There is no
        /// try/catch, so if mobhelper.Notification throws, the exception leaves the method and the
        /// GC.Collect below is skipped.
        /// </summary>
        [WebMethod]
        public FetchNotificResponse Notification(FetchNotificRequest notice)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            FetchNotificResponse response = new FetchNotificResponse();
          
            
                // The six required fields are signature, serviceName, dateStamp, DeviceId, custId
                // and CompanyCode. Missing any one produces INVALID_REQUEST.
                if (string.IsNullOrEmpty(notice.signature) || string.IsNullOrEmpty(notice.serviceName) || string.IsNullOrEmpty(notice.dateStamp) || string.IsNullOrEmpty(notice.DeviceId) || string.IsNullOrEmpty(notice.custId) || string.IsNullOrEmpty(notice.CompanyCode))
                    response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = mobhelper.Notification(notice);
                }
            
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Forwards a version check to authenticateAndCheckBuildVers when signature, serviceName,
        /// dateStamp, deviceId and companyCode are present. A rejected request leaves every other
        /// FetchBuildVerResponse field at its default.
        /// </summary>
        [WebMethod]
        public FetchBuildVerResponse CheckBuildVersion(FetchBuildVerRequest vers)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            FetchBuildVerResponse response = new FetchBuildVerResponse();

           
                if (string.IsNullOrEmpty(vers.signature) || string.IsNullOrEmpty(vers.serviceName) || string.IsNullOrEmpty(vers.dateStamp) || string.IsNullOrEmpty(vers.deviceId) || string.IsNullOrEmpty(vers.companyCode))
                    response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = mobhelper.authenticateAndCheckBuildVers(vers);
                }
            
            GC.Collect();
            return response;
        }

         /// <summary>
         /// Takes the same FetchNotificRequest and runs the same six-field check as Notification,
         /// but calls NotificationIsRead. Both return FetchNotificResponse, so a client can tell
         /// the results apart only by which web method it invoked.
         /// </summary>
         [WebMethod]
        public FetchNotificResponse NotificationIsRead(FetchNotificRequest noticeIsRead)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            FetchNotificResponse response = new FetchNotificResponse();
            
                if (string.IsNullOrEmpty(noticeIsRead.signature) || string.IsNullOrEmpty(noticeIsRead.serviceName) || string.IsNullOrEmpty(noticeIsRead.dateStamp) 
                    || string.IsNullOrEmpty(noticeIsRead.DeviceId) || string.IsNullOrEmpty(noticeIsRead.custId) || string.IsNullOrEmpty(noticeIsRead.CompanyCode))
                    response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = mobhelper.NotificationIsRead(noticeIsRead);
                }
           
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Forwards to mobhelper.ForgetPINWithOTP when IDNo, DeviceId, Phone and CompanyCode are
        /// present along with signature, serviceName and dateStamp. A rejected request also gets
        /// customerId set to the failure message, as in ActivateUserAccount. There is no try/catch.
        /// </summary>
        [WebMethod]
        public ForgetPINResponse ForgetPINWithOTP(FetchForgetPINRequest forgetPIN)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            ForgetPINResponse response = new ForgetPINResponse();
           
                if (string.IsNullOrEmpty(forgetPIN.signature) || string.IsNullOrEmpty(forgetPIN.serviceName) || string.IsNullOrEmpty(forgetPIN.dateStamp) || string.IsNullOrEmpty(forgetPIN.IDNo) || string.IsNullOrEmpty(forgetPIN.DeviceId) || string.IsNullOrEmpty(forgetPIN.Phone) || string.IsNullOrEmpty(forgetPIN.CompanyCode))
                {
                    response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                    response.customerId = Constants.FAILURE_MESSAGE;
                }
                else
                {
                    response = mobhelper.ForgetPINWithOTP(forgetPIN);
                }
           
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Checks only signature, serviceName, dateStamp, DeviceID and CompanyCode. No PIN value is
        /// checked in this method; the request goes to authenticateAndUpdateMPIN exactly as
        /// received.
        /// </summary>
        [WebMethod]
        public UpdatePINResponse UpdatePIN(FetchUpdatePINRequest updatePIN)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            UpdatePINResponse response = new UpdatePINResponse();
            
                if (string.IsNullOrEmpty(updatePIN.signature) || string.IsNullOrEmpty(updatePIN.serviceName) || string.IsNullOrEmpty(updatePIN.dateStamp) || string.IsNullOrEmpty(updatePIN.DeviceID) || string.IsNullOrEmpty(updatePIN.CompanyCode))
                    response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = mobhelper.authenticateAndUpdateMPIN(updatePIN);
                }
           
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Requires DeviceId, Phone and CompanyCode along with signature, serviceName and
        /// dateStamp, then hands the request to authenticateAndActivateMPIN. There is no exception
        /// handling, so failures inside that call propagate.
        /// </summary>
        [WebMethod]
        public ActivateMPINResponse ActivateMPINAccount(FetchActivateMPINRequest ActivateMPIN)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            ActivateMPINResponse response = new ActivateMPINResponse();
            
                if (string.IsNullOrEmpty(ActivateMPIN.signature) || string.IsNullOrEmpty(ActivateMPIN.serviceName) || string.IsNullOrEmpty(ActivateMPIN.dateStamp) || string.IsNullOrEmpty(ActivateMPIN.DeviceId) || string.IsNullOrEmpty(ActivateMPIN.Phone) || string.IsNullOrEmpty(ActivateMPIN.CompanyCode))
                    response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = mobhelper.authenticateAndActivateMPIN(ActivateMPIN);
                }
           
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Its six required fields match ActivateMPINAccount's. The result comes from
        /// authenticateAndResendOTPMPIN as a FetchResendOTPResponse, the same type that
        /// ResendOTPWithBene and ResendOTP return.
        /// </summary>
        [WebMethod]
        public FetchResendOTPResponse ResendOTPWithMPIN(FetchResendOTPPINRequest resendOTP)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            FetchResendOTPResponse response = new FetchResendOTPResponse();
            if (string.IsNullOrEmpty(resendOTP.signature) || string.IsNullOrEmpty(resendOTP.serviceName) || string.IsNullOrEmpty(resendOTP.dateStamp) || string.IsNullOrEmpty(resendOTP.DeviceId) || string.IsNullOrEmpty(resendOTP.Phone) || string.IsNullOrEmpty(resendOTP.CompanyCode))
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
            else
            {
                response = mobhelper.authenticateAndResendOTPMPIN(resendOTP);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// CompanyCode is not part of this check; OTP is, together with DeviceId and Phone. A
        /// request carrying an empty OTP is therefore rejected before authenticateAndVerifyMPINOTP.
        /// </summary>
        [WebMethod]
        public FetchOTPResponse VerifyOTPWithMPIN(FetchVerfiyOTPPINRequest verifyOTP)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            FetchOTPResponse response = new FetchOTPResponse();
            

            if (string.IsNullOrEmpty(verifyOTP.signature) || string.IsNullOrEmpty(verifyOTP.serviceName) || string.IsNullOrEmpty(verifyOTP.dateStamp) || string.IsNullOrEmpty(verifyOTP.DeviceId) || string.IsNullOrEmpty(verifyOTP.Phone) || string.IsNullOrEmpty(verifyOTP.OTP))
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
            else
            {
                response = mobhelper.authenticateAndVerifyMPINOTP(verifyOTP);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Phone is not required here: only signature, serviceName, dateStamp, DeviceId and OTP are
        /// checked before authenticateAndVerifyBENEOTP.
        /// </summary>
        [WebMethod]
        public FetchOTPResponse VerifyOTPWithBene(FetchVerfiyOTPBeneRequest verifyOTP)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            FetchOTPResponse response = new FetchOTPResponse();
           
                if (string.IsNullOrEmpty(verifyOTP.signature) || string.IsNullOrEmpty(verifyOTP.serviceName) || string.IsNullOrEmpty(verifyOTP.dateStamp) || string.IsNullOrEmpty(verifyOTP.DeviceId) || string.IsNullOrEmpty(verifyOTP.OTP))
                    response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = mobhelper.authenticateAndVerifyBENEOTP(verifyOTP);
                }
           
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Runs the same five-field check as VerifyOTPWithBene on its own request type and
        /// dispatches to authenticateAndVerifyOTPTXN. The result is a FetchOTPResponse, as for the
        /// other OTP verification methods.
        /// </summary>
        [WebMethod]
        public FetchOTPResponse VerifyOTPWithTXN(FetchVerfiyOTPTXNRequest verifyOTP)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            FetchOTPResponse response = new FetchOTPResponse();

            if (string.IsNullOrEmpty(verifyOTP.signature) || string.IsNullOrEmpty(verifyOTP.serviceName) || string.IsNullOrEmpty(verifyOTP.dateStamp) || string.IsNullOrEmpty(verifyOTP.DeviceId) || string.IsNullOrEmpty(verifyOTP.OTP))
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
            else
            {
                response = mobhelper.authenticateAndVerifyOTPTXN(verifyOTP);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Requires signature, serviceName, dateStamp, DeviceId and CompanyCode; no phone number is
        /// checked. The request is then passed to authenticateAndResendOTPwithBENE.
        /// </summary>
        [WebMethod]
        public FetchResendOTPResponse ResendOTPWithBene(FetchResendOTPBeneRequest resendOTP)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            FetchResendOTPResponse response = new FetchResendOTPResponse();
            
                if (string.IsNullOrEmpty(resendOTP.signature) || string.IsNullOrEmpty(resendOTP.serviceName) || string.IsNullOrEmpty(resendOTP.dateStamp) || string.IsNullOrEmpty(resendOTP.DeviceId) || string.IsNullOrEmpty(resendOTP.CompanyCode))
                    response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = mobhelper.authenticateAndResendOTPwithBENE(resendOTP);
                }
           
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Runs the same five-field check as ResendOTPWithBene, but returns its own
        /// FetchResendOTPTXNResponse type from authenticateAndResendOTPwithTXN.
        /// </summary>
        [WebMethod]
        public FetchResendOTPTXNResponse ResendOTPWithTXN(FetchResendOTPTxnRequest resendOTP)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            FetchResendOTPTXNResponse response = new FetchResendOTPTXNResponse();

            if (string.IsNullOrEmpty(resendOTP.signature) || string.IsNullOrEmpty(resendOTP.serviceName) || string.IsNullOrEmpty(resendOTP.dateStamp) || string.IsNullOrEmpty(resendOTP.DeviceId) || string.IsNullOrEmpty(resendOTP.CompanyCode))
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
            else
            {
                response = mobhelper.authenticateAndResendOTPwithTXN(resendOTP);
            }
            GC.Collect();
            return response;
        }


        /// <summary>
        /// Requires Phone in addition to DeviceId and CompanyCode, matching ResendOTPWithMPIN's
        /// check, and passes the request to authenticateAndResendOTP.
        /// </summary>
        [WebMethod]
        public FetchResendOTPResponse ResendOTP(FetchResendOTPRequest resendOTP)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            FetchResendOTPResponse response = new FetchResendOTPResponse();
            if (string.IsNullOrEmpty(resendOTP.signature) || string.IsNullOrEmpty(resendOTP.serviceName) || string.IsNullOrEmpty(resendOTP.dateStamp) || string.IsNullOrEmpty(resendOTP.DeviceId) || string.IsNullOrEmpty(resendOTP.Phone) || string.IsNullOrEmpty(resendOTP.CompanyCode))
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
            else
            {
                response = mobhelper.authenticateAndResendOTP(resendOTP);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Keyed by CustomerID rather than a device or phone, so DeviceId is not checked.
        /// CustomerID and CompanyCode join signature, serviceName and dateStamp as the required
        /// fields.
        /// </summary>
        [WebMethod]
        public FetchRegResendOTPResponse ResendCustRegOTP(FetchRegResendOTPRequest custResendOTP)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            FetchRegResendOTPResponse response = new FetchRegResendOTPResponse();

            if (string.IsNullOrEmpty(custResendOTP.signature) || string.IsNullOrEmpty(custResendOTP.serviceName) || string.IsNullOrEmpty(custResendOTP.dateStamp) ||
                string.IsNullOrEmpty(custResendOTP.CustomerID) || string.IsNullOrEmpty(custResendOTP.CompanyCode))
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
            else
            {
                response = mobhelper.authenticateAndCustRegResendOTP(custResendOTP);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Checks the same six fields as VerifyOTPWithMPIN (signature, serviceName, dateStamp,
        /// DeviceId, Phone, OTP), but uses FetchOTPRequest and authenticateAndVerifyOTP.
        /// </summary>
        [WebMethod]
        public FetchOTPResponse VerifyOTP(FetchOTPRequest verifyOTP)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            FetchOTPResponse response = new FetchOTPResponse();
            if (string.IsNullOrEmpty(verifyOTP.signature) || string.IsNullOrEmpty(verifyOTP.serviceName) || string.IsNullOrEmpty(verifyOTP.dateStamp) || string.IsNullOrEmpty(verifyOTP.DeviceId) || string.IsNullOrEmpty(verifyOTP.Phone) || string.IsNullOrEmpty(verifyOTP.OTP))
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
            else
            {
                response = mobhelper.authenticateAndVerifyOTP(verifyOTP);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Validates UserName the same way AuthenticateUser does, then returns the
        /// AuthenticateAndFetchDataResponse built by AuthenticateUserAndFetchCustomer. There is no
        /// try/catch.
        /// </summary>
        [WebMethod]
        public AuthenticateAndFetchDataResponse AuthenticateAndFetchCustomerDetails(SignatureData signatureData)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            AuthenticateAndFetchDataResponse response = new AuthenticateAndFetchDataResponse();
            if (string.IsNullOrEmpty(signatureData.signature) || string.IsNullOrEmpty(signatureData.serviceName) || string.IsNullOrEmpty(signatureData.dateStamp) || string.IsNullOrEmpty(signatureData.UserName))
            {
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                // latestDataFetchTime is filled even on rejection. DateTime.UtcNow.Date zeroes the
                // time of day, so the text is the current UTC date at midnight, formatted with the
                // server's current culture. A caller therefore always receives a non-empty
                // timestamp, even when authentication never ran.
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response = mobhelper.AuthenticateUserAndFetchCustomer(signatureData);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// mPIN variant of AuthenticateAndFetchCustomerDetails: mPIN replaces UserName in the
        /// check. A rejected response gets the same midnight-UTC latestDataFetchTime.
        /// </summary>
        [WebMethod]
        public AuthenticateAndFetchDataResponse AuthenticateAndFetchCustomerDetailsWithPIN(SignatureDataMPIN signatureDataWithPIN)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            AuthenticateAndFetchDataResponse response = new AuthenticateAndFetchDataResponse();
            if (string.IsNullOrEmpty(signatureDataWithPIN.signature) || string.IsNullOrEmpty(signatureDataWithPIN.serviceName) || string.IsNullOrEmpty(signatureDataWithPIN.dateStamp) || string.IsNullOrEmpty(signatureDataWithPIN.mPIN))
            {
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response = mobhelper.AuthenticateUserAndFetchCustomerWithMPIN(signatureDataWithPIN);
            }
            GC.Collect();
            return response;
        }

        #region Add Beneficiary,Get Beneficiary List,Get Product List
        /// <summary>
        /// Lists a customer's beneficiaries. CustomerID is converted with ToString() before the
        /// emptiness test, so the test works on its text form. If CustomerID is a null reference,
        /// ToString() throws, and the catch below turns that into a failure response.
        /// </summary>
        [WebMethod]
        public FetchBeneficiaryResponse FetchBeneficiaryList(FetchBeneficiaryRequest fetchBeneficiaryRequest)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchBeneficiaryResponse response = new FetchBeneficiaryResponse();
            try
            {
                if (string.IsNullOrEmpty(fetchBeneficiaryRequest.signature) || string.IsNullOrEmpty(fetchBeneficiaryRequest.serviceName) || string.IsNullOrEmpty(fetchBeneficiaryRequest.dateStamp)
                    || string.IsNullOrEmpty(fetchBeneficiaryRequest.CustomerID.ToString()) || string.IsNullOrEmpty(fetchBeneficiaryRequest.CompanyCode))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    // Traced before the helper call, so the request is recorded even when
                    // AuthenticateUserAndFetchBene then throws. The logged text is whatever the
                    // request type's ToString() yields.
                    AppLog.TraceService("MObileAPISecondServiceErrorLog", "FetchBeneficiaryList" + Convert.ToString(fetchBeneficiaryRequest.ToString()));
                    response = helper.AuthenticateUserAndFetchBene(fetchBeneficiaryRequest);
                }
            }
            catch (Exception ex)
            {
                // Uses the same log name as the entry trace above, with "error" in the message
                // text to tell the two lines apart.
                AppLog.TraceService("MObileAPISecondServiceErrorLog", "FetchBeneficiaryList error" + Convert.ToString(ex.ToString()));
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// This request type names its signature field signatureReceived and its company field
        /// cmpyCode. currency, DeliveryType and DestCountry are also required, and no device or
        /// customer ID is checked before AuthenticateUserAndFetchProductDLL.
        /// </summary>
        [WebMethod]
        public FetchProductResponse FetchProductList(FetchProductRequest fetchProductRequest)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchProductResponse response = new FetchProductResponse();
            try
            {
                if (string.IsNullOrEmpty(fetchProductRequest.signatureReceived) || string.IsNullOrEmpty(fetchProductRequest.serviceName) || string.IsNullOrEmpty(fetchProductRequest.dateStamp)
                    || string.IsNullOrEmpty(fetchProductRequest.cmpyCode) || string.IsNullOrEmpty(fetchProductRequest.currency) || string.IsNullOrEmpty(fetchProductRequest.DeliveryType)
                    || string.IsNullOrEmpty(fetchProductRequest.DestCountry))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AuthenticateUserAndFetchProductDLL(fetchProductRequest);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Branch lookup using the signatureReceived and cmpyCode naming. customerID is a string
        /// here and is tested directly, without a ToString() call.
        /// </summary>
        [WebMethod]
        public FetchBranchResponse FetchBranchListByBank(FetchBranchRequest reqBranch)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchBranchResponse response = new FetchBranchResponse();
            try
            {
                if (string.IsNullOrEmpty(reqBranch.signatureReceived) || string.IsNullOrEmpty(reqBranch.serviceName) || string.IsNullOrEmpty(reqBranch.dateStamp)
                    || string.IsNullOrEmpty(reqBranch.cmpyCode) || string.IsNullOrEmpty(reqBranch.customerID))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AuthenticateUserAndFetchBranchDLL(reqBranch);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Runs the same five-field check as FetchBranchListByBank, dispatches to
        /// AuthenticateUserAndFetchBankDLL and returns FetchBeneficiaryBankResponse.
        /// </summary>
        [WebMethod]
        public FetchBeneficiaryBankResponse FetchBankListByCou(FetchBankRequest reqBank)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchBeneficiaryBankResponse response = new FetchBeneficiaryBankResponse();
            try
            {
                if (string.IsNullOrEmpty(reqBank.signatureReceived) || string.IsNullOrEmpty(reqBank.serviceName) || string.IsNullOrEmpty(reqBank.dateStamp)
                    || string.IsNullOrEmpty(reqBank.cmpyCode) || string.IsNullOrEmpty(reqBank.customerID))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AuthenticateUserAndFetchBankDLL(reqBank);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Validates the same way as the bank and branch lookups. The result comes from
        /// AuthenticateUserAndFetchStateDLL.
        /// </summary>
        [WebMethod]
        public FetchBeneStateResponse FetchStateListByBank(FetchStateRequest reqState)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchBeneStateResponse response = new FetchBeneStateResponse();
            try
            {
                if (string.IsNullOrEmpty(reqState.signatureReceived) || string.IsNullOrEmpty(reqState.serviceName) || string.IsNullOrEmpty(reqState.dateStamp)
                    || string.IsNullOrEmpty(reqState.cmpyCode) || string.IsNullOrEmpty(reqState.customerID))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AuthenticateUserAndFetchStateDLL(reqState);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Requires signatureReceived, serviceName, dateStamp, cmpyCode and customerID, like the
        /// other lookups in this region, and returns whatever helper.FetchUBLBranchList builds.
        /// </summary>
        [WebMethod]
        public FetchUBLBranchNameResponse FetchUBLBranchList(FetchUBLBranchNameRequest FetchUBLBranchListData)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchUBLBranchNameResponse response = new FetchUBLBranchNameResponse();
            try
            {
                if (string.IsNullOrEmpty(FetchUBLBranchListData.signatureReceived) || string.IsNullOrEmpty(FetchUBLBranchListData.serviceName) || string.IsNullOrEmpty(FetchUBLBranchListData.dateStamp)
                    || string.IsNullOrEmpty(FetchUBLBranchListData.cmpyCode) || string.IsNullOrEmpty(FetchUBLBranchListData.customerID))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.FetchUBLBranchList(FetchUBLBranchListData);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Same check as the other lookups in this region. The result comes from
        /// AuthenticateUserAndFetchDistDLL.
        /// </summary>
        [WebMethod]
        public FetchBeneDistrictResponse FetchDistListByState(FetchDistrictRequest reqDist)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchBeneDistrictResponse response = new FetchBeneDistrictResponse();
            try
            {
                if (string.IsNullOrEmpty(reqDist.signatureReceived) || string.IsNullOrEmpty(reqDist.serviceName) || string.IsNullOrEmpty(reqDist.dateStamp)
                    || string.IsNullOrEmpty(reqDist.cmpyCode) || string.IsNullOrEmpty(reqDist.customerID))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AuthenticateUserAndFetchDistDLL(reqDist);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// The widest check in this region, with fifteen fields. They cover identity (CustomerID
        /// via ToString(), CompanyCode, DeviceId), first and last names, delivery type, currency,
        /// agent and sub-agent codes and addresses, and destination country. Missing any one, for
        /// example SubAgentAddress = "", rejects the whole request before
        /// AuthenticateUserAndAddBeneficiary runs.
        /// </summary>
        [WebMethod]
        public AddBeneficiaryResponse AddBeneficiary(AddBeneficiaryRequest addBeneficiaryRequest)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            AddBeneficiaryResponse response = new AddBeneficiaryResponse();
            try
            {
                if (string.IsNullOrEmpty(addBeneficiaryRequest.signature) || string.IsNullOrEmpty(addBeneficiaryRequest.serviceName) || string.IsNullOrEmpty(addBeneficiaryRequest.dateStamp)
                    || string.IsNullOrEmpty(addBeneficiaryRequest.CustomerID.ToString()) || string.IsNullOrEmpty(addBeneficiaryRequest.CompanyCode) || string.IsNullOrEmpty(addBeneficiaryRequest.DeviceId) || string.IsNullOrEmpty(addBeneficiaryRequest.BeneFirstName) || string.IsNullOrEmpty(addBeneficiaryRequest.BeneLastName)
                    || string.IsNullOrEmpty(addBeneficiaryRequest.BeneDeliveryType) || string.IsNullOrEmpty(addBeneficiaryRequest.BeneCurrency) || string.IsNullOrEmpty(addBeneficiaryRequest.AgntCode) || string.IsNullOrEmpty(addBeneficiaryRequest.SubAgntCode) || string.IsNullOrEmpty(addBeneficiaryRequest.destinationCountry)
                    || string.IsNullOrEmpty(addBeneficiaryRequest.AgentAddress) || string.IsNullOrEmpty(addBeneficiaryRequest.SubAgentAddress))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    // Reached only when all fifteen fields are non-empty. Their contents, such as
                    // currency codes, are not checked here.
                    response = helper.AuthenticateUserAndAddBeneficiary(addBeneficiaryRequest);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Checks six identity fields: signature, serviceName, dateStamp, CustomerID text,
        /// CompanyCode and DeviceId. The DeleteBeneficiaryRequest is then passed to
        /// AuthenticateUserDeleteBeneficiary. No beneficiary-specific field is required here.
        /// </summary>
        [WebMethod]
        public DeleteBeneficiaryResponse DeleteBeneficiary(DeleteBeneficiaryRequest addBeneficiaryRequest)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            DeleteBeneficiaryResponse response = new DeleteBeneficiaryResponse();
            try
            {
                if (string.IsNullOrEmpty(addBeneficiaryRequest.signature) || string.IsNullOrEmpty(addBeneficiaryRequest.serviceName) || string.IsNullOrEmpty(addBeneficiaryRequest.dateStamp)
                    || string.IsNullOrEmpty(addBeneficiaryRequest.CustomerID.ToString()) || string.IsNullOrEmpty(addBeneficiaryRequest.CompanyCode) || string.IsNullOrEmpty(addBeneficiaryRequest.DeviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AuthenticateUserDeleteBeneficiary(addBeneficiaryRequest);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Uses the same AddBeneficiaryRequest and AddBeneficiaryResponse types as AddBeneficiary.
        /// Its check matches AddBeneficiary's except that CompanyCode is not required, which leaves
        /// fourteen fields.
        /// </summary>
        [WebMethod]
        public AddBeneficiaryResponse UpdateBeneficiary(AddBeneficiaryRequest updateBeneRequest)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            AddBeneficiaryResponse response = new AddBeneficiaryResponse();
            try
            {
                if (string.IsNullOrEmpty(updateBeneRequest.signature) || string.IsNullOrEmpty(updateBeneRequest.serviceName) || string.IsNullOrEmpty(updateBeneRequest.dateStamp)
                    || string.IsNullOrEmpty(updateBeneRequest.CustomerID.ToString()) || string.IsNullOrEmpty(updateBeneRequest.DeviceId) || string.IsNullOrEmpty(updateBeneRequest.BeneFirstName) || string.IsNullOrEmpty(updateBeneRequest.BeneLastName)
                    || string.IsNullOrEmpty(updateBeneRequest.BeneDeliveryType) || string.IsNullOrEmpty(updateBeneRequest.BeneCurrency) || string.IsNullOrEmpty(updateBeneRequest.AgntCode) || string.IsNullOrEmpty(updateBeneRequest.SubAgntCode) || string.IsNullOrEmpty(updateBeneRequest.destinationCountry)
                    || string.IsNullOrEmpty(updateBeneRequest.AgentAddress) || string.IsNullOrEmpty(updateBeneRequest.SubAgentAddress))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AuthenticateUserUpdateBeneficiary(updateBeneRequest);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Requires customerID (tested as text through ToString()) and DeviceId along with
        /// signature, serviceName and dateStamp. No company code is checked before
        /// AuthenticateUserDisplayRate.
        /// </summary>
        [WebMethod]
        public FetchRateResponse DisplayRate(FetchRateRequest objRate)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchRateResponse response = new FetchRateResponse();
            try
            {
                if (string.IsNullOrEmpty(objRate.signature) || string.IsNullOrEmpty(objRate.serviceName) || string.IsNullOrEmpty(objRate.dateStamp)
                    || string.IsNullOrEmpty(objRate.customerID.ToString()) || string.IsNullOrEmpty(objRate.DeviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AuthenticateUserDisplayRate(objRate);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// LCAmount and beneficiaryID are required strings. An amount sent as "" is rejected, while
        /// any non-empty text, numeric or not, is passed on to AuthenticateBeneRate.
        /// </summary>
        [WebMethod]
        public FetchBeneRateResponse FetchBeneficiaryRate(FetchBeneRateRequest objbeneRate)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchBeneRateResponse response = new FetchBeneRateResponse();
            try
            {
                if (string.IsNullOrEmpty(objbeneRate.signature) || string.IsNullOrEmpty(objbeneRate.serviceName) || string.IsNullOrEmpty(objbeneRate.dateStamp)
                    || string.IsNullOrEmpty(objbeneRate.customerID.ToString()) || string.IsNullOrEmpty(objbeneRate.DeviceId) || string.IsNullOrEmpty(objbeneRate.LCAmount) || string.IsNullOrEmpty(objbeneRate.beneficiaryID))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AuthenticateBeneRate(objbeneRate);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }
        #endregion

        #region List,Transaction receipt

        /// <summary>
        /// Requires txnRefNo besides the identity fields. Like VerifyNewCustOTP, it takes ip and
        /// BrowserAgent as extra parameters and passes them unchecked to helper.FetchTXNReceipt.
        /// </summary>
        [WebMethod]
        public FetchTxnReceiptResponse FetchTXNReceipt(FetchTxnReceiptRequest objReceipt, string ip, string BrowserAgent)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchTxnReceiptResponse response = new FetchTxnReceiptResponse();
            try
            {
                if (string.IsNullOrEmpty(objReceipt.signature) || string.IsNullOrEmpty(objReceipt.serviceName) || string.IsNullOrEmpty(objReceipt.dateStamp)
                    || string.IsNullOrEmpty(objReceipt.customerID.ToString()) || string.IsNullOrEmpty(objReceipt.DeviceId) || string.IsNullOrEmpty(objReceipt.txnRefNo))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.FetchTXNReceipt(objReceipt, ip, BrowserAgent);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Runs the same six-field check as FetchTXNReceipt with the same ip and BrowserAgent
        /// pass-through, but uses agent-specific request and response types.
        /// </summary>
        [WebMethod]
        public FetchAgentTxnReceiptResponse FetchAgentTXNReceipt(FetchAgentTxnReceiptRequest objReceipt, string ip, string BrowserAgent)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchAgentTxnReceiptResponse response = new FetchAgentTxnReceiptResponse();
            try
            {
                if (string.IsNullOrEmpty(objReceipt.signature) || string.IsNullOrEmpty(objReceipt.serviceName) || string.IsNullOrEmpty(objReceipt.dateStamp)
                    || string.IsNullOrEmpty(objReceipt.customerID.ToString()) || string.IsNullOrEmpty(objReceipt.DeviceId) || string.IsNullOrEmpty(objReceipt.txnRefNo))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.FetchAgentTXNReceipt(objReceipt, ip, BrowserAgent);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Unlike the other receipt methods, it requires no transaction reference. Only signature,
        /// serviceName, dateStamp, customerID text and DeviceId are checked before
        /// FetchTXNSchoolReceipt.
        /// </summary>
        [WebMethod]
        public FetchTxnSchReceiptResponse FetchTXNSchoolReceipt(FetchTxnSchReceiptRequest objReceipt)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchTxnSchReceiptResponse response = new FetchTxnSchReceiptResponse();
            try
            {
                if (string.IsNullOrEmpty(objReceipt.signature) || string.IsNullOrEmpty(objReceipt.serviceName) || string.IsNullOrEmpty(objReceipt.dateStamp)
                    || string.IsNullOrEmpty(objReceipt.customerID.ToString()) || string.IsNullOrEmpty(objReceipt.DeviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.FetchTXNSchoolReceipt(objReceipt);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Forwards to AuthenticateUserSchoolList after checking signature, serviceName, dateStamp,
        /// customerID text and DeviceId.
        /// </summary>
        [WebMethod]
        public FetchSchoolListResponse SchoolList(FetchSchoolListRequest objSchool)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchSchoolListResponse response = new FetchSchoolListResponse();
            try
            {
                if (string.IsNullOrEmpty(objSchool.signature) || string.IsNullOrEmpty(objSchool.serviceName) || string.IsNullOrEmpty(objSchool.dateStamp)
                    || string.IsNullOrEmpty(objSchool.customerID.ToString()) || string.IsNullOrEmpty(objSchool.DeviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AuthenticateUserSchoolList(objSchool);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Runs the same five-field check as SchoolList, calls AuthenticateUserSchoolApplFee and
        /// returns FetchSchoolFeeStudResponse.
        /// </summary>
        [WebMethod]
        public FetchSchoolFeeStudResponse SchoolApplFee(FetchSchoolApplFeeRequest objSclAppFee)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchSchoolFeeStudResponse response = new FetchSchoolFeeStudResponse();
            try
            {
                if (string.IsNullOrEmpty(objSclAppFee.signature) || string.IsNullOrEmpty(objSclAppFee.serviceName) || string.IsNullOrEmpty(objSclAppFee.dateStamp)
                    || string.IsNullOrEmpty(objSclAppFee.customerID.ToString()) || string.IsNullOrEmpty(objSclAppFee.DeviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AuthenticateUserSchoolApplFee(objSclAppFee);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Runs the same five-field check and returns the FetchSchoolFeeGridResponse built by
        /// AuthenticateUserSchoolFeeList.
        /// </summary>
        [WebMethod]
        public FetchSchoolFeeGridResponse SchoolFeeList(FetchSchoolFeeGridRequest objSclFeeList)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchSchoolFeeGridResponse response = new FetchSchoolFeeGridResponse();
            try
            {
                if (string.IsNullOrEmpty(objSclFeeList.signature) || string.IsNullOrEmpty(objSclFeeList.serviceName) || string.IsNullOrEmpty(objSclFeeList.dateStamp)
                    || string.IsNullOrEmpty(objSclFeeList.customerID.ToString()) || string.IsNullOrEmpty(objSclFeeList.DeviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AuthenticateUserSchoolFeeList(objSclFeeList);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// This request type spells the field deviceId in lower camel case. Only identity fields
        /// are checked, so the rest of AddStudentRequest goes to AuthenticateUserInsertStud as
        /// received.
        /// </summary>
        [WebMethod]
        public AddStudentResponse InsertStudent(AddStudentRequest objAddStud)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            AddStudentResponse response = new AddStudentResponse();
            try
            {
                if (string.IsNullOrEmpty(objAddStud.signature) || string.IsNullOrEmpty(objAddStud.serviceName) || string.IsNullOrEmpty(objAddStud.dateStamp)
                   || string.IsNullOrEmpty(objAddStud.customerID.ToString()) || string.IsNullOrEmpty(objAddStud.deviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AuthenticateUserInsertStud(objAddStud);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Validation runs in two stages: first the identity fields, then the jsonString collection
        /// must hold at least one entry. An empty collection returns the literal code 3 and the
        /// message "INVALID INPUT FOR STUDENT DETAILS" instead of Constants.FAILURE_CODE and
        /// INVALID_REQUEST. A null jsonString throws on Count and ends in the catch.
        /// </summary>
        [WebMethod]
        public FetchSchoolFeeTxnResponse InsertSchoolFeeTxn(AddSchoolFeeTxnRequest objSchoolTxn)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchSchoolFeeTxnResponse response = new FetchSchoolFeeTxnResponse();
            try
            {
                // CustomerID is capitalised on this request type, unlike customerID on the other
                // school requests, and is tested through ToString().
                if (string.IsNullOrEmpty(objSchoolTxn.signature) || string.IsNullOrEmpty(objSchoolTxn.serviceName) || string.IsNullOrEmpty(objSchoolTxn.dateStamp)
                   || string.IsNullOrEmpty(objSchoolTxn.CustomerID.ToString()) || string.IsNullOrEmpty(objSchoolTxn.DeviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else if (objSchoolTxn.jsonString.Count == 0)
                    response.ApiResponse = helper.GetApiResponse(3, Constants.FAILURE_MESSAGE, "INVALID INPUT FOR STUDENT DETAILS");
                else
                {
                    // Reached only when the identity fields are present and jsonString has one or
                    // more items.
                    response = helper.AuthenticateSchoolFeeTXN(objSchoolTxn);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Both Passwrd and OldPwd must be non-empty, along with the identity fields. This method
        /// does not compare the two values with each other before calling
        /// AuthenticateUserChangePwd.
        /// </summary>
        [WebMethod]
        public UserChangePwdResponse ChangePassword(UserChangePwdRequest objUser)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            UserChangePwdResponse response = new UserChangePwdResponse();
            try
            {
                if (string.IsNullOrEmpty(objUser.signature) || string.IsNullOrEmpty(objUser.serviceName) || string.IsNullOrEmpty(objUser.dateStamp)
                    || string.IsNullOrEmpty(objUser.customerID.ToString()) || string.IsNullOrEmpty(objUser.DeviceId) || string.IsNullOrEmpty(objUser.Passwrd) || string.IsNullOrEmpty(objUser.OldPwd))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AuthenticateUserChangePwd(objUser);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        #endregion

        /// <summary>
        /// Amounts and rate arrive as strings (RMFCAmount, RMLCAmt, RMRate) and are only checked
        /// for being non-empty; REMITTERID and DeviceId are required too. There is no try/catch, so
        /// an exception in AddRemittance propagates and the GC.Collect below does not run.
        /// </summary>
        [WebMethod]
        public AddTransactionResponse Remittance(AddTransactionRequest RemittanceRequest)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            AddTransactionResponse response = new AddTransactionResponse();

            // Example: RMRate = "abc" passes this check, because only emptiness is tested here.
            if (string.IsNullOrEmpty(RemittanceRequest.signature) || string.IsNullOrEmpty(RemittanceRequest.serviceName) || string.IsNullOrEmpty(RemittanceRequest.dateStamp) || string.IsNullOrEmpty(RemittanceRequest.DeviceId) || string.IsNullOrEmpty(RemittanceRequest.REMITTERID) || string.IsNullOrEmpty(RemittanceRequest.RMFCAmount) || string.IsNullOrEmpty(RemittanceRequest.RMLCAmt) || string.IsNullOrEmpty(RemittanceRequest.RMRate))
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
            else
            {
                response = mobhelper.AddRemittance(RemittanceRequest);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Requires REMITTERID, Status and txnRefNo, along with DeviceId, signature, serviceName
        /// and dateStamp, then calls RemittanceStatusUpdate. Any non-empty Status text passes this
        /// check.
        /// </summary>
        [WebMethod]
        public TransactionStatusUpdateResponse RemittanceUpdateStatus(TransactionStatusUpdateRequest reqconfirmRemittance)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            TransactionStatusUpdateResponse response = new TransactionStatusUpdateResponse();
            if (string.IsNullOrEmpty(reqconfirmRemittance.signature) || string.IsNullOrEmpty(reqconfirmRemittance.serviceName) || string.IsNullOrEmpty(reqconfirmRemittance.dateStamp) || string.IsNullOrEmpty(reqconfirmRemittance.DeviceId) || string.IsNullOrEmpty(reqconfirmRemittance.REMITTERID) || string.IsNullOrEmpty(reqconfirmRemittance.Status) || string.IsNullOrEmpty(reqconfirmRemittance.txnRefNo))
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
            else
            {
                response = mobhelper.RemittanceStatusUpdate(reqconfirmRemittance);
            }
            GC.Collect();
            return response;
        }


        /// <summary>
        /// Validates signature, serviceName, dateStamp, customerID text and DeviceId, then returns
        /// the FetchTxnStatusResponse built by helper.FetchTransactions.
        /// </summary>
        [WebMethod]
        public FetchTxnStatusResponse DisplayTransactionStatus(FetchTransactionStatusRequest objTransactionStatus)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchTxnStatusResponse response = new FetchTxnStatusResponse();
            try
            {
                if (string.IsNullOrEmpty(objTransactionStatus.signature) || string.IsNullOrEmpty(objTransactionStatus.serviceName) || string.IsNullOrEmpty(objTransactionStatus.dateStamp)
                    || string.IsNullOrEmpty(objTransactionStatus.customerID.ToString()) || string.IsNullOrEmpty(objTransactionStatus.DeviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.FetchTransactions(objTransactionStatus);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }


        /// <summary>
        /// Runs the same five-field check as DisplayTransactionStatus, then forwards to
        /// helper.FetchLPCmpy.
        /// </summary>
        [WebMethod]
        public FetchLPCmpyResponse DisplayLPartnerList(FetchLPCmpyRequest objLpcmpy)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchLPCmpyResponse response = new FetchLPCmpyResponse();
            try
            {
                if (string.IsNullOrEmpty(objLpcmpy.signature) || string.IsNullOrEmpty(objLpcmpy.serviceName) || string.IsNullOrEmpty(objLpcmpy.dateStamp)
                    || string.IsNullOrEmpty(objLpcmpy.customerID.ToString()) || string.IsNullOrEmpty(objLpcmpy.DeviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.FetchLPCmpy(objLpcmpy);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }


        /// <summary>
        /// customerUniqueID is required in addition to customerID. A request with customerID set
        /// but customerUniqueID = "" is rejected before helper.VerifyPromotionCode.
        /// </summary>
        [WebMethod]
        public FetchPromoCodeResponse VerifyPromotionCode(FetchPromoCodeRequest objPromo)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchPromoCodeResponse response = new FetchPromoCodeResponse();
            try
            {
                if (string.IsNullOrEmpty(objPromo.signature) || string.IsNullOrEmpty(objPromo.customerUniqueID) || string.IsNullOrEmpty(objPromo.serviceName) || string.IsNullOrEmpty(objPromo.dateStamp)
                    || string.IsNullOrEmpty(objPromo.customerID.ToString()) || string.IsNullOrEmpty(objPromo.DeviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.VerifyPromotionCode(objPromo);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }


        /// <summary>
        /// Needs only signature, serviceName, dateStamp, CompanyCode and DeviceID. The result comes
        /// from helper.FetchMobileBranch.
        /// </summary>
        [WebMethod]
        public FetchMobBranchResponse FetchMobileBranch(FetchMobBranchRequest fetchMobBr)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchMobBranchResponse response = new FetchMobBranchResponse();
            try
            {
                if (string.IsNullOrEmpty(fetchMobBr.signature) || string.IsNullOrEmpty(fetchMobBr.serviceName) || string.IsNullOrEmpty(fetchMobBr.dateStamp)
                    || string.IsNullOrEmpty(fetchMobBr.CompanyCode) || string.IsNullOrEmpty(fetchMobBr.DeviceID))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.FetchMobileBranch(fetchMobBr);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// No signature, service name or date stamp is checked: only referenceNo, Status and
        /// Message must be non-empty before UpdateJudoPayStatus runs. There is no try/catch.
        /// </summary>
        [WebMethod]
        public JudoPayStatusResponse UpdateJudoPayStatus(JudoPayStatusRequest objJudoPay)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            JudoPayStatusResponse response = new JudoPayStatusResponse();
            if (string.IsNullOrEmpty(objJudoPay.referenceNo) || string.IsNullOrEmpty(objJudoPay.Status) || string.IsNullOrEmpty(objJudoPay.Message))
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
            else
            {
                response = mobhelper.UpdateJudoPayStatus(objJudoPay);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Has no signature fields either. TxnRefno, AgetntCustID and CashierID must be non-empty,
        /// and CollectedAmount and BalancedAmount are tested through their ToString() text. If
        /// either amount is a null reference, ToString() throws, and with no try/catch the
        /// exception leaves the method.
        /// </summary>
        [WebMethod]
        public AgentTxnVerifcationResponse AgentTxnVerifcation(AgentTxnVerifcationRequest objAgentTxnVerifcation)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            AgentTxnVerifcationResponse response = new AgentTxnVerifcationResponse();
            if (string.IsNullOrEmpty(objAgentTxnVerifcation.TxnRefno) || string.IsNullOrEmpty(objAgentTxnVerifcation.AgetntCustID) || string.IsNullOrEmpty(objAgentTxnVerifcation.CashierID) || string.IsNullOrEmpty(objAgentTxnVerifcation.CollectedAmount.ToString()) || string.IsNullOrEmpty(objAgentTxnVerifcation.BalancedAmount.ToString()))
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
            else
            {
                response = mobhelper.AgentTxnVerifcation(objAgentTxnVerifcation);
            }
            GC.Collect();
            return response;
        }


        /// <summary>
        /// Forwards to helper.AddTransReceipt after the five common fields, spelled in lower camel
        /// case (companyCode, deviceId) on this request type.
        /// </summary>
        [WebMethod]
        public AddTransReceiptResponse AddTransReceipt(AddTransReceiptRequest TransReceipt)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            AddTransReceiptResponse response = new AddTransReceiptResponse();
            try
            {
                if (string.IsNullOrEmpty(TransReceipt.signature) || string.IsNullOrEmpty(TransReceipt.serviceName) || string.IsNullOrEmpty(TransReceipt.dateStamp)
                    || string.IsNullOrEmpty(TransReceipt.companyCode) || string.IsNullOrEmpty(TransReceipt.deviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.AddTransReceipt(TransReceipt);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
                // The failure response is already built when this trace runs. It uses its own log
                // name rather than MObileAPISecondServiceErrorLog.
                AppLog.TraceService("MobileAPIReceiptDownloadErrorLog", "AddTransReceipt" + Convert.ToString(ex.ToString()));
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Has the same seven-field shape as ForgetPINWithOTP (IDNo, DeviceId, Phone and
        /// CompanyCode plus signature, serviceName and dateStamp). It sets customerId to the
        /// failure message on rejection. Exceptions are caught but not traced.
        /// </summary>
        [WebMethod]
        public FetchPreRegistrationResponse PreRegistration(FetchPreRegistrationRequest PreRegistrationData)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            FetchPreRegistrationResponse response = new FetchPreRegistrationResponse();
            try
            {

                if (string.IsNullOrEmpty(PreRegistrationData.signature) || string.IsNullOrEmpty(PreRegistrationData.serviceName) || string.IsNullOrEmpty(PreRegistrationData.dateStamp) || string.IsNullOrEmpty(PreRegistrationData.IDNo) || string.IsNullOrEmpty(PreRegistrationData.DeviceId) || string.IsNullOrEmpty(PreRegistrationData.Phone) || string.IsNullOrEmpty(PreRegistrationData.CompanyCode))
                {
                    response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                    // Marks customerId with the failure text only on validation failure. The catch
                    // path leaves it at its default.
                    response.customerId = Constants.FAILURE_MESSAGE;
                }

                else
                {
                    response = mobhelper.PreRegistration(PreRegistrationData);
                }
            }
            catch(Exception ex)
            {
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
              
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Checks six fields, including Phone and OTP but no company code, before PreRegVerifyOTP.
        /// There is no try/catch.
        /// </summary>
        [WebMethod]
        public PreRegistrationOTPResponse PreRegVerifyOTP(PreRegistrationOTPRequest PreRegVerify)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            PreRegistrationOTPResponse response = new PreRegistrationOTPResponse();
            if (string.IsNullOrEmpty(PreRegVerify.signature) || string.IsNullOrEmpty(PreRegVerify.serviceName) || string.IsNullOrEmpty(PreRegVerify.dateStamp) || string.IsNullOrEmpty(PreRegVerify.DeviceId) || string.IsNullOrEmpty(PreRegVerify.Phone) || string.IsNullOrEmpty(PreRegVerify.OTP))
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
            else
            {
                response = mobhelper.PreRegVerifyOTP(PreRegVerify);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Every personal field in the check must be non-empty: names, ID number, type, issue and
        /// expiry dates, place of issue, nationality, date of birth, gender, mobile number and zip
        /// code. Dates are strings, and only their presence is tested, not their format.
        /// </summary>
        [WebMethod]
        public NewCustomerRegResponse NewCustomerRegistration(NewCustomerRegRequest CustomerRegistration)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            NewCustomerRegResponse response = new NewCustomerRegResponse();
            try
            {
                if (string.IsNullOrEmpty(CustomerRegistration.signature) || string.IsNullOrEmpty(CustomerRegistration.serviceName) || string.IsNullOrEmpty(CustomerRegistration.dateStamp)
                    || string.IsNullOrEmpty(CustomerRegistration.CompanyCode) || string.IsNullOrEmpty(CustomerRegistration.DeviceId)  || string.IsNullOrEmpty(CustomerRegistration.ZipCode)
                    || string.IsNullOrEmpty(CustomerRegistration.IDExpDate) || string.IsNullOrEmpty(CustomerRegistration.IDIssueDate) || string.IsNullOrEmpty(CustomerRegistration.IDPlaceOfIssue)
                    || string.IsNullOrEmpty(CustomerRegistration.Nationality) || string.IsNullOrEmpty(CustomerRegistration.CustomerFirstName) || string.IsNullOrEmpty(CustomerRegistration.CustomerLastName)
                    || string.IsNullOrEmpty(CustomerRegistration.CustomerIDNo) || string.IsNullOrEmpty(CustomerRegistration.DOB) || string.IsNullOrEmpty(CustomerRegistration.CustomerIDType)
                    || string.IsNullOrEmpty(CustomerRegistration.DOB) || string.IsNullOrEmpty(CustomerRegistration.Gender) || string.IsNullOrEmpty(CustomerRegistration.CustomerMobileNo))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    // Runs on the shared helper. Any format problems in the dates surface from
                    // NewCustomerRegistration, not from this method.
                    response = helper.NewCustomerRegistration(CustomerRegistration);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Tied to customerPreRegID, with ImageName also required. No request field beyond the
        /// seven checked strings is examined here.
        /// </summary>
        [WebMethod]
        public VideoUploadResponse VideoUpload(VideoUploadRequest VideoUploadData)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            VideoUploadResponse response = new VideoUploadResponse();
            try
            {
                if (string.IsNullOrEmpty(VideoUploadData.signature) || string.IsNullOrEmpty(VideoUploadData.serviceName) || string.IsNullOrEmpty(VideoUploadData.dateStamp)
                    || string.IsNullOrEmpty(VideoUploadData.CompanyCode) || string.IsNullOrEmpty(VideoUploadData.DeviceId) || string.IsNullOrEmpty(VideoUploadData.customerPreRegID) || string.IsNullOrEmpty(VideoUploadData.ImageName))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.VideoUpload(VideoUploadData);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Keyed by TxnRefNo and CustId, both required along with CompanyCode, DeviceId, signature,
        /// serviceName and dateStamp.
        /// </summary>
        [WebMethod]
        public ImageUploadResponse ImageUpload(ImageUploadRequest ImageUploadData)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            ImageUploadResponse response = new ImageUploadResponse();
            try
            {
                if (string.IsNullOrEmpty(ImageUploadData.signature) || string.IsNullOrEmpty(ImageUploadData.serviceName) || string.IsNullOrEmpty(ImageUploadData.dateStamp)
                    || string.IsNullOrEmpty(ImageUploadData.CompanyCode) || string.IsNullOrEmpty(ImageUploadData.DeviceId) || string.IsNullOrEmpty(ImageUploadData.TxnRefNo) || string.IsNullOrEmpty(ImageUploadData.CustId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.ImageUpload(ImageUploadData);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Checks only the five common fields. Every other field on DocUploadRequest reaches
        /// helper.DocUpload untested.
        /// </summary>
        [WebMethod]
        public DocUploadResponse DocUpload(DocUploadRequest DocUploadData)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            DocUploadResponse response = new DocUploadResponse();
            try
            {
                if (string.IsNullOrEmpty(DocUploadData.signature) || string.IsNullOrEmpty(DocUploadData.serviceName) || string.IsNullOrEmpty(DocUploadData.dateStamp)
                    || string.IsNullOrEmpty(DocUploadData.CompanyCode) || string.IsNullOrEmpty(DocUploadData.DeviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.DocUpload(DocUploadData);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Forwards to helper.KycApprove after the same five common fields as DocUpload.
        /// </summary>
        [WebMethod]
        public KycApproveResponse KycApprove(KycApproveRequest KycApproveData)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            KycApproveResponse response = new KycApproveResponse();
            try
            {
                if (string.IsNullOrEmpty(KycApproveData.signature) || string.IsNullOrEmpty(KycApproveData.serviceName) || string.IsNullOrEmpty(KycApproveData.dateStamp)
                    || string.IsNullOrEmpty(KycApproveData.CompanyCode) || string.IsNullOrEmpty(KycApproveData.DeviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.KycApprove(KycApproveData);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Card lookup by CardNo: CardNo, DeviceId and CompanyCode must be present. It uses a local
        /// helper and a try/catch that reports ex.Message without a trace.
        /// </summary>
        [WebMethod]
        public CustCardResponse CustCardDetails(CustCardRequest CustCardData)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            CustCardResponse response = new CustCardResponse();
            try
            {
                if (string.IsNullOrEmpty(CustCardData.signature) || string.IsNullOrEmpty(CustCardData.serviceName) || string.IsNullOrEmpty(CustCardData.dateStamp) || string.IsNullOrEmpty(CustCardData.CardNo) || string.IsNullOrEmpty(CustCardData.DeviceId) || string.IsNullOrEmpty(CustCardData.CompanyCode))
                    response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = mobhelper.CustCardDetails(CustCardData);
                }
            }
            catch(Exception ex)
            {
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
               
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Forwards to mobhelper.TxnSucessDetails after the five common fields. It uses a local
        /// helper instance rather than the shared field.
        /// </summary>
        [WebMethod]
        public TxnSucessResponse TxnSucessDetails(TxnSucessRequest TxnSucessData)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            TxnSucessResponse response = new TxnSucessResponse();
            try
            {
                if (string.IsNullOrEmpty(TxnSucessData.signature) || string.IsNullOrEmpty(TxnSucessData.serviceName) || string.IsNullOrEmpty(TxnSucessData.dateStamp) || string.IsNullOrEmpty(TxnSucessData.DeviceId) || string.IsNullOrEmpty(TxnSucessData.CompanyCode))
                    response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = mobhelper.TxnSucessDetails(TxnSucessData);
                }
            }
            catch(Exception ex)
            {
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
              
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Requires CompanyCode and DeviceID besides signature, serviceName and dateStamp, and
        /// returns helper.FetchContactus's response.
        /// </summary>
        [WebMethod]
        public FetchContactusResponse FetchContactus(FetchContactusRequest FetchContact)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchContactusResponse response = new FetchContactusResponse();
            try
            {
                if (string.IsNullOrEmpty(FetchContact.signature) || string.IsNullOrEmpty(FetchContact.serviceName) || string.IsNullOrEmpty(FetchContact.dateStamp)
                    || string.IsNullOrEmpty(FetchContact.CompanyCode) || string.IsNullOrEmpty(FetchContact.DeviceID))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.FetchContactus(FetchContact);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        

        /// <summary>
        /// Requires PdtCode (tested as text through ToString()), CompanyCode, DeviceID and
        /// customerID. Like FetchBeneficiaryList, it traces the request before the helper call and
        /// the full exception in the catch.
        /// </summary>
        [WebMethod]
        public FetchPOTSOIResponse FetchPOTSOI(FetchPOTSOIRequest FetchPOTSOIData)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchPOTSOIResponse response = new FetchPOTSOIResponse();
            try
            {
                if (string.IsNullOrEmpty(FetchPOTSOIData.signature) || string.IsNullOrEmpty(FetchPOTSOIData.serviceName) || string.IsNullOrEmpty(FetchPOTSOIData.dateStamp)
                     || string.IsNullOrEmpty(FetchPOTSOIData.PdtCode.ToString()) || string.IsNullOrEmpty(FetchPOTSOIData.CompanyCode) || string.IsNullOrEmpty(FetchPOTSOIData.DeviceID) || string.IsNullOrEmpty(FetchPOTSOIData.customerID))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    AppLog.TraceService("MObileAPISecondServiceErrorLog", "FetchPOTSOI" + Convert.ToString(FetchPOTSOIData.ToString()));
                    response = helper.FetchPOTSOI(FetchPOTSOIData);
                }
            }
            catch (Exception ex)
            {
                AppLog.TraceService("MObileAPISecondServiceErrorLog", "FetchPOTSOI error" + Convert.ToString(ex.ToString()));
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Requires PdtCode text and CompanyCode. DeviceID is not checked here, unlike FetchPOTSOI
        /// and FetchCharge.
        /// </summary>
        [WebMethod]
        public FetchParameterResponse FetchParameter(FetchParameterRequest FetchParameterData)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchParameterResponse response = new FetchParameterResponse();
            try
            {

                if (string.IsNullOrEmpty(FetchParameterData.signature) || string.IsNullOrEmpty(FetchParameterData.serviceName) || string.IsNullOrEmpty(FetchParameterData.dateStamp)
                     || string.IsNullOrEmpty(FetchParameterData.PdtCode.ToString()) || string.IsNullOrEmpty(FetchParameterData.CompanyCode))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    AppLog.TraceService("MObileAPISecondServiceErrorLog", "FetchParameter" + Convert.ToString(FetchParameterData.ToString()));
                    // Unlike the other helper calls, FetchParameter receives the current,
                    // still-empty response as a second argument. Its return value then replaces
                    // response.
                    response = helper.FetchParameter(FetchParameterData, response);
                }
            }
            catch (Exception ex)
            {
                AppLog.TraceService("MObileAPISecondServiceErrorLog", "FetchParameter error" + Convert.ToString(ex.ToString()));
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Looks up sub-agents for AgentCode, using the signatureReceived and cmpyCode naming of
        /// the lookup methods. No customer or device ID is checked.
        /// </summary>
        [WebMethod]
        public FetchSubAgentResponse FetchSubAgent(FetchSubAgentRequest FetchSubAgentData)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchSubAgentResponse response = new FetchSubAgentResponse();
            try
            {
                if (string.IsNullOrEmpty(FetchSubAgentData.signatureReceived) || string.IsNullOrEmpty(FetchSubAgentData.serviceName) || string.IsNullOrEmpty(FetchSubAgentData.dateStamp)
                    || string.IsNullOrEmpty(FetchSubAgentData.cmpyCode) || string.IsNullOrEmpty(FetchSubAgentData.AgentCode))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.FetchSubAgent(FetchSubAgentData);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Keyed by CustId. Unlike ImageUpload, it does not require TxnRefNo.
        /// </summary>
        [WebMethod]
        public TxnLtImageUploadResponse TxnLtImageUpload(TxnLTImageUploadRequest TxnLtImageUploadData)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            TxnLtImageUploadResponse response = new TxnLtImageUploadResponse();
            try
            {
                if (string.IsNullOrEmpty(TxnLtImageUploadData.signature) || string.IsNullOrEmpty(TxnLtImageUploadData.serviceName) || string.IsNullOrEmpty(TxnLtImageUploadData.dateStamp)
                    || string.IsNullOrEmpty(TxnLtImageUploadData.CompanyCode) || string.IsNullOrEmpty(TxnLtImageUploadData.DeviceId) || string.IsNullOrEmpty(TxnLtImageUploadData.CustId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.TxnLtImageUpload(TxnLtImageUploadData);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Requires PdtCode text, CompanyCode and DeviceID but no customer ID, unlike FetchPOTSOI.
        /// The request is traced before helper.FetchCharge runs.
        /// </summary>
        [WebMethod]
        public FetchChargeResponse FetchCharge(FetchChargeRequest FetchChargeData)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            FetchChargeResponse response = new FetchChargeResponse();
            try
            {
                if (string.IsNullOrEmpty(FetchChargeData.signature) || string.IsNullOrEmpty(FetchChargeData.serviceName) || string.IsNullOrEmpty(FetchChargeData.dateStamp)
                     || string.IsNullOrEmpty(FetchChargeData.PdtCode.ToString()) || string.IsNullOrEmpty(FetchChargeData.CompanyCode) || string.IsNullOrEmpty(FetchChargeData.DeviceID))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    AppLog.TraceService("MObileAPISecondServiceErrorLog", "FetchPOTSOI" + Convert.ToString(FetchChargeData.ToString()));
                    response = helper.FetchCharge(FetchChargeData);
                }
            }
            catch (Exception ex)
            {
                AppLog.TraceService("MObileAPISecondServiceErrorLog", "FetchPOTSOI error" + Convert.ToString(ex.ToString()));
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Checks six fields (signature, serviceName, dateStamp, DeviceId, Phone, CompanyCode).
        /// Rejection sets customerId to the failure message, as in ForgetPINWithOTP and
        /// PreRegistration. Exceptions are traced and returned as a failure response.
        /// </summary>
        [WebMethod]
        public FetchMPinResetResponse FetchResetMPin(FetchMPinResetRequest FetchResetMPinData)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            FetchMPinResetResponse response = new FetchMPinResetResponse();
            try
            {
                if (string.IsNullOrEmpty(FetchResetMPinData.signature) || string.IsNullOrEmpty(FetchResetMPinData.serviceName) || string.IsNullOrEmpty(FetchResetMPinData.dateStamp) || string.IsNullOrEmpty(FetchResetMPinData.DeviceId) || string.IsNullOrEmpty(FetchResetMPinData.Phone) || string.IsNullOrEmpty(FetchResetMPinData.CompanyCode))
                {
                    response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                    response.customerId = Constants.FAILURE_MESSAGE;
                }
                else
                {
                    response = mobhelper.FetchResetMPin(FetchResetMPinData);
                }
            }
            catch (Exception ex)
            {
                AppLog.TraceService("MObileAPISecondServiceErrorLog", " ActivateUserAccount-Internals 2 nd service" + Convert.ToString(ex.ToString()));
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Forwards to mobhelper.FetchFCMCheck after the five common fields. Exceptions become a
        /// failure response without a trace.
        /// </summary>
        [WebMethod]
        public FetchFCMCheckResponse FetchFCMCheck(FetchFCMCheckRequest FetchFCMCheckData)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            FetchFCMCheckResponse response = new FetchFCMCheckResponse();
            try
            {
                if (string.IsNullOrEmpty(FetchFCMCheckData.signature) || string.IsNullOrEmpty(FetchFCMCheckData.serviceName) || string.IsNullOrEmpty(FetchFCMCheckData.dateStamp) || string.IsNullOrEmpty(FetchFCMCheckData.DeviceId) || string.IsNullOrEmpty(FetchFCMCheckData.CompanyCode))
                    response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = mobhelper.FetchFCMCheck(FetchFCMCheckData);
                }
            }

            catch (Exception ex)
            {
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);

            }
            GC.Collect();
            return response;

        }

        /// <summary>
        /// Keyed by RemCode. On rejection, latestDataFetchTime gets the midnight-UTC date text, as
        /// in the AuthenticateAndFetch methods. There is no try/catch.
        /// </summary>
        [WebMethod]
        public LiveChatResponse LiveChatOpr(LiveChatRequest LiveChat)
        {
            MobHelperClass mobhelper = new MobHelperClass();
            LiveChatResponse response = new LiveChatResponse();

            if (string.IsNullOrEmpty(LiveChat.signature) || string.IsNullOrEmpty(LiveChat.serviceName) || string.IsNullOrEmpty(LiveChat.dateStamp) || string.IsNullOrEmpty(LiveChat.RemCode))
            {
                response.ApiResponse = mobhelper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response = mobhelper.LiveChatOpr(LiveChat);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// txnRefno is the only required field. No signature or date stamp is checked before
        /// helper.JudoTxn.
        /// </summary>
        [WebMethod]
        public JudoTxnResponse JudoTxnDetails(JudoTxnRequest jTxn)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            JudoTxnResponse response = new JudoTxnResponse();
            try
            {
                if (string.IsNullOrEmpty(jTxn.txnRefno))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.JudoTxn(jTxn);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }


        /// <summary>
        /// Records a KYC error entry from five plain parameters and returns the long that
        /// helper.KYCIDMISSIONLOG produces. There is no input validation, and any exception yields
        /// -1 instead of a response object. The result is a bare number rather than an object
        /// carrying ApiResponse, and this method does not call GC.Collect.
        /// </summary>
        [WebMethod]
        public long KYCIDMISSIONLOG(string IDno, string MobileNo, string ErrorDescription, int Source, string Name)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            DocUploadResponse response = new DocUploadResponse();
            long value; 
            try
            {
              // Every parameter, including null strings and any Source value, is passed through
              // unchanged.
              value=  helper.KYCIDMISSIONLOG(IDno, MobileNo, ErrorDescription, Source, Name);
                
            }
            catch (Exception)
            {
                // -1 is the only value this method chooses itself. Every other return value comes
                // from the helper.
                value = -1;
            }
             
            return value;
        }

        /// <summary>
        /// Forwards to helper.EditProfile after the five common fields, spelled companyCode and
        /// deviceId here. In the catch, the failure response is set first and the trace is written
        /// second.
        /// </summary>
        [WebMethod]
        public EditProfileResponse EditProfile(EditProfileRequest EditProfile)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            EditProfileResponse response = new EditProfileResponse();
            try
            {
                if (string.IsNullOrEmpty(EditProfile.signature) || string.IsNullOrEmpty(EditProfile.serviceName) || string.IsNullOrEmpty(EditProfile.dateStamp)
                    || string.IsNullOrEmpty(EditProfile.companyCode) || string.IsNullOrEmpty(EditProfile.deviceId))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.EditProfile(EditProfile);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
                AppLog.TraceService("MObileAPIReceiptdownloader", "EditProfile" + Convert.ToString(ex.ToString()));
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// No signature is required: the check covers DeviceId, ServiceName (capital S on this
        /// request type), dateStamp, CompanyCode, IdNo and CustMobNo. A valid request goes to
        /// helper.OfflineKYC.
        /// </summary>
        [WebMethod]
        public CustOfflineKYCRegnResponse OfflineKYC(CustOfflineKYCRegn CustOfflineKYCRegn)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            CustOfflineKYCRegnResponse response = new CustOfflineKYCRegnResponse();
            try
            {
                if (string.IsNullOrEmpty(CustOfflineKYCRegn.DeviceId) || string.IsNullOrEmpty(CustOfflineKYCRegn.ServiceName) || string.IsNullOrEmpty(CustOfflineKYCRegn.dateStamp)
                    || string.IsNullOrEmpty(CustOfflineKYCRegn.CompanyCode) || string.IsNullOrEmpty(CustOfflineKYCRegn.IdNo) || string.IsNullOrEmpty(CustOfflineKYCRegn.CustMobNo))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.OfflineKYC(CustOfflineKYCRegn);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Also has no signature check. DeviceId, serviceName, dateStamp, CompanyCode, IDNo and
        /// MobNo are required before helper.Rekyc.
        /// </summary>
        [WebMethod]
        public RekycResponse Rekyc(RekycRequest RekycRequest)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            RekycResponse response = new RekycResponse();
            try
            {
                if (string.IsNullOrEmpty(RekycRequest.DeviceId) || string.IsNullOrEmpty(RekycRequest.serviceName) || string.IsNullOrEmpty(RekycRequest.dateStamp)
                    || string.IsNullOrEmpty(RekycRequest.CompanyCode) || string.IsNullOrEmpty(RekycRequest.IDNo) || string.IsNullOrEmpty(RekycRequest.MobNo))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.Rekyc(RekycRequest);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

        /// <summary>
        /// Report for AgentId between FromDate and ToDate. The dates are strings tested only for
        /// presence, so neither their format nor their order is checked here; a FromDate later than
        /// ToDate still passes.
        /// </summary>
        [WebMethod]
        public CashCollectionReportResponse CashCollectReport(CashCollectionReportRequest ObjCashCollectionReportRequest)
        {
            TimeSpan timeFetchRegistrationRequestStart = DateTime.UtcNow.TimeOfDay;
            CashCollectionReportResponse response = new CashCollectionReportResponse();
            try
            {
                if (string.IsNullOrEmpty(ObjCashCollectionReportRequest.DeviceId) || string.IsNullOrEmpty(ObjCashCollectionReportRequest.serviceName) || string.IsNullOrEmpty(ObjCashCollectionReportRequest.dateStamp)
                    || string.IsNullOrEmpty(ObjCashCollectionReportRequest.CompanyCode) || string.IsNullOrEmpty(ObjCashCollectionReportRequest.AgentId) || string.IsNullOrEmpty(ObjCashCollectionReportRequest.FromDate) || string.IsNullOrEmpty(ObjCashCollectionReportRequest.ToDate))
                    response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, Constants.INVALID_REQUEST);
                else
                {
                    response = helper.CashCollectReport(ObjCashCollectionReportRequest);
                }
            }
            catch (Exception ex)
            {
                response.ApiResponse = helper.GetApiResponse(Constants.FAILURE_CODE, Constants.FAILURE_MESSAGE, ex.Message);
            }
            GC.Collect();
            return response;
        }

    }
}
