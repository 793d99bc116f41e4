/*
 * Carries only a transaction reference, with no signature or company header.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
    public class FetchTransactionRequest
    {
        public string TransactionRef { get; set; }
        
    }
}
