/*
 * Declares the request and response shapes for the mobile service calls in this namespace as plain
 * get/set property bags, with no logic or validation. Most request types repeat a header of
 * signature, serviceName, dateStamp and companyCode, with casing that varies by type. Most also
 * carry a customer and device identifier before their call-specific fields. Each response type
 * holds a flag string, a list of record types declared here or in the sibling files, or both,
 * alongside latestDataFetchTime and an ApiResponseData status block. Response types expose only a
 * protected internal constructor, while request and record types keep the implicit public one.
 */
using System.Collections.Generic;
using System.Web;

namespace TALTAREL.MobHelper
{
	#region SignupRequest
	/// <summary>
	/// Carries only the shared header plus customerID and DeviceId. Every field, dateStamp
	/// included, is a string, so formatting and parsing are left to the code that fills and reads
	/// it.
	/// </summary>
	public class FetchRateRequest
	{
		public string signature { get; set; }
		public string serviceName { get; set; }
		public string dateStamp { get; set; }
		public string companyCode { get; set; }
		public string customerID { get; set; }
		public string DeviceId { get; set; }
	}
	/// <summary>
	/// Extends the FetchRateRequest fields with beneficiaryID and LCAmount. LCAmount is a string,
	/// so a value such as "150.500" travels unparsed and any numeric check happens wherever it is
	/// read.
	/// </summary>
	public class FetchBeneRateRequest
	{
		public string signature { get; set; }
		public string serviceName { get; set; }
		public string dateStamp { get; set; }
		public string companyCode { get; set; }
		public string customerID { get; set; }
		public string beneficiaryID { get; set; }
		public string DeviceId { get; set; }
		public string LCAmount { get; set; }
	}

	/// <summary>
	/// Has the same members as FetchRateRequest, but as a separate type, so a field added to one
	/// does not appear in the other.
	/// </summary>
	public class FetchTransactionStatusRequest
	{
		public string signature { get; set; }
		public string serviceName { get; set; }
		public string dateStamp { get; set; }
		public string companyCode { get; set; }
		public string customerID { get; set; }
		public string DeviceId { get; set; }
	}

	/// <summary>
	/// Carries the new value in Passwrd and the previous one in OldPwd, both plain strings with no
	/// format rules enforced here.
	/// </summary>
	public class UserChangePwdRequest
	{
		public string signature { get; set; }
		public string serviceName { get; set; }
		public string dateStamp { get; set; }
		public string companyCode { get; set; }
		public string customerID { get; set; }
		public string DeviceId { get; set; }
		public string Passwrd { get; set; }
		public string OldPwd { get; set; }
	}
	/// <summary>
	/// Every figure from RateLow through HighRate and IBRRate is a string. Comparing or ordering
	/// them needs parsing first, because in string order "10.5" sorts before "9.2".
	/// </summary>
	public class Rate
	{
		public string BC { get; set; }
		public string Grp { get; set; }
		public string Name { get; set; }
		public string Typ { get; set; }
		public string RateLow { get; set; }
		public string RateMin { get; set; }
		public string Normal { get; set; }
		public string RateMax { get; set; }
		public string HighRate { get; set; }
		public string IBRRate { get; set; }
		public string Opr { get; set; }
		public string Status { get; set; }
	}
	
	/// <summary>
	/// One entry of FetchReferalPromoResponse.ReferalPromoCustList. ReferalStatus is free text
	/// rather than an enum, so its allowed values are not fixed by this type.
	/// </summary>
	public class ReferalFriendList
	{
		public string CustomerID { get; set; }
		public string CustomerName { get; set; }
		public string Mobile { get; set; }
		public string ReferalStatus { get; set; }
	}
	/// <summary>
	/// Keeps the collected and redeemed values as separate string pairs (collPts/collAmt and
	/// redemPts/redemAmt), so one row has room for both sides. scannerimg is also text.
	/// </summary>
	public class LPHistory
	{
		public string code { get; set; }
		public string customerID { get; set; }
		public string txtSrc{ get; set; }
		public string txnRefNo { get; set; }
		public string collPts { get; set; }
		public string collAmt { get; set; }
		public string redemPts { get; set; }
		public string redemAmt { get; set; }
		public string lpName { get; set; }
		public string txnDate { get; set; }
		public string statsvalue { get; set; }
		public string merchantid { get; set; }
        public string lpcode { get; set; }
        public string scannerimg { get; set; }
    }
	/// <summary>
	/// One entry of FetchTxnStatusResponse.Transactions. Amount and LCAmnt are separate strings,
	/// and Status sits beside StatusDesc, so a code and its text travel together. The image, agent,
	/// slip and document members are strings as well.
	/// </summary>
	public class Txns
	{
		public string txnRefNo { get; set; }
		public string BeneName { get; set; }
		public string Amount { get; set; }
		public string Status { get; set; }
		public string StatusDesc { get; set; }
		public string SubmitedDate { get; set; }
        public string Currency { get; set; }
        public string Destination { get; set; }
        public string LCAmnt { get; set; }
	
	public string ImgTxnStatus { get; set; }
	public string AgentDetail { get; set; }
	public string SlipStatus { get; set; }
	public string PrimaryDoc { get; set; }
	public string SecondaryDoc { get; set; }
	public string SOIDoc { get; set; }
	}
	/// <summary>
	/// Lati and Longti hold coordinates as strings, so they must be parsed before any distance
	/// math. HtmlDetails carries markup as plain text, and how it is rendered is up to the reader.
	/// </summary>
	public class LPCmpy
	{
		public string LPID { get; set; }
		public string ImgPath { get; set; }
		public string LPCode { get; set; }
		public string Lati { get; set; }
		public string Longti { get; set; }
		public string LpCmpyName { get; set; }
		public string LpCmpyAddr { get; set; }
		public string LPDescp { get; set; }
		public string Vaildality { get; set; }
		public string Location { get; set; }
		public string HtmlDetails { get; set; }
		public string URLs { get; set; }
		public string statusvalue { get; set; }
    }

    /// <summary>
    /// Has the same member set as FetchRateRequest: the header plus customerID and DeviceId.
    /// </summary>
    public class FetchLPCmpyRequest

    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string DeviceId { get; set; }
    }

    /// <summary>
    /// Carries two separate customer identifiers, customerID and customerUniqueID, which the caller
    /// fills independently.
    /// </summary>
    public class FetchPromoCodeRequest

    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string customerUniqueID { get; set; }
        public string DeviceId { get; set; }
    }
    /// <summary>
    /// One service-call record. It stores the request and response bodies as strings in reqValue
    /// and resValue, tagged with table, service, device, user, status and origin. Unlike the
    /// request types, it has no signature or dateStamp.
    /// </summary>
    public class MLog
    {
        public string tableName { get; set; }
        public string serviceName { get; set; }
        public string reqValue { get; set; }
        public string resValue { get; set; }
        public string deviceID { get; set; }
        public string userID { get; set; }
        public string serviceStatus { get; set; }
        public string reqFrom { get; set; }

    }

    /// <summary>
    /// Has no customer identifier, so a submission is tied only to deviceId and the name, mobile
    /// and email given in it.
    /// </summary>
    public class AddContactUsRequest

    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string deviceId { get; set; }
        public string name { get; set; }
        public string mobile { get; set; }
        public string email { get; set; }
        public string reasonType { get; set; }
        public string description { get; set; }
    }

    public class AddContactUsResponse
    {
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        /// <summary>
        /// Being protected internal, this constructor is callable from any code in this assembly,
        /// but code outside it can create an instance only through a derived class. The same holds
        /// for every response type in this file.
        /// </summary>
        protected internal AddContactUsResponse() { }
    }

    /// <summary>
    /// Spells customerId and deviceId with lowercase endings, unlike customerID and DeviceId
    /// elsewhere. Any code that binds members by name must use these exact spellings.
    /// </summary>
    public class AddPromotionRequest

    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerId { get; set; }
        public string deviceId { get; set; }
        public string mobile { get; set; }
        public string description { get; set; }
    }

    public class AddPromotionResponse
    {
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal AddPromotionResponse() { }
    }

    /// <summary>
    /// Adds mobile to the header, customerID and deviceId.
    /// </summary>
    public class CheckPromotionRequest

    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string deviceId { get; set; }
        public string mobile { get; set; }
    }

    /// <summary>
    /// Carries its payload as a list of ReferalFriendList entries instead of a flag string.
    /// </summary>
    public class FetchReferalPromoResponse
    {
        public List<ReferalFriendList> ReferalPromoCustList { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchReferalPromoResponse() { }
    }

    /// <summary>
    /// Has the same members as FetchLPCmpyRequest except for the casing of deviceId.
    /// </summary>
    public class LPRequest

    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string deviceId { get; set; }
    }

    /// <summary>
    /// Returns LPHistory rows in LpHistoryList.
    /// </summary>
    public class FetchLPHistoryResponse
    {
        public List<LPHistory> LpHistoryList { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchLPHistoryResponse() { }
    }

    /// <summary>
    /// Holds two customer identifiers, referedcustomerID and customerID, as distinct members.
    /// Filling one with the other's value links the wrong customers.
    /// </summary>
    public class ConfirmPromotionRequest

    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string referedcustomerID { get; set; }
        public string customerID { get; set; }
        public string deviceId { get; set; }
        public string mobile { get; set; }
    }

    public class FetchConfirmPromotionResponse
    {
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchConfirmPromotionResponse() { }
    }

    /// <summary>
    /// Returns Txns entries in Transactions.
    /// </summary>
    public class FetchTxnStatusResponse
    {
        public List<Txns> Transactions { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchTxnStatusResponse() { }
    }

    /// <summary>
    /// Returns LPCmpy entries in LpCmpyList.
    /// </summary>
    public class FetchLPCmpyResponse
    {
        public List<LPCmpy> LpCmpyList { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchLPCmpyResponse() { }
    }

    public class FetchPromoCodeResponse
    {
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchPromoCodeResponse() { }
    }

    /// <summary>
    /// BeneRate holds BeneRateCharge entries. That record type uses decimal, int and long members
    /// instead of the strings that the other list payloads here use.
    /// </summary>
    public class FetchBeneRateResponse
    {
        public List<BeneRateCharge> BeneRate { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchBeneRateResponse() { }
    }

    /// <summary>
    /// The list member is named rateandcharge in lowercase, while its element type is
    /// RateandCharge.
    /// </summary>
    public class FetchRateResponse
    {
        public List<RateandCharge> rateandcharge { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchRateResponse() { }
    }

    /// <summary>
    /// Carries both a flag and a CustomerMail list, plus customerId.
    /// </summary>
    public class UserChangePwdResponse
    {
        public string customerId { get; set; }
        public string flag { get; set; }
		public string latestDataFetchTime { get; set; }
		public ApiResponseData ApiResponse { get; set; }
		public List<CustomerPwdMail> CustomerMail { get; set; }

        protected internal UserChangePwdResponse() { }
	}
    /// <summary>
    /// Adds IDNo beside the flag and status block.
    /// </summary>
    public class UpdatePINResponse
    {
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string IDNo { get; set; }

        protected internal UpdatePINResponse() { }
    }

    /// <summary>
    /// Spells its fields Phone, custId and CompanyCode, which differ in case from the header names
    /// above. It adds noticeId as its call-specific field.
    /// </summary>
    public class FetchNotificRequest
    {
        public string signature { get; set; }
        public string Phone { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string noticeId { get; set; }
        public string custId { get; set; }
    }
	#endregion
}
