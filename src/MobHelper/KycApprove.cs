/*
 * Approval step for a pre-registered customer. The request identifies the customer by mobile, ID
 * number and pre-registration ID, and carries a password, a RegStatus value and a UserID. The
 * reply returns a success flag, a RemCode and old and new document names.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace TALTAREL.MobHelper
{
    public class KycApproveRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceId { get; set; }
        public string CustMobileNo { get; set; }
        public string CustIIDNo { get; set; }
        public string customerPreRegID { get; set; }
        public string Password { get; set; }
        public string RegStatus { get; set; }
        public string UserID { get; set; }
        
    }
    public class KycApproveResponse
    {
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public string RemCode { get; set; }
        public string OldDocName { get; set; }
        public string NewDocName { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        protected internal KycApproveResponse()
        {
        }
    }

   
}
