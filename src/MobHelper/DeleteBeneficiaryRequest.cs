/*
 * Identifies one beneficiary to delete by BeneSlNo, together with the customer ID, the device and
 * the usual signature, service, date stamp and company header.
 */
namespace TALTAREL.MobHelper
{
    public class DeleteBeneficiaryRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string CustomerID { get; set; }
        public string DeviceId { get; set; }
        public string BeneSlNo { get; set; }

    }
}
