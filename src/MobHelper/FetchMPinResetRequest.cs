/*
 * Identifies the phone and device for an MPIN reset, with signature, service, date stamp and
 * company.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
    public class FetchMPinResetRequest
    {
        public string signature { get; set; }
        public string Phone { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
    }
}
