/*
 * Drives the mobile KYC onboarding calls: pre-registration, OTP check, customer detail
 * registration, video, image and document uploads, final approval, and an offline registration
 * request. Each signed call follows the same path: it puts a new TORNENO_LOGIC into the shared
 * logic field, rebuilds a signature from the request fields and compares it with the one sent,
 * calls one data-layer method, and turns the status columns of the first returned row into an
 * ApiResponse code and message. Each call then writes an MLog entry holding the request JSON and,
 * in most cases, the response JSON. OfflineKYC goes straight to the data layer without a signature
 * check. The private signature helpers each feed a fixed list of fields through chained HmacSHA256
 * calls, starting from a UTF-8 key and ending with "SignatureVersion4", and the result is compared
 * as Base64. Because logic and ResponseMessage are instance fields, every call on an instance
 * overwrites them.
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

        /********** PreRegistration Customer **********/
        internal FetchPreRegistrationResponse PreRegistration(FetchPreRegistrationRequest PreRegistrationData)
        {
            // The response starts empty, and the branches below fill it in. If the data layer
            // returns no rows, nothing sets ApiResponse, so the response is logged and returned as
            // constructed.
            FetchPreRegistrationResponse response = new FetchPreRegistrationResponse();
            List<CustomerMail> CustomerMailarr;

            // This is the only method in this class that uses try/catch. A null Phone, IDNo or
            // signature, an unparseable Dob, or a data-layer exception all land in the catch
            // block. That block logs the exception and returns whatever response fields were set
            // before the throw.
            try
            {
                // Implementing Business Logics
                logic = new TORNENO_LOGIC();
                CustomerMailarr = new List<CustomerMail>();
                PreRegistrationData.Phone.Trim();
                PreRegistrationData.IDNo.Trim();
                // The signature is rebuilt from IDNo, dateStamp, Phone, DeviceId, serviceName,
                // Dob, both names and IDType. If any of these differs from what the client signed,
                // the request gets code 8 and goes no further.
                bool VerifySig = VerifySignatureForPreRegistration(PreRegistrationData);
                if (VerifySig)
                {
                    // DateTime.Parse uses the current culture. A Dob it cannot read throws
                    // FormatException, which the catch below handles.
                    DateTime dateOfBirth = DateTime.Parse(PreRegistrationData.Dob);
                    DateTime currentDateTime = DateTime.Now;
                    // Whole days are divided by 365 with integer division, and only then widened
                    // to double, so the fraction is dropped. For example, 6574 days gives 6574/365
                    // = 18 and passes. 6569 days gives 17 (17.997 truncated) and is refused.
                    double age = ((currentDateTime - dateOfBirth).Days) / 365;

                    if (age < 18)
                    {
                        // An under-age request is answered without touching the data layer. Only
                        // the fetch time and an age-limit response with code 8 are set.
                        response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        response.ApiResponse = GetApiResponse(8, "AgeLimit", "You are not allowed to register, since age is below 18 .Thank you");
                    }
                    else
                    {
                        // The data layer's first row decides the outcome through its STATUS and
                        // RESPONSEMSG columns.
                        DataTable dt = logic.fetchPreRegistrationDetails(PreRegistrationData);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // STATUS is compared as text. Only "1" is success, and any other value
                            // is reported as "AlreadyExist" with the message supplied by the data
                            // layer.
                            string status = dt.Rows[0]["STATUS"].ToString();
                            // ResponseMessage is an instance field, so the message is read back on
                            // the failure branch below and stays on this object after the call.
                            this.ResponseMessage = dt.Rows[0]["RESPONSEMSG"].ToString();
                            if (status == "1")
                            {
                                // Every row of the table is mapped into the CustomerMail list, not
                                // just the first. That list goes back to the client with code 1.
                                CustomerMailarr = ConvertDataTable<CustomerMail>(dt);
                                response.CustomerMail = CustomerMailarr;
                                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                                response.ApiResponse = GetApiResponse(1, "SUCCESS", " OTP has been Sent");
                            }
                            else
                            {
                                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                                response.ApiResponse = GetApiResponse(2, "AlreadyExist", ResponseMessage);
                            }
                        }
                    }
                }
                else
                {
                    // A signature mismatch gives code 8 and sets customerId to "FAILURE".
                    // latestDataFetchTime is left unset on this path.
                    response.ApiResponse = GetApiResponse(8, "FAILURE", "Authentication is failed");
                    response.customerId = "FAILURE";
                }

                // This log entry is written on every path that did not throw, including age and
                // authentication refusals. It stores the request JSON and the ApiResponse as
                // serviceStatus, but no resValue.
                MLog log = new MLog();
                log.tableName = "PBC143KYCPRECUST";
                log.serviceName = "PreRegistration";
                log.reqValue = JsonConvert.SerializeObject(PreRegistrationData);
                log.deviceID = Convert.ToString(PreRegistrationData.DeviceId);
                log.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
                log.reqFrom = "1";
                logic.writeLog(log);
            }
            catch (Exception ex)
            {
                // The catch-block entry uses its own tableName tag, so errors can be told apart
                // from normal entries. It stores the full exception text as serviceStatus and also
                // serializes the partly filled response.
                MLog log = new MLog();
                log.tableName = "Catch Error-Helper";
                log.serviceName = "PreRegistration";
                log.reqValue = JsonConvert.SerializeObject(PreRegistrationData);
                log.deviceID = Convert.ToString(PreRegistrationData.DeviceId);
                log.resValue = JsonConvert.SerializeObject(response);
                log.userID = string.Empty;
                log.serviceStatus = ex.ToString();
                log.reqFrom = "1";

                // There is no handler around this call, so if writeLog throws here, the exception
                // leaves the method.
                logic.writeLog(log);
            }

            return response;
        }

        /********** KYC Pre Registration OTP **********/
        internal PreRegistrationOTPResponse PreRegVerifyOTP(PreRegistrationOTPRequest PreRegVerify)
        {
            //initiaization
            PreRegistrationOTPResponse response = new PreRegistrationOTPResponse();

            // This method has no try/catch. An exception from the signature check or the data
            // layer reaches the caller, and no log entry is written for it.
            logic = new TORNENO_LOGIC();
            // The arguments follow this helper's parameter order, but the key helper hashes OTP
            // first, then dateStamp, phone, device, service and company code. The client must sign
            // in that hashing order. A null signature throws NullReferenceException at the Trim
            // call.
            bool VerifySig = VerifySignatureForKYCOTPVerification(PreRegVerify.signature, PreRegVerify.dateStamp, PreRegVerify.DeviceId, PreRegVerify.serviceName, PreRegVerify.Phone, PreRegVerify.CompanyCode, PreRegVerify.OTP);
            if (VerifySig)
            {
                string status = "";
                // The OTP result comes back as the ISVERIFIED and RemCode columns of the first
                // row.
                DataTable dt = logic.PreRegistrationOTP(PreRegVerify);

                if (dt != null && dt.Rows.Count > 0)
                {
                    // ISVERIFIED is compared as text. "1" returns code 4 with the row's RemCode,
                    // and any other value returns code 2, "Incorrect OTP".
                    status = Convert.ToString(dt.Rows[0]["ISVERIFIED"].ToString());
                    if (status == "1")
                    {
                        response.RemCode = Convert.ToString(dt.Rows[0]["RemCode"].ToString());
                        response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        response.ApiResponse = GetApiResponse(4, "SUCCESS", "Already Registered");
                    }
                    else
                    {
                        response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        response.ApiResponse = GetApiResponse(2, "FAILURE", "Incorrect OTP");
                    }
                }
                else
                {
                    // An empty or null table is reported separately from a wrong OTP, with code 5
                    // and RemCode "0".
                    response.RemCode = "0";
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(5, "FAILURE", "Invalid Request");
                }
            }
            else
            {
                // An authentication failure uses code 3 here and leaves RemCode and
                // latestDataFetchTime unset.
                response.ApiResponse = GetApiResponse(3, "FAILURE", "Authentication is failed");
            }

            // The log is written for every outcome that does not throw and includes both the
            // request and the full response.
            MLog log = new MLog();
            log.tableName = "PBC143KYCPRECUST";
            log.serviceName = "PreRegVerifyOTP";
            log.reqValue = JsonConvert.SerializeObject(PreRegVerify);
            if (response != null)
            {
                log.resValue = JsonConvert.SerializeObject(response);
            }
            log.deviceID = Convert.ToString(PreRegVerify.DeviceId);
            log.userID = string.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);

            return response;
        }

        /********** Customer Registration - KYC New Customer Registration **********/
        internal NewCustomerRegResponse NewCustomerRegistration(NewCustomerRegRequest CustomerRegistration)
        {
            //initiaization
            NewCustomerRegResponse response = new NewCustomerRegResponse();
            logic = new TORNENO_LOGIC();
            // Seventeen request fields plus the signature are passed through Convert.ToString. The
            // key helper then chains them in this same order, from dateStamp through ZipCode.
            bool VerifySig = VerifySignatureForKYCCustRegistration(Convert.ToString(CustomerRegistration.signature), Convert.ToString(CustomerRegistration.dateStamp), Convert.ToString(CustomerRegistration.serviceName), Convert.ToString(CustomerRegistration.CustomerMobileNo), Convert.ToString(CustomerRegistration.CompanyCode), Convert.ToString(CustomerRegistration.DeviceId), Convert.ToString(CustomerRegistration.Nationality), Convert.ToString(CustomerRegistration.CustomerIDNo), Convert.ToString(CustomerRegistration.CustomerFirstName), Convert.ToString(CustomerRegistration.CustomerLastName), Convert.ToString(CustomerRegistration.DOB), Convert.ToString(CustomerRegistration.Gender), Convert.ToString(CustomerRegistration.CustomerIDType), Convert.ToString(CustomerRegistration.IDExpDate), Convert.ToString(CustomerRegistration.IDPlaceOfIssue), Convert.ToString(CustomerRegistration.IDIssueDate), Convert.ToString(CustomerRegistration.Address), Convert.ToString(CustomerRegistration.ZipCode));
            if (VerifySig)
            {
                // Both ID dates are parsed with the current culture. Unreadable text throws, and
                // nothing in this method catches it.
                DateTime IdExpDate = Convert.ToDateTime(CustomerRegistration.IDExpDate);
                DateTime IdIssueDate = Convert.ToDateTime(CustomerRegistration.IDIssueDate);
                // Today means local midnight. An ID that expires today still passes because the
                // expiry test is "today <= expiry", and an ID expiring yesterday gets "ID has been
                // Expired". Expiry is tested first, so an ID that is both expired and
                // future-issued reports expiry.
                DateTime CurrentDateTime = System.DateTime.Today;

                // Condition for Expiry date
                if (CurrentDateTime <= IdExpDate)
                {
                    // An issue date of today passes. An issue date of tomorrow returns "Invalid
                    // Issue Date" with customerPreRegID "0".
                    if(CurrentDateTime >= IdIssueDate)
                    {
                        // The data layer stores the registration and returns the new id in the
                        // custPreRegID column of the first row.
                        DataTable dt = logic.NewCustomerRegistartion(CustomerRegistration);

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // The id is parsed as an Int32. A positive value counts as success,
                            // and zero or a negative value gives "Failed to Register". A
                            // non-numeric or DBNull value (which becomes "") throws
                            // FormatException. If there are no rows at all, ApiResponse stays
                            // unset.
                            if (Convert.ToInt32(dt.Rows[0]["custPreRegID"].ToString()) > 0)
                            {
                                // The id goes back as text. The video, document and approval
                                // requests carry a field of the same name.
                                response.customerPreRegID = dt.Rows[0]["custPreRegID"].ToString();

                                response.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");
                                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                            }
                            else
                            {
                                response.ApiResponse = GetApiResponse(2, "Fail", "Failed to Register");
                                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                            }
                        }
                    }
                    else
                    {
                        response.customerPreRegID = "0";
                        response.ApiResponse = GetApiResponse(2, "Fail", "Invalid Issue Date");
                        response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    }
                }
                else
                {
                    response.customerPreRegID = "0";
                    response.ApiResponse = GetApiResponse(2, "Fail", "ID has been Expired");
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                }
            }
            else
            {
                // Authentication failure here returns code 2, whereas the upload methods use code
                // 3. customerPreRegID is left unset.
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            // Log the Transaction Details - Start
            MLog log = new MLog();
            // Registration and approval both log under the same "PBC143REM" tag.
            log.tableName = "PBC143REM";
            log.serviceName = "NewCustomerRegistration";
            log.reqValue = JsonConvert.SerializeObject(CustomerRegistration);
            log.resValue = JsonConvert.SerializeObject(response);
            log.deviceID = Convert.ToString(CustomerRegistration.DeviceId);
            log.userID = string.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            // Log the Transaction Details - End

            return response;
        }
        /********** KYC New Customer Registration - Video Upload **********/
        internal VideoUploadResponse VideoUpload(VideoUploadRequest VideoUploadData)
        {
            //initiaization
            VideoUploadResponse response = new VideoUploadResponse();
            logic = new TORNENO_LOGIC();
            // The request's ImageName is signed in the position the helper calls VideoName,
            // followed by customerPreRegID.
            bool VerifySig = VerifySignatureForKYCVideoUpload(Convert.ToString(VideoUploadData.signature), Convert.ToString(VideoUploadData.dateStamp), Convert.ToString(VideoUploadData.serviceName), Convert.ToString(VideoUploadData.CompanyCode), Convert.ToString(VideoUploadData.DeviceId), Convert.ToString(VideoUploadData.ImageName), Convert.ToString(VideoUploadData.customerPreRegID));
            if (VerifySig)
            {
                // Any returned row counts as success. The custPreRegID value is echoed back
                // without being checked.
                DataTable dt = logic.VideoUploadOperation(VideoUploadData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    response.customerPreRegID = dt.Rows[0]["custPreRegID"].ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");
                }
                else
                {
                    // With no rows, the id is reported as "0" and code 2.
                    response.customerPreRegID = "0";
                    response.ApiResponse = GetApiResponse(2, "Failure", "Record can't inserted");
                }
                // The fetch time is set after both data-layer outcomes, but not when
                // authentication fails.
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(3, "FAILURE", "Authentication is failed");
                // SucessFlag is set only here, to "0". The success path leaves it as constructed.
                response.SucessFlag = "0";
            }

            // Log the Transaction Details - Start
            MLog log = new MLog();
            log.tableName = "PBC143KYC_VIDEO";
            log.serviceName = "VideoUpload";
            log.reqValue = JsonConvert.SerializeObject(VideoUploadData);
            log.resValue = JsonConvert.SerializeObject(response);
            log.deviceID = Convert.ToString(VideoUploadData.DeviceId);
            log.userID = string.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            // Log the Transaction Details - End

            return response;
        }

        /********** KYC New Customer Registration - Image Upload **********/
        internal ImageUploadResponse ImageUpload(ImageUploadRequest ImageUploadData)
        {
            //initiaization
            ImageUploadResponse response = new ImageUploadResponse();
            logic = new TORNENO_LOGIC();
            // The signature covers CustId, ImgName, TxnRefNo and DepositRefNo after the common
            // dateStamp, service, company and device fields.
            bool VerifySig = VerifySignatureForKYCImgUpload(Convert.ToString(ImageUploadData.signature), Convert.ToString(ImageUploadData.dateStamp), Convert.ToString(ImageUploadData.serviceName), Convert.ToString(ImageUploadData.CompanyCode), Convert.ToString(ImageUploadData.DeviceId), Convert.ToString(ImageUploadData.CustId), Convert.ToString(ImageUploadData.ImgName), Convert.ToString(ImageUploadData.TxnRefNo), Convert.ToString(ImageUploadData.DepositRefNo));
            if (VerifySig)
            {
                DataTable dt = logic.ImageUploadOperation(ImageUploadData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The customer id returned to the client comes from the REMCODE column, not
                    // from the request's CustId.
                    response.CustId = dt.Rows[0]["REMCODE"].ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");
                }
                else
                {
                    // When there are no rows, CustId is "0" and the response carries code 2.
                    response.CustId = "0";
                    response.ApiResponse = GetApiResponse(2, "Failure", "Record can't inserted");
                }
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(3, "FAILURE", "Authentication is failed");
                // As in VideoUpload, SucessFlag is written only on authentication failure.
                response.SucessFlag = "0";
            }

            // Log the Transaction Details - Start
            MLog log = new MLog();
            log.tableName = "PBC143KYC_IMG";
            log.serviceName = "ImageUpload";
            log.reqValue = JsonConvert.SerializeObject(ImageUploadData);
            log.resValue = JsonConvert.SerializeObject(response);
            log.deviceID = Convert.ToString(ImageUploadData.DeviceId);
            log.userID = string.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            // Log the Transaction Details - End

            return response;
        }

        /********** KYC New Customer Registration - Document Upload **********/
        internal DocUploadResponse DocUpload(DocUploadRequest DocUploadData)
        {
            //initiaization
            DocUploadResponse response = new DocUploadResponse();
            logic = new TORNENO_LOGIC();
            // Twelve values are signed, including whatever text selfieImage, DocFrontImage and
            // DocBackImage hold. The whole of each field therefore goes through the hash chain.
            bool VerifySig = VerifySignatureForKYCDocUpload(Convert.ToString(DocUploadData.signature), Convert.ToString(DocUploadData.dateStamp), Convert.ToString(DocUploadData.serviceName), Convert.ToString(DocUploadData.CompanyCode), Convert.ToString(DocUploadData.DeviceId), Convert.ToString(DocUploadData.customerPreRegID), Convert.ToString(DocUploadData.selfieImage), Convert.ToString(DocUploadData.DocFrontImage), Convert.ToString(DocUploadData.DocBackImage), Convert.ToString(DocUploadData.IDNo),Convert.ToString(DocUploadData.MobileNo), Convert.ToString(DocUploadData.Name));
            if (VerifySig)
            {
                DataTable dt = logic.DocUploadOperation(DocUploadData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Any returned row is success, and its custPreRegID is echoed back.
                    response.customerPreRegID = dt.Rows[0]["custPreRegID"].ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");
                }
                else
                {
                    response.customerPreRegID = "0";
                    response.ApiResponse = GetApiResponse(2, "Failure", "Record can't inserted");
                }
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                // Unlike the other uploads, SucessFlag is not set on this authentication failure.
                response.ApiResponse = GetApiResponse(3, "FAILURE", "Authentication is failed");
            }

            // Log the Transaction Details - Start
            MLog log = new MLog();
            log.tableName = "PBC143KYCDOCU";
            log.serviceName = "DocUpload";
            log.reqValue = JsonConvert.SerializeObject(DocUploadData);
            log.resValue = JsonConvert.SerializeObject(response);
            log.deviceID = Convert.ToString(DocUploadData.DeviceId);
            log.userID = string.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            // Log the Transaction Details - End

            return response;
        }

        /********** KYC Customer Approval **********/
        internal KycApproveResponse KycApprove(KycApproveRequest KycApproveData)
        {
            //initiaization
            KycApproveResponse response = new KycApproveResponse();
            // dt starts as an empty table and is replaced only when the DataSet has at least one
            // table.
            DataTable dt = new DataTable();
            logic = new TORNENO_LOGIC();
            // Password is part of the signed chain, along with the pre-registration id, mobile
            // number and the CustIIDNo field.
            bool VerifySig = VerifySignatureForApproveKYC(Convert.ToString(KycApproveData.signature), Convert.ToString(KycApproveData.dateStamp), Convert.ToString(KycApproveData.DeviceId), Convert.ToString(KycApproveData.serviceName), Convert.ToString(KycApproveData.CompanyCode), Convert.ToString(KycApproveData.customerPreRegID), Convert.ToString(KycApproveData.CustMobileNo), Convert.ToString(KycApproveData.CustIIDNo), Convert.ToString(KycApproveData.Password));
            if (VerifySig)
            {
                // Only the first table of the returned DataSet is read.
                DataSet ds = logic.KYCOperation(KycApproveData);

                // If the DataSet has a first table with no rows, none of the branches below runs.
                // ApiResponse then stays unset, while the fetch time is still stamped.
                if (ds != null && ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0];

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // RemCode briefly holds the Status text, but every branch below overwrites
                        // it.
                        response.RemCode = dt.Rows[0]["Status"].ToString();
                        // The Status text is mapped as follows: "2" returns code 4, "Record
                        // already exist.", with RemCode "0". "1" returns code 1 with the row's
                        // RemCode. "3" returns code 2 for a taken user name but still passes back
                        // the row's RemCode. Any other value returns code 2 with the generic
                        // submission-failure message and RemCode "0".
                        if (dt.Rows[0]["Status"].ToString() == "2")
                        {
                            response.RemCode = "0";
                            response.ApiResponse = GetApiResponse(4, "SUCCESS", "Record already exist.");
                        }
                        else if (dt.Rows[0]["Status"].ToString() == "1")
                        {
                            response.RemCode = dt.Rows[0]["RemCode"].ToString();
                            response.ApiResponse = GetApiResponse(1, "SUCCESS", "Your account opening application have been successefully submitted. Kindly wait for our back office approval and we will notify you shortly through an SMS");

                        }
                        else if (dt.Rows[0]["Status"].ToString() == "3")
                        {
                            response.RemCode = dt.Rows[0]["RemCode"].ToString();
                            response.ApiResponse = GetApiResponse(2, "Failure", "User name already exist. Please try another one.");
                        }
                        else
                        {
                            response.RemCode = "0";
                            response.ApiResponse = GetApiResponse(2, "Failure", "Failed submission or missing mandatory field not filled or due to connection interruption: Oops! Your account opening application cannot be submitted, it seems you missed a mandatory field or please  check your internet connection ");
                        }
                    }
                }
                else
                {
                    response.RemCode = "0";
                    response.ApiResponse = GetApiResponse(2, "Failure", "Record can't inserted");
                }

                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
                // SucessFlag is "0" only on authentication failure. None of the data-layer
                // branches sets it.
                response.SucessFlag = "0";
            }

            // Log the Transaction Details - Start
            MLog log = new MLog();
            log.tableName = "PBC143REM";
            log.serviceName = "KycApprove";
            // A non-empty password is swapped for "****" just long enough to serialize the
            // request, then put back so the caller's object is unchanged. A null or empty password
            // is logged as it is. The serialize call must sit between the swap and the restore, or
            // the real password is written to the log.
            string password = KycApproveData.Password;
            KycApproveData.Password = string.IsNullOrEmpty(password) ? password : "****";
            log.reqValue = JsonConvert.SerializeObject(KycApproveData);
            KycApproveData.Password = password;
            log.resValue = JsonConvert.SerializeObject(response);
            log.deviceID = Convert.ToString(KycApproveData.DeviceId);
            log.userID = string.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            // Log the Transaction Details - End

            return response;
        }

        /********** Customer Registration - KYC/OFFLINE Registration **********/
        internal CustOfflineKYCRegnResponse OfflineKYC(CustOfflineKYCRegn objCustOfflineKYCRegn)
        {
            //initiaization
            CustOfflineKYCRegnResponse response = new CustOfflineKYCRegnResponse();
            // This method has no signature check and no try/catch. The request goes straight to
            // the data layer, and exceptions reach the caller.
            logic = new TORNENO_LOGIC();

            DataTable dt = logic.OfflineKYC(objCustOfflineKYCRegn);
            
            // custPreRegID is compared as text, and anything other than "0" is success with
            // SucessFlag "1". A DBNull value turns into "", which is not "0", so it also takes the
            // success branch.
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["custPreRegID"].ToString() != "0")
            {
                response.SucessFlag = "1";
                response.ApiResponse = GetApiResponse(1, "SUCCESS", "Dear Customer,Your details have been saved. The details will be verified and you will get a Call, Email or SMS from Customer Executive.");
            }
            else if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["custPreRegID"].ToString() == "0")
            {
                // The data layer returns "0" for a request it already holds, which is reported
                // with SucessFlag "0".
                response.SucessFlag = "0";
                response.ApiResponse = GetApiResponse(2, "Failure", "Dear Customer, We already got your request.");
            }
            else
            {
                // A null or empty table returns a retry message, and SucessFlag stays unset.
                response.ApiResponse = GetApiResponse(2, "Failure", "Record failed please try again.");
            }
            // Unlike the signed methods, the fetch time is set on every branch here.
            response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();

            // Log the Transaction Details - Start
            MLog log = new MLog();
            log.tableName = "PBC143REM_OFFLINE_KYC";
            log.serviceName = "OfflineKYC";
            log.reqValue = JsonConvert.SerializeObject(objCustOfflineKYCRegn);
            log.resValue = JsonConvert.SerializeObject(response);
            log.deviceID = Convert.ToString(objCustOfflineKYCRegn.DeviceId);
            log.userID = string.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            // Log the Transaction Details - End

            return response;
        }

        /// <summary>
        /// The received and recomputed signatures are compared as Base64 text after trimming both.
        /// string.Equals here is ordinal and case-sensitive, so a single changed character fails
        /// the check. A null received signature throws NullReferenceException.
        /// </summary>
        private bool VerifySignatureForPreRegistration(FetchPreRegistrationRequest PreRegistrationData)
        {
            Login objLogin = new Login();
            string signatureReceived = Convert.ToBase64String(getPreRegistraionSignatureKey(PreRegistrationData));
            if (signatureReceived.Trim().Equals(PreRegistrationData.signature.Trim()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The result of each HmacSHA256 call becomes the key for the next call, so both the values
        /// and their order feed into the final bytes. Swapping two fields changes the signature
        /// even if the values are unchanged.
        /// </summary>
        private byte[] getPreRegistraionSignatureKey(FetchPreRegistrationRequest PreRegistrationData)
        {
            
            // The key text is turned into UTF-8 bytes and seeds the chain. The client must start
            // from the same text.
            string key = "YOUR_SIGNATURE_KEY";
            var kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            // The order is IDNo, dateStamp, Phone, DeviceId, serviceName, a fixed "100", Dob,
            // first name, last name, IDType. The values are used as stored on the request object.
            byte[] kDate = HmacSHA256(PreRegistrationData.IDNo, kSecret);
            byte[] kDate1 = HmacSHA256(PreRegistrationData.dateStamp, kDate);
            byte[] kDate2 = HmacSHA256(PreRegistrationData.Phone, kDate1);
            byte[] kDate3 = HmacSHA256(PreRegistrationData.DeviceId, kDate2);
            byte[] kDate4 = HmacSHA256(PreRegistrationData.serviceName, kDate3);
            // The literal "100" sits at this position in the chain, so the client must hash the
            // same text at the same step.
            byte[] kDate5 = HmacSHA256("100", kDate4);
            byte[] kDate6 = HmacSHA256(PreRegistrationData.Dob, kDate5);
            byte[] kDate7 = HmacSHA256(PreRegistrationData.CustomerFName, kDate6);
            byte[] kDate8 = HmacSHA256(PreRegistrationData.CustomerLName, kDate7);
            byte[] kDate9 = HmacSHA256(PreRegistrationData.IDType, kDate8);
            // Every chain in this class ends with the fixed text "SignatureVersion4".
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDate9);
            return kSigning;
        }

        /********** New Customer Registration - Kyc_Signature **********/
        /// <summary>
        /// Kyc_Signature
        /// </summary>
        /// <param name="signatureReceived"></param>
        /// <param name="dateStamp"></param>
        /// <param name="serviceName"></param>
        /// <param name="CustomerMobileNo"></param>
        /// <param name="CompanyCode"></param>
        /// <param name="deviceID"></param>
        /// <param name="CustomerNationality"></param>
        /// <param name="CustomerIDNo"></param>
        /// <param name="CustomerFName"></param>
        /// <param name="CustomerLName"></param>
        /// <param name="dob"></param>
        /// <param name="gender"></param>
        /// <param name="idtype"></param>       
        /// <param name="expdate"></param>       
        /// <param name="poi"></param>        
        /// <param name="issuedate"></param>
        /// <param name="addr"></param>
        /// <param name="zip"></param>
        /// <returns></returns>
        private bool VerifySignatureForKYCCustRegistration(string signatureReceived, string dateStamp, string serviceName, string CustomerMobileNo, string CompanyCode, string deviceID, string CustomerNationality, string CustomerIDNo, string CustomerFName, string CustomerLName, string dob, string gender, string idtype,string expdate,string poi, string issuedate, string addr, string zip) 
        {
            // This uses the same comparison rule as the pre-registration check: Base64 of the
            // derived bytes, both sides trimmed, exact match.
            string signatureToCompare = Convert.ToBase64String(getKYCCustRegistrationSignatureKey(dateStamp, serviceName, CustomerMobileNo, CompanyCode, deviceID, CustomerNationality, CustomerIDNo, CustomerFName, CustomerLName, dob, gender, idtype, expdate, poi, issuedate, addr, zip));
            if (signatureToCompare.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }

        private byte[] getKYCCustRegistrationSignatureKey(string dateStamp, string serviceName, string CustomerMobileNo, string CompanyCode, string deviceID, string CustomerNationality, string CustomerIDNo, string CustomerFName, string CustomerLName, string dob, string gender, string idtype,string expdate,string poi, string issuedate, string addr, string zip)
        {
            string key = "YOUR_SIGNATURE_KEY";
            var kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            // Here the chain follows the parameter order from dateStamp to zip, seventeen steps
            // before the closing "SignatureVersion4" step.
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kDate1 = HmacSHA256(serviceName, kDate);
            byte[] kDate2 = HmacSHA256(CustomerMobileNo, kDate1);
            byte[] kDate3 = HmacSHA256(CompanyCode, kDate2);
            byte[] kDate4 = HmacSHA256(deviceID, kDate3);
            byte[] kDate5 = HmacSHA256(CustomerNationality, kDate4);
            byte[] kDate6 = HmacSHA256(CustomerIDNo, kDate5);
            byte[] kDate7 = HmacSHA256(CustomerFName, kDate6);
            byte[] kDate8 = HmacSHA256(CustomerLName, kDate7);
            byte[] kDate9 = HmacSHA256(dob, kDate8);
            byte[] kDate10 = HmacSHA256(gender, kDate9);
            byte[] kDate11 = HmacSHA256(idtype, kDate10);
            byte[] kDate12 = HmacSHA256(expdate, kDate11);
            byte[] kDate13 = HmacSHA256(poi, kDate12);
            byte[] kDate14 = HmacSHA256(issuedate, kDate13);
            byte[] kDate15 = HmacSHA256(addr, kDate14);
            byte[] kDate16 = HmacSHA256(zip, kDate15);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDate16);
            return kSigning;
        }

        /********** New Customer Registration - VideoUpload_Signature **********/
        /// <summary>
        /// New Customer Registration - VideoUpload_Signature
        /// </summary>
        /// <param name="signatureReceived"></param>
        /// <param name="dateStamp"></param>
        /// <param name="serviceName"></param>
        /// <param name="CompanyCode"></param>
        /// <param name="deviceID"></param>
        /// <param name="VideoName"></param>
        /// <param name="PreRegId"></param>
        /// <returns></returns>
        private bool VerifySignatureForKYCVideoUpload(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID, string VideoName, string PreRegId)
        {
            // The recomputed value covers six fields, and any mismatch makes VideoUpload reply
            // with code 3.
            string signatureToCompare = Convert.ToBase64String(getKYCVideoSignatureKey(dateStamp, serviceName, CompanyCode, deviceID, VideoName, PreRegId));
            if (signatureToCompare.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }

        private byte[] getKYCVideoSignatureKey(string dateStamp, string serviceName, string CompanyCode, string deviceID, string VideoName, string PreRegId)
        {
            string key = "YOUR_SIGNATURE_KEY";
            var kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            // The chain order is dateStamp, serviceName, CompanyCode, deviceID, VideoName,
            // PreRegId.
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kDate1 = HmacSHA256(serviceName, kDate);
            byte[] kDate2 = HmacSHA256(CompanyCode, kDate1);
            byte[] kDate3 = HmacSHA256(deviceID, kDate2);
            byte[] kDate4 = HmacSHA256(VideoName, kDate3);
            byte[] kDate5 = HmacSHA256(PreRegId, kDate4);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDate5);
            return kSigning;
        }

        /********** New Customer Registration - ImageUpload_Signature **********/
        /// <summary>
        /// ImageUpload_Signature
        /// </summary>
        /// <param name="signatureReceived"></param>
        /// <param name="dateStamp"></param>
        /// <param name="serviceName"></param>
        /// <param name="CompanyCode"></param>
        /// <param name="deviceID"></param>
        /// <param name="CustomerID"></param>
        /// <param name="ImgName"></param>
        /// <param name="TxnRefno"></param>
        /// <param name="DepositeRefno"></param>
        /// <returns></returns>
        private bool VerifySignatureForKYCImgUpload(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID, string CustomerID, string ImgName, string TxnRefno, string DepositeRefno)
        {
            // The comparison rule is the same as the other checks, over eight signed fields.
            string signatureToCompare = Convert.ToBase64String(getKYCUImgSignatureKey(dateStamp, serviceName, CompanyCode, deviceID,  CustomerID,  ImgName,  TxnRefno,  DepositeRefno));
            if (signatureToCompare.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }
        private byte[] getKYCUImgSignatureKey(string dateStamp, string serviceName, string CompanyCode, string deviceID, string CustomerID, string ImgName, string TxnRefno, string DepositeRefNo)
        {
            string key = "YOUR_SIGNATURE_KEY";
            var kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            // The chain order is dateStamp, serviceName, CompanyCode, deviceID, CustomerID,
            // ImgName, TxnRefno, DepositeRefNo.
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kDate1 = HmacSHA256(serviceName, kDate);
            byte[] kDate2 = HmacSHA256(CompanyCode, kDate1);
            byte[] kDate3 = HmacSHA256(deviceID, kDate2);
            byte[] kDate4 = HmacSHA256(CustomerID, kDate3);
            byte[] kDate5 = HmacSHA256(ImgName, kDate4);
            byte[] kDate6 = HmacSHA256(TxnRefno, kDate5);
            byte[] kDate7 = HmacSHA256(DepositeRefNo, kDate6);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDate7);
            return kSigning;
        }
        private bool VerifySignatureForKYCDocUpload(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID, string customerPreRegID, string SelfyImg, string DocFrntImg, string DocBackImg, string IDNo, string MobileNo, string Name)
        {
            // Eleven fields are signed for the document upload, and a mismatch makes DocUpload
            // reply with code 3.
            string signatureToCompare = Convert.ToBase64String(getKYCUDocSignatureKey(dateStamp, serviceName, CompanyCode, deviceID, customerPreRegID, SelfyImg, DocFrntImg, DocBackImg, IDNo, MobileNo, Name));
            if (signatureToCompare.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }
        private byte[] getKYCUDocSignatureKey(string dateStamp, string serviceName, string CompanyCode, string deviceID, string customerPreRegID, string SelfyImg, string DocFrntImg, string DocBackImg, string IDNo, string MobileNo, string Name)
        {
            string key = "YOUR_SIGNATURE_KEY";
            var kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            // The chain order matches the parameter order, from dateStamp through Name.
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kDate1 = HmacSHA256(serviceName, kDate);
            byte[] kDate2 = HmacSHA256(CompanyCode, kDate1);
            byte[] kDate3 = HmacSHA256(deviceID, kDate2);
            byte[] kDate4 = HmacSHA256(customerPreRegID, kDate3);
            byte[] kDate5 = HmacSHA256(SelfyImg, kDate4);
            byte[] kDate6 = HmacSHA256(DocFrntImg, kDate5);
            byte[] kDate7 = HmacSHA256(DocBackImg, kDate6);
            byte[] kDate8 = HmacSHA256(IDNo, kDate7);
            byte[] kDate9 = HmacSHA256(MobileNo, kDate8);
            byte[] kDate10 = HmacSHA256(Name, kDate9);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDate10);
            return kSigning;
        }
        /********** KYC New Customer Registration - TxnLtImageUpload_Signature **********/
        /// <summary>
        /// TxnLtImageUpload_Signature
        /// </summary>
        /// <param name="signatureReceived"></param>
        /// <param name="dateStamp"></param>
        /// <param name="serviceName"></param>
        /// <param name="CompanyCode"></param>
        /// <param name="deviceID"></param>
        /// <param name="CustomerID"></param>
        /// <param name="imgPhotoId"></param>
        /// <param name="imgAddrId"></param>
        /// <param name="imgSOFundId"></param>
        /// <param name="imgPrmyKey"></param>
        /// <returns></returns>
        private bool VerifySignatureForTxnLtImageUpload(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID, string CustomerID, string imgPhotoId, string imgAddrId, string imgSOFundId, string imgPrmyKey)
        {
            // This uses the same verification rule, over nine fields, for the image upload variant
            // named here.
            string signatureToCompare = Convert.ToBase64String(getTxnLtImageUploadSignatureKey(dateStamp, serviceName, CompanyCode, deviceID, CustomerID, imgPhotoId, imgAddrId, imgSOFundId, imgPrmyKey));
            if (signatureToCompare.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }
        private byte[] getTxnLtImageUploadSignatureKey(string dateStamp, string serviceName, string CompanyCode, string deviceID, string CustomerID, string imgPhotoId, string imgAddrId, string imgSOFundId, string imgPrmyKey)
        {
            string key = "YOUR_SIGNATURE_KEY";
            var kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            // The chain order is dateStamp, serviceName, CompanyCode, deviceID, CustomerID, then
            // the four image identifiers in parameter order.
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kDate1 = HmacSHA256(serviceName, kDate);
            byte[] kDate2 = HmacSHA256(CompanyCode, kDate1);
            byte[] kDate3 = HmacSHA256(deviceID, kDate2);
            byte[] kDate4 = HmacSHA256(CustomerID, kDate3);
            byte[] kDate5 = HmacSHA256(imgPhotoId, kDate4);
            byte[] kDate6 = HmacSHA256(imgAddrId, kDate5);
            byte[] kDate7 = HmacSHA256(imgSOFundId, kDate6);
            byte[] kDate8 = HmacSHA256(imgPrmyKey, kDate7);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDate8);
            return kSigning;
        }
        /********** KYC Pre Registration - Verify OTP Signature **********/
        /// <summary>
        /// Pre Registration - Verify OTP Signature
        /// </summary>
        /// <param name="signatureReceived"></param>
        /// <param name="dateStamp"></param>
        /// <param name="deviceId"></param>
        /// <param name="serviceName"></param>
        /// <param name="phoneNumber"></param>
        /// <param name="CompanyCode"></param>
        /// <param name="OTP"></param>
        /// <returns></returns>
        private bool VerifySignatureForKYCOTPVerification(string signatureReceived, string dateStamp, string deviceId, string serviceName, string phoneNumber, string CompanyCode, string OTP)
        {
            // The helper's parameter order is not the hashing order, so this call lines up
            // arguments by name, not by chain position.
            string signatureToCompare = Convert.ToBase64String(getVerifyKYCOTPSignatureKey(dateStamp, deviceId, serviceName, phoneNumber, CompanyCode, OTP));
            if (signatureToCompare.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }
        private byte[] getVerifyKYCOTPSignatureKey(string dateStamp, string deviceId, string serviceName, string phoneNumber, string CompanyCode, string OTP)
        {
            string key = "YOUR_SIGNATURE_KEY";
            var kSecret = Encoding.UTF8.GetBytes((key).ToCharArray());
            // OTP is hashed first, then dateStamp, phoneNumber, deviceId, serviceName and
            // CompanyCode. Changing the OTP alone changes every later step and the final
            // signature.
            byte[] kDate = HmacSHA256(OTP, kSecret);
            byte[] kDate1 = HmacSHA256(dateStamp, kDate);
            byte[] kDate2 = HmacSHA256(phoneNumber, kDate1);
            byte[] kDate3 = HmacSHA256(deviceId, kDate2);
            byte[] kDate4 = HmacSHA256(serviceName, kDate3);
            byte[] kDate5 = HmacSHA256(CompanyCode, kDate4);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDate5);
            return kSigning;
        }
    }
}
