/*
 * Holds the phone, OTP and IDNO to be checked, after the shared signature, DeviceId, serviceName,
 * dateStamp and CompanyCode fields.
 */
namespace TALTAREL.MobHelper
{
    public class PreRegistrationOTPRequest
    {
        public string signature { get; set; }
        public string Phone { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string OTP { get; set; }
        public string IDNO { get; set; }
    }
}
