/*
 * Shapes for a customer card call. The request pairs the customer ID with card number, expiry and
 * holder name, alongside the usual signature, device, service, date and company fields. The
 * response returns a list of card rows keyed by remcode rather than by customer ID. Its protected
 * internal constructor means code outside this assembly can only create it through a subclass.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace TALTAREL.MobHelper
{
    public class CustCardRequest
    {
        public string signature { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string CustID { get; set; }
        public string CardExpiryDate { get; set; }
        public string CardNo { get; set; }
        public string AccountHolderName { get; set; }
        
    }
    public class CustCardResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<CardDetails> CardDetails { get; set; }       
        protected internal CustCardResponse()
        {
        }
    }
    public class CardDetails
    {
        public string cardno { get; set; }
        public string remcode { get; set; }
        public string accountholdername { get; set; }
        public string cardexpirydate { get; set; }
    }

    
}
