/*
 * Offline KYC registration payload and its reply. Unlike most requests here, the request uses
 * public fields rather than properties. It carries the customer's name, mobile and ID number, with
 * the address proof and the ID front and back images held as strings. The reply returns a success
 * flag and a customer pre-registration ID.
 */
using System.Xml.Serialization;
using System.Xml.Schema;

namespace TALTAREL.MobHelper
{
    public class CustOfflineKYCRegn
    {
        public string Signature;
        public string DeviceId;
        public string CompanyCode;
        public string PreRegnCode;        
        public string CustName;
        public string CustMobNo;
        public string IdNo;        
        public string ServiceName;
        public string AddrProofType;
        public string AddressProofDocImage;
        public string DocFrontImage;
        public string DocBackImage;
        public string dateStamp;
        /// <summary>
        /// Protected internal, so callers outside the assembly cannot create the request directly.
        /// </summary>
        protected internal CustOfflineKYCRegn()
        {
        }
    }

   
    public class CustOfflineKYCRegnResponse
    {
        public string SucessFlag { get; set; }
        public string latestDataFetchTime { get; set; }
        public string customerPreRegID { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        protected internal CustOfflineKYCRegnResponse()
        {
        }
    }

    
}
