/*
 * Bundles a customer's beneficiary list with lookup lists for destination countries, currencies,
 * delivery types, POT, ID types, SrcIncome, products, account types and relations. It also carries
 * rates and charges, loyalty points, messages, cards, images, banners and pickup locations. Scalar
 * strings hold limits, merchant identifiers, account numbers, counts and flags. Every list starts
 * null and is filled only if assigned, and the constructor is protected internal.
 */
using System;
using System.Collections.Generic;

namespace TALTAREL.MobHelper
{
    public class FetchBeneficiaryResponse
    {
        public List<FetchBeneficiaryDetail> beneData { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<DestCountry> DestinationCountry { get; set; }
        public List<BeneCurrency> Currency { get; set; }
        public List<DeliveryType> DeliveryType { get; set; }
        public List<POT> POT { get; set; }
        public List<IDType> IDType { get; set; }
        public List<SOI> SrcIncome { get; set; }
        public List<Product> product { get; set; }
        public List<LoyalityPoints> LoyalityPoints { get; set; }
        public List<BeneTrans> BeneTrans { get; set; }
        public List<RateandCharge> rateandcharge { get; set; }
        public List<MobMsg> MobMsgDetails { get; set; }
        public List<MobLPCard> LPCards { get; set; }
        public List<ACCTYPE> AccType { get; set; }
        public List<RELATION> beneRel { get; set; }
        /// <summary>
        /// PkrLimit, PreviousNetAmt and NotificationCount are strings, so any arithmetic or
        /// comparison needs parsing first.
        /// </summary>
        public String PkrLimit { get; set; }
        public string MerchantIdentity { get; set; }
        public string MerchantId { get; set; }
        public string BannerFirst { get; set; }
        public string BannerSecond { get; set; }
        public string BenNationality { get; set; }
        public List<LTImgSet> LTImgSet { get; set; }
        /// <summary>
        /// C# names are case-sensitive, so PickUpLocation here and PickupLocation in
        /// FetchParameterResponse are separately named types.
        /// </summary>
        public List<PickUpLocation> PickUpLocation { get; set; }
        public string imgPhotoIdcheck { get; set; }
        public string imgAddrIdCheck { get; set; }
        public string imgSOFundIdCheck { get; set; }
        public string PreviousNetAmt { get; set; }
        public string IsValidFcm { get; set; }
        public string AccountNo { get; set; }
        public string SortCode { get; set; }
        public string IBANNo { get; set; }
        public string NotificationCount { get; set; }
        public string RekycVisible { get; set; }
        public List<BannerImages> BannerImages { get; set; }
        public string ContactUSMob { get; set; }

        protected internal FetchBeneficiaryResponse()
        {
        }
    }
}
