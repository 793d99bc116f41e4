/*
 * Chat exchange shapes. The request sends one ChatMsg for a RemCode and spells deviceUID and
 * companyCode differently from the other requests. The reply returns a list of chat rows, each
 * with a reference, customer, message text, chat date and a Specify value.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace TALTAREL.MobHelper
{
    public class LiveChatRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string deviceUID { get; set; }
        public string companyCode { get; set; }
        public string RemCode { get; set; }
        public string ChatMsg { get; set; }
        
    }
    public class LiveChatResponse
    {     
        public ApiResponseData ApiResponse { get; set; }  
        public List<ChatDetails>  ChatDetails { get; set; }      
        public string latestDataFetchTime { get; set; }
        protected internal LiveChatResponse()
        {
        }
    }

    public class ChatDetails 
    {
        public string Refno { get; set; }
        public string Customer { get; set; }
        public string CustMsg { get; set; }
        public string chatDate { get; set; }
        public string Specify { get; set; }

    }
}
