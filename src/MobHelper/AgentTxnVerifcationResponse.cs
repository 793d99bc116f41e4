/*
 * Result of an agent transaction verification: a flag, a fetch-time string and an ApiResponseData.
 * Outside this assembly, only subclasses can create it.
 */
namespace TALTAREL.MobHelper
{
    public class AgentTxnVerifcationResponse
    {
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal AgentTxnVerifcationResponse()
        {
        }
    }
}
