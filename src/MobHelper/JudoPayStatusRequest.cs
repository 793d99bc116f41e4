/*
 * Reports a payment's status for one reference number as status, message, receipt ID and payment
 * reference strings.
 */
namespace TALTAREL.MobHelper
{
    public class JudoPayStatusRequest
    {
        public string referenceNo { get; set; }
        public string Status { get; set; }
        public string Message { get; set; }
        public string ReceiptID { get; set; }
        public string PaymentRef {get;set;}
      
    }
}
