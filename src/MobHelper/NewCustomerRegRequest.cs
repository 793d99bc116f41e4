/*
 * Carries a full new-customer registration as strings. After the shared header come the name
 * parts, birth details, gender, nationality, email, mobile number, identity document details,
 * address, zip code, SOI and ServiceIndustry. No field is validated or converted here.
 */
namespace TALTAREL.MobHelper
{
    public class NewCustomerRegRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceId { get; set; }
        public string CustomerFirstName { get; set; }
        public string CustomerMiddleName { get; set; }
        public string CustomerLastName { get; set; }
        /// <summary>
        /// DOB, IDExpDate and IDIssueDate are strings, so no date format is fixed or checked by
        /// this type.
        /// </summary>
        public string DOB { get; set; }
        public string Gender { get; set; }
        public string Nationality { get; set; }
        public string CustomerEmail { get; set; }
        public string CustomerMobileNo { get; set; }
        public string CustomerIDType { get; set; }
        public string CustomerIDNo { get; set; }
        public string IDExpDate { get; set; }
        public string IDPlaceOfIssue { get; set; }
        public string IDIssueDate { get; set; }
        public string Address { get; set; }
        public string ZipCode { get; set; }
        public string IDIssueCountry { get; set; }
        public string PlaceOfBirth { get; set; }
        public string CountryofBirth { get; set; }
        public string SOI { get; set; }
        public string ServiceIndustry { get; set; }
    }
}
