/*
 * Serves the mobile app's beneficiary, promotion, referral, loyalty and payout-reference requests
 * by passing each request to the shared dal. List results go through ToList, which makes one
 * object per row from the returned table. fetchBeneficiaryDetail builds its response from up to
 * nineteen result tables by position. FillState and FillDistrict turn a thrown error into null.
 * The DataTable and DataSet methods hand back the DAL's result unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TALTAREL.MobHelper;

namespace TALTAREL.MobBLL
{
    /// <summary>
    /// Contact us, refer-a-friend and loyalty history, beneficiaries and their payout reference data
    /// (bank, branch, state, district), branch locator, JudoPay/agent updates and the txn-limit image upload.
    /// </summary>
    public partial class TORNENO_LOGIC
    {
        /// <summary>@Newno of SPMOB_ADDCONTACTUS; -1 on error.</summary>
        public int AddContactUs(AddContactUsRequest objCus)
        {
            return dal.AddContactUs(objCus);
        }

        /// <summary>
        /// Each row becomes one ReferalFriendList through ToList, so when the DAL returns no table
        /// the caller gets an empty list, not null; the other list methods here behave the same
        /// way.
        /// </summary>
        public List<ReferalFriendList> GetExistReferalList(CheckPromotionRequest objReq)
        {
            return ToList<ReferalFriendList>(dal.GetExistReferalList(objReq));
        }

        /// <summary>@Newno of SPMOB_INSERTPROMOTION; -1 on error.</summary>
        public int AddPromotion(AddPromotionRequest objReq)
        {
            return dal.AddPromotion(objReq);
        }

        public List<ReferalFriendList> PromotionReferalFriendList(CheckPromotionRequest objReq)
        {
            return ToList<ReferalFriendList>(dal.PromotionReferalFriendList(objReq));
        }

        /// <summary>@Newno of SPMOB_CONFIRMPROMOTION; -1 on error.</summary>
        public int PromotionConfirmed(ConfirmPromotionRequest objReq)
        {
            return dal.PromotionConfirmed(objReq);
        }

        public List<LPHistory> GetLPHistoryList(LPRequest objReq)
        {
            return ToList<LPHistory>(dal.GetLPHistoryList(objReq));
        }

        /// <summary>
        /// The beneficiary screen: tables 0-17 of SPMOB_BENE_GETDETAILS_V4_TEST fill the lists in the order
        /// below, table 18 (one row) the single values. Null when the procedure failed.
        /// </summary>
        public FetchBeneficiaryResponse fetchBeneficiaryDetail(FetchBeneficiaryRequest objReq)
        {
            // Nothing here catches a failed Convert.ToInt32, so a CustomerID that does not convert
            // throws out to the caller instead of giving null.
            DataSet ds = dal.fetchBeneficiaryDetail(Convert.ToInt32(objReq.CustomerID));
            if (ds == null)
                return null;
            // Asking for a table past the end gives null, and ToList turns null into an empty
            // list. So a result with only ten tables leaves lists 10 to 17 empty and the single
            // values unset, and nothing throws.
            Func<int, DataTable> table = i => ds.Tables.Count > i ? ds.Tables[i] : null;
            FetchBeneficiaryResponse response = new FetchBeneficiaryResponse();
            response.beneData = ToList<FetchBeneficiaryDetail>(table(0));
            response.DestinationCountry = ToList<DestCountry>(table(1));
            response.Currency = ToList<BeneCurrency>(table(2));
            response.DeliveryType = ToList<DeliveryType>(table(3));
            response.POT = ToList<POT>(table(4));
            response.IDType = ToList<IDType>(table(5));
            response.SrcIncome = ToList<SOI>(table(6));
            response.product = ToList<Product>(table(7));
            response.LoyalityPoints = ToList<LoyalityPoints>(table(8));
            response.BeneTrans = ToList<BeneTrans>(table(9));
            response.rateandcharge = ToList<RateandCharge>(table(10));
            response.MobMsgDetails = ToList<MobMsg>(table(11));
            response.LPCards = ToList<MobLPCard>(table(12));
            response.AccType = ToList<ACCTYPE>(table(13));
            response.beneRel = ToList<RELATION>(table(14));
            response.LTImgSet = ToList<LTImgSet>(table(15));
            response.PickUpLocation = ToList<PickUpLocation>(table(16));
            response.BannerImages = ToList<BannerImages>(table(17));
            DataTable values = table(18);
            if (values != null && values.Rows.Count > 0)
            {
                // The single values are string properties named like their columns.
                foreach (DataColumn column in values.Columns)
                {
                    // GetProperty matches the exact column name. A column with no string property
                    // of that name is skipped, and so is a DBNull value, which leaves that
                    // property at its default.
                    var property = typeof(FetchBeneficiaryResponse).GetProperty(column.ColumnName);
                    if (property != null && property.PropertyType == typeof(string) && values.Rows[0][column] != DBNull.Value)
                        property.SetValue(response, Convert.ToString(values.Rows[0][column]));
                }
            }
            return response;
        }

        public List<Branch> GetBenBranchByBnk(FetchBranchRequest objReq)
        {
            return ToList<Branch>(dal.GetBenBranchByBnk(objReq));
        }

        /// <summary>Table 0 banks (BENEBANK), table 1 agents (AgentList); null on error.</summary>
        public DataSet FillBankByCou(FetchBankRequest objReq)
        {
            // Only cou and ProductCode reach the DAL. The DataSet comes back unchanged, so callers
            // must pick out the bank and agent tables by index.
            return dal.FillBankByCou(objReq.cou, objReq.ProductCode);
        }

        /// <summary>Null when SPMOB_FILLSTATE fails (the DAL rethrows).</summary>
        public List<BeneBankState> FillState(FetchStateRequest objReq)
        {
            // Catching here means any failure gives null. A table that comes back with no rows
            // still gives an empty list, so callers can tell an error from "no states".
            try
            {
                return ToList<BeneBankState>(dal.FillState(objReq));
            }
            catch (Exception)
            {
                return null;
            }
        }

        public List<UBLBranchList> FetchUBLBranchList(FetchUBLBranchNameRequest objReq)
        {
            return ToList<UBLBranchList>(dal.FetchUBLBranchList(objReq));
        }

        /// <summary>Null when SPMOB_FILLDISTRICT fails (the DAL rethrows).</summary>
        public List<BeneBankDistrict> FillDistrict(FetchDistrictRequest objReq)
        {
            // Same rule as FillState: a thrown failure gives null, while a table with no rows
            // gives an empty list.
            try
            {
                return ToList<BeneBankDistrict>(dal.FillDistrict(objReq));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Rows = beneficiaries of the customer that clash with the new one.</summary>
        public DataTable CheckBeneficiary(AddBeneficiaryRequest objReq)
        {
            return dal.CheckBeneficiary(objReq);
        }

        /// <summary>
        /// Insert, delete and update pass the DAL's table through as it is, so the caller reads the
        /// status row itself.
        /// </summary>
        public DataTable InsertBeneficiary(AddBeneficiaryRequest objReq)
        {
            return dal.InsertBeneficiary(objReq);
        }

        public DataTable DeleteBeneficiary(DeleteBeneficiaryRequest objReq)
        {
            return dal.DelteBeneficiary(objReq);
        }

        public DataTable UpdateBeneficiary(AddBeneficiaryRequest objReq)
        {
            return dal.UpdateBeneficiary(objReq);
        }

        /// <summary>Table 0 of SPMOB_BRANCHLOCATOR.</summary>
        public List<BranchLocator> FetchMobileBranch(FetchMobBranchRequest objReq)
        {
            DataSet ds = dal.FetchMobileBranch(objReq.CompanyCode);
            // The guard covers both a null DataSet and one with no tables. Either way the caller
            // gets an empty list, and any tables after table 0 are ignored.
            return ToList<BranchLocator>(ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null);
        }

        public DataTable UpdateJudoPayStatus(JudoPayStatusRequest objReq)
        {
            return dal.UpdateJudoPayStatus(objReq);
        }

        public DataTable AgentTxnVerifcation(AgentTxnVerifcationRequest objReq)
        {
            return dal.AgentTxnVerifcation(objReq);
        }

        /// <summary>
        /// The request goes to the DAL as it is, with no table built here, unlike the document
        /// uploads that send their rows as a table.
        /// </summary>
        public DataTable TxnLtImageUploadOperation(TxnLTImageUploadRequest objReq)
        {
            return dal.TxnLtImageUploadOperation(objReq);
        }
    }
}
