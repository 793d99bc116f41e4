/*
 * TermCondition pairs a Content string with a Languages string. The response carries two separate
 * lists of them, Notice and Policy, beside the shared latestDataFetchTime and ApiResponse fields.
 * Its constructor is limited to this assembly and subclasses.
 */
using System.Collections.Generic;
using System.Web;

namespace TALTAREL.MobHelper
{
    public class TermCondition
    {
        public string Content { get; set; }
        public string Languages { get; set; }
    }
    public class FetchTermCondResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<TermCondition> Notice { get; set; }
        public List<TermCondition> Policy { get; set; }

        protected internal FetchTermCondResponse()
        {
        }
    }
}
