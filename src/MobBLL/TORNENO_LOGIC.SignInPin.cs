using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using TALTAREL.Commonclasses;
using TALTAREL.MobHelper;

namespace TALTAREL.MobBLL
{
    /// <summary>
    /// Sign-in, account activation, PIN and self-registration members (MobHelperClass.SignInPin.cs).
    /// </summary>
    public partial class TORNENO_LOGIC
    {
        /// <summary>SPMOB_REM_VALIDATECUSTOMER: the customer row for the user name (null on error).</summary>
        public DataTable AuthenticateUser(SignatureData signatureData)
        {
            return dal.AuthenticateUser(signatureData.UserName, signatureData.deviceUID);
        }

        /// <summary>SP_LOGFAIL: a sign-in refused for its password (an unknown user name the procedure above
        /// records itself), for the failed-login report; company 100, as the DAL's AuthenticateUser.</summary>
        public void LogFailedLogin(SignatureData signatureData)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.Parameters.AddWithValue("@CCODE", 100);
            cmd.Parameters.AddWithValue("@LF_TYPE", 2);
            cmd.Parameters.AddWithValue("@LF_USER", signatureData.UserName);
            new commonclass().ExecuteQuery("SP_LOGFAIL", cmd);
        }

        /// <summary>SPMOB_REM_VALIDATECUSTOMERWITHMPIN_V5: the customer row when the mPIN matches.</summary>
        public DataTable AuthenticateUserWithMPIN(SignatureDataMPIN signatureData)
        {
            return dal.AuthenticateUserWithMPIN(signatureData.mPIN, signatureData.deviceUID, signatureData.fcmcode, signatureData.CPRno, signatureData.mobileNo, signatureData.UserName, signatureData.Password);
        }

        /// <summary>SPMOB_CHECKIPADDRESS: a row when the caller's IP address is blocked.</summary>
        public DataTable CheckLoginIpAddress(SignatureDataMPIN signatureData)
        {
            return dal.CheckLoginIpAddress(signatureData);
        }

        public DataTable CheckActivateIpAddress(FetchActivateAccountRequest ActivateAccount)
        {
            return dal.CheckActivateIpAddress(ActivateAccount);
        }

        public DataTable fetchActivateUserAccount(FetchActivateAccountRequest userData)
        {
            return dal.fetchActivateUserAccount(userData);
        }

        public DataTable fetchBuildVersion(FetchBuildVerRequest vers)
        {
            return dal.fetchBuildVersion(vers.companyCode, vers.buildVer, vers.platformVer);
        }

        public DataTable ForgetPINWithOTP(FetchForgetPINRequest forgetPIN)
        {
            return dal.ForgetPINWithOTP(forgetPIN);
        }

        public DataTable UpdateMPIN(FetchUpdatePINRequest updatePIN)
        {
            return dal.UpdateMPIN(updatePIN);
        }

        public DataTable FetchResetMPin(FetchMPinResetRequest FetchResetMPinData)
        {
            return dal.FetchResetMPin(FetchResetMPinData);
        }

        /// <summary>
        /// SPMOB_REG_GETNATIONALITYANDID_V1 tables in order: IDType, Nationality, SOI, Profession, AnnualIncome,
        /// Sponsor, SubSponsor, CountryOfIssue, settings row (loginId, password, merchantID, productID, url),
        /// AdvertImages, BannerImages, AddressTypes; the languages come from LanguageDLL. Null when the DAL fails.
        /// </summary>
        public FetchRegistrationResponse fetchRegistrationInputDetails(FetchRegistrationRequest request)
        {
            DataSet ds = dal.fetchRegistrationInputDetails();
            if (ds == null)
                return null;
            FetchRegistrationResponse response = new FetchRegistrationResponse();
            response.IDType = ToList<IDType>(RegTable(ds, 0));
            response.Nationality = ToList<Nationality>(RegTable(ds, 1));
            response.Language = ToList<Lang>(dal.LanguageDLL());
            response.SOI = ToList<SOIList>(RegTable(ds, 2));
            response.Profession = ToList<ProfessionList>(RegTable(ds, 3));
            response.AnnualIncome = ToList<AnnualIncomeList>(RegTable(ds, 4));
            response.Sponsor = ToList<SponsorList>(RegTable(ds, 5));
            response.SubSponsor = ToList<SubSponsorList>(RegTable(ds, 6));
            response.CountryOfIssue = ToList<CountryOfIssueList>(RegTable(ds, 7));
            DataTable settings = RegTable(ds, 8);
            if (settings != null && settings.Rows.Count > 0)
            {
                DataRow row = settings.Rows[0];
                response.loginId = Convert.ToString(row["loginId"]);
                response.password = Convert.ToString(row["password"]);
                response.merchantID = Convert.ToString(row["merchantID"]);
                response.productID = Convert.ToString(row["productID"]);
                response.url = Convert.ToString(row["url"]);
            }
            response.AdvertImages = ToList<AdvertImages>(RegTable(ds, 9));
            response.BannerImages = ToList<BannerImages>(RegTable(ds, 10));
            response.AddressTypes = ToList<AddressTypes>(RegTable(ds, 11));
            return response;
        }

        private static DataTable RegTable(DataSet ds, int index)
        {
            return ds.Tables.Count > index ? ds.Tables[index] : null;
        }

        public DataTable InsertCustomer(AddCustomerRequest addCustomerRequest)
        {
            return dal.InsertCustomer(addCustomerRequest);
        }

        /// <summary>The DAL takes the customer id, company code and OTP as int.</summary>
        public DataTable fetchCustVerifyOTP(FetchVerfiyCustOTPRequest custOTPData, string ip, string model)
        {
            return dal.fetchCustVerifyOTP(Convert.ToInt32(custOTPData.CustomerID), Convert.ToInt32(custOTPData.CompanyCode), Convert.ToInt32(custOTPData.OTP), ip, model);
        }

        public DataTable fetchRegisterResendOTP(FetchRegResendOTPRequest custResendOTP)
        {
            return dal.fetchRegisterResendOTP(custResendOTP);
        }
    }
}
