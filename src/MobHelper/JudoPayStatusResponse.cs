/*
 * Result of a payment status update: a flag, a fetch-time string and an ApiResponseData.
 */
namespace TALTAREL.MobHelper
{
    public class JudoPayStatusResponse
    {
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal JudoPayStatusResponse()
        {
        }
    }
}
