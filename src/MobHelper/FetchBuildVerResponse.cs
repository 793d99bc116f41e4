/*
 * Returns a BuildVer, which holds a URL and a Status string, alongside the shared
 * latestDataFetchTime and ApiResponse fields.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
    public class BuildVer
    {
        public string URL { get; set; }
        public string Status { get; set; }
    }
    public class FetchBuildVerResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public BuildVer BuildVer { get; set; }

        /// <summary>
        /// Protected internal, so only code in this assembly or a subclass can construct one.
        /// </summary>
        protected internal FetchBuildVerResponse()
        {
        }
    }
}
