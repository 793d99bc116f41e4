/*
 * Returns BranchLocator entries in MobBranch, alongside a fetch-time string and an
 * ApiResponseData.
 */
using System.Collections.Generic;

namespace TALTAREL.MobHelper
{
    public class FetchMobBranchResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<BranchLocator> MobBranch { get; set; }

        protected internal FetchMobBranchResponse()
        {
        }
    }
}
