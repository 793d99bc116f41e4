/*
 * Holds the outcome of adding a beneficiary: a success flag, a fetch-time string, an
 * ApiResponseData and the saved beneficiary's product, name, mobile, bank, branch, account and
 * RemCode values.
 */
namespace TALTAREL.MobHelper
{
    public class AddBeneficiaryResponse
    {
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string BenPdtCode { get; set; }
        public string BenName { get; set; }
        public string BenMobile { get; set; }
        public string BenBranch { get; set; }
        public string BenBank { get; set; }
        public string BenAcount { get; set; }
        public string RemCode { get; set; }

        /// <summary>
        /// This is the only constructor and it is protected internal, so outside this assembly only
        /// derived types can create an instance.
        /// </summary>
        protected internal AddBeneficiaryResponse()
        {
        }
    }

}
