/*
 * Returns SucessFlag and CustId strings with the shared fetch time and ApiResponse. Only this
 * assembly or subclasses can construct it.
 */
namespace TALTAREL.MobHelper
{
    public class ImageUploadResponse
    {
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public string CustId { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal ImageUploadResponse()
        {
        }
    }
}
