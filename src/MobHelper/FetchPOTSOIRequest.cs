/*
 * Requests data for one product code (PdtCode), scoped by company, device and customerID, under
 * the usual signature, service and date stamp header.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
    public class FetchPOTSOIRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string PdtCode { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceID { get; set; }
        public string customerID { get; set; }
    }
}
