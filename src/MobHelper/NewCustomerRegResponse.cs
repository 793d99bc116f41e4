/*
 * Returns the new customerPreRegID with the shared fetch time and ApiResponse. The constructor is
 * protected internal.
 */
namespace TALTAREL.MobHelper
{
    public class NewCustomerRegResponse
    {
        public string latestDataFetchTime { get; set; }
        public string customerPreRegID { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal NewCustomerRegResponse()
        {
        }
    }
}
