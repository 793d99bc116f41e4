/*
 * Check request pairing a RemCode with an FcmCode plus the standard signature, device, service,
 * date and company fields. The response holds only a fetch time and the API status block, so the
 * outcome has to be read from ApiResponse.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace TALTAREL.MobHelper
{
    public class FetchFCMCheckRequest
    {
        public string signature { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string RemCode { get; set; }
        public string FcmCode { get; set; }
        
    }
    public class FetchFCMCheckResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        protected internal FetchFCMCheckResponse()
        {
        }
    }

   
}
