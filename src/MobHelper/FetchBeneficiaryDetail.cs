/*
 * Describes one saved beneficiary, one entry of FetchBeneficiaryResponse.beneData. It covers the
 * remitter and serial number, destination country, product, currency, delivery type, names, ID,
 * contact and address details. It also covers bank and branch, route and account type, relation to
 * the customer, agent, sub-agent and pickup location. Every member is a string, including codes
 * and IDs, so the caller must parse any number or date.
 */
using System.Web;

namespace TALTAREL.MobHelper
{
    public class FetchBeneficiaryDetail
    {
        public string REMITTERID { get; set; }
        public string BENESERIALNO { get; set; }
        /// <summary>
        /// Several attributes come as a name and code pair, such as DESTINATIONCOUNTRY with
        /// DESTCOUCODE, CURRENCY with CURRENCYNAME, DELIVERYTYPE with DELIVERYTYPEID and POTNAME
        /// with POTCODE. Keep both sides in step when you set them.
        /// </summary>
        public string DESTINATIONCOUNTRY { get; set; }
        public string DESTCOUCODE { get; set; }
        public string PRODUCT { get; set; }
        public string CURRENCY { get; set; }
        public string CURRENCYNAME { get; set; }
        public string DELIVERYTYPE { get; set; }
        public string DELIVERYTYPEID { get; set; }
        public string FIRSTNAME { get; set; }
        public string LASTNAME { get; set; }
        public string FAMILYBENNAME { get; set; }
        public string POTNAME { get; set; }
        public string POTCODE { get; set; }
        public string IDTYPE { get; set; }
        public string IDNUM { get; set; }
        public string MOBILENUMBER { get; set; }
        public string ADDRES { get; set; }
        public string POSTBOX { get; set; }
        public string ACCNO { get; set; }
        public string BENEFICIARYBANK { get; set; }
        public string BENEFICIARYBRANCH { get; set; }
        /// <summary>
        /// Bank and branch appear both as codes (BANKCODE, BRANCHCODE) and as IDs (BANKID,
        /// BRANCHID), and SWIFTCODE sits beside BANKSWIFTCODE. These are separate fields, and this
        /// type enforces no link between them.
        /// </summary>
        public string BANKCODE { get; set; }
        public string BRANCHCODE { get; set; }
        public string SWIFTCODE { get; set; }
        public string COMPANYCODE { get; set; }
        public string BEN_STATE { get; set; }
        public string BEN_STATUS { get; set; }
        public string MADEBY { get; set; }
        public string MODION { get; set; }
        public string BRPHONE { get; set; }
        public string BANKSWIFTCODE { get; set; }
        public string BRADDRESS { get; set; }
        public string BANKID { get; set; }
        public string BRANCHID { get; set; }
        public string EMAIL { get; set; }
        public string CITY { get; set; }
        public string STAT { get; set; }
        public string ROUTETYPE { get; set; }
        public string ROUTETYPENAME { get; set; }
        public string ROUTECODE { get; set; }
        public string BANKNAME { get; set; }
        public string ADDRSTATE { get; set; }
        public string ACCTYPE { get; set; }
        public string ACCTYPENME { get; set; }
        /// <summary>
        /// The members from BeneCustRel onward use mixed case, unlike the upper-case ones above.
        /// Any name-based mapping sees each name exactly as written.
        /// </summary>
        public string BeneCustRel { get; set; }
        public string BeneCustRelCode { get; set; }
        public string BeneCustReason { get; set; }
        public string BeneApprove { get; set; }
        public string AgentName { get; set; }
        public string AgentCode { get; set; }
        public string SubAgent { get; set; }
        public string SubAgentCode { get; set; }
        public string ZipCode { get; set; }
        public string PickUpLocCode { get; set; }
        public string PicUpLocName { get; set; }
        public string BenCountry { get; set; }
        public string AgentAddress { get; set; }
        public string SubAgentAddress { get; set; }

    }
}
