/*
 * Holds one school fee transaction number as a string, with an ApiResponseData and a fetch time.
 */
using System;

namespace TALTAREL.MobHelper
{
    public class FetchSchoolFeeTxnResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public String schoolFeeTxnNo { get; set; }

        protected internal FetchSchoolFeeTxnResponse()
        {
        }
    }
}
