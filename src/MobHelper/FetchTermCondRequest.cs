/*
 * Holds a terms request as strings: the shared header fields, the caller's Phone, a lang value and
 * a type value. Nothing here restricts which values lang or type may take.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
    public class FetchTermCondRequest
    {
        public string signature { get; set; }
        public string Phone { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string lang { get; set; }
        public string type { get; set; }
    }
}
