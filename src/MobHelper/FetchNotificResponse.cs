/*
 * Wraps a list of Notification rows with the shared fetch time and ApiResponse fields. The
 * constructor can be reached only inside this assembly or from subclasses.
 */
using System.Collections.Generic;
using System.Web;

namespace TALTAREL.MobHelper
{
    public class FetchNotificResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<Notification> Notice { get; set; }

        protected internal FetchNotificResponse()
        {
        }
    }
}
