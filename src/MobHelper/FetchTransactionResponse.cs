/*
 * Returns TRANSACTION entries with an ApiResponseData. Unlike most responses here, it has no
 * fetch-time field.
 */
using System.Collections.Generic;

namespace TALTAREL.MobHelper
{
    public class FetchTransactionResponse
    {
        public ApiResponseData ApiResponse { get; set; }
        public List<TRANSACTION> TRANSACTION { get; set; }

        protected internal FetchTransactionResponse()
        {
        }
    }



}
