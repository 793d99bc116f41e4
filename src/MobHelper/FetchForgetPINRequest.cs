/*
 * Carries ID type and number, phone, password and device, with the signature, service, date stamp
 * and company header, for the forgotten-PIN call.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
    public class FetchForgetPINRequest
    {
        public string signature { get; set; }
        public string IDType { get; set; }
        public string IDNo { get; set; }
        public string Phone { get; set; }
        public string Passwrd { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
    }
}
