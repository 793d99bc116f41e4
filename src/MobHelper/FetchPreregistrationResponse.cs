/*
 * Carries the result of a pre-registration lookup, namely customerId, UID, fcmToken and a
 * CustomerMail list, with the shared fetch time and ApiResponse fields.
 */
using System.Collections.Generic;

namespace TALTAREL.MobHelper
{
    public class FetchPreRegistrationResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string customerId { get; set; }
        public string UID  { get; set; }
        public string fcmToken { get; set; }
        public List<CustomerMail> CustomerMail { get; set; }

        /// <summary>
        /// Protected internal, so only this assembly or subclasses can create an instance.
        /// </summary>
        protected internal FetchPreRegistrationResponse()
        {
        }
    }
}
