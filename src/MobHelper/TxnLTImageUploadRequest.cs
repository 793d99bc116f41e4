/*
 * Holds three image ids (imgPhotoId, imgAddrId, imgSOFundId), the CustId and imgPrmyKey as
 * strings, after the shared signature, serviceName, dateStamp, CompanyCode and DeviceId header.
 */
namespace TALTAREL.MobHelper
{
    public class TxnLTImageUploadRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceId { get; set; }
        public string imgPhotoId { get; set; }
        public string imgAddrId { get; set; }
        public string imgSOFundId { get; set; }
        public string CustId { get; set; }        
        public string imgPrmyKey { get; set; }
    }      
}
