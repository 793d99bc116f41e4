/*
 * Holds the fields of a document upload as settable strings: the shared signature, serviceName,
 * dateStamp, CompanyCode and DeviceId header, then front, back and selfie images with the holder's
 * ID number, mobile number, name and IDMCode.
 */
namespace TALTAREL.MobHelper
{
    public class DocUploadRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceId { get; set; }
        public string customerPreRegID { get; set; }
        public string DocFrontImage { get; set; }
        public string DocBackImage { get; set; }
        public string selfieImage { get; set; }
        public string IDNo { get; set; }
        public string MobileNo { get; set; }
        public string Name { get; set; }
        public string IDMCode { get; set; }
    }
}
