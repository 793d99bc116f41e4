/*
 * Carries an agent's verification of one transaction: company code, reference number, agent
 * customer ID, remarks, cashier ID and two decimal amounts.
 */
namespace TALTAREL.MobHelper
{
    public class AgentTxnVerifcationRequest
    {
        public string Ccode { get; set; }
        public string TxnRefno { get; set; }
        public string AgetntCustID { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// The decimal amounts default to 0 when not set, so an unset amount cannot be told apart
        /// from a real zero.
        /// </summary>
        public decimal CollectedAmount { get; set; }
        public decimal BalancedAmount { get; set; }
        public string CashierID { get; set; }
    }
}
