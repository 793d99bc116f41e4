/*
 * Returns SubAgentList entries, each a code, name and address, with an ApiResponseData and a fetch
 * time.
 */
using System.Collections.Generic;

namespace TALTAREL.MobHelper
{
    public class FetchSubAgentResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<SubAgentList> SubAgentList { get; set; }

        protected internal FetchSubAgentResponse()
        {
        }
    }
}
