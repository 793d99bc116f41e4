/*
 * Carries a customer's ID number, mobile, ID expiry, remarks, FCM value and a list of DocList
 * documents, with the usual header. CustDoc stays null unless the caller assigns it.
 */
using System.Collections.Generic;

namespace TALTAREL.MobHelper
{
    public class RekycRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string IDNo { get; set; }
        public string MobNo { get; set; }
        public string IDExpiry { get; set; }
        public string DeviceId { get; set; }
        public string Remarks { get; set; }
        public string FCM { get; set; }
        public List<DocList> CustDoc { get; set; }
    }
}
