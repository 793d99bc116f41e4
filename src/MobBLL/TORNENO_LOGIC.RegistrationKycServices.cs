using System;
using System.Collections.Generic;
using System.Data;
using TALTAREL.MobDAL;
using TALTAREL.MobHelper;

namespace TALTAREL.MobBLL
{
    /// <summary>
    /// The members called from MobHelperClass.RegistrationKyc.cs, .ProfileServices.cs and MobHelper.cs (CashCollectReport):
    /// KYC onboarding, uploads, card and payment confirmation, reference data, live chat, profile.
    /// A null from the DAL is passed on, or leaves the response's lists unset.
    /// </summary>
    public partial class TORNENO_LOGIC
    {
        #region "KYC Operations"
        public DataTable fetchPreRegistrationDetails(FetchPreRegistrationRequest PreRegistrationData)
        {
            return dal.FetchPreRegistration(PreRegistrationData);
        }

        public DataTable PreRegistrationOTP(PreRegistrationOTPRequest PreRegVerify)
        {
            return dal.PreRegistrationOTPVerifyOTP(PreRegVerify);
        }

        public DataTable NewCustomerRegistartion(NewCustomerRegRequest CustomerRegistration)
        {
            return dal.InsertCustomerRegistration(CustomerRegistration);
        }

        public DataTable VideoUploadOperation(VideoUploadRequest VideoUploadData)
        {
            return dal.VideoUploadOperation(VideoUploadData);
        }

        public DataTable ImageUploadOperation(ImageUploadRequest ImageUploadData)
        {
            return dal.ImageUploadOperation(ImageUploadData);
        }

        /// <summary>
        /// The DAL turns the table into XML before the call (a null table would end in a null
        /// return), so one row with the three image names is sent.
        /// </summary>
        public DataTable DocUploadOperation(DocUploadRequest DocUploadData)
        {
            DataTable dt = new DataTable("dtDetails");
            dt.Columns.Add("DocFrontImage", typeof(string));
            dt.Columns.Add("DocBackImage", typeof(string));
            dt.Columns.Add("selfieImage", typeof(string));
            dt.Rows.Add(DocUploadData.DocFrontImage, DocUploadData.DocBackImage, DocUploadData.selfieImage);
            return dal.DocUploadOperation(DocUploadData, dt);
        }

        public DataSet KYCOperation(KycApproveRequest KycApproveData)
        {
            return dal.KYCOperation(KycApproveData);
        }

        public DataTable CustCardDetails(CustCardRequest CustCardData)
        {
            return dal.CustCardOperation(CustCardData);
        }

        public DataTable TxnSucessDetails(TxnSucessRequest TxnSucessData)
        {
            return dal.TxnSucessOpr(TxnSucessData);
        }

        public DataTable OfflineKYC(CustOfflineKYCRegn objCustOfflineKYCRegn)
        {
            return dal.OfflineKYC(objCustOfflineKYCRegn);
        }

        public long KYCIDMISSIONLOG(string IDno, string MobileNo, string ErrorDescription, int Source, string Name)
        {
            return dal.KYCIDMISSIONLOG(IDno, MobileNo, ErrorDescription, Source, Name);
        }

        public DataTable EditProfile(EditProfileRequest EditProfile)
        {
            return dal.EditProfile(EditProfile);
        }

        /// <summary>
        /// One row per CustDoc entry (CustIIDDoc, CustDocType); the DAL sends it as XML.
        /// </summary>
        public DataTable RekycOperation(RekycRequest objRekycRequest)
        {
            DataTable dt = new DataTable("dtDetails");
            dt.Columns.Add("CustIIDDoc", typeof(string));
            dt.Columns.Add("CustDocType", typeof(string));
            if (objRekycRequest.CustDoc != null)
            {
                foreach (DocList doc in objRekycRequest.CustDoc)
                {
                    if (doc != null)
                        dt.Rows.Add(doc.CustIIDDoc, doc.CustDocType);
                }
            }
            return dal.RekycOperation(objRekycRequest, dt);
        }
        #endregion

        #region "Reference data"
        /// <summary>
        /// First row of SPMOB_CONTACTUS: conatctus, ContactUSMob.
        /// </summary>
        public FetchContactusResponse FetchContact(FetchContactusResponse resp)
        {
            DataTable dt = dal.getContactUS();
            if (dt != null && dt.Rows.Count > 0)
            {
                resp.conatctus = dt.Columns.Contains("conatctus") ? Convert.ToString(dt.Rows[0]["conatctus"]) : null;
                resp.ContactUSMob = dt.Columns.Contains("ContactUSMob") ? Convert.ToString(dt.Rows[0]["ContactUSMob"]) : null;
            }
            return resp;
        }

        /// <summary>
        /// Tables in order: POT, SOI (SrcIncome), PRDIDType.
        /// </summary>
        public FetchPOTSOIResponse FetchPOTSOI(int PdtCode, FetchPOTSOIResponse resp)
        {
            DataSet ds = dal.FetchPOTSOI(PdtCode);
            if (ds != null)
            {
                if (ds.Tables.Count > 0) resp.POT = ToList<POT>(ds.Tables[0]);
                if (ds.Tables.Count > 1) resp.SrcIncome = ToList<SOI>(ds.Tables[1]);
                if (ds.Tables.Count > 2) resp.PRDIDType = ToList<PRDIDType>(ds.Tables[2]);
            }
            return resp;
        }

        /// <summary>
        /// Tables in the order of the response's lists: BankBranchEdit, PersonalDetails, IDDetails,
        /// PersonalAccountDetails, PickupLocation, AgentListData, Relation.
        /// </summary>
        public FetchParameterResponse FetchParameter(FetchParameterRequest FetchParameterData, FetchParameterResponse resp)
        {
            if (resp == null)
                resp = new FetchParameterResponse();
            DataSet ds = dal.FetchParameter(FetchParameterData);
            if (ds != null)
            {
                if (ds.Tables.Count > 0) resp.BankBranchEdit = ToList<BankBranchEdit>(ds.Tables[0]);
                if (ds.Tables.Count > 1) resp.PersonalDetails = ToList<PersonalDetails>(ds.Tables[1]);
                if (ds.Tables.Count > 2) resp.IDDetails = ToList<IDDetails>(ds.Tables[2]);
                if (ds.Tables.Count > 3) resp.PersonalAccountDetails = ToList<PersonalAccountDetails>(ds.Tables[3]);
                if (ds.Tables.Count > 4) resp.PickupLocation = ToList<PickupLocation>(ds.Tables[4]);
                if (ds.Tables.Count > 5) resp.AgentListData = ToList<AgentList>(ds.Tables[5]);
                if (ds.Tables.Count > 6) resp.Relation = ToList<RELATION>(ds.Tables[6]);
            }
            return resp;
        }

        /// <summary>
        /// SubAgentList stays null when no row comes back (the helper reads that as "No Record Found").
        /// </summary>
        public FetchSubAgentResponse FetchSubAgent(string AgentCode, FetchSubAgentResponse resp)
        {
            DataSet ds = dal.SubAgentData(AgentCode);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                resp.SubAgentList = ToList<SubAgentList>(ds.Tables[0]);
            return resp;
        }

        /// <summary>
        /// The charge slabs (table 0 → ChargeDetails in the helper); resp is not used. A DAL null
        /// gives one empty table, which the helper reads as failure.
        /// </summary>
        public DataSet FetchCharge(int PdtCode, FetchChargeResponse resp)
        {
            DataSet ds = dal.FetchCharge(PdtCode);
            if (ds == null || ds.Tables.Count == 0)
            {
                ds = new DataSet();
                ds.Tables.Add(new DataTable());
            }
            return ds;
        }

        public DataTable FetchFCMCheck(FetchFCMCheckRequest FetchFCMCheckData)
        {
            return dal.FetchFCMCheck(FetchFCMCheckData);
        }
        #endregion

        #region "Live chat, JudoPay, cash report"
        /// <summary>
        /// Saves the message; the rows returned are the chat (ChatDetails stays null when none).
        /// </summary>
        public LiveChatResponse AddLiveChat(string RemCode, string ChatMsg, string companyCode, LiveChatResponse resp)
        {
            DataTable dt = dal.AddLiveChat(RemCode, ChatMsg, companyCode);
            if (dt != null && dt.Rows.Count > 0)
                resp.ChatDetails = ToList<ChatDetails>(dt);
            return resp;
        }

        /// <summary>
        /// First row of table 0 of GETJUDOPAYTXN; an empty response when there is none.
        /// </summary>
        public JudoTxnResponse FetchJudoTxn(JudoTxnRequest regData)
        {
            DataSet ds = dal.JudoGetTxnSp(regData.txnRefno);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return ToList<JudoTxnResponse>(ds.Tables[0])[0];
            return new JudoTxnResponse();
        }

        /// <summary>
        /// Table 0: the collection rows; table 1 (if sent): one row with TotalAmount, AgentId, AgentName.
        /// </summary>
        public CashCollectionReportResponse CashCollectReport(CashCollectionReportRequest ObjCashCollectionReportRequest)
        {
            CashCollectionReportResponse resp = new CashCollectionReportResponse();
            DataSet ds = dal.CashCollectReport(ObjCashCollectionReportRequest);
            if (ds != null && ds.Tables.Count > 0)
            {
                resp.CashCollectionDetails = ToList<CashCollectionDetails>(ds.Tables[0]);
                if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                {
                    CashCollectionReportResponse summary = ToList<CashCollectionReportResponse>(ds.Tables[1])[0];
                    resp.TotalAmount = summary.TotalAmount;
                    resp.AgentId = summary.AgentId;
                    resp.AgentName = summary.AgentName;
                }
            }
            return resp;
        }
        #endregion
    }
}
