/*
 * Holds only the header (signature, service, date stamp, company and device) and no filter fields.
 */
namespace TALTAREL.MobHelper
{
    public class FetchMobBranchRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceID { get; set; }
    }
}
