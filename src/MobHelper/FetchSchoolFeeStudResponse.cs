/*
 * Returns school fee data as separate lists: application fees, student fee rows, school data and
 * charges. Fee schedules sit in the SchoolFeeMonths, SchoolFeeQutr, SchoolFeeHalfYrly and
 * SchoolFeeYrly lists, next to an ApiResponseData and a fetch-time string. Every list stays null
 * until assigned.
 */
using System.Collections.Generic;

namespace TALTAREL.MobHelper
{
    public class FetchSchoolFeeStudResponse
    {
        public List<SchoolApplFee> applFee { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<StudFeeGrid> studData { get; set; }
        public List<SchoolData> schData { get; set; }
        public List<SchoolCharge> schCharge { get; set; }
        public List<SchoolFeeMonths> schFeeMonth { get; set; }
        public List<SchoolFeeQutr> schFeeQutr { get; set; }
        public List<SchoolFeeHalfYrly> schFeeHalfyrly { get; set; }
        public List<SchoolFeeYrly> schFeeyrly { get; set; }

        protected internal FetchSchoolFeeStudResponse()
        {
        }
    }
}
