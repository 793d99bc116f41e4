/*
 * Holds two credential payloads. SignatureData pairs UserName and Password with the signature,
 * service, device, mobile and company fields. SignatureDataMPIN adds mPIN, fcmcode, IPAddress,
 * CountryCode and CPRno to the same set.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
public class SignatureData
	{
		public string signature { get; set; }
		public string UserName { get; set; }
		public string Password { get; set; }
		public string serviceName { get; set; }
		public string dateStamp { get; set; }
		public string deviceUID { get; set; }
		public string mobileNo { get; set; }
		public string companyCode { get; set; }
	}


	public class SignatureDataMPIN
	{
		public string signature { get; set; }
		public string mPIN { get; set; }
		public string serviceName { get; set; }
		public string dateStamp { get; set; }
		public string deviceUID { get; set; }
		public string mobileNo { get; set; }
		public string companyCode { get; set; }
		public string fcmcode { get; set; }
		public string IPAddress { get; set; }
		public string CountryCode { get; set; }
		public string CPRno { get; set; }
		public string UserName { get; set; }
		public string Password { get; set; }
	}
}
