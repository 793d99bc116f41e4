/*
 * Result of deleting a beneficiary: a success flag, a fetch-time string and an ApiResponseData.
 */
namespace TALTAREL.MobHelper
{
    public class DeleteBeneficiaryResponse
    {
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal DeleteBeneficiaryResponse()
        {
        }
    }
}
