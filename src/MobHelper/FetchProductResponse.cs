/*
 * Returns a product list with a fetch-time string and an ApiResponseData. The list stays null
 * until assigned.
 */
using System.Collections.Generic;

namespace TALTAREL.MobHelper
{
    public class FetchProductResponse
    {
        public List<Product> product { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchProductResponse()
        {
        }
    }

  
}
