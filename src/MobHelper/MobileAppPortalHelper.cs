/*
 * Declares further request shapes for OTP, transaction and lookup calls, plus the ApiResponseData
 * status block that every response type in HelperData.cs embeds. All are data-only classes. The
 * verify requests send an OTP keyed by phone, beneficiary or transaction reference. The matching
 * resend requests carry the key without the OTP. The lookup requests in the second region name
 * their header fields signatureReceived and cmpyCode instead of signature and companyCode.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
	#region ActivationRequestData
		/// <summary>
		/// Identifies the target only by Phone and DeviceId. FetchResendOTPRequest further down has
		/// exactly the same members.
		/// </summary>
		public class FetchResendOTPPINRequest
		{
			public string signature { get; set; }
			public string Phone { get; set; }
			public string DeviceId { get; set; }
			public string serviceName { get; set; }
			public string dateStamp { get; set; }
			public string CompanyCode { get; set; }
		}

		/// <summary>
		/// Adds OTP to the resend shape. Because it is a string, a leading zero as in "012345"
		/// survives, where an int would drop it.
		/// </summary>
		public class FetchVerfiyOTPPINRequest
		{
			public string signature { get; set; }
			public string Phone { get; set; }
			public string DeviceId { get; set; }
			public string serviceName { get; set; }
			public string dateStamp { get; set; }
			public string CompanyCode { get; set; }
			public string OTP { get; set; }
		}

		/// <summary>
		/// Keys the OTP by BeneficiaryID together with CustomerID and has no Phone field.
		/// </summary>
		public class FetchVerfiyOTPBeneRequest
		{
			public string signature { get; set; }			
			public string DeviceId { get; set; }
			public string serviceName { get; set; }
			public string dateStamp { get; set; }
			public string CompanyCode { get; set; }
			public string OTP { get; set; }
			public string BeneficiaryID { get; set; }
			public string CustomerID { get; set; }
		}	
	
		/// <summary>
		/// Spells the reference TXNRefNO, while FetchResendOTPTxnRequest uses txnRefNo, so code
		/// that maps between the two must handle both names.
		/// </summary>
		public class FetchVerfiyOTPTXNRequest
		{
			public string signature { get; set; }
			public string DeviceId { get; set; }
			public string serviceName { get; set; }
			public string dateStamp { get; set; }
			public string CompanyCode { get; set; }
			public string OTP { get; set; }
			public string TXNRefNO { get; set; }
			public string CustomerID { get; set; }
		}
	
		public class FetchResendOTPBeneRequest
		{
			public string signature { get; set; }
			public string DeviceId { get; set; }
			public string serviceName { get; set; }
			public string dateStamp { get; set; }
			public string CompanyCode { get; set; }
			public string BeneficiaryID { get; set; }
			public string CustomerID { get; set; }
		}


		/// <summary>
		/// Unlike its verify counterpart, it carries no CustomerID; only txnRefNo identifies the
		/// transaction.
		/// </summary>
		public class FetchResendOTPTxnRequest 
		{
			public string signature { get; set; }
			public string DeviceId { get; set; }
			public string serviceName { get; set; }
			public string dateStamp { get; set; }
			public string CompanyCode { get; set; }
			public string txnRefNo { get; set; }
		}

		/// <summary>
		/// PdtRemIDType is the only numeric member. Every amount, rate and charge is a string, and
		/// so is IsBenefit, so a consumer must parse RMFCAmount, RMRate or Charge before any
		/// arithmetic or comparison.
		/// </summary>
		public class AddTransactionRequest
		{
			public int PdtRemIDType { get; set; }
			public string signature { get; set; }
			public string CustomerID { get; set; }
			public string DeviceId { get; set; }
			public string CompanyCode { get; set; }
			public string serviceName { get; set; }
			public string dateStamp { get; set; }
			public string RMFCAmount{ get; set; }
			public string REMITTERID{ get; set; }
			public string REMSRCINCOME { get; set; }
			public string REMPOT { get; set; }
			public string  RedeemAmt { get; set; }
			public string RMRate { get; set; }
			public string  RMLCAmt { get; set; }
			public string remark { get; set; }
			public string BeneficiaryAmount { get; set; }
			public string BackendCharge { get; set; }
			public string Charge { get; set; }
			public string ChargeinUSD { get; set; }
			public string IsBenefit { get; set; }
	}
		/// <summary>
		/// Identifies the transaction by txnRefNo along with REMITTERID and CustomerID, and carries
		/// the new value in Status as free text.
		/// </summary>
		public class TransactionStatusUpdateRequest
		{
			public string signature { get; set; }
			public string CustomerID { get; set; }
			public string DeviceId { get; set; }
			public string CompanyCode { get; set; }
			public string serviceName { get; set; }
			public string dateStamp { get; set; }
			public string REMITTERID { get; set; }
			public string Status { get; set; }
			public string txnRefNo { get; set; }	
		}	
	
		/// <summary>
		/// Keyed by CustomerID alone, with no Phone or DeviceId.
		/// </summary>
		public class FetchRegResendOTPRequest
		{
			public string signature { get; set; }
			public string CustomerID { get; set; }
			public string serviceName { get; set; }
			public string dateStamp { get; set; }
			public string CompanyCode { get; set; }
		}

		public class FetchResendOTPRequest
		{
			public string signature { get; set; }
			public string Phone { get; set; }
			public string DeviceId { get; set; }
			public string serviceName { get; set; }
			public string dateStamp { get; set; }
			public string CompanyCode { get; set; }
		}

	/// <summary>
	/// Unlike the response types in HelperData.cs, it has an implicit public constructor and no
	/// ApiResponse member. It carries OTP, Email and Phone next to the header fields.
	/// </summary>
	public class FetchActivateAccountResponse
	{
		public string OTP { get; set; }
		public string Email { get; set; }
		public string Phone { get; set; }
			public string DeviceId { get; set; }
			public string serviceName { get; set; }
			public string dateStamp { get; set; }
			public string CompanyCode { get; set; }
	}
		
	#endregion
	#region SignupRequestData
	/// <summary>
	/// Filters by currency, DestCountry and DeliveryType, and has no customer or device field.
	/// </summary>
	public class FetchProductRequest
	{
		public string signatureReceived { get; set; }  
		public string serviceName { get; set; }
		public string dateStamp { get; set; }
		public string cmpyCode { get; set; }
			public string currency { get; set; }
			public string DestCountry { get; set; }
			public string DeliveryType { get; set; }
		}	

	/// <summary>
	/// Carries every branch filter in one request: branchName, swiftCode, country, currency,
	/// deliveryType, beneBankCode, beneState and beneDistrict.
	/// </summary>
	public class FetchBranchRequest
	{
		public string signatureReceived { get; set; }
		public string serviceName { get; set; }
		public string dateStamp { get; set; }
		public string cmpyCode { get; set; }
		public string branchName { get; set; }
		public string customerID { get; set; }
		public string DeviceId { get; set; }
		public string swiftCode { get; set; }
		public string country { get; set; }
		public string currency { get; set; }
		public string deliveryType { get; set; }
		public string beneBankCode { get; set; }
		public string beneState { get; set; }
		public string beneDistrict { get; set; }
	}


	/// <summary>
	/// ProductCode is an int, so when unset it reads 0 rather than null, unlike string filters such
	/// as cou.
	/// </summary>
	public class FetchBankRequest
	{
		public string signatureReceived { get; set; }
		public string serviceName { get; set; }
		public string dateStamp { get; set; }
		public string cmpyCode { get; set; }
		public string cou { get; set; }
		public string DeviceId { get; set; }
		public string customerID { get; set; }
			public int ProductCode { get; set; }
}

	public class FetchStateRequest
	{
		public string signatureReceived { get; set; }
		public string serviceName { get; set; }
		public string dateStamp { get; set; }
		public string cmpyCode { get; set; }
		public string bankCode { get; set; }
		public string DeviceId { get; set; }
		public string customerID { get; set; }
	}

	/// <summary>
	/// Needs both beneStateCode and beneBankCode, whereas FetchStateRequest takes only bankCode.
	/// </summary>
	public class FetchDistrictRequest
	{
		public string signatureReceived { get; set; }
		public string serviceName { get; set; }
		public string dateStamp { get; set; }
		public string cmpyCode { get; set; }
		public string beneStateCode { get; set; }
		public string beneBankCode { get; set; }
		public string DeviceId { get; set; }
		public string customerID { get; set; }
	}
	#endregion

	#region ResponseData

	/// <summary>
	/// StatusCode is an int, so it reads 0 when unset. Message, Details and TimeStamp are strings,
	/// so the time arrives as text.
	/// </summary>
	public class ApiResponseData
	{
		public int StatusCode { get; set; }
		public string Message { get; set; }
		public string Details { get; set; }
		public string TimeStamp { get; set; }
	}

	#endregion
}
