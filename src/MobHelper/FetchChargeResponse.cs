/*
 * Returns ChargeDetails entries with an ApiResponseData and a fetch-time string. The list stays
 * null unless something assigns it.
 */
using System.Collections.Generic;

namespace TALTAREL.MobHelper
{
    public class FetchChargeResponse
    {
        public ApiResponseData ApiResponse { get; set; }
        public string latestDataFetchTime { get; set; }
        public List<ChargeDetails> ChargeDetails { get; set; }

        protected internal FetchChargeResponse()
        {
        }
    }
}
