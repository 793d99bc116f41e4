/*
 * Request naming a customer and a transaction reference with the standard signature, device,
 * service, date and company fields. The response carries only a fetch time and the API status
 * block.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace TALTAREL.MobHelper
{
    public class TxnSucessRequest
    {
        public string signature { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string CustID { get; set; }
        public string txnRefno { get; set; }
    }
    
    public class TxnSucessResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        protected internal TxnSucessResponse()
        {
        }
    }

    
}
