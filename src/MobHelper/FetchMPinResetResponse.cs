/*
 * Result of an MPIN reset: a fetch-time string, an ApiResponseData, the customer's ID and a
 * CustomerMail list that stays null until assigned.
 */
using System.Collections.Generic;

namespace TALTAREL.MobHelper
{
    public class FetchMPinResetResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
        public List<CustomerMail> CustomerMail { get; set; }

        protected internal FetchMPinResetResponse()
        {
        }
    }
}
