/*
 * Same four properties as ImageUploadResponse, kept as a separate type with a protected internal
 * constructor.
 */
namespace TALTAREL.MobHelper
{
    public class TxnLtImageUploadResponse
    {
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public string CustId { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal TxnLtImageUploadResponse()
        {
        }
    }
}
