/*
 * One sub-agent entry, with code, name and address strings, as listed by FetchSubAgentResponse.
 */
namespace TALTAREL.MobHelper
{
    public class SubAgentList
    {
        public string SubAgentCode { get; set; }
        public string SubAgentName { get; set; }
        public string SubAgentAddress { get; set; }
    }
}
