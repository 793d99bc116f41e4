/*
 * Asks for the sub-agents of one AgentCode for a customer and device. The header names here are
 * signatureReceived and cmpyCode rather than signature and CompanyCode.
 */
namespace TALTAREL.MobHelper
{
    public class FetchSubAgentRequest
    {
        public string signatureReceived { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string cmpyCode { get; set; }
        public string DeviceId { get; set; }
        public string AgentCode { get; set; }
        public string CustomerID { get; set; }
    }
}
