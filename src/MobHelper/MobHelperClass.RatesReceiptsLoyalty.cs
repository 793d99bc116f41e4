/*
 * Handles mobile requests for rates, transaction receipts and lists, loyalty partners, promotion
 * codes, PIN changes and loyalty-point redemption. Most handlers follow one path. They build a
 * response, put a fresh TORNENO_LOGIC into the shared logic field and check a signature built from
 * request fields. Only on a match do they call the matching logic method, then they stamp the date
 * and status, serialize request and response into an MLog and pass it to logic.writeLog before
 * returning. Three handlers skip the signature step. The signature helpers here chain HmacSHA256
 * over a fixed secret, the request fields in a set order and a constant label, and compare the
 * Base64 result with the received text.
 */
using System;
using System.Web;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace TALTAREL.MobHelper
{
    public partial class MobHelperClass
    {
       /// <summary>
       /// Checks the signature over date stamp, service name, customer, company, device, local
       /// amount and beneficiary, in that argument order, and only then asks logic.DisplayBeneRate
       /// for the rate. On a mismatch BeneRate stays unset and status 2 is returned. Logging runs
       /// on both paths, so each call that returns normally leaves one MLog entry.
       /// </summary>
       internal FetchBeneRateResponse AuthenticateBeneRate(FetchBeneRateRequest objRate)
        {
             FetchBeneRateResponse objRespRate=new FetchBeneRateResponse();
           
               // The shared logic field is replaced with a new instance at the start of the call,
               // so the writeLog call at the end uses the same instance that served this request.
               logic = new TALTAREL.MobBLL.TORNENO_LOGIC();
               // Every field goes through Convert.ToString first, so the verifier receives strings
               // whatever the request's field types are.
               bool flag = VerifySignatureForRateData(Convert.ToString(objRate.signature), Convert.ToString(objRate.dateStamp), Convert.ToString(objRate.serviceName), Convert.ToString(objRate.customerID), Convert.ToString(objRate.companyCode), Convert.ToString(objRate.DeviceId), Convert.ToString(objRate.LCAmount), Convert.ToString(objRate.beneficiaryID));
               if (flag == true)
               {    
                   objRespRate.BeneRate = logic.DisplayBeneRate(objRate);
                   // UtcNow.Date drops the time of day, so the stamp is the current UTC day at
                   // midnight, formatted with the thread culture. A call at 14:30 UTC still yields
                   // that day's 00:00:00 value.
                   objRespRate.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                   objRespRate.ApiResponse = GetApiResponse(1, "SUCCESS", "Get Rate details Succesfully");
               }
               else
               {
                   objRespRate.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
               }
               #region Log
               // The log is built after the response is complete, so resValue and serviceStatus
               // hold the final status, including the authentication failure case.
               MLog mlog = new MLog();
               mlog.tableName = "PBC143BENE";
               mlog.serviceName = "AuthenticateBeneRate";

               mlog.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(objRate);
               mlog.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(objRespRate);
               mlog.deviceID = Convert.ToString(objRate.DeviceId);
               // userID is filled only when the customer id converts to a non-empty string;
               // otherwise MLog keeps whatever default it has.
               if (Convert.ToString(objRate.customerID) != string.Empty)
               {
                   mlog.userID = Convert.ToString(objRate.customerID);
               }
               mlog.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(objRespRate.ApiResponse);
               mlog.reqFrom = "1";
               logic.writeLog(mlog);
               #endregion
               return objRespRate;

           }

       /// <summary>
       /// Same shape as AuthenticateBeneRate, but the signature covers date stamp, service name,
       /// customer, company code, device and transaction reference. The caller's ip and browser
       /// agent go to logic.FetchTXNReceipt unchanged and take no part in the signature.
       /// </summary>
       internal FetchTxnReceiptResponse FetchTXNReceipt(FetchTxnReceiptRequest objReceipt, string ip, string BrowserAgent)
       {
           FetchTxnReceiptResponse objRespReceipt = new FetchTxnReceiptResponse();
            logic = new TALTAREL.MobBLL.TORNENO_LOGIC();
           bool flag = VerifySignatureForReceipt(Convert.ToString(objReceipt.signature), Convert.ToString(objReceipt.dateStamp), Convert.ToString(objReceipt.serviceName), Convert.ToString(objReceipt.customerID), Convert.ToString(objReceipt.cmpyCode), Convert.ToString(objReceipt.DeviceId), Convert.ToString(objReceipt.txnRefNo));
           if (flag == true)
           {
               objRespReceipt.TxnReceipt = logic.FetchTXNReceipt(objReceipt, ip, BrowserAgent);
               objRespReceipt.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                   objRespReceipt.ApiResponse = GetApiResponse(1, "SUCCESS", "Get Transaction details Successfully");
           }
           else
           {
               objRespReceipt.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
           }
           #region Log
           MLog mlog = new MLog();
           mlog.tableName = "PBC143BENE";
           mlog.serviceName = "FetchTXNReceipt";

           mlog.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(objReceipt);
           mlog.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(objRespReceipt);
           mlog.deviceID = Convert.ToString(objReceipt.DeviceId);
           if (Convert.ToString(objReceipt.customerID) != string.Empty)
           {
               mlog.userID = Convert.ToString(objReceipt.customerID);
           }
           mlog.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(objRespReceipt.ApiResponse);
           mlog.reqFrom = "1";
           logic.writeLog(mlog);
           #endregion

           return objRespReceipt;

       }

       /// <summary>
       /// Uses the same VerifySignatureForReceipt check, with the same field order, as
       /// FetchTXNReceipt. Only the logic call and the response type differ.
       /// </summary>
       internal FetchAgentTxnReceiptResponse FetchAgentTXNReceipt(FetchAgentTxnReceiptRequest objReceipt, string ip, string BrowserAgent)
       {
           FetchAgentTxnReceiptResponse objRespReceipt = new FetchAgentTxnReceiptResponse();
           logic = new TALTAREL.MobBLL.TORNENO_LOGIC();
           bool flag = VerifySignatureForReceipt(Convert.ToString(objReceipt.signature), Convert.ToString(objReceipt.dateStamp), Convert.ToString(objReceipt.serviceName), Convert.ToString(objReceipt.customerID), Convert.ToString(objReceipt.cmpyCode), Convert.ToString(objReceipt.DeviceId), Convert.ToString(objReceipt.txnRefNo));
           if (flag == true)
           {
               objRespReceipt.TxnReceipt = logic.FetchAgentTXNReceipt(objReceipt, ip, BrowserAgent);
               objRespReceipt.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
               objRespReceipt.ApiResponse = GetApiResponse(1, "SUCCESS", "Get Transaction details Successfully");
           }
           else
           {
               objRespReceipt.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
           }
           #region Log
           MLog mlog = new MLog();
           mlog.tableName = "PBC143BENE";
           mlog.serviceName = "FetchAgentTXNReceipt";

           mlog.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(objReceipt);
           mlog.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(objRespReceipt);
           mlog.deviceID = Convert.ToString(objReceipt.DeviceId);
           if (Convert.ToString(objReceipt.customerID) != string.Empty)
           {
               mlog.userID = Convert.ToString(objReceipt.customerID);
           }
           mlog.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(objRespReceipt.ApiResponse);
           mlog.reqFrom = "1";
           logic.writeLog(mlog);
           #endregion

           return objRespReceipt;

       }

       #region Customer Display Rate
       /// <summary>
       /// Fetches rate and charge data from logic.DisplayRate without a signature check. Status 1
       /// is reported whenever DisplayRate returns without throwing, whatever it returns.
       /// </summary>
       internal FetchRateResponse AuthenticateUserDisplayRate(FetchRateRequest objRate)
        {
            FetchRateResponse objAndsrRateResponse=new FetchRateResponse();
           
               logic = new TALTAREL.MobBLL.TORNENO_LOGIC();
              
                 objAndsrRateResponse.rateandcharge = logic.DisplayRate(objRate);
                   objAndsrRateResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                   objAndsrRateResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");
               #region Log
               MLog mlog = new MLog();
               mlog.tableName = "PBC143BENE";
               mlog.serviceName = "AuthenticateUserDisplayRate";
               mlog.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(objRate);
               mlog.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(objAndsrRateResponse);
               mlog.deviceID = Convert.ToString(objRate.DeviceId);
               if (Convert.ToString(objRate.customerID) != string.Empty)
               {
                   mlog.userID = Convert.ToString(objRate.customerID);
               }
               mlog.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(objAndsrRateResponse.ApiResponse);
               mlog.reqFrom = "1";
               logic.writeLog(mlog);
               #endregion
               return objAndsrRateResponse;

           }

        /// <summary>
        /// Get Transaction Wise Details For Send Remittance
        /// </summary>
        /// <param name="objTxnStatus"></param> 
        /// <returns>FetchTxnStatusResponse</returns>
        internal FetchTxnStatusResponse FetchTransactions(FetchTransactionStatusRequest objTxnStatus)
        {
            // No signature is checked here. The list from logic.GetAllTransactions is returned
            // with status 1 and logged under a different table name than the rate and receipt
            // handlers.
            FetchTxnStatusResponse objRespTxnStatus = new FetchTxnStatusResponse();

            logic = new TALTAREL.MobBLL.TORNENO_LOGIC();
            objRespTxnStatus.Transactions = logic.GetAllTransactions(objTxnStatus);
            objRespTxnStatus.latestDataFetchTime = DateTime.UtcNow.Date.ToString();

            objRespTxnStatus.ApiResponse = GetApiResponse(1, "SUCCESS", "Details fetched Succesfully");

            #region Log
            MLog mlog = new MLog();
            mlog.tableName = "PBC147RM";
            mlog.serviceName = "FetchTransactions";

            mlog.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(objTxnStatus);
            mlog.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(objRespTxnStatus);
            mlog.deviceID = Convert.ToString(objTxnStatus.DeviceId);
            if (Convert.ToString(objTxnStatus.customerID) != string.Empty)
            {
                mlog.userID = Convert.ToString(objTxnStatus.customerID);
            }
            mlog.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(objRespTxnStatus.ApiResponse);
            mlog.reqFrom = "1";
            logic.writeLog(mlog);
            #endregion
            return objRespTxnStatus;

        }
        #endregion
   
        #region Fetch partern List

        /// <summary>
        /// Get Loyality Partner Company
        /// </summary>
        /// <param name="objTxnStatus"></param> 
        /// <returns>FetchLPCmpyResponse</returns>
        internal FetchLPCmpyResponse FetchLPCmpy(FetchLPCmpyRequest objTxnStatus)
        {
            // Like FetchTransactions, this runs without a signature check and reports status 1
            // once GetAllLPCmpy returns.
            FetchLPCmpyResponse objRespTxnStatus = new FetchLPCmpyResponse();

            logic = new TALTAREL.MobBLL.TORNENO_LOGIC();
            objRespTxnStatus.LpCmpyList = logic.GetAllLPCmpy(objTxnStatus);
            objRespTxnStatus.latestDataFetchTime = DateTime.UtcNow.Date.ToString();

            objRespTxnStatus.ApiResponse = GetApiResponse(1, "SUCCESS", "Details fetched Succesfully");

            #region Log
            MLog mlog = new MLog();
            // This table name is written with square brackets, unlike most handlers, and is stored
            // exactly as given.
            mlog.tableName = "[PBC485LPCMPY]";
            mlog.serviceName = "FetchLPCmpy";

            mlog.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(objTxnStatus);
            mlog.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(objRespTxnStatus);
            mlog.deviceID = Convert.ToString(objTxnStatus.DeviceId);
            if (Convert.ToString(objTxnStatus.customerID) != string.Empty)
            {
                mlog.userID = Convert.ToString(objTxnStatus.customerID);
            }
            mlog.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(objRespTxnStatus.ApiResponse);
            mlog.reqFrom = "1";
            logic.writeLog(mlog);
            #endregion
            return objRespTxnStatus;

        }
        #endregion

        #region Fetch promotionalcode
        /// <summary>
        /// Fetch promotion code
        /// </summary>
        /// <param name="objPromo"></param>
        /// <returns>FetchPromoCodeResponse</returns>
        internal FetchPromoCodeResponse VerifyPromotionCode(FetchPromoCodeRequest objPromo)
        {
            // The check receives only date stamp, service name, customer, company and device. On a
            // match, logic.VerifyPromotionCode's result goes into flag and status 1 is reported
            // whatever that result is, so callers read flag for the actual outcome.
            FetchPromoCodeResponse objRespPromo = new FetchPromoCodeResponse();

            logic = new TALTAREL.MobBLL.TORNENO_LOGIC();
            bool flag = VerifySignatureForPromoCode(Convert.ToString(objPromo.signature), Convert.ToString(objPromo.dateStamp), Convert.ToString(objPromo.serviceName), Convert.ToString(objPromo.customerID), Convert.ToString(objPromo.companyCode), Convert.ToString(objPromo.DeviceId));
            if (flag == true)
            {
                objRespPromo.flag = logic.VerifyPromotionCode(objPromo);
                objRespPromo.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                objRespPromo.ApiResponse = GetApiResponse(1, "SUCCESS", "Details fetched Succesfully");
            }
            else
            {
                objRespPromo.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            #region Log
            MLog mlog = new MLog();
            mlog.tableName = "[PBC485LPCMPY]";
            mlog.serviceName = "VerifyPromotionCode";

            mlog.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(objPromo);
            mlog.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(objRespPromo);
            mlog.deviceID = Convert.ToString(objPromo.DeviceId);
            if (Convert.ToString(objPromo.customerID) != string.Empty)
            {
                mlog.userID = Convert.ToString(objPromo.customerID);
            }
            mlog.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(objRespPromo.ApiResponse);
            mlog.reqFrom = "1";
            logic.writeLog(mlog);
            #endregion
            return objRespPromo;

        }
        #endregion

        #region Change Password

        /// <summary>
        /// Change User Password
        /// </summary>
        /// <param name="objUser"></param>
        /// <returns>UserChangePwdResponse</returns>
        internal UserChangePwdResponse AuthenticateUserChangePwd(UserChangePwdRequest objUser)
        {
            UserChangePwdResponse objRespPwd = new UserChangePwdResponse();
            // Starting from Failed means a null or empty result table falls through every
            // substring test below to the generic failure branch with status 4.
            string objDrow = "Failed";

            logic = new TALTAREL.MobBLL.TORNENO_LOGIC();
            // Both the new and the old PIN are signed fields, placed after the device id in that
            // order.
            bool flag = VerifySignatureForChangePasswrd(Convert.ToString(objUser.signature), Convert.ToString(objUser.dateStamp), Convert.ToString(objUser.serviceName), Convert.ToString(objUser.customerID), Convert.ToString(objUser.companyCode), Convert.ToString(objUser.DeviceId), Convert.ToString(objUser.Passwrd),Convert.ToString(objUser.OldPwd));
            if (flag == true)
            {
                System.Data.DataTable dt = logic.ChangePasswrd(objUser);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Each row overwrites objDrow, so with several rows only the last row's Flag
                    // decides the outcome. The whole table is still converted into CustomerMail.
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        objDrow = Convert.ToString(dr["Flag"].ToString());

                    }
                  var  dt1 = ConvertDataTable<CustomerPwdMail>(dt);
                  objRespPwd.CustomerMail = dt1;
                    
                }
              
                
                // Outcomes are matched by substring, so extra text around the flag value still
                // matches. Branches are tried top to bottom and the first match wins. Sucess gives
                // status 1, SamepasswordExist gives 2, PasswordNotExist gives 3, and text matching
                // none of the branches gives 4. A signature mismatch gives 5.
                if (objDrow.Contains("Sucess"))
                {
                    objRespPwd.flag = "Sucess";
                    objRespPwd.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    objRespPwd.ApiResponse = GetApiResponse(1, "SUCCESS", "Pin updated succesfully");
                }
                else if (objDrow.Contains("SamepasswordExist"))
                {
                    objRespPwd.flag = "Failed";
                    objRespPwd.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    objRespPwd.ApiResponse = GetApiResponse(2, "FAILURE", "Same new Pin already exist. So please give new Pin.");
                }
                else if (objDrow.Contains("PasswordNotExist"))
                {
                    objRespPwd.flag = "Failed";
                    objRespPwd.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    objRespPwd.ApiResponse = GetApiResponse(3, "FAILURE", "Old pin is wrong. So please enter correct Pin.");
                }
                else if (objDrow.Contains("OldPasswordNotExist"))
                {
                    objRespPwd.flag = "Failed";
                    objRespPwd.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    objRespPwd.ApiResponse = GetApiResponse(6, "FAILURE", "Same old Pin already exist. So please enter correct Pin.");
                }
                else
                {
                    objRespPwd.flag = "Failed";
                    objRespPwd.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    objRespPwd.ApiResponse = GetApiResponse(4, "FAILURE", "Pin updated failed");
                }
            }
            else
            {
                objRespPwd.ApiResponse = GetApiResponse(5, "FAILURE", "Authentication is failed");
            }
            #region Log
            MLog mlog = new MLog();
            mlog.tableName = "PBC143MUSR";
            mlog.serviceName = "AuthenticateUserChangePwd";

            // Unlike the other handlers, the request is logged through RequestWithout with the
            // names of the two PIN fields, instead of serializing the whole object.
            mlog.reqValue = RequestWithout(objUser, "Passwrd", "OldPwd");
            mlog.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(objRespPwd);
            mlog.deviceID = Convert.ToString(objUser.DeviceId);
            if (Convert.ToString(objUser.customerID) != string.Empty)
            {
                mlog.userID = Convert.ToString(objUser.customerID);
            }
            mlog.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(objRespPwd.ApiResponse);
            mlog.reqFrom = "1";
            logic.writeLog(mlog);
            #endregion
            return objRespPwd;

        }
        #endregion

        /// <summary>
        /// The signature covers date stamp, service name, company code and device only, through the
        /// getCustomerRate chain. The log stores an empty userID for this handler.
        /// </summary>
        internal AddCustomerLoyaltyRedeemResponse AddCustomerLoyaltyRedeem(AddCustomerLoyaltyRedeemRequest loyalityPointRedeemRequest)
        {
            // refno stays 0 when the table is null or empty. That value matches none of the codes
            // below, so no ApiResponse is set on that path.
            long refno = 0;
            AddCustomerLoyaltyRedeemResponse addCustomerLoyaltyRedeemResponse = new AddCustomerLoyaltyRedeemResponse();
            logic = new TALTAREL.MobBLL.TORNENO_LOGIC();
            bool flag = VerifySignatureForAddCustomerLoyalityRedeem(Convert.ToString(loyalityPointRedeemRequest.signature), Convert.ToString(loyalityPointRedeemRequest.dateStamp), Convert.ToString(loyalityPointRedeemRequest.serviceName), Convert.ToString(loyalityPointRedeemRequest.companyCode), Convert.ToString(loyalityPointRedeemRequest.deviceId));
            if (flag == true)
            {
                System.Data.DataTable dt = logic.AddCustomerLoyalityRedeem(loyalityPointRedeemRequest);
                addCustomerLoyaltyRedeemResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                if (dt != null && dt.Rows.Count > 0)
               {
                    // refno is parsed from the text of the first row's refno column. A non-numeric
                    // value, or DBNull whose text is empty, makes Convert.ToInt64 throw
                    // FormatException, which leaves the method before logging.
                    refno = Convert.ToInt64(dt.Rows[0]["refno"].ToString());
                    // Values above 5 mean success; 5, 4 and 1 are read as result codes below. For
                    // example, refno 1200 gives status 1 with CustLtMail filled from the table,
                    // and refno 4 gives status 4 Multiples. Values 2 and 3 set no ApiResponse.
                    if (refno > 5)
                    {
                        addCustomerLoyaltyRedeemResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Submitted  Succesfully");
                        var lts = new System.Collections.Generic.List<CustLtMail>();
                        lts = ConvertDataTable<CustLtMail>(dt);
                        addCustomerLoyaltyRedeemResponse.CustLtMail = lts;
                    }
                }

                // These are independent ifs on the refno read above. The compared values are
                // distinct, so at most one of them applies.
                if(refno == 5)
                {
                    addCustomerLoyaltyRedeemResponse.ApiResponse = GetApiResponse(5, "Minimum", "Minimum 3000 points required");
                }
                if (refno == 4)
                {
                    addCustomerLoyaltyRedeemResponse.ApiResponse = GetApiResponse(4, "Multiples", "Points should be multiples of 3");
                }

                if (refno == 1)
                {
                    addCustomerLoyaltyRedeemResponse.ApiResponse = GetApiResponse(3, "InSufficient", "InSufficient Point");
                }
                addCustomerLoyaltyRedeemResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();

            }
            else
            {
                addCustomerLoyaltyRedeemResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            #region Log
            MLog mlog = new MLog();
            mlog.tableName = "PBC485LPCUST";
            mlog.serviceName = "AddCustomerLoyaltyRedeem";

            mlog.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(loyalityPointRedeemRequest);
            mlog.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(addCustomerLoyaltyRedeemResponse);
            mlog.deviceID = Convert.ToString(loyalityPointRedeemRequest.deviceId);
            mlog.userID = string.Empty;
            mlog.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(addCustomerLoyaltyRedeemResponse.ApiResponse);
            mlog.reqFrom = "1";
            logic.writeLog(mlog);
            #endregion
            return addCustomerLoyaltyRedeemResponse;
        }

        /// <summary>
        /// The signature adds the request refno after the device id, through
        /// getMerchantApproveDetails. The result code is then read back from the first returned
        /// row.
        /// </summary>
        internal AddMerchantRedeemResponse AddMerchantRedeemApprove(AddMerchantRedeemRequest MerchantRedeemApprove)
        {
            long refno = 0;
            AddMerchantRedeemResponse merchantRedeemApproveResponse = new AddMerchantRedeemResponse();
            logic = new TALTAREL.MobBLL.TORNENO_LOGIC();
            bool flag = VerifySignatureForMerchantApproveDetails(Convert.ToString(MerchantRedeemApprove.signature), Convert.ToString(MerchantRedeemApprove.dateStamp), Convert.ToString(MerchantRedeemApprove.serviceName), Convert.ToString(MerchantRedeemApprove.companyCode), Convert.ToString(MerchantRedeemApprove.deviceId), Convert.ToString(MerchantRedeemApprove.refno));
            if (flag == true)
            {
                System.Data.DataTable dt = logic.AddMerchantRedeemApprove(MerchantRedeemApprove);
                merchantRedeemApproveResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                if (dt != null && dt.Rows.Count > 0)
                {
                    refno = Convert.ToInt64(dt.Rows[0]["refno"].ToString());
                    // Mapping of the returned refno: above 4 gives status 1 and fills
                    // MerAppLtMail; 1 gives 3 already; 2 gives 2 cancelled; 4 gives 4 invalid. A
                    // value of 3, 0 or an empty table leaves ApiResponse unset.
                    if (refno > 4)
                    {
                        merchantRedeemApproveResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "Submitted  Succesfully");
                        var lts = new System.Collections.Generic.List<MerAppLtMail>();
                        lts = ConvertDataTable<MerAppLtMail>(dt);
                        merchantRedeemApproveResponse.MerAppLtMail = lts;
                    }
                    // This reads the same cell again, so refno keeps the same value for each of
                    // the following checks.
                    refno = Convert.ToInt64(dt.Rows[0]["refno"].ToString());
                    if (refno == 1)
                    {
                        merchantRedeemApproveResponse.ApiResponse = GetApiResponse(3, "already", "Already Submited");
                    }
                    refno = Convert.ToInt64(dt.Rows[0]["refno"].ToString());
                    if (refno == 2)
                    {
                        // Status 2 is also used for the authentication failure below. The status
                        // text, cancelled or FAILURE, tells the two apart.
                        merchantRedeemApproveResponse.ApiResponse = GetApiResponse(2, "cancelled", "Customer have cancel transaction ");
                    }
                    if (refno == 4)
                    {
                        merchantRedeemApproveResponse.ApiResponse = GetApiResponse(4, "Invalid", "Invalid Ref No. ");
                    }
                }
                merchantRedeemApproveResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();

            }
            else
            {
                merchantRedeemApproveResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            #region Log
            MLog mlog = new MLog();
            mlog.tableName = "PBC485LPCUST";
            mlog.serviceName = "AddMerchantRedeemApprove";

            mlog.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(MerchantRedeemApprove);
            mlog.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(merchantRedeemApproveResponse);
            mlog.deviceID = Convert.ToString(MerchantRedeemApprove.deviceId);
            mlog.userID = string.Empty;
            mlog.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(merchantRedeemApproveResponse.ApiResponse);
            mlog.reqFrom = "1";
            logic.writeLog(mlog);
            #endregion
            return merchantRedeemApproveResponse;
        }



        internal UpdateCustomerLoyalityStatusResponse UpdateCustomerLoyaltyStatus(UpdateCustomerLoyalityStatusRequest ChangeCustomerLoyaltyStatus)
        {
            long refno = 0;
            UpdateCustomerLoyalityStatusResponse updateCustomerLoyalityStatusResponse = new UpdateCustomerLoyalityStatusResponse();
            logic = new TALTAREL.MobBLL.TORNENO_LOGIC();
            // Uses the same four-field getCustomerRate chain as the redeem handler.
            bool flag = VerifySignatureForCustomerChangeRedeem(Convert.ToString(ChangeCustomerLoyaltyStatus.signature), Convert.ToString(ChangeCustomerLoyaltyStatus.dateStamp), Convert.ToString(ChangeCustomerLoyaltyStatus.serviceName), Convert.ToString(ChangeCustomerLoyaltyStatus.companyCode), Convert.ToString(ChangeCustomerLoyaltyStatus.deviceId));
            if (flag == true)
            {
                // The cancel-failed response is set before calling logic. Any outcome other than a
                // positive refno, including a null or empty table, therefore reports that failure
                // rather than leaving ApiResponse empty.
                updateCustomerLoyalityStatusResponse.ApiResponse = GetApiResponse(2, "FAILURE", "cancel failed");
                System.Data.DataTable dt = logic.UpdateCustomerLoyaltyStatus(ChangeCustomerLoyaltyStatus);
                updateCustomerLoyalityStatusResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                if (dt != null && dt.Rows.Count > 0)
                {

                    refno = Convert.ToInt64(dt.Rows[0]["refno"].ToString());
                    // Any positive refno counts as success here, unlike the redeem and approve
                    // handlers, which treat small values as codes. For example, refno 1 means the
                    // cancel succeeded, while 0 or a negative value keeps cancel failed.
                    if (refno > 0)
                    {
                        updateCustomerLoyalityStatusResponse.ApiResponse = GetApiResponse(1, "SUCCESS", "cancel  Succesfully");
                        var lts = new System.Collections.Generic.List<CustCancelLtMail>();
                        lts = ConvertDataTable<CustCancelLtMail>(dt);
                        updateCustomerLoyalityStatusResponse.CustCancelLtMail = lts;
                    }

                }
                updateCustomerLoyalityStatusResponse.latestDataFetchTime = DateTime.UtcNow.Date.ToString();

            }
            else
            {
                updateCustomerLoyalityStatusResponse.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            #region Log
            MLog mlog = new MLog();
            mlog.tableName = "PBC485LPCUST";
            mlog.serviceName = "UpdateCustomerLoyaltyStatus";

            mlog.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(ChangeCustomerLoyaltyStatus);
            mlog.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(updateCustomerLoyalityStatusResponse);
            mlog.deviceID = Convert.ToString(ChangeCustomerLoyaltyStatus.deviceId);
            mlog.userID = string.Empty;
            mlog.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(updateCustomerLoyalityStatusResponse.ApiResponse);
            mlog.reqFrom = "1";
            logic.writeLog(mlog);
            #endregion
            return updateCustomerLoyalityStatusResponse;
        }

        /// <summary>
        /// Returns logic.GetAllLPMerchantDetails only after the getCustomerRate-based check passes.
        /// This log entry sets no userID at all, so MLog's default applies.
        /// </summary>
        internal FetchMerchantResponse DisplayMerchantList(FetchMerchantRequest MerchantList)
        {
            FetchMerchantResponse objRespMerchantList = new FetchMerchantResponse();
            logic = new TALTAREL.MobBLL.TORNENO_LOGIC();
            bool flag = VerifySignatureForFetchMerchantDetails(Convert.ToString(MerchantList.signature), Convert.ToString(MerchantList.dateStamp), Convert.ToString(MerchantList.serviceName), Convert.ToString(MerchantList.companyCode), Convert.ToString(MerchantList.deviceId));
            if (flag == true)
            {
                objRespMerchantList.LpMerchantApproveList = logic.GetAllLPMerchantDetails(MerchantList);
                objRespMerchantList.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                objRespMerchantList.ApiResponse = GetApiResponse(1, "SUCCESS", "Details fetched Succesfully");
            }
            else
            {
                objRespMerchantList.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }

            #region Log
            MLog mlog = new MLog();
            mlog.tableName = "[PBC485LPCUST]";
            mlog.serviceName = "DisplayMerchantList";

            mlog.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(MerchantList);
            mlog.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(objRespMerchantList);
            mlog.deviceID = Convert.ToString(MerchantList.deviceId);
            mlog.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(objRespMerchantList.ApiResponse);
            mlog.reqFrom = "1";
            logic.writeLog(mlog);
            #endregion
            return objRespMerchantList;

        }




        /// <summary>
        /// Recomputes the expected signature from the four fields and compares the Base64 text
        /// after trimming whitespace on both sides. string.Equals is ordinal and case-sensitive, so
        /// text differing only in letter case fails. A null signatureReceived throws
        /// NullReferenceException at Trim.
        /// </summary>
        private bool VerifySignatureForAddCustomerRate(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID)
        {
            string Message = Convert.ToBase64String(getCustomerRate(dateStamp, serviceName, CompanyCode, deviceID));
            if (Message.Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Builds the key as a fixed chain. The secret's bytes key the first HmacSHA256 call over
        /// dateStamp, and each result becomes the second argument of the next call for serviceName,
        /// CompanyCode, deviceID and finally the constant SignatureVersion4 label. The client must
        /// build the same chain in the same order for the Base64 text to match.
        /// </summary>
        private byte[] getCustomerRate(string dateStamp, string serviceName, string CompanyCode, string deviceID)
        {
            var secret = "YOUR_SIGNING_SECRET";
            // GetBytes on the char array yields the same UTF-8 bytes as GetBytes on the string
            // itself.
            byte[] kSecret = Encoding.UTF8.GetBytes((secret).ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kService = HmacSHA256(serviceName, kDate);
            byte[] kcompanyCode = HmacSHA256(CompanyCode, kService);
            byte[] kdeviceID = HmacSHA256(deviceID, kcompanyCode);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kdeviceID);
            return kSigning;


        }

        /// <summary>
        /// Customer redeem, redeem cancel and merchant list share the getCustomerRate chain (same fields, same order).
        /// </summary>
        private bool VerifySignatureForAddCustomerLoyalityRedeem(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID)
        {
            // Same trim-and-compare as VerifySignatureForAddCustomerRate. The redeem handler
            // passes no customer id into it.
            string Message = Convert.ToBase64String(getCustomerRate(dateStamp, serviceName, CompanyCode, deviceID));
            if (Message.Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }
        private bool VerifySignatureForCustomerChangeRedeem(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID)
        {
            // Used by UpdateCustomerLoyaltyStatus, with the same four fields and the same chain
            // order.
            string Message = Convert.ToBase64String(getCustomerRate(dateStamp, serviceName, CompanyCode, deviceID));
            if (Message.Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }
        private bool VerifySignatureForFetchMerchantDetails(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID)
        {
            // Used by DisplayMerchantList, with the same four fields and the same chain order.
            string Message = Convert.ToBase64String(getCustomerRate(dateStamp, serviceName, CompanyCode, deviceID));
            if (Message.Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Same trim-and-compare as the other verifiers, but built on the chain that includes
        /// refno.
        /// </summary>
        private bool VerifySignatureForMerchantApproveDetails(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID, string refno)
        {
            string Message = Convert.ToBase64String(getMerchantApproveDetails(dateStamp, serviceName, CompanyCode, deviceID, refno));
            if (Message.Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Identical to getCustomerRate up to the device step, then inserts refno before the
        /// constant label. A client signing a merchant approval must add refno at exactly this
        /// position.
        /// </summary>
        private byte[] getMerchantApproveDetails(string dateStamp, string serviceName, string CompanyCode, string deviceID, string refno)
        {
            var secret = "YOUR_SIGNING_SECRET";
            byte[] kSecret = Encoding.UTF8.GetBytes((secret).ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kService = HmacSHA256(serviceName, kDate);
            byte[] kcompanyCode = HmacSHA256(CompanyCode, kService);
            byte[] kdeviceID = HmacSHA256(deviceID, kcompanyCode);
            byte[] krefno = HmacSHA256(refno, kdeviceID);
            byte[] kSigning = HmacSHA256("SignatureVersion4", krefno);
            return kSigning;
        }

        /// <summary>
        /// Add Trans Receipt DownLoad
        /// </summary>
        /// <param name="TransReceipt"></param>
        /// <returns>AddTransReceiptResponse</returns>
        internal AddTransReceiptResponse AddTransReceipt(AddTransReceiptRequest TransReceipt)
        {
            AddTransReceiptResponse objReceipt = new AddTransReceiptResponse();
            logic = new TALTAREL.MobBLL.TORNENO_LOGIC();

            bool flag = VerifySignatureForAddReceiptDownLoad(Convert.ToString(TransReceipt.signature), Convert.ToString(TransReceipt.dateStamp), Convert.ToString(TransReceipt.serviceName), Convert.ToString(TransReceipt.companyCode), Convert.ToString(TransReceipt.deviceId), Convert.ToString(TransReceipt.custid), Convert.ToString(TransReceipt.transrefno));
            // A failed check does not return early. Status 2 is set here, ds becomes null on the
            // next line, and control skips the receipt block and goes straight to logging.
            if (flag != true)
            {
                objReceipt.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            System.Data.DataSet ds = flag == true ? logic.AddTransReceipt(TransReceipt) : null;
            objReceipt.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            

           // ds.Tables[0] is read only when ds is non-null; a dataset with no tables would throw
           // IndexOutOfRangeException here. With rows present, the dataset is flattened to text by
           // objComCls.ConvertDSToString and returned in DtValues. With a valid signature but no
           // rows, ApiResponse is left unset.
           if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
               string objStrArray = objComCls.ConvertDSToString(ds);
                TALTAREL.AppClasses.AppLog.TraceError("Receipt Download Result", "dtReceipt:" + objStrArray);
                objReceipt.DtValues = objStrArray;

                // Sixteen bytes from the cryptographic random generator become a 32-character
                // uppercase hex token once BitConverter's hyphens are removed. For example, bytes
                // 0A 1B become 0A1B, and the name looks like the token followed by TX123.pdf for
                // transrefno TX123. The token makes repeated calls for the same reference produce
                // different file names.
                byte[] tokenBytes = new byte[16];
                using (var rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(tokenBytes);
                }
                string token = BitConverter.ToString(tokenBytes).Replace("-", "");
                objReceipt.Pdfname = token + TransReceipt.transrefno + ".pdf";
                TALTAREL.AppClasses.AppLog.TraceError("Receipt Download", "Pdfname:" + objReceipt.Pdfname);
                // The link is the ReceiptDownload app setting followed by the same token,
                // reference and extension as Pdfname, so the setting has to carry any separator
                // the link needs. A missing setting makes the indexer return null and ToString
                // throw NullReferenceException.
                objReceipt.Pdflinkname = System.Configuration.ConfigurationManager.AppSettings["ReceiptDownload"].ToString() + token + TransReceipt.transrefno + ".pdf";
                objReceipt.ApiResponse = GetApiResponse(1, "SUCCESS", "Details fetched Succesfully");
                TALTAREL.AppClasses.AppLog.TraceError("Receipt Download", "Pdfname:" + objReceipt.Pdfname + " Pdflinkname:" + objReceipt.Pdflinkname);

            }


           #region Log Request and Response
           MLog mlog = new MLog();
           mlog.tableName = "PBC147RM";
           mlog.serviceName = "AddTransReceipt";

           mlog.reqValue = Newtonsoft.Json.JsonConvert.SerializeObject(TransReceipt);
           mlog.resValue = Newtonsoft.Json.JsonConvert.SerializeObject(objReceipt);
           mlog.deviceID = Convert.ToString(TransReceipt.deviceId);

           mlog.userID = string.Empty;
           mlog.serviceStatus = Newtonsoft.Json.JsonConvert.SerializeObject(objReceipt.ApiResponse);
           mlog.reqFrom = "1";
           logic.writeLog(mlog);
           #endregion
           return objReceipt;

        }

        /// <summary>
        /// Recomputes the receipt-download signature over seven values and compares the trimmed
        /// Base64 text, with the same ordinal, case-sensitive equality as the other verifiers.
        /// </summary>
        private bool VerifySignatureForAddReceiptDownLoad(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID, string CustId, string TxnRefno)
        {
            string Message = Convert.ToBase64String(getAddReceiptDownLoad(dateStamp, serviceName, CompanyCode, deviceID, CustId, TxnRefno));
            if (Message.Trim().Equals(signatureReceived.Trim()))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Chain order for receipt downloads is date, service, company, device, customer id and
        /// transaction reference, then the constant label. Each HmacSHA256 result is passed as the
        /// second argument of the next call.
        /// </summary>
        private byte[] getAddReceiptDownLoad(string dateStamp, string serviceName, string CompanyCode, string deviceID, string CustId, string TxnRefno)
        {
            var secret = "YOUR_SIGNING_SECRET";
            byte[] kSecret = Encoding.UTF8.GetBytes((secret).ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kService = HmacSHA256(serviceName, kDate);
            byte[] kcompanyCode = HmacSHA256(CompanyCode, kService);
            byte[] kdeviceID = HmacSHA256(deviceID, kcompanyCode);
            byte[] kcustomerID = HmacSHA256(CustId, kdeviceID);
            byte[] ktxnrefno = HmacSHA256(TxnRefno, kcustomerID);
            byte[] kSigning = HmacSHA256("SignatureVersion4", ktxnrefno);
            return kSigning;
        }
    }
}
