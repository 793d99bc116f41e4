/*
 * Returns Branch entries with a fetch-time string and an ApiResponseData.
 */
using System.Collections.Generic;

namespace TALTAREL.MobHelper
{
    public class FetchBranchResponse
    {
        public List<Branch> branch { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchBranchResponse()
        {
        }
    }

}
