/*
 * Supplies lookup lists of ID types, nationalities, languages, SOI entries, professions, annual
 * income bands, sponsors, sub-sponsors, issuing countries and address types. It adds advert and
 * banner images and a block of loginId, password, merchantID, productID and url strings. The
 * helper types below are plain code and name string pairs, and SOIList also carries a Status.
 */
using System.Collections.Generic;

namespace TALTAREL.MobHelper
{
    public class FetchRegistrationResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<IDType> IDType { get; set; }
        public List<Nationality> Nationality { get; set; }
        public List<Lang> Language { get; set; }
        public List<SOIList> SOI { get; set; }
        public List<ProfessionList> Profession { get; set; }
        public List<AnnualIncomeList> AnnualIncome { get; set; }
        public List<SponsorList> Sponsor { get; set; }
        public List<SubSponsorList> SubSponsor { get; set; }
        public List<CountryOfIssueList> CountryOfIssue { get; set; }
        /// <summary>
        /// loginId, password, merchantID, productID and url are single strings, not lists, so each
        /// response holds one value of each.
        /// </summary>
        public string loginId { get; set; }
        public string password { get; set; }
        public string merchantID { get; set; }
        public string productID { get; set; }
        public string url { get; set; }

        public List<AdvertImages> AdvertImages { get; set; }
        public List<BannerImages> BannerImages { get; set; }
        public List<AddressTypes> AddressTypes { get; set; }

        protected internal FetchRegistrationResponse()
        {
        }
    }
    /// <summary>
    /// SOIList is a different type from the SOI entries other responses list, with its own SOICode,
    /// SOIName and Status members.
    /// </summary>
    public class SOIList
    {
        public string SOICode { get; set; }
        public string SOIName { get; set; }
        public string Status { get; set; }
    }

    public class ProfessionList
    {
        public string ProfCode { get; set; }
        public string ProfName { get; set; }
       
    }
    public class AnnualIncomeList
    {
        public string IncomeCode { get; set; }
        public string IncomeName { get; set; }
    }
    public class SponsorList
    {
        public string SponsorCode { get; set; }
        public string SponsorName { get; set; }
    }

    public class SubSponsorList
    {
        public string SubSponsorCode { get; set; }
        public string SubSponsorName { get; set; }
    }

    public class CountryOfIssueList
    {
        public string CountryIssueCode { get; set; }
        public string CountryIssueName { get; set; }
    }
}
