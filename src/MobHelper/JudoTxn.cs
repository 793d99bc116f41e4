/*
 * A lookup keyed by a transaction reference string, and the transaction record it returns: name,
 * three address lines, town, contact details, amount and currency. Unlike the other shapes here,
 * TransRef and CntCode are Int64 and Amount is decimal rather than string, while PhoneCntcode
 * stays a string.
 */
using System;

namespace TALTAREL.MobHelper
{
    public class JudoTxnRequest
    {
        public string txnRefno { get; set; }
    }
    public class JudoTxnResponse
    {
        public Int64 TransRef { get; set; }
        public string Country { get; set; }
        public string FulName { get; set; }
        public string Adress1 { get; set; }
        public string Adress2 { get; set; }
        public string Adress3 { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string Town { get; set; }
        public decimal Amount { get; set; }
        public string Curcode { get; set; }
        public Int64 CntCode { get; set; }
        public string PhoneCntcode { get; set; }
        public string REMCODE { get; set; }
        public string POCODE { get; set; }
        public ApiResponseData ApiResponse { get; set; }
    }
}
