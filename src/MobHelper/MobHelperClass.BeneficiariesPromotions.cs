/*
 * Serves the mobile API calls for contact-us messages, referral promotions, loyalty-point history,
 * beneficiary maintenance with its bank, branch, state and district lookups, the branch locator,
 * two status callbacks and transaction-limit image uploads. Most methods follow one path: build an
 * empty response, put a new TORNENO_LOGIC in the shared logic field, check the request's signature
 * fields, call one logic method only if that check passes, turn its result into an ApiResponse,
 * then write an MLog entry holding the request and response as JSON. The log entry is written
 * after both outcomes, so failed authentication is recorded too. WritePromotionLog and
 * WriteBeneLog read the logic field, so the caller must assign it before calling them. The JudoPay
 * and agent callbacks skip the signature step, and the UBL branch lookup builds its expected
 * signature here through a chain of HMAC steps.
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
        #region Contact us, refer a friend, loyalty history

        /// <summary>
        /// Stores a contact-us message. The signature is checked over the date stamp, service name,
        /// company code and device id; no customer id takes part in it.
        /// </summary>
        internal AddContactUsResponse AddContactUs(AddContactUsRequest contactUsReq)
        {
            AddContactUsResponse response = new AddContactUsResponse();
            // Replaces whatever the shared logic field held; the log write at the end of this
            // method goes through this same instance.
            logic = new TORNENO_LOGIC();
            bool IsValid = VerifySignatureForAddContactus(Convert.ToString(contactUsReq.signature), Convert.ToString(contactUsReq.dateStamp), Convert.ToString(contactUsReq.serviceName), Convert.ToString(contactUsReq.companyCode), Convert.ToString(contactUsReq.deviceId));
            if (IsValid)
            {
                // The number from the logic layer goes back to the client as flag. For example, a
                // return of 7 gives flag "7" and code 1, while 0 or any negative number gives code
                // 2.
                int newNo = logic.AddContactUs(contactUsReq);
                response.flag = Convert.ToString(newNo);
                // UtcNow.Date drops the time of day, so the value is the current UTC date at
                // midnight, formatted with the thread's current culture.
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                if (newNo > 0)
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Contact details added Succesfully");
                else
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Contact details can't inserted");
            }
            else
            {
                // With failed authentication, flag and latestDataFetchTime stay unset, so the
                // client gets only the ApiResponse.
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            // Written after either outcome. userID stays empty because this request carries no
            // customer id, and the JSON of ApiResponse is kept separately as serviceStatus.
            MLog log = new MLog();
            log.tableName = "PBC143CONTACTUS";
            log.serviceName = "AddContactUs";
            log.reqValue = JsonConvert.SerializeObject(contactUsReq);
            log.resValue = JsonConvert.SerializeObject(response);
            log.deviceID = Convert.ToString(contactUsReq.deviceId);
            log.userID = string.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            return response;
        }

        /// <summary>
        /// Returns the referred-friend list the logic layer finds for the signed customer. The list
        /// is passed on as returned, and the answer is SUCCESS even when it is empty or null; only
        /// a signature mismatch gives code 2.
        /// </summary>
        internal FetchReferalPromoResponse ExistReferalFriendList(CheckPromotionRequest reqRefredList)
        {
            FetchReferalPromoResponse response = new FetchReferalPromoResponse();
            logic = new TORNENO_LOGIC();
            // The promotion signature covers date stamp, service name, customer id, company code
            // and device id. The same check guards AddPromotion, PromotionReferalFriendList and
            // LoltyPTSHistory.
            bool flag = VerifySignatureForPromotionCheck(Convert.ToString(reqRefredList.signature), Convert.ToString(reqRefredList.dateStamp), Convert.ToString(reqRefredList.serviceName), Convert.ToString(reqRefredList.customerID), Convert.ToString(reqRefredList.companyCode), Convert.ToString(reqRefredList.deviceId));
            if (flag)
            {
                response.ReferalPromoCustList = logic.GetExistReferalList(reqRefredList);
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                response.ApiResponse = GetApiResponse(1, "SUCCESS", "Details fetched Succesfully");
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            // The shared promotion log writer uses the logic instance assigned above and records
            // customerID as the user.
            WritePromotionLog("ExistReferalFriendList", reqRefredList, response, response.ApiResponse, reqRefredList.deviceId, reqRefredList.customerID);
            return response;
        }

        /// <summary>
        /// Records a promotion for the signed customer. The outcome is decided only by whether the
        /// logic layer returns a positive number.
        /// </summary>
        internal AddPromotionResponse AddPromotion(AddPromotionRequest req)
        {
            AddPromotionResponse response = new AddPromotionResponse();
            logic = new TORNENO_LOGIC();
            bool flag = VerifySignatureForPromotionCheck(Convert.ToString(req.signature), Convert.ToString(req.dateStamp), Convert.ToString(req.serviceName), Convert.ToString(req.customerId), Convert.ToString(req.companyCode), Convert.ToString(req.deviceId));
            if (flag)
            {
                // For example, a return of 3 gives flag "3" and SUCCESS; a return of 0 gives flag
                // "0" and FAILURE with code 2.
                int newNo = logic.AddPromotion(req);
                response.flag = Convert.ToString(newNo);
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                if (newNo > 0)
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Promotion added Succesfully");
                else
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Promotion can't inserted");
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            WritePromotionLog("AddPromotion", req, response, response.ApiResponse, req.deviceId, req.customerId);
            return response;
        }

        /// <summary>
        /// Same shape as ExistReferalFriendList, but the list comes from
        /// logic.PromotionReferalFriendList. Success does not depend on what the list holds.
        /// </summary>
        internal FetchReferalPromoResponse PromotionReferalFriendList(CheckPromotionRequest reqCheckPromotion)
        {
            FetchReferalPromoResponse response = new FetchReferalPromoResponse();
            logic = new TORNENO_LOGIC();
            bool flag = VerifySignatureForPromotionCheck(Convert.ToString(reqCheckPromotion.signature), Convert.ToString(reqCheckPromotion.dateStamp), Convert.ToString(reqCheckPromotion.serviceName), Convert.ToString(reqCheckPromotion.customerID), Convert.ToString(reqCheckPromotion.companyCode), Convert.ToString(reqCheckPromotion.deviceId));
            if (flag)
            {
                response.ReferalPromoCustList = logic.PromotionReferalFriendList(reqCheckPromotion);
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                response.ApiResponse = GetApiResponse(1, "SUCCESS", "Details fetched Succesfully");
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            WritePromotionLog("PromotionReferalFriendList", reqCheckPromotion, response, response.ApiResponse, reqCheckPromotion.deviceId, reqCheckPromotion.customerID);
            return response;
        }

        /// <summary>
        /// Signed with referedcustomerID, the customer id the web method requires (customerID may be empty).
        /// </summary>
        internal FetchConfirmPromotionResponse PromotionConfirmed(ConfirmPromotionRequest reqConfirmPromotion)
        {
            FetchConfirmPromotionResponse response = new FetchConfirmPromotionResponse();
            logic = new TORNENO_LOGIC();
            // The referred customer's id fills the customer-id slot of the promotion signature, so
            // the client has to sign with that value and not with customerID.
            bool flag = VerifySignatureForPromotionCheck(Convert.ToString(reqConfirmPromotion.signature), Convert.ToString(reqConfirmPromotion.dateStamp), Convert.ToString(reqConfirmPromotion.serviceName), Convert.ToString(reqConfirmPromotion.referedcustomerID), Convert.ToString(reqConfirmPromotion.companyCode), Convert.ToString(reqConfirmPromotion.deviceId));
            if (flag)
            {
                int newNo = logic.PromotionConfirmed(reqConfirmPromotion);
                response.flag = Convert.ToString(newNo);
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                // A positive number from the logic layer means the confirmation was stored; zero
                // or a negative number gives code 2.
                if (newNo > 0)
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Promotion confirmed Succesfully");
                else
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Promotion confirmation failed");
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            // The log's user is the referred customer id, matching the id used in the signature
            // check.
            WritePromotionLog("PromotionConfirmed", reqConfirmPromotion, response, response.ApiResponse, reqConfirmPromotion.deviceId, reqConfirmPromotion.referedcustomerID);
            return response;
        }

        /// <summary>
        /// Returns the customer's loyalty-point history. As with the referral lists, a null or
        /// empty list still gives SUCCESS once the signature matches.
        /// </summary>
        internal FetchLPHistoryResponse LoltyPTSHistory(LPRequest reqLP)
        {
            FetchLPHistoryResponse response = new FetchLPHistoryResponse();
            logic = new TORNENO_LOGIC();
            bool flag = VerifySignatureForPromotionCheck(Convert.ToString(reqLP.signature), Convert.ToString(reqLP.dateStamp), Convert.ToString(reqLP.serviceName), Convert.ToString(reqLP.customerID), Convert.ToString(reqLP.companyCode), Convert.ToString(reqLP.deviceId));
            if (flag)
            {
                response.LpHistoryList = logic.GetLPHistoryList(reqLP);
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                response.ApiResponse = GetApiResponse(1, "SUCCESS", "Details fetched Succesfully");
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            WritePromotionLog("LoltyPTSHistory", reqLP, response, response.ApiResponse, reqLP.deviceId, reqLP.customerID);
            return response;
        }

        /// <summary>
        /// Log writer shared by the five promotion and loyalty methods. Every entry goes under one
        /// fixed table name, and the method id is stored as serviceName.
        /// </summary>
        private void WritePromotionLog(string serviceName, object request, object response, ApiResponseData apiResponse, string deviceId, string customerId)
        {
            MLog mlog = new MLog();
            // This name is passed with square brackets, unlike the table names in the other log
            // writes of these methods.
            mlog.tableName = "[PBC485LPCUST]";
            mlog.serviceName = serviceName;
            mlog.reqValue = JsonConvert.SerializeObject(request);
            mlog.resValue = JsonConvert.SerializeObject(response);
            mlog.deviceID = Convert.ToString(deviceId);
            // A non-empty customer id is copied into userID. An empty id leaves userID as MLog's
            // default.
            if (Convert.ToString(customerId) != string.Empty)
            {
                mlog.userID = Convert.ToString(customerId);
            }
            mlog.serviceStatus = JsonConvert.SerializeObject(apiResponse);
            mlog.reqFrom = "1";
            // Uses the logic field rather than its own instance, so it may only run after the
            // calling method has assigned logic.
            logic.writeLog(mlog);
        }
        #endregion

        #region Beneficiary list and payout reference data

        /// <summary>
        /// Returns the customer's saved beneficiaries. A null result from the logic layer counts as
        /// failure, even after a valid signature.
        /// </summary>
        internal FetchBeneficiaryResponse AuthenticateUserAndFetchBene(FetchBeneficiaryRequest fetchBeneficiaryRequest)
        {
            FetchBeneficiaryResponse response = new FetchBeneficiaryResponse();
            logic = new TORNENO_LOGIC();
            // The request fields go in as they are, without the Convert.ToString wrapping the
            // promotion methods use.
            bool verification = VerifySignatureForBeneData(fetchBeneficiaryRequest.signature, fetchBeneficiaryRequest.dateStamp, fetchBeneficiaryRequest.serviceName, fetchBeneficiaryRequest.CustomerID, fetchBeneficiaryRequest.CompanyCode, fetchBeneficiaryRequest.DeviceID);
            if (verification)
            {
                FetchBeneficiaryResponse data = logic.fetchBeneficiaryDetail(fetchBeneficiaryRequest);
                if (data != null)
                {
                    // The empty response built above is dropped. The fetch time and ApiResponse
                    // are set on the object returned by the logic layer, and that object is what
                    // gets logged and returned.
                    response = data;
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
                }
                else
                {
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Fetching Details Failed");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            WriteBeneLog("PBC143BENE", "AuthenticateUserAndFetchBene", fetchBeneficiaryRequest, response, response.ApiResponse, fetchBeneficiaryRequest.DeviceID, fetchBeneficiaryRequest.CustomerID);
            return response;
        }

        /// <summary>
        /// Returns the beneficiary branches for the requested bank. Any list, including null or
        /// empty, is reported as SUCCESS once the signature matches.
        /// </summary>
        internal FetchBranchResponse AuthenticateUserAndFetchBranchDLL(FetchBranchRequest reqBranch)
        {
            FetchBranchResponse response = new FetchBranchResponse();
            logic = new TORNENO_LOGIC();
            // The whole request goes to the branch signature check instead of separate fields.
            bool verification = VerifySignatureForBranchData(reqBranch);
            if (verification)
            {
                response.branch = logic.GetBenBranchByBnk(reqBranch);
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                response.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            WriteBeneLog("PBC143BBR", "AuthenticateUserAndFetchBranchDLL", reqBranch, response, response.ApiResponse, reqBranch.DeviceId, reqBranch.customerID);
            return response;
        }

        /// <summary>
        /// Returns the banks and the agent list for the requested country, both taken from one
        /// DataSet.
        /// </summary>
        internal FetchBeneficiaryBankResponse AuthenticateUserAndFetchBankDLL(FetchBankRequest reqBank)
        {
            FetchBeneficiaryBankResponse response = new FetchBeneficiaryBankResponse();
            logic = new TORNENO_LOGIC();
            bool verification = VerifySignatureForBankData(reqBank);
            if (verification)
            {
                // A null DataSet is the only failure case here. A DataSet with no tables still
                // counts as SUCCESS.
                DataSet ds = logic.FillBankByCou(reqBank);
                if (ds != null)
                {
                    // Table 0 holds banks and table 1 holds agents. For example, a DataSet with a
                    // single table fills beneBank and passes null to ConvertDataTable for
                    // AgentListData, so a missing table is never indexed.
                    response.beneBank = ConvertDataTable<BENEBANK>(ds.Tables.Count > 0 ? ds.Tables[0] : null);
                    response.AgentListData = ConvertDataTable<AgentList>(ds.Tables.Count > 1 ? ds.Tables[1] : null);
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
                }
                else
                {
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Fetching Details Failed");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            WriteBeneLog("PBC143BBM", "AuthenticateUserAndFetchBankDLL", reqBank, response, response.ApiResponse, reqBank.DeviceId, reqBank.customerID);
            return response;
        }

        /// <summary>
        /// Returns the states for the request. Only a null result gives "Fetching Details Failed";
        /// an empty list is still SUCCESS.
        /// </summary>
        internal FetchBeneStateResponse AuthenticateUserAndFetchStateDLL(FetchStateRequest reqState)
        {
            FetchBeneStateResponse response = new FetchBeneStateResponse();
            logic = new TORNENO_LOGIC();
            bool verification = VerifySignatureForStateData(reqState);
            if (verification)
            {
                response.beneState = logic.FillState(reqState);
                if (response.beneState != null)
                {
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
                }
                else
                {
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Fetching Details Failed");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            WriteBeneLog("PBC143STATE", "AuthenticateUserAndFetchStateDLL", reqState, response, response.ApiResponse, reqState.DeviceId, reqState.customerID);
            return response;
        }

        /// <summary>
        /// Returns UBL branch names. This is the only lookup here whose expected signature is
        /// computed in this file, by getUBLBranchSignatureKey.
        /// </summary>
        internal FetchUBLBranchNameResponse FetchUBLBranchList(FetchUBLBranchNameRequest FetchUBLBranchListData)
        {
            FetchUBLBranchNameResponse response = new FetchUBLBranchNameResponse();
            logic = new TORNENO_LOGIC();
            bool verification = VerifySignatureForUBLBranchData(FetchUBLBranchListData);
            if (verification)
            {
                response.UBLBranchList = logic.FetchUBLBranchList(FetchUBLBranchListData);
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                response.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            // Uses the same log table name as the bank-branch lookup, so only serviceName tells
            // the two entries apart.
            WriteBeneLog("PBC143BBR", "FetchUBLBranchList", FetchUBLBranchListData, response, response.ApiResponse, FetchUBLBranchListData.DeviceId, FetchUBLBranchListData.customerID);
            return response;
        }

        /// <summary>
        /// Returns districts. The null check follows the state lookup: a null list fails and an
        /// empty list succeeds.
        /// </summary>
        internal FetchBeneDistrictResponse AuthenticateUserAndFetchDistDLL(FetchDistrictRequest reqDist)
        {
            FetchBeneDistrictResponse response = new FetchBeneDistrictResponse();
            logic = new TORNENO_LOGIC();
            bool verification = VerifySignatureForDistData(reqDist);
            if (verification)
            {
                response.beneDistrict = logic.FillDistrict(reqDist);
                if (response.beneDistrict != null)
                {
                    response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
                }
                else
                {
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Fetching Details Failed");
                }
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            WriteBeneLog("PBC143DISTRICT", "AuthenticateUserAndFetchDistDLL", reqDist, response, response.ApiResponse, reqDist.DeviceId, reqDist.customerID);
            return response;
        }

        /// <summary>
        /// SPMOB_CHECKBENE rows = a clash (duplicate, code 4); else SPMOB_BENEINS_NEW inserts and returns the saved beneficiary.
        /// </summary>
        internal AddBeneficiaryResponse AuthenticateUserAndAddBeneficiary(AddBeneficiaryRequest addBeneficiaryRequest)
        {
            AddBeneficiaryResponse response = new AddBeneficiaryResponse();
            logic = new TORNENO_LOGIC();
            // The signature covers every beneficiary detail, including bank, branch, account or
            // IBAN, and both agent addresses. The client has to sign exactly these values in this
            // order.
            bool verification = VerifySignatureForAddBeneData(addBeneficiaryRequest.signature, addBeneficiaryRequest.dateStamp, addBeneficiaryRequest.CompanyCode, addBeneficiaryRequest.serviceName, addBeneficiaryRequest.CustomerID, addBeneficiaryRequest.DeviceId, addBeneficiaryRequest.BeneFirstName, addBeneficiaryRequest.BeneLastName, addBeneficiaryRequest.BeneMobileNo, addBeneficiaryRequest.BeneDeliveryType, addBeneficiaryRequest.BeneCurrency, addBeneficiaryRequest.destinationCountry, addBeneficiaryRequest.AgntCode, addBeneficiaryRequest.SubAgntCode, addBeneficiaryRequest.Address
                , addBeneficiaryRequest.BeneBeneficiaryBank, addBeneficiaryRequest.BeneBeneficiaryBranch, addBeneficiaryRequest.BeneAcIBANNo, addBeneficiaryRequest.AgentAddress, addBeneficiaryRequest.SubAgentAddress);
            if (verification)
            {
                // The duplicate check runs before any insert. If it returns rows,
                // InsertBeneficiary is never called.
                DataTable check = logic.CheckBeneficiary(addBeneficiaryRequest);
                if (check != null && check.Rows.Count > 0)
                {
                    // Duplicates use the duplicaterecord code instead of 2 and leave the
                    // beneficiary fields of the response empty.
                    response.SucessFlag = "0";
                    response.ApiResponse = GetApiResponse((int)ResponseCode.duplicaterecord, ResponseStatus.FAILURE.ToString(), "Beneficiary already exist");
                }
                else
                {
                    // The table returned by the insert is mapped by FillBeneficiaryResponse, which
                    // decides SucessFlag and the message.
                    FillBeneficiaryResponse(response, logic.InsertBeneficiary(addBeneficiaryRequest), "Beneficiary added Succesfully", "Beneficiary can't inserted");
                }
                // Set after both the duplicate outcome and the insert outcome, but only when the
                // signature matched.
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            WriteBeneLog("PBC143BENE", "AuthenticateUserAndAddBeneficiary", addBeneficiaryRequest, response, response.ApiResponse, addBeneficiaryRequest.DeviceId, addBeneficiaryRequest.CustomerID);
            return response;
        }

        /// <summary>
        /// Deletes one beneficiary, identified by BeneSlNo, which is also part of the signature.
        /// </summary>
        internal DeleteBeneficiaryResponse AuthenticateUserDeleteBeneficiary(DeleteBeneficiaryRequest deleteBeneRequest)
        {
            DeleteBeneficiaryResponse response = new DeleteBeneficiaryResponse();
            logic = new TORNENO_LOGIC();
            bool verification = VerifySignatureForDeleteBene(deleteBeneRequest.signature, deleteBeneRequest.dateStamp, deleteBeneRequest.CompanyCode, deleteBeneRequest.serviceName, deleteBeneRequest.CustomerID, deleteBeneRequest.DeviceId, deleteBeneRequest.BeneSlNo);
            if (verification)
            {
                DataTable dt = logic.DeleteBeneficiary(deleteBeneRequest);
                // Any returned row counts as a successful delete. A null or empty table gives
                // SucessFlag "0" and code 2.
                if (dt != null && dt.Rows.Count > 0)
                {
                    response.SucessFlag = "1";
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Beneficiary deleted Succesfully");
                }
                else
                {
                    response.SucessFlag = "0";
                    response.ApiResponse = GetApiResponse(2, "FAILURE", "Beneficiary can't deleted");
                }
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                // After failed authentication SucessFlag stays unset, so clients should read
                // ApiResponse and not only SucessFlag.
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            WriteBeneLog("PBC143BENE", "AuthenticateUserDeleteBeneficiary", deleteBeneRequest, response, response.ApiResponse, deleteBeneRequest.DeviceId, deleteBeneRequest.CustomerID);
            return response;
        }

        /// <summary>
        /// Updates a beneficiary using the add request and response types. No duplicate check runs
        /// here, and the signature includes BeneID but leaves out AgentAddress and SubAgentAddress.
        /// </summary>
        internal AddBeneficiaryResponse AuthenticateUserUpdateBeneficiary(AddBeneficiaryRequest updateBeneRequest)
        {
            AddBeneficiaryResponse response = new AddBeneficiaryResponse();
            logic = new TORNENO_LOGIC();
            bool verification = VerifySignatureForBeneUpdateData(updateBeneRequest.signature, updateBeneRequest.dateStamp, updateBeneRequest.CompanyCode, updateBeneRequest.serviceName, updateBeneRequest.CustomerID, updateBeneRequest.DeviceId, updateBeneRequest.BeneFirstName, updateBeneRequest.BeneLastName, updateBeneRequest.BeneMobileNo, updateBeneRequest.BeneDeliveryType, updateBeneRequest.BeneCurrency, updateBeneRequest.destinationCountry, updateBeneRequest.AgntCode, updateBeneRequest.SubAgntCode, updateBeneRequest.BeneID, updateBeneRequest.Address
                , updateBeneRequest.BeneBeneficiaryBank, updateBeneRequest.BeneBeneficiaryBranch, updateBeneRequest.BeneAcIBANNo);
            if (verification)
            {
                // The table returned by the update goes through the same first-row mapping as an
                // insert.
                FillBeneficiaryResponse(response, logic.UpdateBeneficiary(updateBeneRequest), "Beneficiary updated Succesfully", "Beneficiary can't updated");
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                response.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            WriteBeneLog("PBC143BENE", "AuthenticateUserUpdateBeneficiary", updateBeneRequest, response, response.ApiResponse, updateBeneRequest.DeviceId, updateBeneRequest.CustomerID);
            return response;
        }

        /// <summary>
        /// The saved beneficiary from the first row of SPMOB_BENEINS_NEW (columns named like the response properties).
        /// </summary>
        private void FillBeneficiaryResponse(AddBeneficiaryResponse response, DataTable dt, string successMessage, string failureMessage)
        {
            // Only the first row is read. Every named column must exist, or the DataRow indexer
            // throws; a DBNull value turns into an empty string through ToString.
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                response.BenPdtCode = row["BenPdtCode"].ToString();
                response.BenName = row["BenName"].ToString();
                response.BenMobile = row["BenMobile"].ToString();
                response.BenBranch = row["BenBranch"].ToString();
                response.BenBank = row["BenBank"].ToString();
                response.BenAcount = row["BenAcount"].ToString();
                response.RemCode = row["RemCode"].ToString();
                // SucessFlag "1" is set only here, after the row has been copied, so a response
                // with flag "1" always carries the beneficiary fields.
                response.SucessFlag = "1";
                response.ApiResponse = GetApiResponse(1, "SUCCESS", successMessage);
            }
            else
            {
                response.SucessFlag = "0";
                response.ApiResponse = GetApiResponse(2, "FAILURE", failureMessage);
            }
        }

        /// <summary>
        /// Log writer for the beneficiary and lookup methods. It matches WritePromotionLog except
        /// that each caller picks the table name.
        /// </summary>
        private void WriteBeneLog(string tableName, string serviceName, object request, object response, ApiResponseData apiResponse, string deviceId, string customerId)
        {
            MLog mlog = new MLog();
            mlog.tableName = tableName;
            mlog.serviceName = serviceName;
            mlog.reqValue = JsonConvert.SerializeObject(request);
            mlog.resValue = JsonConvert.SerializeObject(response);
            mlog.deviceID = Convert.ToString(deviceId);
            // An empty customer id leaves userID unset; any other value is copied.
            if (Convert.ToString(customerId) != string.Empty)
            {
                mlog.userID = Convert.ToString(customerId);
            }
            mlog.serviceStatus = JsonConvert.SerializeObject(apiResponse);
            mlog.reqFrom = "1";
            // Like the promotion writer, it uses the shared logic field that the caller assigned.
            logic.writeLog(mlog);
        }

        /// <summary>
        /// METHOD TO GENERATE SIGNATURE KEY FOR UBL BRANCH BASED ON THE INPUT PARAMETER (same fields as getBranchSignatureKey)
        /// </summary>
        private byte[] getUBLBranchSignatureKey(FetchUBLBranchNameRequest objBranch)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            // The key string becomes UTF-8 bytes that seed the HMAC chain.
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            // Each step combines the next request field with the previous step's result, in this
            // order: date stamp, company code, service name, customer id, device id. Changing the
            // order or any field value changes the final bytes.
            var kDate = HmacSHA256(objBranch.dateStamp, kSecret);
            var kCmpyCode = HmacSHA256(objBranch.cmpyCode, kDate);
            var kService = HmacSHA256(objBranch.serviceName, kCmpyCode);
            var kCustomerID = HmacSHA256(objBranch.customerID, kService);
            var kDeviceId = HmacSHA256(objBranch.DeviceId, kCustomerID);
            // A fixed label is the last input, and its output is the value the client's signature
            // must equal.
            var kSigning = HmacSHA256("SignatureVersion4", kDeviceId);
            return kSigning;
        }

        private bool VerifySignatureForUBLBranchData(FetchUBLBranchNameRequest reqUBLBranch)
        {
            // The derived bytes are Base64-encoded so they can be compared with the text signature
            // the client sent.
            string testSignature = Convert.ToBase64String(getUBLBranchSignatureKey(reqUBLBranch));
            // Both sides are trimmed before an exact, case-sensitive comparison. signatureReceived
            // must not be null, because Trim is called on it.
            if (testSignature.Trim().Equals(reqUBLBranch.signatureReceived.Trim()))
            {
                return true;
            }

            return false;
        }
        #endregion

        #region Branch locator, JudoPay status, agent verification, txn-limit images

        /// <summary>
        /// Returns branch-locator data. It is checked with the registration signature, which covers
        /// date stamp, service name, device id and company code but no customer id.
        /// </summary>
        internal FetchMobBranchResponse FetchMobileBranch(FetchMobBranchRequest fetchMobBr)
        {
            FetchMobBranchResponse resp = new FetchMobBranchResponse();
            logic = new TORNENO_LOGIC();
            bool IsValid = VerifySignatureForRegistrationData(Convert.ToString(fetchMobBr.signature), Convert.ToString(fetchMobBr.dateStamp), Convert.ToString(fetchMobBr.serviceName), Convert.ToString(fetchMobBr.DeviceID), Convert.ToString(fetchMobBr.CompanyCode));
            if (IsValid)
            {
                // The list is assigned as returned; any result, including null, gives SUCCESS.
                resp.MobBranch = logic.FetchMobileBranch(fetchMobBr);
                resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                resp.ApiResponse = GetApiResponse(1, "SUCCESS", "Branch fetched Succesfully");
            }
            else
            {
                resp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog log = new MLog();
            log.tableName = "PBC143BRANCH";
            log.serviceName = "FetchMobileBranch";
            log.reqValue = JsonConvert.SerializeObject(fetchMobBr);
            log.resValue = JsonConvert.SerializeObject(resp);
            log.deviceID = Convert.ToString(fetchMobBr.DeviceID);
            // No customer is tied to this request, so the log's user is empty.
            log.userID = String.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(resp.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            return resp;
        }

        /// <summary>
        /// Unsigned JudoPay callback; a row back from Sp_JudopayStatusUpdation means the status was stored.
        /// </summary>
        internal JudoPayStatusResponse UpdateJudoPayStatus(JudoPayStatusRequest objJudoPay)
        {
            // With no signature step, every call reaches the logic layer. The fetch time is set
            // for both outcomes.
            JudoPayStatusResponse resp = new JudoPayStatusResponse();
            logic = new TORNENO_LOGIC();
            DataTable dt = logic.UpdateJudoPayStatus(objJudoPay);
            // Any returned row gives flag "1". A null or empty table gives flag "0" and code 2.
            if (dt != null && dt.Rows.Count > 0)
            {
                resp.flag = "1";
                resp.ApiResponse = GetApiResponse(1, "SUCCESS", "Status updated Succesfully");
            }
            else
            {
                resp.flag = "0";
                resp.ApiResponse = GetApiResponse(2, "FAILURE", "Status updation failed");
            }
            resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            MLog log = new MLog();
            log.tableName = "PBC147RM";
            log.serviceName = "UpdateJudoPayStatus";
            log.reqValue = JsonConvert.SerializeObject(objJudoPay);
            log.resValue = JsonConvert.SerializeObject(resp);
            // The log's device is the fixed value "WEB" because the callback carries no device id.
            log.deviceID = Convert.ToString("WEB");
            log.userID = String.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(resp.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            return resp;
        }

        /// <summary>
        /// Unsigned agent confirmation; a row back from SPMOB_UPDATEAGENTTXN means the transaction was updated.
        /// </summary>
        internal AgentTxnVerifcationResponse AgentTxnVerifcation(AgentTxnVerifcationRequest objAgentTxnVerifcation)
        {
            // Like the JudoPay callback, it sets flag "1" or "0" from whether a row came back, and
            // the fetch time is always set.
            AgentTxnVerifcationResponse resp = new AgentTxnVerifcationResponse();
            logic = new TORNENO_LOGIC();
            DataTable dt = logic.AgentTxnVerifcation(objAgentTxnVerifcation);
            if (dt != null && dt.Rows.Count > 0)
            {
                resp.flag = "1";
                resp.ApiResponse = GetApiResponse(1, "SUCCESS", "Transaction verified Succesfully");
            }
            else
            {
                resp.flag = "0";
                resp.ApiResponse = GetApiResponse(2, "FAILURE", "Transaction verification failed");
            }
            resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            MLog log = new MLog();
            log.tableName = "PBC147RM";
            log.serviceName = "AgentTxnVerifcation";
            log.reqValue = JsonConvert.SerializeObject(objAgentTxnVerifcation);
            log.resValue = JsonConvert.SerializeObject(resp);
            // The device is the fixed value "AGENT", and the user is the agent's customer id from
            // the request.
            log.deviceID = Convert.ToString("AGENT");
            log.userID = Convert.ToString(objAgentTxnVerifcation.AgetntCustID);
            log.serviceStatus = JsonConvert.SerializeObject(resp.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            return resp;
        }

        /********** Transaction limit - Image Upload **********/
        internal TxnLtImageUploadResponse TxnLtImageUpload(TxnLTImageUploadRequest TxnLtImageUploadData)
        {
            // Stores the transaction-limit document images for a customer and returns the customer
            // code the stored procedure reports.
            TxnLtImageUploadResponse response = new TxnLtImageUploadResponse();
            logic = new TORNENO_LOGIC();
            // The signature covers the three image ids and the primary key along with the usual
            // request fields, so each image value sent has to be signed.
            bool VerifySig = VerifySignatureForTxnLtImageUpload(Convert.ToString(TxnLtImageUploadData.signature), Convert.ToString(TxnLtImageUploadData.dateStamp), Convert.ToString(TxnLtImageUploadData.serviceName), Convert.ToString(TxnLtImageUploadData.CompanyCode), Convert.ToString(TxnLtImageUploadData.DeviceId), Convert.ToString(TxnLtImageUploadData.CustId), Convert.ToString(TxnLtImageUploadData.imgPhotoId), Convert.ToString(TxnLtImageUploadData.imgAddrId), Convert.ToString(TxnLtImageUploadData.imgSOFundId), Convert.ToString(TxnLtImageUploadData.imgPrmyKey));
            if (VerifySig)
            {
                DataTable dt = logic.TxnLtImageUploadOperation(TxnLtImageUploadData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // CustId comes from the REMCODE column of the first returned row, so the logic
                    // layer's table must include that column.
                    response.CustId = dt.Rows[0]["REMCODE"].ToString();
                    response.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");
                }
                else
                {
                    response.CustId = "0";
                    // The status text here is "Failure" in mixed case, unlike the "FAILURE" used
                    // elsewhere, so clients comparing it exactly see a different string.
                    response.ApiResponse = GetApiResponse(2, "Failure", "Record can't inserted");
                }
                response.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            }
            else
            {
                // Authentication failure here uses code 3 and sets SucessFlag "0". Neither insert
                // outcome sets SucessFlag, so after a successful insert it stays unset.
                response.ApiResponse = GetApiResponse(3, "FAILURE", "Authentication is failed");
                response.SucessFlag = "0";
            }

            MLog log = new MLog();
            // The log keeps the full upload request as JSON, and userID is left empty even though
            // the request carries CustId.
            log.tableName = "PBC143TXNLT_IMG";
            log.serviceName = "TxnLtImageUpload";
            log.reqValue = JsonConvert.SerializeObject(TxnLtImageUploadData);
            log.resValue = JsonConvert.SerializeObject(response);
            log.deviceID = Convert.ToString(TxnLtImageUploadData.DeviceId);
            log.userID = string.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(response.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            return response;
        }
        #endregion
    }
}
