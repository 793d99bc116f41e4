/*
 * Carries a new customer's nationality, mobile, ID type and number, first and last name, language
 * and email. It also has the signature, service, date stamp, company, device and submitter header.
 * All fields are nullable strings, and this type does no validation.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
    public class AddCustomerRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceId { get; set; }
        public string SubmittedBy { get; set; }
        public string CustomerNationality { get; set; }
        public string CustomerMobileNo { get; set; }
        public string CustomerIDType { get; set; }
        public string CustomerIDNo { get; set; }
        public string CustomerFirstName { get; set; }
        public string CustomerLastName { get; set; }
        public string CustomerLanguage { get; set; }
        public string CustomerEmail { get; set; }
    }
}
