using System;
using System.Collections.Generic;
using System.Data;
using TALTAREL.MobDAL;
using TALTAREL.MobHelper;

namespace TALTAREL.MobBLL
{
    /// <summary>
    /// Business logic for the mobile app: each member calls its Mobile_TORNENO_DAL method and turns
    /// the DataTable / DataSet it returns into the type the MobHelperClass helper expects.
    /// </summary>
    public partial class TORNENO_LOGIC
    {
        Mobile_TORNENO_DAL dal = new Mobile_TORNENO_DAL();

        public void writeLog(MLog logs)
        {
            dal.writeLog(logs);
        }

        /// <summary>
        /// One T per row, each column into the property of the same name; a null table gives an empty list.
        /// </summary>
        internal static List<T> ToList<T>(DataTable dt) where T : new()
        {
            List<T> list = new List<T>();
            if (dt == null)
                return list;
            foreach (DataRow row in dt.Rows)
            {
                T item = new T();
                foreach (DataColumn column in dt.Columns)
                {
                    var property = typeof(T).GetProperty(column.ColumnName);
                    if (property != null && property.CanWrite && row[column] != DBNull.Value)
                        property.SetValue(item, Convert.ChangeType(row[column], Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType));
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// The value of column in the first row as text; null when there is no table, row or column.
        /// </summary>
        private static string FirstRowValue(DataTable dt, string column)
        {
            if (dt == null || dt.Rows.Count == 0 || !dt.Columns.Contains(column) || dt.Rows[0][column] == DBNull.Value)
                return null;
            return Convert.ToString(dt.Rows[0][column]);
        }

        /// <summary>
        /// The customer id in the first row (column CustomerID) as an int; 0 (failure) when absent.
        /// </summary>
        private static int FirstRowCustomerId(DataTable dt)
        {
            int id;
            return int.TryParse(FirstRowValue(dt, "CustomerID"), out id) ? id : 0;
        }

        #region "Activation, notifications, terms" (MobHelperClass.cs)
        public DataTable fetchDeviceId(FetchActivateAccountRequest userData)
        {
            return dal.fetchDeviceId(userData);
        }

        /// <summary>
        /// The helper reads Rows without a null check, so a failed call gives an empty table ("Invalid User").
        /// </summary>
        public DataTable fetchActivateMPINDetails(FetchActivateMPINRequest ActivateMPIN)
        {
            return dal.fetchActivateMPIN(ActivateMPIN) ?? new DataTable();
        }

        /// <summary>
        /// Table 0 fills Notice and table 1 fills Policy (columns Content, Languages).
        /// </summary>
        public FetchTermCondResponse FetchTermCondition(FetchTermCondRequest term)
        {
            FetchTermCondResponse response = new FetchTermCondResponse();
            DataSet ds = dal.FetchTermCondition(term.CompanyCode, term.type, term.lang);
            response.Notice = ToList<TermCondition>(ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null);
            response.Policy = ToList<TermCondition>(ds != null && ds.Tables.Count > 1 ? ds.Tables[1] : null);
            return response;
        }

        public FetchNotificResponse fetchNotification(FetchNotificRequest notific)
        {
            FetchNotificResponse response = new FetchNotificResponse();
            response.Notice = ToList<Notification>(dal.Notification(notific.CompanyCode, notific.custId));
            return response;
        }

        public FetchNotificResponse fetchNotificationIsRead(FetchNotificRequest notific)
        {
            FetchNotificResponse response = new FetchNotificResponse();
            response.Notice = ToList<Notification>(dal.NotificationIsRead(notific.CompanyCode, notific.custId, notific.noticeId));
            return response;
        }
        #endregion

        #region "Resend OTP" (MobHelperClass.cs)
        /// <summary>
        /// The CustomerID of the first row, or "0" when the resend failed.
        /// </summary>
        public string fetchResendOTPBENE(FetchResendOTPBeneRequest resendOTP)
        {
            return FirstRowValue(dal.fetchResendOTPBENE(resendOTP), "CustomerID") ?? "0";
        }

        public DataTable fetchResendOTPTXN(FetchResendOTPTxnRequest resendOTP)
        {
            return dal.fetchResendOTPTXN(resendOTP);
        }

        public DataTable fetchResendOTPMPIN(FetchResendOTPPINRequest resendOTP)
        {
            return dal.fetchResendOTPMPIN(resendOTP);
        }

        public DataTable fetchResendOTP(FetchResendOTPRequest resendOTP)
        {
            return dal.fetchResendOTP(resendOTP);
        }
        #endregion

        #region "Verify OTP" (MobHelperClass.cs): each gives the CustomerID of the first row, 0 on failure
        public int verifyMPINOTP(FetchVerfiyOTPPINRequest verifyData)
        {
            return FirstRowCustomerId(dal.fetchVerifyMPINOTP(verifyData));
        }

        public int verifyOTP(FetchOTPRequest verifyData)
        {
            return FirstRowCustomerId(dal.fetchVerifyOTP(verifyData));
        }

        /// <summary>
        /// CustomerID, BeneficiaryID, CompanyCode and OTP go to the DAL as ints; text that is no number is a failure (0).
        /// </summary>
        public int VerifyBeneOTP(FetchVerfiyOTPBeneRequest verifyData)
        {
            try
            {
                return FirstRowCustomerId(dal.VerifyBeneOTP(Convert.ToInt32(verifyData.CustomerID), Convert.ToInt32(verifyData.BeneficiaryID), Convert.ToInt32(verifyData.CompanyCode), Convert.ToInt32(verifyData.OTP)));
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// CustomerID, CompanyCode and OTP go to the DAL as ints and TXNRefNO as a long; text that is no number is a failure (0).
        /// </summary>
        public int VerifyOTPTXN(FetchVerfiyOTPTXNRequest verifyData)
        {
            try
            {
                return FirstRowCustomerId(dal.VerifyOTPTXN(Convert.ToInt32(verifyData.CustomerID), Convert.ToInt64(verifyData.TXNRefNO), Convert.ToInt32(verifyData.CompanyCode), Convert.ToInt32(verifyData.OTP)));
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion

        #region "Remittance, products" (MobHelperClass.cs)
        /// <summary>
        /// Table 0 (transactionId, AmtExceedStatus, AmtExceedStatusMsg, and the optional imgPhotoIdCount,
        /// imgAddrIdCount, imgSOFundIdCount) fills TxnDetail; TxnDetail stays null when no row came back,
        /// which the helper reports as a failed transaction.
        /// </summary>
        public AddTransactionResponse addRemittance(AddTransactionRequest verifyData)
        {
            AddTransactionResponse response = new AddTransactionResponse();
            DataSet ds = dal.addRemittance(verifyData);
            DataTable dt = ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null;
            if (dt != null && dt.Rows.Count > 0)
            {
                response.TxnDetail = ToList<TransactionOut>(dt);
                response.imgPhotoIdCount = FirstRowValue(dt, "imgPhotoIdCount");
                response.imgAddrIdCount = FirstRowValue(dt, "imgAddrIdCount");
                response.imgSOFundIdCount = FirstRowValue(dt, "imgSOFundIdCount");
            }
            return response;
        }

        /// <summary>
        /// The transactionId of the first row, 0 when the update failed.
        /// </summary>
        public int updateRemittanceStatus(TransactionStatusUpdateRequest verifyData)
        {
            int txnId;
            return int.TryParse(FirstRowValue(dal.updateRemittanceStatus(verifyData), "transactionId"), out txnId) ? txnId : 0;
        }

        public List<Product> fetchProduct(FetchProductRequest reqBeneProduct)
        {
            return ToList<Product>(dal.GetProductByCurr(reqBeneProduct));
        }
        #endregion

        #region "Rates, receipts, transactions, loyalty, password" (MobHelperClass.RatesReceiptsLoyalty.cs)
        public List<RateandCharge> DisplayRate(FetchRateRequest objRate)
        {
            return ToList<RateandCharge>(dal.GetRate(objRate));
        }

        public List<BeneRateCharge> DisplayBeneRate(FetchBeneRateRequest objRate)
        {
            return ToList<BeneRateCharge>(dal.DisplayBeneRate(objRate));
        }

        public List<TxnReceipt> FetchTXNReceipt(FetchTxnReceiptRequest objReceipt, string ip, string BrowserAgent)
        {
            return ToList<TxnReceipt>(dal.FetchTXNReceipt(objReceipt, ip, BrowserAgent));
        }

        public List<AgentTxnReceipt> FetchAgentTXNReceipt(FetchAgentTxnReceiptRequest objReceipt, string ip, string BrowserAgent)
        {
            return ToList<AgentTxnReceipt>(dal.FetchAgentTXNReceipt(objReceipt, ip, BrowserAgent));
        }

        public List<Txns> GetAllTransactions(FetchTransactionStatusRequest objTxnStatus)
        {
            return ToList<Txns>(dal.GetTransactions(objTxnStatus));
        }

        public List<LPCmpy> GetAllLPCmpy(FetchLPCmpyRequest objLpReq)
        {
            return ToList<LPCmpy>(dal.GetLPCompany(objLpReq));
        }

        /// <summary>
        /// The Flag column of the first row; "0" when nothing came back.
        /// </summary>
        public string VerifyPromotionCode(FetchPromoCodeRequest objPromo)
        {
            return FirstRowValue(dal.VerifyPromotionCode(objPromo), "Flag") ?? "0";
        }

        public DataTable ChangePasswrd(UserChangePwdRequest objUser)
        {
            return dal.ChangePasswrd(objUser);
        }

        /// <summary>
        /// The DAL has no try/catch here; an exception, or a result with no table, gives null.
        /// </summary>
        public DataSet AddTransReceipt(AddTransReceiptRequest TransReceipt)
        {
            try
            {
                DataSet ds = dal.GetTransactionDetails(TransReceipt);
                return ds != null && ds.Tables.Count > 0 ? ds : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataTable AddCustomerLoyalityRedeem(AddCustomerLoyaltyRedeemRequest loyalityPointRedeemRequest)
        {
            return dal.AddCustomerLoyaltyRedeem(loyalityPointRedeemRequest);
        }

        public DataTable AddMerchantRedeemApprove(AddMerchantRedeemRequest MerchantRedeemApprove)
        {
            return dal.AddMerchantRedeemApprove(MerchantRedeemApprove);
        }

        public DataTable UpdateCustomerLoyaltyStatus(UpdateCustomerLoyalityStatusRequest ChangeCustomerLoyaltyStatus)
        {
            return dal.UpdateCustomerLoyalyStatus(ChangeCustomerLoyaltyStatus);
        }

        public List<LPMerchantApproveList> GetAllLPMerchantDetails(FetchMerchantRequest MerchantList)
        {
            return ToList<LPMerchantApproveList>(dal.GetLPMerchantDetails(MerchantList));
        }
        #endregion

        #region "School fee" (MobHelper.cs)
        /// <summary>
        /// Table 0 is the receipt (SchFeeTxnReceipt), table 1 the students (StudFeeSumry); fewer tables give null.
        /// </summary>
        public DataSet FetchTXNSchoolReceipt(FetchTxnSchReceiptRequest objReceipt)
        {
            DataSet ds = dal.FetchTXNSchoolReceipt(objReceipt);
            return ds != null && ds.Tables.Count > 1 ? ds : null;
        }

        /// <summary>
        /// companyCode goes to the DAL as an int; text that is no number gives an empty list.
        /// </summary>
        public List<SchoolList> SchoolList(FetchSchoolListRequest objSchool)
        {
            try
            {
                return ToList<SchoolList>(dal.FetchSchoolList_DLL(Convert.ToInt32(objSchool.companyCode)));
            }
            catch (Exception)
            {
                return new List<SchoolList>();
            }
        }

        /// <summary>
        /// Tables 0-7 fill applFee, studData, schData, schCharge, schFeeMonth, schFeeQutr, schFeeHalfyrly
        /// and schFeeyrly; a missing table leaves an empty list.
        /// </summary>
        public FetchSchoolFeeStudResponse FetchApplSchFee(FetchSchoolApplFeeRequest objSchool)
        {
            FetchSchoolFeeStudResponse response = new FetchSchoolFeeStudResponse();
            DataSet ds = null;
            try
            {
                ds = dal.FetchApplSchFee(Convert.ToInt32(objSchool.companyCode), Convert.ToInt64(objSchool.schoolCode), objSchool.customerID);
            }
            catch (Exception)
            {
            }
            Func<int, DataTable> table = i => ds != null && ds.Tables.Count > i ? ds.Tables[i] : null;
            response.applFee = ToList<SchoolApplFee>(table(0));
            response.studData = ToList<StudFeeGrid>(table(1));
            response.schData = ToList<SchoolData>(table(2));
            response.schCharge = ToList<SchoolCharge>(table(3));
            response.schFeeMonth = ToList<SchoolFeeMonths>(table(4));
            response.schFeeQutr = ToList<SchoolFeeQutr>(table(5));
            response.schFeeHalfyrly = ToList<SchoolFeeHalfYrly>(table(6));
            response.schFeeyrly = ToList<SchoolFeeYrly>(table(7));
            return response;
        }

        /// <summary>
        /// companyCode goes to the DAL as an int and schoolCode as a long; text that is no number gives an empty list.
        /// </summary>
        public List<SchoolFeeGrid> FetchSchoolFeeList(FetchSchoolFeeGridRequest objSchool)
        {
            try
            {
                return ToList<SchoolFeeGrid>(dal.FetchSchoolFeeList(Convert.ToInt32(objSchool.companyCode), Convert.ToInt64(objSchool.schoolCode)));
            }
            catch (Exception)
            {
                return new List<SchoolFeeGrid>();
            }
        }

        /// <summary>
        /// Table 0 is the student list (AddStudentList), table 1 [0][0] the duplicate flag. Numbers that do
        /// not parse give null; an empty studSLNO is sent as 0 (the DAL's default).
        /// </summary>
        public DataSet AddStudent(AddStudentRequest objAddStud)
        {
            try
            {
                return dal.InsertStudent(Convert.ToInt32(objAddStud.companyCode), objAddStud.regNo, Convert.ToInt32(objAddStud.customerID), objAddStud.studName,
                    objAddStud.studStd, objAddStud.studDiv, Convert.ToDecimal(objAddStud.fee), Convert.ToInt32(objAddStud.schId), objAddStud.studstdID,
                    objAddStud.DBaction, string.IsNullOrEmpty(objAddStud.studSLNO) ? 0 : Convert.ToInt32(objAddStud.studSLNO));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// jsonString (one row per SchoolChild, columns named after its properties) is sent as the DAL's item
        /// table. The result is @Newno as the procedure sets it ("Duplicate_&lt;ref&gt;" for a duplicate), "-1" on error.
        /// </summary>
        public string Insert_SclFee_Txn(AddSchoolFeeTxnRequest objSchool)
        {
            DataTable dtItems = new DataTable("dtDetails");
            foreach (string column in new[] { "slNo", "admNo", "sName", "std", "divs", "Fees", "isCheck" })
                dtItems.Columns.Add(column, typeof(string));
            if (objSchool.jsonString != null)
            {
                foreach (SchoolChild child in objSchool.jsonString)
                    dtItems.Rows.Add(child.slNo, child.admNo, child.sName, child.std, child.divs, child.Fees, child.isCheck);
            }
            return dal.Insert_SclFee_Txn(objSchool, dtItems);
        }
        #endregion
    }
}
