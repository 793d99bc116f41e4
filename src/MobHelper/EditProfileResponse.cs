/*
 * Profile edit result: a flag, a fetch time and an ApiResponseData. It declares no constructor, so
 * it gets the default public one.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
    public class EditProfileResponse
    {
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }


      
    }
}
