/*
 * Holds only data types for the mobile service and no behaviour. The response types pair an
 * ApiResponseData status block with a latestDataFetchTime string and the payload of one call. The
 * mail types hold the name, contact and OTP values used to build notifications. Response
 * constructors are protected internal, so only this assembly or derived types create them, while
 * their public properties are what JSON serialization writes out.
 */
#region using ...
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.Remoting.Messaging;


using TALTAREL.MobMailFactorys;
using TALTAREL.MobMails;
using TALTAREL.MobBLL;

using System.Security.Cryptography;
using System.Net.Http.Headers;
using System.Net.Http;
using Newtonsoft.Json;
using System.Net.Http.Formatting;

using TALTAREL.MobDAL;

using TALTAREL.Commonclasses;

#endregion

namespace TALTAREL.MobHelper
{
    /// <summary>
    /// A login record. Status is int? so a missing status stays null rather than becoming 0.
    /// LastLogInDateTime is kept as text.
    /// </summary>
    public class Login
    {
        public int LoginId { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string REM_EMAIL { get; set; }
        public int? Status { get; set; }
        public string LastLogInDateTime { get; set; }
    }

    /// <summary>
    /// The smallest response, carrying only the status block.
    /// </summary>
    public class AuthenticateUserResponse
    {
        protected internal AuthenticateUserResponse() { }

        public ApiResponseData ApiResponse { get; set; }
    }
    /// <summary>
    /// Adds the fetched customer detail and the fetch time to the status block.
    /// </summary>
    public class AuthenticateAndFetchDataResponse
    {
        protected internal AuthenticateAndFetchDataResponse() { }

        public ApiResponseData ApiResponse { get; set; }
        public FetchCustomerDetail fetchCustomer { get; set; }
        public string latestDataFetchTime { get; set; }
    }
    /// <summary>
    /// Activation reply with customer ID, UID, fcmToken and the CustomerMail rows that hold the OTP
    /// and name for the notification.
    /// </summary>
    public class ActivateAccountResponse
    {
        protected internal ActivateAccountResponse() { }

        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        public string customerId { get; set; }
        public string UID { get; set; }

        public string fcmToken { get; set; }
        public List<CustomerMail> CustomerMail { get; set; }
    }
    /// <summary>
    /// Forgot-PIN reply, returning the customer ID and the CustomerMail rows used for the OTP
    /// message.
    /// </summary>
    public class ForgetPINResponse
    {
        protected internal ForgetPINResponse() { }

        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        public string customerId { get; set; }

        public List<CustomerMail> CustomerMail { get; set; }
    }
    public class ActivateMPINResponse
    {
        protected internal ActivateMPINResponse() { }

        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
    }
    /// <summary>
    /// The resend replies differ in their row type: this one uses CustomerMail, the registration
    /// resend uses CustomerRegResendMail, and the transaction resend uses CustomerTXNMail with a
    /// txnId.
    /// </summary>
    public class FetchResendOTPResponse
    {
        protected internal FetchResendOTPResponse() { }

        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
        public List<CustomerMail> CustomerMail { get; set; }
    }
    public class FetchRegResendOTPResponse
    {
        protected internal FetchRegResendOTPResponse() { }

        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
        public List<CustomerRegResendMail> CustomerMail { get; set; }
    }
    public class FetchResendOTPTXNResponse
    {
        protected internal FetchResendOTPTXNResponse() { }

        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string txnId { get; set; }
        public List<CustomerTXNMail> CustomerMail { get; set; }
    }
    public class FetchOTPResponse
    {
        protected internal FetchOTPResponse() { }

        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }

        public List<CustomerMail> CustomerMail { get; set; }
    }
    /// <summary>
    /// Transaction reply. The three image counts are strings, not numbers, so callers parse them if
    /// they need arithmetic.
    /// </summary>
    public class AddTransactionResponse
    {
        protected internal AddTransactionResponse() { }

        public string latestDataFetchTime { get; set; }

        public ApiResponseData ApiResponse { get; set; }

        public List<TransactionOut> TxnDetail { get; set; }
        public string imgPhotoIdCount { get; set; }
        public string imgAddrIdCount { get; set; }
        public string imgSOFundIdCount { get; set; }
    }

    /// <summary>
    /// Transaction OTP data, adding the beneficiary name to the customer's name, mobile and email.
    /// </summary>
    public class CustomerTXNMail
    {
        public string OTP { get; set; }
        public string REM_FULLNAME { get; set; }
        public string Mobile { get; set; }
        public string CustEmail { get; set; }
        public string BeneName { get; set; }
    }
    public class CustomerPwdMail
    {
        public string Email { get; set; }
        public string FULLNAME { get; set; }
        public string Mobile { get; set; }
    }
    /// <summary>
    /// The email property is spelled EMail here, Email in CustomerPwdMail and CustEmail in
    /// CustomerMPINMail and CustomerTXNMail; each type must be filled by its own name.
    /// </summary>
    public class CustomerMail
    {
        public string OTP { get; set; }
        public string FULLNAME { get; set; }
        public string EMail { get; set; }
    }
    public class CustomerMPINMail
    {
        public string OTP { get; set; }
        public string FULLNAME { get; set; }
        public string CustEmail { get; set; }
    }
    /// <summary>
    /// One transaction result: its ID plus an amount-exceed status and its message text.
    /// </summary>
    public class TransactionOut
    {
        public string transactionId { get; set; }
        public string AmtExceedStatus { get; set; }
        public string AmtExceedStatusMsg { get; set; }
    }
    public class TransactionStatusUpdateResponse
    {
        protected internal TransactionStatusUpdateResponse() { }

        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string transactionId { get; set; }
    }
    /// <summary>
    /// Carries two lists at once, the beneficiary banks and the agent list, under one status block.
    /// </summary>
    public class FetchBeneficiaryBankResponse
    {
        protected internal FetchBeneficiaryBankResponse() { }

        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<BENEBANK> beneBank { get; set; }

        public List<AgentList> AgentListData { get; set; }
    }
   
    public class FetchBeneStateResponse
    {
        protected internal FetchBeneStateResponse() { }

        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<BeneBankState> beneState { get; set; }

    }

    /// <summary>
    /// Returns the UBLBranchList rows with the usual time and status fields.
    /// </summary>
    public class FetchUBLBranchNameResponse
    {
        protected internal FetchUBLBranchNameResponse() { }

        public List<UBLBranchList> UBLBranchList { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
    }

    /// <summary>
    /// One branch row. Every field, including codes, IDs and BBMACCNOLEN, is held as a string.
    /// </summary>
    public class UBLBranchList
    {
        public string BANKNAME { get; set; }
        public string BANKCODE { get; set; }
        public string BRNAME { get; set; }
        public string BRCODE { get; set; }
        public string BRPHONE { get; set; }
        public string SWIFTCODE { get; set; }
        public string BRADDRESS { get; set; }
        public string BANKID { get; set; }
        public string BRANCHID { get; set; }
        public string ROUTECODE { get; set; }
        public string ROUTETYPE { get; set; }
        public string BBMACCNOLEN { get; set; }
    }
}
