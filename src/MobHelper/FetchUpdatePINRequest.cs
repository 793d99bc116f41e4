/*
 * Carries a new password for a customer identified by custID, Phone and UserID, with the
 * signature, service, date stamp, company and device header.
 */
namespace TALTAREL.MobHelper
{
    public class FetchUpdatePINRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceID { get; set; }
        public string newPassword { get; set; }
        public string custID { get; set; }
        public string Phone { get; set; }
        public string UserID { get; set; }
    }
}
