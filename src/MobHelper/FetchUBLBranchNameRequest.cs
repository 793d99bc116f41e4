/*
 * Asks for a branch by branchName for one beneficiary bank code, country, currency and delivery
 * type. It uses a signatureReceived and cmpyCode header with customer and device.
 */
namespace TALTAREL.MobHelper
{
    public class FetchUBLBranchNameRequest
    {
        public string signatureReceived { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string cmpyCode { get; set; }
        public string branchName { get; set; }
        public string customerID { get; set; }
        public string DeviceId { get; set; }
        public string country { get; set; }
        public string currency { get; set; }
        public string deliveryType { get; set; }
        public string beneBankCode { get; set; }
    }
}
