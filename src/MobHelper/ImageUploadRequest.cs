/*
 * Holds an image upload as strings: the shared signature, serviceName, dateStamp, CompanyCode and
 * DeviceId header, then a transaction reference, customer id, image name, deposit reference and
 * remark.
 */
namespace TALTAREL.MobHelper
{
    public class ImageUploadRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceId { get; set; }
        public string TxnRefNo { get; set; }
        public string CustId { get; set; }
        public string ImgName { get; set; }
        public string DepositRefNo { get; set; }
        public string Remark { get; set; }
    }
}
