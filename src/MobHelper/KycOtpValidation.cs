/*
 * OTP check for KYC. The request submits the phone, the OTP and the ID number with the standard
 * signature, device, service, date and company fields. The reply returns customerId, cprno and
 * mobileno beside the API status block.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace TALTAREL.MobHelper
{
    public class KYCOTPRequest
    {
        public string signature { get; set; }
        public string Phone { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string OTP { get; set; }       
        public string IDNO { get; set; }
    }
    public class KYCOTPResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
        public string cprno { get; set; }
        public string mobileno { get; set; }
        protected internal KYCOTPResponse()
        {
        }
    }

  
}
