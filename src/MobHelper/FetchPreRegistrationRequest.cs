/*
 * Holds a pre-registration lookup as strings: the shared signature, DeviceId, serviceName,
 * dateStamp and CompanyCode header, plus date of birth, ID number, phone, the three name parts,
 * IDType and RegType.
 */
namespace TALTAREL.MobHelper
{
    public class FetchPreRegistrationRequest
    {
        public string signature { get; set; }
        public string Dob { get; set; }
        public string IDNo { get; set; }
        public string Phone { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string CustomerFName { get; set; }
        public string CustomerMName { get; set; }
        public string CustomerLName { get; set; }
        /// <summary>
        /// IDType and RegType are free strings, and nothing here limits them to a fixed set of
        /// values.
        /// </summary>
        public string IDType { get; set; }
        public string RegType { get; set; }
    }
}
