/*
 * Returns POT, SrcIncome and PRDIDType lists with an ApiResponseData and a fetch-time string.
 * PRDIDType, declared here, is a plain CDE and NME string pair.
 */
using System.Collections.Generic;
using System.Web;

namespace TALTAREL.MobHelper
{
    public class FetchPOTSOIResponse
    {
        public ApiResponseData ApiResponse { get; set; }
        public string latestDataFetchTime { get; set; }
        public List<POT> POT { get; set; }
        public List<SOI> SrcIncome { get; set; }
        public List<PRDIDType> PRDIDType { get; set; }

        protected internal FetchPOTSOIResponse()
        {
        }
    }
    public class PRDIDType
    {
        public string CDE { get; set; }
        public string NME { get; set; }
    }
}
