/*
 * A document entry pairing a document value with its type, and an upload reply with a success
 * flag, pre-registration ID, fetch time and API status.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace TALTAREL.MobHelper
{
    public class DocList
    {
        public string CustIIDDoc { get; set; }
        public string CustDocType { get; set; }
    }
    public class DocUploadResponse
    {
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public string customerPreRegID { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        protected internal DocUploadResponse()
        {
        }
    }

   
}
