/*
 * Declares the record types that responses and lookups carry. These cover reference lists such as
 * countries, currencies, banks, branches and ID types, plus rate, charge, loyalty and image
 * entries. Nearly every member is a string. The exception is BeneRateCharge, which holds rates and
 * limits as decimal, charge types as int and LoyaltyDefAmt as long. Many types share a
 * code-and-name pair under different member names, so each must be read by its own spelling.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
/// <summary>
/// Has the same three members as BeneBankDistrict; the two stay separate types.
/// </summary>
public class BeneBankState
{
    public string CDE { get; set; }
    public string NME { get; set; }
    public string Status { get; set; }
}

public class BeneBankDistrict
{
    public string CDE { get; set; }
    public string NME { get; set; }
    public string Status { get; set; }
}

/// <summary>
/// IsState is a string, not a bool. PhoneCode appears only here among the country types;
/// Nationality has CODE, COUNME and STATUS without it.
/// </summary>
public class DestCountry
{
    public string CODE { get; set; }
    public string COUNME { get; set; }
    public string STATUS { get; set; }
    public string IsState { get; set; }
    public string PhoneCode { get; set; }
	}

public class Nationality
{
    public string CODE { get; set; }
    public string COUNME { get; set; }
	public string STATUS { get; set; }
}

public class BranchLocator
{
    public string CODE { get; set; }
    public string BRNAME { get; set; }
    public string BRADDR { get; set; }
}

public class BeneCurrency
{
    public string CODE { get; set; }
    public string CURNME { get; set; }
    public string STATUS { get; set; }
}

/// <summary>
/// Has no STATUS member, unlike most of the code-and-name types here.
/// </summary>
public class DeliveryType
{
	public string CODE { get; set; }
	public string DELVNAME { get; set; }
	}


public class POT
{
	public string CODE { get; set; }
	public string POTNME { get; set; }
	public string STATUS { get; set; }
	}

	/// <summary>
	/// amount and isBillingAddress are strings like the address fields, so a consumer must parse
	/// them for numeric or yes/no checks.
	/// </summary>
	public class TRANSACTION
	{
		public string customerName { get; set; }
		public string customerReference { get; set; }
		public string address1 { get; set; }
		public string address2 { get; set; }
		public string address3 { get; set; }
		public string town { get; set; }
		public string postCode { get; set; }
		public string countryCode { get; set; }
		public string PaymentReference { get; set; }
		public string amount { get; set; }
		public string currency { get; set; }
		public string mobileNumber { get; set; }
		public string phoneCountryCode { get; set; }
		public string emailAddress { get; set; }
		public string isBillingAddress { get; set; }
			
	}
public class Lang
{
	public string CODE { get; set; }
	public string LANG { get; set; }
	}

/// <summary>
/// Every field is a string, FROMAMT and TOAMT included, so comparisons must parse first: as text,
/// "1000" sorts before "500".
/// </summary>
public class ChargeDetails
{
	public string DESTCOU { get; set; }
	public string AGENT { get; set; }
	public string FROMAMT { get; set; }
	public string TOAMT { get; set; }
	public string CHARGE { get; set; }
	public string CHARGEINUSD { get; set; }
	public string BACKENDCHARGE { get; set; }
}

/// <summary>
/// Pairs codes with names for country, currency and delivery. Delivery has three members:
/// devlryType, devlryCode and devlryName.
/// </summary>
public class Product
{
	public string prodCode { get; set; }
	public string prodName { get; set; }
	public string couName { get; set; }
	public string currName { get; set; }
	public string devlryType { get; set; }
	public string couCode { get; set; }
	public string curCode { get; set; }
	public string devlryCode { get; set; }
	public string devlryName { get; set; }
}
	
/// <summary>
/// Shares BC, Grp, Name and Normal with Rate, and adds country, currency, delivery, MinAmount,
/// MaxAmount and Flag, all as strings.
/// </summary>
public class RateandCharge
{
	public string BC { get; set; }
	public string Grp { get; set; }
	public string Name { get; set; }
	public string Normal { get; set; }
	public string Country { get; set; }
	public string Symbol { get; set; }
	public string MinAmount { get; set; }
	public string MaxAmount { get; set; }
	public string Operator { get; set; }
	public string CurrCode { get; set; }
	public string delCode { get; set; }
	public string Flag { get; set; }
}

public class MobMsg
{
	public string MobPageName { get; set; }
	public string MobPageMsgs { get; set; }
	}

public class MobLPCard
{
	public string cardno { get; set; }
	public string accountholdername { get; set; }
	public string cardexpirydate { get; set; }
	}

public class ReferFriendURL
{
	public string URL { get; set; }
}

/// <summary>
/// Each charge sits beside an int type member (CustChg/CustChgType, BnkChg/BnkChgType,
/// BackChg/BackChgType); what each type value means is set by the code that fills them. Using
/// decimal keeps a rate such as 0.377 exact where double would not. Unset numeric members read 0
/// rather than null.
/// </summary>
public class BeneRateCharge
{
	public string Operator { get; set; }
	public decimal HORate { get; set; }
	public decimal BranchRate { get; set; }
		public decimal TellerRate { get; set; }
		public decimal TellerMin { get; set; }
		public decimal TellerMax { get; set; }
		public decimal CustMin { get; set; }
	public decimal CustMax { get; set; }
	public decimal CustChg { get; set; }
	public int CustChgType { get; set; }
	public decimal BnkChg { get; set; }
	public int BnkChgType { get; set; }
	public decimal BackChg { get; set; }
	public int BackChgType { get; set; }
		/// <summary>
		/// LoyaltyDefAmt is a long while LoyaltyBalAmt is a decimal, so a default amount cannot
		/// hold a fraction: 2.5 does not fit here.
		/// </summary>
		public long LoyaltyDefAmt { get; set; }
		public decimal LoyaltyBalAmt { get; set; }
}

/// <summary>
/// Carries IDMCODE as a second code beside CODE.
/// </summary>
public class IDType
{
	public string CODE { get; set; }
	public string IDNAME { get; set; }
	public string IDMCODE { get; set; }
}

public class AddressTypes
{
	public string AddressType { get; set; }
	public string AddressValue { get; set; }
}

public class SOI
{
	public string CODE { get; set; }
	public string NME { get; set; }
}

public class ACCTYPE
{
    public string CODE { get; set; }
	public string NME { get; set; }
}

/// <summary>
/// Uses lowercase member names relcode and relname, unlike the uppercase CODE/NME pairs around it.
/// </summary>
public class RELATION {
        public string relcode { get; set; }
        public string relname { get; set; }
    }
	
	/// <summary>
	/// AdvtHours and AdvtVisible are strings, so a consumer parses them before using them as a
	/// number or flag.
	/// </summary>
	public class AdvertImages	
	{
	public string ImageURL { get; set; }
	public string AdvtHours { get; set; }
	public string AdvtVisible { get; set; }
	}	

    public class BannerImages
    {
       public string ImageURL { get; set; }
    }
	
	/// <summary>
	/// imgsort is a string, so ordering by it as text puts "10" before "2" unless it is parsed
	/// first.
	/// </summary>
	public class LTImgSet
	{	
	public string imgcode { get; set; }
	public string setimagepath { get; set; }
	public string imgsort { get; set; }
	public string imghr { get; set; }
	}

	/// <summary>
	/// PickUpLocation and PickupLocation further down are distinct types, because C# names are
	/// case-sensitive. This one has PickUpCode/PickUpName, while the other has agent fields.
	/// </summary>
	public class PickUpLocation
	{
		public string PickUpCode { get; set; }
		public string PickUpName { get; set; }
	}

	/// <summary>
	/// Holds points, amounts and balance all as strings.
	/// </summary>
	public class LoyalityPoints
	{
		public string TotalPts { get; set; }
		public string TotalAmt { get; set; }
		public string TotalRedemptPts { get; set; }
		public string TotalRedemptAmt { get; set; }
		public string BalAmt { get; set; }
	}

	public class BeneTrans
	{
		public string CustID { get; set; }
		public string BeneId { get; set; }
		public string BeneName { get; set; }
		public string TransactionCount { get; set; }
	}

	/// <summary>
	/// ACCNOLEN is a string and must be parsed before it can be compared with an account number's
	/// length.
	/// </summary>
	public class BENEBANK
	{
		public string CODE { get; set; }
		public string BANKNAME { get; set; }
		public string ACCNOLEN { get; set; }
	}

	
	/// <summary>
	/// Has the same members as PickupLocation below; the two stay separate types.
	/// </summary>
	public class AgentList
 {
	public string AgentCode { get; set; }
	public string AgentName { get; set; }
		public string AgentAddress { get; set; }
 }

 	public class PickupLocation
 {
 	public string AgentCode { get; set; }
 	public string AgentName { get; set; }
 	public string AgentAddress { get; set; }
 }

    /// <summary>
    /// Has ROUTECODE and ROUTETYPE, alongside the RouteType code/name pair declared below.
    /// </summary>
    public class Branch
    {
        public string BANKNAME { get; set; }
        public string BANKCODE { get; set; }
		public string BRNAME { get; set; }
		public string BRCODE { get; set; }
		public string BRPHONE { get; set; }
		public string SWIFTCODE { get; set; }
		public string BRADDRESS { get; set; }
		public string BANKID { get; set; }
		public string BRANCHID { get; set; }
		public string ROUTECODE { get; set; }
		public string ROUTETYPE { get; set; }
    }

public class Title
{
	public string CODE { get; set; }
	public string TNAME { get; set; }
}

public class RouteType
{
	public string RTCODE { get; set; }
	public string RTNAME { get; set; }
}

}
