/*
 * Carries phone, password, device, remitter ID and user name, with the signature, service, date
 * stamp and company header, for MPIN activation.
 */
namespace TALTAREL.MobHelper
{
    public class FetchActivateMPINRequest
    {
        public string signature { get; set; }
        public string Phone { get; set; }
        public string Password { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string RemitterID { get; set; }
        public string UserName { get; set; }
     
    }
}
