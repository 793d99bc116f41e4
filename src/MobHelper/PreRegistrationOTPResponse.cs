/*
 * Returns Status and RemCode strings with the shared fields. Only this assembly or subclasses can
 * construct it.
 */
namespace TALTAREL.MobHelper
{
    public class PreRegistrationOTPResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string Status { get; set; }
        public string RemCode { get; set; }

        protected internal PreRegistrationOTPResponse()
        {
        }
    }
}
