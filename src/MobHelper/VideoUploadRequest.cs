/*
 * Holds an ImageName and customerPreRegID after the shared signature, serviceName, dateStamp,
 * CompanyCode and DeviceId header.
 */
namespace TALTAREL.MobHelper
{
    public class VideoUploadRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string DeviceId { get; set; }
        public string ImageName { get; set; }
        public string customerPreRegID { get; set; }      
    }
}
