/*
 * Carries a customer's edited name, email and mobile number with the request header. Unlike most
 * requests here, custid and MobileNo are numeric.
 */
namespace TALTAREL.MobHelper
{
    public class EditProfileRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string deviceId { get; set; }
        public long custid { get; set; }
        public string CustFirstName { get; set; }
        public string CustMiddleName { get; set; }
        public string CustLastName { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// As a long, MobileNo keeps no leading zeros or plus sign: 0501234567 is stored as
        /// 501234567, and an unset value is 0.
        /// </summary>
        public long MobileNo { get; set; }
     }
}
