/*
 * Carries the fields a caller fills in to add a beneficiary for a customer. These are a header of
 * signature, service name, date stamp, company, customer and device, then the beneficiary's names,
 * ID, address, agent and bank details. Every member is a public string auto-property, so an unset
 * field stays null, and nothing in this type checks format or presence.
 */
namespace TALTAREL.MobHelper
{
    public class AddBeneficiaryRequest
    {
        /// <summary>
        /// signature, serviceName and dateStamp open most request types in this namespace.
        /// dateStamp is a plain string, so this type enforces no date format.
        /// </summary>
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string CustomerID { get; set; }
        public string DeviceId { get; set; }
        public string destinationCountry { get; set; }
        public string product { get; set; }
        public string BeneCurrency { get; set; }
        public string BeneDeliveryType { get; set; }
        public string BeneMobileNo { get; set; }
        public string BeneFirstName { get; set; }
        public string BeneLastName { get; set; }
        public string BeneName { get; set; }
        public string BeneID { get; set; }
        public string AgntCode { get; set; }
        public string SubAgntCode { get; set; }
        public string PickupLo { get; set; }
        public string NickName { get; set; }
        public string IDtype { get; set; }
        public string Idnum { get; set; }
        public string Address { get; set; }
        public string Street { get; set; }
        public string Zipcode { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
        public string BeneBeneficiaryBank { get; set; }
        public string BeneBeneficiaryBranch { get; set; }
        public string BeneAcIBANNo { get; set; }
        public string AgentAddress { get; set; }
        public string SubAgentAddress { get; set; }
        public string BankCode { get; set; }
        public string BranchCode { get; set; }
        public string SwiftCode { get; set; }
        public string BankAddress { get; set; }
        public string BeneRelation { get; set; }
    }

}
