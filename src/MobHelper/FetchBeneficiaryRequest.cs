/*
 * Asks for a customer's beneficiaries by CustomerID, with signature, service, date stamp, company
 * and DeviceID.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
    public class FetchBeneficiaryRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CustomerID { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceID { get; set; }

    }
}
