/*
 * Asks for the charges of one product by PdtCode, scoped by company, device and customer, under
 * the usual signature, service and date stamp.
 */
namespace TALTAREL.MobHelper
{
    public class FetchChargeRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string PdtCode { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceID { get; set; }
        public string CustomerID { get; set; }
       
    }
}
