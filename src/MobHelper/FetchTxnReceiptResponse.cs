/*
 * Defines the request and response shapes for fetching transaction receipts, with a plain and an
 * agent variant of each. Both requests carry the shared signature, serviceName, dateStamp and
 * DeviceId header, name the company code cmpyCode, and select a receipt by txnRefNo and
 * customerID. Each response wraps a list of its own row type (TxnReceipt or AgentTxnReceipt) with
 * latestDataFetchTime and ApiResponse, and can be constructed only inside this assembly or by
 * subclasses. All amounts, rates and statuses stay strings here, with no parsing or arithmetic.
 */
using System.Collections.Generic;
using System.Web;

namespace TALTAREL.MobHelper
{
    /// <summary>
    /// Has the same seven properties as FetchAgentTxnReceiptRequest, but it is a distinct type, so
    /// neither can be passed where the other is expected.
    /// </summary>
    public class FetchTxnReceiptRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string cmpyCode { get; set; }
        public string txnRefNo { get; set; }
        public string DeviceId { get; set; }
        public string customerID { get; set; }
    }

    /// <summary>
    /// Wraps AgentTxnReceipt rows rather than TxnReceipt rows. Otherwise it matches
    /// FetchTxnReceiptResponse field for field.
    /// </summary>
    public class FetchAgentTxnReceiptResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<AgentTxnReceipt> TxnReceipt { get; set; }

        protected internal FetchAgentTxnReceiptResponse()
        {
        }
    }

    /// <summary>
    /// Matches FetchTxnReceiptRequest property for property. The company code is again named
    /// cmpyCode, not CompanyCode as in most other requests.
    /// </summary>
    public class FetchAgentTxnReceiptRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string cmpyCode { get; set; }
        public string txnRefNo { get; set; }
        public string DeviceId { get; set; }
        public string customerID { get; set; }
    }

    /// <summary>
    /// A receipt row whose money fields (PayoutAmt, PayInAmt, Rate, Charge, Discount, NetAmount,
    /// MarketRate, SaveAmount, BackendCharge, FCAmount) are all strings. Nothing here derives
    /// NetAmount from the others, so any consistency between them comes from whoever fills the row.
    /// </summary>
    public class TxnReceipt
    {
        public string txnRefNo { get; set; }
        public string CurrName { get; set; }
        public string BenMobileNo { get; set; }
        public string BenDelvrTypeID { get; set; }
        public string RMStatus { get; set; }
        public string BenNicKName { get; set; }
        public string BeneAccountName { get; set; }
        public string BeneAccountNo { get; set; }
        public string BeneBank { get; set; }
        public string BeneBranch { get; set; }
        public string IFSCCode { get; set; }
        public string SourceOfIncome { get; set; }
        public string PurposeOfTran { get; set; }
        public string PayoutAmt { get; set; }
        public string PayInAmt { get; set; }
        public string Rate { get; set; }
        public string Charge { get; set; }
        public string Discount { get; set; }
        public string NetAmount { get; set; }
        public string BeneAccountType { get; set; }
        public string MarketRate { get; set; }
        public string SaveAmount { get; set; }
        public string BackendCharge { get; set; }
        public string FCAmount { get; set; }
        public string BeneficiaryAmonut { get; set; }
        public string Paytype { get; set; }
        public string AgentDetail { get; set; }
    }

    /// <summary>
    /// Repeats every TxnReceipt property and adds six more: Message, IsCashCollected and the
    /// customer's name, ID number, mobile number and ID type. It does not inherit from TxnReceipt,
    /// so code written for one row type will not accept the other.
    /// </summary>
    public class AgentTxnReceipt
    {
        public string txnRefNo { get; set; }
        public string CurrName { get; set; }
        public string BenMobileNo { get; set; }
        public string BenDelvrTypeID { get; set; }
        public string RMStatus { get; set; }
        public string BenNicKName { get; set; }
        public string BeneAccountName { get; set; }
        public string BeneAccountNo { get; set; }
        public string BeneBank { get; set; }
        public string BeneBranch { get; set; }
        public string IFSCCode { get; set; }
        public string SourceOfIncome { get; set; }
        public string PurposeOfTran { get; set; }
        public string PayoutAmt { get; set; }
        public string PayInAmt { get; set; }
        public string Rate { get; set; }
        public string Charge { get; set; }
        public string Discount { get; set; }
        public string NetAmount { get; set; }
        public string BeneAccountType { get; set; }
        public string MarketRate { get; set; }
        public string SaveAmount { get; set; }
        public string BackendCharge { get; set; }
        public string FCAmount { get; set; }
        public string BeneficiaryAmonut { get; set; }
        public string Paytype { get; set; }
        public string AgentDetail { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// IsCashCollected is a string, not a bool. Its accepted values are decided by the code
        /// that fills or reads it.
        /// </summary>
        public string IsCashCollected { get; set; }
        public string CustNAme { get; set; }
        public string CustIDNo { get; set; }
        public string CustMobNo { get; set; }
        public string CustIDType { get; set; }
    }

    public class FetchTxnReceiptResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<TxnReceipt> TxnReceipt { get; set; }

        /// <summary>
        /// Protected internal constructor, as on the agent variant, so callers outside this
        /// assembly cannot instantiate it directly.
        /// </summary>
        protected internal FetchTxnReceiptResponse()
        {
        }
    }

    /// <summary>
    /// Holds a single MerchantIden string and has none of the shared response fields. Unlike the
    /// Fetch responses, it keeps the implicit public constructor.
    /// </summary>
    public class MerchantResponse
    {
        public string MerchantIden { get; set; }
    }
}
