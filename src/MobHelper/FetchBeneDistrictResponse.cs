/*
 * Returns BeneBankDistrict entries with a fetch-time string and an ApiResponseData. The list stays
 * null unless something assigns it.
 */
using System.Collections.Generic;

namespace TALTAREL.MobHelper
{
    public class FetchBeneDistrictResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<BeneBankDistrict> beneDistrict { get; set; }

        protected internal FetchBeneDistrictResponse()
        {
        }
    }
}
