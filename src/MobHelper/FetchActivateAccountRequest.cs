/*
 * Carries account activation input: ID type and number, cprno, phone, password, device, IP
 * address, country code and expiry date, plus the signature, service, date stamp and company
 * header. ExpiryDate is a string, so this type fixes no date format.
 */
namespace TALTAREL.MobHelper
{
    public class FetchActivateAccountRequest
    {
        public string signature { get; set; }
        public string IDType { get; set; }
        public string IDNo { get; set; }
        public string cprno { get; set; }
        public string Phone { get; set; }
        public string Passwrd { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string IPAddress { get; set; }
        public string CountryCode { get; set; }
        public string ExpiryDate { get; set; }
       
    }
}
