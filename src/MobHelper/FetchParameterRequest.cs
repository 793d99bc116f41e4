/*
 * Asks for the parameters of one product, delivery type, country and currency (PdtCode,
 * DeliveryType, ContryCode, CurrCode), with company, device, customer and the signature, service
 * and date stamp header.
 */
namespace TALTAREL.MobHelper
{
    public class FetchParameterRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string PdtCode { get; set; }
        public string DeviceID { get; set; }
        public string DeliveryType { get; set; }
        public string ContryCode { get; set; }
        public string CurrCode { get; set; }
        public string CustomerID { get; set; }

    }
}
