/*
 * Handles mobile-service requests for card, transaction, contact, FCM, live chat, product, charge
 * and parameter data, profile edits and re-KYC. Each request goes to the TORNENO_LOGIC business
 * layer, and its result becomes a response carrying an ApiResponse code, status text and message.
 * Several entry points first rebuild an expected signature: they run a chain of HmacSHA256 calls
 * over request fields, starting from a fixed secret, Base64-encode the result and compare it with
 * the signature the client sent. Only a match lets the business call run. Each entry point assigns
 * a new TORNENO_LOGIC to the shared logic field, then writes an MLog holding the request and
 * response as JSON through that same instance. The methods wrapped in try/catch log the exception
 * text instead and still return the response as far as it was filled.
 */
using TALTAREL.MobBLL;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

namespace TALTAREL.MobHelper
{
    public partial class MobHelperClass
    {
        /// <summary>
        /// Returns the customer's card rows without any signature check. At least one row gives
        /// code 1 with the card list and a date stamp; a null or empty table gives code 2 and
        /// leaves CardDetails unset.
        /// </summary>
        internal CustCardResponse CustCardDetails(CustCardRequest CustCardData)
        {
            CustCardResponse resp = new CustCardResponse();
            // The shared logic field is replaced on every call, and the writeLog call at the end
            // relies on it still holding this call's instance.
            logic = new MobBLL.TORNENO_LOGIC();
            List<CardDetails> Carddetailslist = new List<CardDetails>();

            DataTable CustCardDetails = logic.CustCardDetails(CustCardData);
                if (CustCardDetails != null && CustCardDetails.Rows.Count > 0)
                {
                    // ConvertDataTable maps the rows to CardDetails objects; the list is attached
                    // to the response only on this branch.
                    Carddetailslist = ConvertDataTable<CardDetails>(CustCardDetails);
                    resp.CardDetails = Carddetailslist;
                    resp.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");
                    // DateTime.UtcNow.Date drops the time of day, so the stamp always shows
                    // midnight of the current UTC date, formatted by the current culture.
                    resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                }
                else
                {
                    resp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
                }
            // The log is built after both branches, so resValue and serviceStatus record the final
            // outcome whichever branch ran.
            MLog log = new MLog();
            log.tableName = "PBC143REMCARD";
            log.serviceName = "CustCardDetails";
            log.reqValue = JsonConvert.SerializeObject(CustCardData);
            log.resValue = JsonConvert.SerializeObject(resp);
            log.deviceID = Convert.ToString(CustCardData.DeviceId);
            log.userID = String.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(resp.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            return resp;
        }

        /// <summary>
        /// Rebuilds the expected signature from the seven fields and compares it with the received
        /// one after trimming both sides. string.Equals is ordinal and case-sensitive, so the
        /// Base64 text must match character for character.
        /// </summary>
        private bool VerifySignatureForKYCCustCard(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID, string CustID, string CardNo, string AccountHolderName)
        {
            string signatureExpected = Convert.ToBase64String(getKYCCustCardSignatureKey(dateStamp, serviceName, CompanyCode, deviceID, CustID, CardNo, AccountHolderName));
            if (signatureExpected.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;

        }
        /// <summary>
        /// Starts from the secret's UTF-8 bytes. Each HmacSHA256 result becomes the second argument
        /// of the next call, paired with the next field: date, service, company, device, customer,
        /// card number, holder name, then the constant "SignatureVersion4". Every step depends on
        /// the previous bytes, so the client must use exactly this field order to reach the same
        /// result.
        /// </summary>
        private byte[] getKYCCustCardSignatureKey(string dateStamp, string serviceName, string CompanyCode, string deviceID, string CustID, string CardNo, string AccountHolderName)
        {
            String secret = "SIGNATURE_SECRET_PLACEHOLDER";
            byte[] kSecret = System.Text.Encoding.UTF8.GetBytes(secret.ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kService = HmacSHA256(serviceName, kDate);
            byte[] CompanyCodekRegion = HmacSHA256(CompanyCode, kService);
            byte[] deviceIDkService = HmacSHA256(deviceID, CompanyCodekRegion);
            byte[] kCustID = HmacSHA256(CustID, deviceIDkService);
            byte[] kCardNo = HmacSHA256(CardNo, kCustID);
            byte[] kAccountHolderName = HmacSHA256(AccountHolderName, kCardNo);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kAccountHolderName);

            return kSigning;
        }

        /// <summary>
        /// Same shape as CustCardDetails but returns no rows. Any non-empty table from
        /// TxnSucessDetails gives code 1, and a null or empty one gives code 2. No signature check
        /// runs.
        /// </summary>
        internal TxnSucessResponse TxnSucessDetails(TxnSucessRequest TxnSucessData)
        {
            TxnSucessResponse resp = new TxnSucessResponse();
            logic = new MobBLL.TORNENO_LOGIC();

            // Only the presence of rows is tested here; the row contents are not read.
            DataTable TxnSucessDetails = logic.TxnSucessDetails(TxnSucessData);
                if (TxnSucessDetails != null && TxnSucessDetails.Rows.Count > 0)
                {
                    resp.ApiResponse = GetApiResponse(1, "SUCCESS", "Insert Details Succesfully");
                    resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                }
                else
                {
                    resp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
                }
            MLog log = new MLog();
            log.tableName = "PBC143REMCARD";
            log.serviceName = "CustCardDetails";
            log.reqValue = JsonConvert.SerializeObject(TxnSucessData);
            log.resValue = JsonConvert.SerializeObject(resp);
            log.deviceID = Convert.ToString(TxnSucessData.DeviceId);
            log.userID = String.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(resp.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            return resp;
        }

        /// <summary>
        /// Fetches contact details only after the signature built from date, service name, company
        /// code and device ID matches. On a mismatch the business layer is not called and only code
        /// 2 is set.
        /// </summary>
        internal FetchContactusResponse FetchContactus(FetchContactusRequest FetchContact)
        {
            SqlCommand SqlCmd = new SqlCommand();
            FetchContactusResponse resp = new FetchContactusResponse();
            logic = new MobBLL.TORNENO_LOGIC();



            // The field order passed here must line up with VerifySignatureForAddContactus's
            // parameters, which in turn feed getCustomerContactus in chain order.
            bool IsValid = VerifySignatureForAddContactus(Convert.ToString(FetchContact.signature), Convert.ToString(FetchContact.dateStamp), Convert.ToString(FetchContact.serviceName), Convert.ToString(FetchContact.CompanyCode), Convert.ToString(FetchContact.DeviceID));

            if (IsValid)
            {
                // FetchContact receives the empty response and returns the object to use. The
                // stamp and ApiResponse are therefore set on whatever instance comes back.
                resp = logic.FetchContact(resp);
                resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                resp.ApiResponse = GetApiResponse(1, "SUCCESS", "contact  fetched Succesfully");


            }
            else
            {
                resp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog log = new MLog();
            log.tableName = "PBC143REM ";
            log.serviceName = "FetchContactus";
            log.reqValue = JsonConvert.SerializeObject(FetchContact);
            log.resValue = JsonConvert.SerializeObject(resp);
            log.deviceID = Convert.ToString(FetchContact.DeviceID);
            log.userID = String.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(resp.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            return resp;
        }

        /// <summary>
        /// Uses the same trim-and-ordinal comparison as the other verifiers, against the key from
        /// getCustomerContactus.
        /// </summary>
        private bool VerifySignatureForAddContactus(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID)
        {
            string signatureExpected = Convert.ToBase64String(getCustomerContactus(dateStamp, serviceName, CompanyCode, deviceID));
            if (signatureExpected.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;

        }
        /// <summary>
        /// The shortest chain in this class runs date, service name, company code, device ID, then
        /// "SignatureVersion4", with each result passed as the second argument of the next
        /// HmacSHA256 call.
        /// </summary>
        private byte[] getCustomerContactus(string dateStamp, string serviceName, string CompanyCode, string deviceID)
        {
            String secret = "SIGNATURE_SECRET_PLACEHOLDER";
            byte[] kSecret = System.Text.Encoding.UTF8.GetBytes(secret.ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kService = HmacSHA256(serviceName, kDate);
            byte[] kCompanyCode = HmacSHA256(CompanyCode, kService);
            byte[] kDeviceID = HmacSHA256(deviceID, kCompanyCode);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceID);

            return kSigning;
        }

        /// <summary>
        /// Checks the signature, then reads the STATUS column of the first row FetchFCMCheck
        /// returns. STATUS "1" gives code 1. Any other value gives code 2, while the status text
        /// stays "SUCCESS". Authentication failure uses code 6 here rather than the 2 used
        /// elsewhere.
        /// </summary>
        internal FetchFCMCheckResponse FetchFCMCheck(FetchFCMCheckRequest FetchFCMCheckData)
        {
            FetchFCMCheckResponse resp = new FetchFCMCheckResponse();
            try
            {
                logic = new MobBLL.TORNENO_LOGIC();
                bool IsValid = VerifySignatureForFCMCHECK(Convert.ToString(FetchFCMCheckData.signature), Convert.ToString(FetchFCMCheckData.dateStamp), Convert.ToString(FetchFCMCheckData.serviceName), Convert.ToString(FetchFCMCheckData.CompanyCode), Convert.ToString(FetchFCMCheckData.DeviceId));
                if (IsValid)
                {
                    DataTable Status = logic.FetchFCMCheck(FetchFCMCheckData);
                    // When the signature matches but the table is null or empty, neither inner
                    // branch runs. ApiResponse and the stamp then keep the values the new
                    // FetchFCMCheckResponse started with.
                    if (Status != null && Status.Rows.Count > 0)
                    {
                        // Only the first row is read. The match is against the exact string "1",
                        // so a value such as "01" falls to the else branch.
                        String R = Status.Rows[0]["STATUS"].ToString();

                        if (R == "1")
                        {
                            resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                            resp.ApiResponse = GetApiResponse(1, "SUCCESS", " SuccessFully Updated");
                        }
                        else
                        {
                            resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                            resp.ApiResponse = GetApiResponse(2, "SUCCESS", " Updation Failed");
                        }
                    }
                }
                else
                {
                    resp.ApiResponse = GetApiResponse(6, "FAILURE", "Authentication is failed");
                }
                // This log sets neither resValue nor userID; the outcome is recorded only through
                // serviceStatus.
                MLog log = new MLog();
                log.tableName = "PBC143MUSR";
                log.serviceName = "FetchFCMCheck";
                log.reqValue = JsonConvert.SerializeObject(FetchFCMCheckData);
                log.deviceID = Convert.ToString(FetchFCMCheckData.DeviceId);
                log.serviceStatus = JsonConvert.SerializeObject(resp.ApiResponse);
                log.reqFrom = "1";
                logic.writeLog(log);
            }
            catch (Exception ex)
            {
                // An exception from the signature check, the business call or the first log lands
                // here. The response is still returned with whatever fields were set before the
                // throw, and the full exception text is stored in serviceStatus.
                MLog log = new MLog();
                log.tableName = "Catch Error-Helper";
                log.serviceName = "FetchFCMCheck";
                log.reqValue = JsonConvert.SerializeObject(FetchFCMCheckData);
                log.deviceID = Convert.ToString(FetchFCMCheckData.DeviceId.ToString());
                log.resValue = JsonConvert.SerializeObject(resp);
                log.userID = String.Empty;
                log.serviceStatus = ex.ToString();
                log.reqFrom = "1";
                logic.writeLog(log);
            }
            return resp;
        }

        /// <summary>
        /// Verifies a signature over date, service name, RemCode, company code and device UID. It
        /// then stores the chat message through AddLiveChat and returns that call's response with
        /// code 1.
        /// </summary>
        internal LiveChatResponse LiveChatOpr(LiveChatRequest LiveChat)
        {
            SqlCommand SqlCmd = new SqlCommand();
            LiveChatResponse resp = new LiveChatResponse();
            logic = new MobBLL.TORNENO_LOGIC();
            bool IsValid = VerifySignatureForLiveChat(Convert.ToString(LiveChat.signature), Convert.ToString(LiveChat.dateStamp), Convert.ToString(LiveChat.serviceName), LiveChat.RemCode, Convert.ToString(LiveChat.companyCode), Convert.ToString(LiveChat.deviceUID));
            if (IsValid)
            {
                resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                resp = logic.AddLiveChat(LiveChat.RemCode, LiveChat.ChatMsg, LiveChat.companyCode, resp);
                // AddLiveChat returns the object that replaces resp, so the stamp is set again to
                // make sure it sits on the instance actually returned.
                resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                resp.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully Chat  Details");
            }
            else
            {
                resp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog log = new MLog();
            log.tableName = "PBC143LIVECHAT";
            log.serviceName = "LiveChatOpr";
            log.reqValue = JsonConvert.SerializeObject(LiveChat);
            log.resValue = JsonConvert.SerializeObject(resp);
            log.deviceID = Convert.ToString(LiveChat.deviceUID);
            log.userID = String.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(resp.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            return resp;
        }

        /// <summary>
        /// The chain order here differs from the card and contact keys: date, company code, service
        /// name, customer ID, device ID, then "SignatureVersion4". A live chat client must hash in
        /// this order.
        /// </summary>
        private byte[] getSignatureKeyForLiveChat(string CustomerID, string CompanyCode, string deviceID, string dateStamp, string serviceName)
        {
            string secret = "SIGNATURE_SECRET_PLACEHOLDER";
            byte[] kSecret = System.Text.Encoding.UTF8.GetBytes(secret.ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kCompanyCode = HmacSHA256(CompanyCode, kDate);
            byte[] kService = HmacSHA256(serviceName, kCompanyCode);
            byte[] CustomerIDkRegion = HmacSHA256(CustomerID, kService);
            byte[] deviceIDkRegion = HmacSHA256(deviceID, CustomerIDkRegion);
            byte[] kSigning = HmacSHA256("SignatureVersion4", deviceIDkRegion);
            return kSigning;
        }

        private bool VerifySignatureForLiveChat(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {
            // The parameter order of getSignatureKeyForLiveChat differs from this method's own, so
            // the arguments are rearranged here. CustomerID comes from the request's RemCode.
            string signatureExpected = Convert.ToBase64String(getSignatureKeyForLiveChat(Convert.ToString(CustomerID), CompanyCode, deviceID, dateStamp, serviceName));
            if (signatureExpected.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns POT and SOI data for a product code, after the signature over date, company,
        /// service, product, customer and device matches.
        /// </summary>
        internal FetchPOTSOIResponse FetchPOTSOI(FetchPOTSOIRequest FetchPOTSOIData)
        {
            FetchPOTSOIResponse resp = new FetchPOTSOIResponse();
            try
            {
                logic = new MobBLL.TORNENO_LOGIC();
                bool IsValid = VerifySignatureForPOTSOIData(FetchPOTSOIData.signature, FetchPOTSOIData.dateStamp, FetchPOTSOIData.serviceName, FetchPOTSOIData.PdtCode, FetchPOTSOIData.CompanyCode, FetchPOTSOIData.DeviceID, FetchPOTSOIData.customerID);
                if (IsValid)
                {
                    // Convert.ToInt32 turns a null PdtCode into 0. Non-numeric text such as "A1"
                    // throws FormatException, which the catch below logs before returning resp.
                    resp = logic.FetchPOTSOI(Convert.ToInt32(FetchPOTSOIData.PdtCode), resp);
                    resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    resp.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully SOI and POT");
                }
                else
                {
                    resp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
                }
                MLog log = new MLog();
                log.tableName = "FetchPOTSOI";
                log.serviceName = "FetchPOTSOI";
                log.reqValue = JsonConvert.SerializeObject(FetchPOTSOIData);
                // FetchPOTSOI hands back the object that replaces resp, so resValue is serialized
                // only when that object is not null.
                if(resp != null) { 
                log.resValue = JsonConvert.SerializeObject(resp);
                }
                log.deviceID = Convert.ToString(FetchPOTSOIData.DeviceID);
                log.serviceStatus = JsonConvert.SerializeObject(resp.ApiResponse);
                log.reqFrom = "1";
                logic.writeLog(log);
            }
            catch (Exception ex)
            {
                // This catch log keeps the response as far as it was built, along with the
                // exception text, so partly filled responses are visible in the log.
                MLog log = new MLog();
                log.tableName = "Catch Error-Helper";
                log.serviceName = "FetchPOTSOI";
                log.reqValue = JsonConvert.SerializeObject(FetchPOTSOIData);
                log.deviceID = Convert.ToString(FetchPOTSOIData.DeviceID.ToString());
                log.resValue = JsonConvert.SerializeObject(resp);
                log.userID = String.Empty;
                log.serviceStatus = ex.ToString();
                log.reqFrom = "1";
                logic.writeLog(log);
            }
            return resp;
        }

        /// <summary>
        /// Product is already a string, so Convert.ToString passes its value on unchanged. The
        /// comparison is trimmed and ordinal, like the other verifiers.
        /// </summary>
        private bool VerifySignatureForPOTSOIData(string signatureReceived, string dateStamp, string serviceName, string Product, string CompanyCode, string DeviceId, string CustomerID)
        {
            string signatureExpected = Convert.ToBase64String(getPOTSOISignatureKey(dateStamp, serviceName, Convert.ToString(Product), CompanyCode, DeviceId, CustomerID));
            if (signatureExpected.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// The chain runs date, company code, service name, product, customer ID, device ID, then
        /// "SignatureVersion4". Company comes before service here, unlike the card and contact
        /// keys.
        /// </summary>
        private byte[] getPOTSOISignatureKey(string dateStamp, string serviceName, string Product, string CompanyCode, string DeviceId, string CustomerID)
        {
            String secret = "SIGNATURE_SECRET_PLACEHOLDER";
            byte[] kSecret = System.Text.Encoding.UTF8.GetBytes(secret.ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kCompany = HmacSHA256(CompanyCode, kDate);
            byte[] kService = HmacSHA256(serviceName, kCompany);
            byte[] kProduct = HmacSHA256(Product, kService);
            byte[] kCustomerID = HmacSHA256(CustomerID, kProduct);
            byte[] kDeviceId = HmacSHA256(DeviceId, kCustomerID);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kDeviceId);

            return kSigning;
        }

        /// <summary>
        /// This verifier takes CompanyCode before serviceName, unlike the POTSOI and charge
        /// verifiers. Callers must pass arguments in this order, and the key builder receives them
        /// the same way.
        /// </summary>
        private bool VerifySignatureForFetchParameter(string signatureReceived, string dateStamp, string CompanyCode, string serviceName, string Product, string CustomerID, string DeviceId, string curr, string DeliveryTpe, string Country)
        {
            string signatureExpected = Convert.ToBase64String(getFetchParameterSignatureKey(dateStamp, CompanyCode, Convert.ToString(serviceName), Product, CustomerID, DeviceId, curr, DeliveryTpe, Country));
            if (signatureExpected.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// The longest chain in this class runs date, company, service, product, customer, device,
        /// currency, delivery type, country, then "SignatureVersion4". Changing a single field,
        /// such as the currency code, changes every later step and the final key.
        /// </summary>
        private byte[] getFetchParameterSignatureKey(string dateStamp, string CompanyCode, string serviceName, string Product, string CustomerID, string DeviceId, string curr, string DeliveryTpe, string Country)
        {
            String secret = "SIGNATURE_SECRET_PLACEHOLDER";
            byte[] kSecret = System.Text.Encoding.UTF8.GetBytes(secret.ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kCompany = HmacSHA256(CompanyCode, kDate);
            byte[] kService = HmacSHA256(serviceName, kCompany);
            byte[] kProduct = HmacSHA256(Product, kService);
            byte[] kCustomerID = HmacSHA256(CustomerID, kProduct);
            byte[] kDeviceId = HmacSHA256(DeviceId, kCustomerID);
            byte[] kCurr = HmacSHA256(curr, kDeviceId);
            byte[] kDelivery = HmacSHA256(DeliveryTpe, kCurr);
            byte[] kCountry = HmacSHA256(Country, kDelivery);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kCountry);

            return kSigning;
        }

        /// <summary>
        /// Compares the trimmed received signature, ordinally, with the Base64 of
        /// getFetchChargeSignatureKey.
        /// </summary>
        private bool VerifySignatureForFetchCharge(string signatureReceived, string dateStamp, string serviceName, string Product, string CompanyCode, string customerId, string deviceId)
        {
            string signatureExpected = Convert.ToBase64String(getFetchChargeSignatureKey(dateStamp, serviceName, Convert.ToString(Product), CompanyCode, customerId, deviceId));
            if (signatureExpected.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Uses the same fields as the POTSOI key, but the product is hashed after customer and
        /// device rather than right after service. Identical inputs therefore produce a different
        /// key than getPOTSOISignatureKey.
        /// </summary>
        private byte[] getFetchChargeSignatureKey(string dateStamp, string serviceName, string Product, string CompanyCode, string customerId, string deviceId)
        {
            String secret = "SIGNATURE_SECRET_PLACEHOLDER";
            byte[] kSecret = System.Text.Encoding.UTF8.GetBytes(secret.ToCharArray());
            byte[] kDate = HmacSHA256(dateStamp, kSecret);
            byte[] kCompany = HmacSHA256(CompanyCode, kDate);
            byte[] kService = HmacSHA256(serviceName, kCompany);
            byte[] kCustomerID = HmacSHA256(customerId, kService);
            byte[] kDeviceId = HmacSHA256(deviceId, kCustomerID);

            byte[] kProduct = HmacSHA256(Product, kDeviceId);
            byte[] kSigning = HmacSHA256("SignatureVersion4", kProduct);

            return kSigning;
        }

        /// <summary>
        /// After a signature match, reads charge rows from the first table of the DataSet that
        /// FetchCharge returns. Rows there give code 1; a null or empty first table gives code 2.
        /// </summary>
        internal FetchChargeResponse FetchCharge(FetchChargeRequest FetchChargeData)
        {
            FetchChargeResponse resp = new FetchChargeResponse();
            try
            {
                logic = new MobBLL.TORNENO_LOGIC();
                bool IsValid = VerifySignatureForFetchCharge(FetchChargeData.signature, FetchChargeData.dateStamp, FetchChargeData.serviceName, FetchChargeData.PdtCode, FetchChargeData.CompanyCode, FetchChargeData.CustomerID, FetchChargeData.DeviceID);
                if (IsValid)
                {
                    DataSet ChargeDetailsDs = logic.FetchCharge(Convert.ToInt32(FetchChargeData.PdtCode), resp);
                    // Only Tables[0] is examined. resp is also passed to FetchCharge, but here
                    // only the returned DataSet is used to fill the response.
                    if (ChargeDetailsDs.Tables[0] != null && ChargeDetailsDs.Tables[0].Rows.Count > 0)
                    {
                        List<ChargeDetails> Chargedetailslist = new List<ChargeDetails>();
                        Chargedetailslist = ConvertDataTable<ChargeDetails>(ChargeDetailsDs.Tables[0]);
                        // ChargeDetails is attached only when conversion yields at least one item;
                        // code 1 is set either way once rows were found.
                        if (Chargedetailslist.Count > 0)
                        {
                            resp.ChargeDetails = Chargedetailslist;
                        }
                        resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        resp.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully Charge Details");
                    }
                    else
                    {
                        resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                        resp.ApiResponse = GetApiResponse(2, "Fail", "Faid Record");
                    }
                }
                else
                {
                    resp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
                }
                MLog log = new MLog();
                log.tableName = "FetchCharge";
                log.serviceName = "FetchCharge";
                log.reqValue = JsonConvert.SerializeObject(FetchChargeData);
                if (resp != null)
                {
                    log.resValue = JsonConvert.SerializeObject(resp);
                }
                log.deviceID = Convert.ToString(FetchChargeData.DeviceID);
                log.serviceStatus = JsonConvert.SerializeObject(resp.ApiResponse);
                log.reqFrom = "1";
                logic.writeLog(log);
            }
            catch (Exception ex)
            {
                // An exception from the signature check, the conversion or the first log lands
                // here. The partly built response is logged with the exception text and then
                // returned.
                MLog log = new MLog();
                log.tableName = "Catch Error-Helper";
                log.serviceName = "FetchPOTSOI";
                log.reqValue = JsonConvert.SerializeObject(FetchChargeData);
                log.deviceID = Convert.ToString(FetchChargeData.DeviceID.ToString());
                log.resValue = JsonConvert.SerializeObject(resp);
                log.userID = String.Empty;
                log.serviceStatus = ex.ToString();
                log.reqFrom = "1";
                logic.writeLog(log);
            }
            return resp;
        }

        /// <summary>
        /// Passes the request straight to FetchJudoTxn with no signature check, and sets code 1 on
        /// whatever response comes back. The log records the fixed device ID "WEB".
        /// </summary>
        internal JudoTxnResponse JudoTxn(JudoTxnRequest regData)
        {
            JudoTxnResponse resp = new JudoTxnResponse();
            logic = new MobBLL.TORNENO_LOGIC();
            resp = logic.FetchJudoTxn(regData);
            resp.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
            MLog log = new MLog();
            log.tableName = "PBC147RM";
            log.serviceName = "JudoTxn";
            log.reqValue = JsonConvert.SerializeObject(regData);
            log.resValue = JsonConvert.SerializeObject(resp);
            log.deviceID = Convert.ToString("WEB");
            log.userID = String.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(resp.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            return resp;
        }

        /// <summary>
        /// Forwards the KYC error details to the business layer and returns its long result as is;
        /// no log record is written here.
        /// </summary>
        internal long KYCIDMISSIONLOG(string IDno, string MobileNo, string ErrorDescription, int Source, string Name)
        {
           
                DocUploadResponse resp = new DocUploadResponse();
                logic = new MobBLL.TORNENO_LOGIC();
            return logic.KYCIDMISSIONLOG(IDno, MobileNo, ErrorDescription, Source, Name);
        }

        /// <summary>
        /// Sends the edit to the business layer and maps the Status column of the first row. "1"
        /// gives code 1, "-99" gives code 2 for a modification request already on file, and any
        /// other value gives code 2 with a generic error.
        /// </summary>
        internal EditProfileResponse EditProfile(EditProfileRequest EditProfile)
        {
            SqlCommand SqlCmd = new SqlCommand();
            EditProfileResponse resp = new EditProfileResponse();
            logic = new MobBLL.TORNENO_LOGIC();
            DataTable editResult = logic.EditProfile(EditProfile);
            resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            // A null or empty table skips every branch, so ApiResponse keeps the value the new
            // EditProfileResponse started with; the stamp is still set.
            if (editResult != null && editResult.Rows.Count > 0)
           {
                if (editResult.Rows[0]["Status"].ToString() == "1")
                {
                    resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    resp.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully logged in and Fetch Details");
                }
                else if (editResult.Rows[0]["Status"].ToString() == "-99")
                {
                    resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    resp.ApiResponse = GetApiResponse(2, "FAILURE", "We already got your request for modification.");               
                }
                else
                {
                    resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    resp.ApiResponse = GetApiResponse(2, "FAILURE", "Some Error Occured.");               
                }               
            }
            resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            MLog log = new MLog();
            log.tableName = "PBC147RM";
            log.serviceName = "EditProfile";
            log.reqValue = JsonConvert.SerializeObject(EditProfile);
            log.resValue = JsonConvert.SerializeObject(resp);
            log.deviceID = Convert.ToString(EditProfile.deviceId);
            log.userID = String.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(resp.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            return resp;
        }

        /// <summary>
        /// Maps custPreRegID in the first returned row. A value other than "0" means the re-KYC
        /// details were saved (code 1), "0" means a renewal request already exists (code 2), and a
        /// null or empty table gives code 2 "Record failed".
        /// </summary>
        internal RekycResponse Rekyc(RekycRequest objRekycRequest)
        {
            RekycResponse resp = new RekycResponse();
            logic = new MobBLL.TORNENO_LOGIC();
            DataTable custkycResult = logic.RekycOperation(objRekycRequest);
            string ResultKycDb = string.Empty;
            string TranRemitIdDb = string.Empty;
            string SerialNoDb = string.Empty;
            string RemitKycIdDb = string.Empty;
            // The Rows.Count check comes before reading Rows[0], and && short-circuits, so an
            // empty table never indexes a missing row.
            if (custkycResult != null && custkycResult.Rows.Count > 0 && custkycResult.Rows[0]["custPreRegID"].ToString() != "0")
            {
                resp.SucessFlag = ResultKycDb;
                resp.ApiResponse = GetApiResponse(1, "SUCCESS", "Dear Customer,Your details have been saved. The details will be verified and you will get a Call, Email or SMS from Customer Executive.");
            }
            else if (custkycResult != null && custkycResult.Rows.Count > 0 && custkycResult.Rows[0]["custPreRegID"].ToString() == "0")
            {
                resp.SucessFlag = ResultKycDb;
                resp.ApiResponse = GetApiResponse(2, "Failure", "Dear Customer, We already got your request for id renewal.");
            }
            else
            {
                resp.ApiResponse = GetApiResponse(2, "Failure", "Record failed please try again.");
            }
            // The stamp is set once, after all three branches, so every outcome carries it.
            resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
            MLog log = new MLog();
            log.tableName = "PBC143KYCDOCU";
            log.serviceName = "Rekyc";
            log.reqValue = JsonConvert.SerializeObject(objRekycRequest);
            log.resValue = JsonConvert.SerializeObject(resp);
            log.deviceID = Convert.ToString(objRekycRequest.DeviceId);
            log.userID = String.Empty;
            log.serviceStatus = JsonConvert.SerializeObject(resp.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            return resp;
        }

        /// <summary>
        /// Verifies the parameter signature, then lets FetchParameter fill the caller's resp and
        /// returns the object it gives back as resp1. On authentication failure the fresh resp1 is
        /// returned instead of the resp passed in.
        /// </summary>
        internal FetchParameterResponse FetchParameter(FetchParameterRequest FetchParameterData, FetchParameterResponse resp)
        {
            FetchParameterResponse resp1 = new FetchParameterResponse();
            try
            {
                logic = new MobBLL.TORNENO_LOGIC();
                bool IsValid = VerifySignatureForFetchParameter(FetchParameterData.signature, FetchParameterData.dateStamp, FetchParameterData.CompanyCode, FetchParameterData.serviceName, FetchParameterData.PdtCode, FetchParameterData.CustomerID, FetchParameterData.DeviceID, FetchParameterData.CurrCode, FetchParameterData.DeliveryType, FetchParameterData.ContryCode);
                if (IsValid)
                {
                    // Whatever FetchParameter returns becomes resp1, so the stamp and ApiResponse
                    // go on that instance and not necessarily on the caller's resp.
                    resp1 = logic.FetchParameter(FetchParameterData, resp);
                    resp1.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    resp1.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully SOI and POT");
                }
                else
                {
                    // The caller's resp is left untouched on this path.
                    resp1.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
                }
                MLog log = new MLog();
                log.tableName = "FetchPOTSOI";
                log.serviceName = "FetchPOTSOI";
                log.reqValue = JsonConvert.SerializeObject(FetchParameterData);
                if (resp1 != null)
                {
                    log.resValue = JsonConvert.SerializeObject(resp1);
                }
                log.deviceID = Convert.ToString(FetchParameterData.DeviceID);
                log.serviceStatus = JsonConvert.SerializeObject(resp1.ApiResponse);
                log.reqFrom = "1";
                logic.writeLog(log);
            }
            catch (Exception ex)
            {
                MLog log = new MLog();
                log.tableName = "Catch Error-Helper";
                log.serviceName = "FetchPOTSOI";
                log.reqValue = JsonConvert.SerializeObject(FetchParameterData);
                log.deviceID = Convert.ToString(FetchParameterData.DeviceID.ToString());
                log.resValue = JsonConvert.SerializeObject(resp1);
                log.userID = String.Empty;
                log.serviceStatus = ex.ToString();
                log.reqFrom = "1";
                logic.writeLog(log);
            }
            return resp1;
        }

        /// <summary>
        /// Verifies the request and asks the business layer for the sub-agents of AgentCode. A null
        /// SubAgentList gives code 3 "No Record Found", and anything else gives code 1, so an empty
        /// but non-null list still counts as success.
        /// </summary>
        internal FetchSubAgentResponse FetchSubAgent(FetchSubAgentRequest FetchSubAgentData)
        {
            FetchSubAgentResponse resp = new FetchSubAgentResponse();

            logic = new MobBLL.TORNENO_LOGIC();
            bool IsValid = VerifySignatureForSubAgent(FetchSubAgentData);

            if (IsValid)
            {
                resp = logic.FetchSubAgent(FetchSubAgentData.AgentCode, resp);
                // The null check applies to the object FetchSubAgent returned, which replaces the
                // one created above.
                if (resp.SubAgentList == null)
                {
                    resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    resp.ApiResponse = GetApiResponse(3, "FAILURE", "No Record Found");
                }
                else
                {
                    resp.latestDataFetchTime = DateTime.UtcNow.Date.ToString();
                    resp.ApiResponse = GetApiResponse(1, "SUCCESS", "Succesfully Fetched SubAgent Details");
                }
            }
            else
            {
                resp.ApiResponse = GetApiResponse(2, "FAILURE", "Authentication is failed");
            }
            MLog log = new MLog();
            log.tableName = "PBC800AGENTSUB";
            log.serviceName = "FetchSubAgent";
            log.reqValue = JsonConvert.SerializeObject(FetchSubAgentData);
            if (resp != null)
            {
                log.resValue = JsonConvert.SerializeObject(resp);
            }
            log.deviceID = Convert.ToString(FetchSubAgentData.DeviceId);
            // userID is filled only when AgentCode converts to a non-empty string; otherwise the
            // MLog keeps its initial userID.
            if (Convert.ToString(FetchSubAgentData.AgentCode) != string.Empty)
            {
                log.userID = Convert.ToString(FetchSubAgentData.AgentCode);
            }

            log.serviceStatus = JsonConvert.SerializeObject(resp.ApiResponse);
            log.reqFrom = "1";
            logic.writeLog(log);
            return resp;
        }
    }
}
