/*
 * Result of adding a customer: a success flag, a fetch time, a CustomerFirstMail list and an
 * ApiResponseData. The list stays null until something assigns it.
 */
using System.Collections.Generic;

namespace TALTAREL.MobHelper
{
    public class AddCustomerResponse
    {
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public List<CustomerFirstMail> CustomerMail { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal AddCustomerResponse()
        {
        }
    }

}
