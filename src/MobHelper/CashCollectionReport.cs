/*
 * Data shapes for an agent cash collection report. The request is bounded by an agent and a
 * FromDate/ToDate pair. The response carries a PDF name and link, a total, the agent and a list of
 * per-transaction rows, plus the shared status block. Dates and amounts all travel as strings, so
 * no format or arithmetic is enforced here.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace TALTAREL.MobHelper
{
    public class CashCollectionReportRequest
    {
        public string signature { get; set; }
        public string DeviceId { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string AgentId { get; set; }
        public string FromDate { get; set; }
        public string  ToDate { get; set; }

    }

    public class CashCollectionDetails
    {
        public string TransactionDate { get; set; }
        public string TransactionNumber { get; set; }
        public string CustomerName { get; set; }
        public string MobileNumber { get; set; }
        public string Amount { get; set; }
    }
    public class CashCollectionReportResponse
    {
        public string PdfFileName { get; set; }
        public string PdfFileLink { get; set; }
        /// <summary>
        /// TotalAmount is a separate string; nothing here checks that it equals the sum of the
        /// rows' Amount values.
        /// </summary>
        public string TotalAmount { get; set; }
        public string AgentId { get; set; }
        public string AgentName { get; set; }
        public List<CashCollectionDetails> CashCollectionDetails { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        

    }

   
}
