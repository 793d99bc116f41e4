/*
 * Sends an OTP string for a phone and device, with the signature, service, date stamp and company
 * header.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
    public class FetchOTPRequest
    {
        public string signature { get; set; }
        public string Phone { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string OTP { get; set; }
    }
}
