/*
 * Holds the string fields of a build-version query: the shared signature, deviceId, serviceName,
 * dateStamp and companyCode header, followed by the caller's buildVer and platformVer.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
    public class FetchBuildVerRequest
    {
        public string signature { get; set; }
        public string deviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string buildVer { get; set; }
        public string platformVer { get; set; }
    }
}
