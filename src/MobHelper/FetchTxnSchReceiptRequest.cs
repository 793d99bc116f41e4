/*
 * Declares the property bags for school fee payments, student lists and loyalty redemption with
 * merchants. Request types start with the shared signature, serviceName, dateStamp, company code
 * and device id fields, then add their own inputs. Response types pair latestDataFetchTime and an
 * ApiResponse with one or more typed row lists or a flag string, and have protected internal
 * constructors. Row types such as SchFeeTxnReceipt, SchoolFeeGrid, AddStudentList and
 * LPMerchantApproveList are what those lists hold. Most values stay strings, but several loyalty
 * and receipt requests carry ids and points as long or int.
 */
using System.Collections.Generic;
using System.Web;

namespace TALTAREL.MobHelper
{
    /// <summary>
    /// Same seven properties as FetchTxnReceiptRequest, including the cmpyCode spelling of the
    /// company code, kept as a separate type.
    /// </summary>
    public class FetchTxnSchReceiptRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string cmpyCode { get; set; }
        public string txnRefNo { get; set; }
        public string DeviceId { get; set; }
        public string customerID { get; set; }
    }

    /// <summary>
    /// Returns two parallel lists. TxnReceipt holds SchFeeTxnReceipt rows, and jsonString is typed
    /// List&lt;StudFeeSumry&gt;, not a string. Either list is null if never assigned.
    /// </summary>
    public class FetchTxnSchReceiptResponse
    {
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public List<SchFeeTxnReceipt> TxnReceipt { get; set; }
        public List<StudFeeSumry> jsonString { get; set; }

        protected internal FetchTxnSchReceiptResponse()
        {
        }
    }

    /// <summary>
    /// One school fee transaction row. The month range sits in fromMonth and toMonth, and the money
    /// appears as totalAmount, charge, schCharge and totalAmtNOCharge, all strings. Nothing here
    /// computes one from another.
    /// </summary>
    public class SchFeeTxnReceipt
    {
        public string customerID { get; set; }
        public string refNo { get; set; }
        public string studDate { get; set; }
        public string sstate { get; set; }
        public string sstatus { get; set; }
        public string schoolCode { get; set; }
        public string applfeeStrct { get; set; }
        public string applyfeeType { get; set; }
        public string annualfeeCheck { get; set; }
        public string fromMonth { get; set; }
        public string toMonth { get; set; }
        public string totalAmount { get; set; }
        public string charge { get; set; }
        public string chargeType { get; set; }
        public string schCharge { get; set; }
        public string schName { get; set; }
        public string totalAmtNOCharge { get; set; }
    }

    /// <summary>
    /// A child row inside AddSchoolFeeTxnRequest.jsonString. Fees and isCheck are strings, so
    /// whatever marks a row as selected is a text value chosen by the code reading it.
    /// </summary>
    public class SchoolChild
    {
        public string slNo { get; set; }
        public string admNo { get; set; }
        public string sName { get; set; }
        public string std { get; set; }
        public string divs { get; set; }
        public string Fees { get; set; }
        public string isCheck { get; set; }
    }

    /// <summary>
    /// Submits a school fee transaction. It carries the shared header, a list of SchoolChild rows
    /// and the same fee-selection fields that appear on SchFeeTxnReceipt (schoolCode, applfeeStrct,
    /// applyfeeType, annualfeeCheck, fromMonth, toMonth, totalAmount). It adds payer identity
    /// fields, remarks, userID and an operation string.
    /// </summary>
    public class AddSchoolFeeTxnRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string CompanyCode { get; set; }
        public string CustomerID { get; set; }
        public string DeviceId { get; set; }
        /// <summary>
        /// A reference-type property left unset is null rather than an empty list, so code
        /// iterating it must check for null first.
        /// </summary>
        public List<SchoolChild> jsonString { get; set; }
        public string schoolCode { get; set; }
        public string parentID { get; set; }
        public string custID { get; set; }
        public string applfeeStrct { get; set; }
        public string addCharge { get; set; }
        public string applyfeeType { get; set; }
        public string annualfeeCheck { get; set; }
        public string fromMonth { get; set; }
        public string toMonth { get; set; }
        public string totalAmount { get; set; }
        public string remarks { get; set; }
        public string userID { get; set; }
        public string operation { get; set; }
        public string nationlity { get; set; }
        public string idType { get; set; }
        public string idNo { get; set; }
        public string mobileNo { get; set; }
        public string RefNo { get; set; }
    }

    /// <summary>
    /// A school row for FetchSchoolListResponse. It holds the id, two name strings (sclNameEng and
    /// sclNameArb), an address and a contact person.
    /// </summary>
    public class SchoolList
    {
        public string schoolId { get; set; }
        public string sclNameEng { get; set; }
        public string sclNameArb { get; set; }
        public string sclAddr { get; set; }
        public string sclContPerson { get; set; }
    }
    /// <summary>
    /// Asks for the school list using only the shared header fields and customerID.
    /// </summary>
    public class FetchSchoolListRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string DeviceId { get; set; }
    }
    /// <summary>
    /// Returns SchoolList rows plus the shared fetch time and ApiResponse. Only this assembly or
    /// subclasses can construct it.
    /// </summary>
    public class FetchSchoolListResponse
    {
        public List<SchoolList> SchoolList { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchSchoolListResponse()
        {
        }
    }

    /// <summary>
    /// Pairs an application fee string with its ApplFeeId. Rows of this type fill
    /// FetchSchoolApplFeeResponse.SchoolApplFee.
    /// </summary>
    public class SchoolApplFee
    {
        public string ApplFee { get; set; }
        public string ApplFeeId { get;set; }
    }
    /// <summary>
    /// Holds a charge amount and its charge type, both as strings.
    /// </summary>
    public class SchoolCharge
    {
        public string SchCharge { get; set; }
        public string SchChargeType { get; set; }
    }

    /// <summary>
    /// One month entry as a MonID and MonName pair. SchoolFeeQutr, SchoolFeeHalfYrly and
    /// SchoolFeeYrly have exactly the same two properties but are separate types, so a list of one
    /// cannot be assigned to a list of another.
    /// </summary>
    public class SchoolFeeMonths
    {
        public string MonID { get; set; }
        public string MonName { get; set; }
    }

    /// <summary>
    /// Same MonID and MonName shape as SchoolFeeMonths.
    /// </summary>
    public class SchoolFeeQutr
    {
        public string MonID { get; set; }
        public string MonName { get; set; }
    }
    /// <summary>
    /// Same MonID and MonName shape as SchoolFeeMonths.
    /// </summary>
    public class SchoolFeeHalfYrly
    {
        public string MonID { get; set; }
        public string MonName { get; set; }
    }

    /// <summary>
    /// Same MonID and MonName shape as SchoolFeeMonths.
    /// </summary>
    public class SchoolFeeYrly
    {
        public string MonID { get; set; }
        public string MonName { get; set; }
    }

    /// <summary>
    /// Describes a school and standard pairing with separate monthly and annual fee strings plus
    /// SchCmpy. Fee values are not parsed here.
    /// </summary>
    public class SchoolData
    {
        public string schDetId { get;set; }
        public string schCode { get;set; }
        public string schSTD { get;set; }
        public string schMonthFee { get;set; }
        public string schAnnuFee { get;set; }
        public string SchCmpy { get; set; }
    }

    /// <summary>
    /// Has the same seven properties as FetchSchoolFeeGridRequest: the shared header, customerID
    /// and the schoolCode that narrows the query.
    /// </summary>
    public class FetchSchoolApplFeeRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string DeviceId { get; set; }
        public string schoolCode { get; set; }
    }

    /// <summary>
    /// Wraps SchoolApplFee rows with the shared fields. The constructor is protected internal.
    /// </summary>
    public class FetchSchoolApplFeeResponse
    {
        public List<SchoolApplFee> SchoolApplFee { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchSchoolApplFeeResponse()
        {
        }
    }

    /// <summary>
    /// A student fee row used by FetchTxnSchReceiptResponse.jsonString. StudFeeGrid has the same
    /// nine properties, and AddStudentList adds cmpCode on top of them. The three are unrelated
    /// types, so converting between them means copying each property.
    /// </summary>
    public class StudFeeSumry
    {
        public string studRegNo { get; set; }
        public string studParentId { get; set; }
        public string studPayMtd { get; set; }
        public string studSlNo { get; set; }
        public string studName { get; set; }
        public string studStd { get; set; }
        public string studDiv { get; set; }
        public string fee { get; set; }
        public string studStdId {get;set;}
    }

    /// <summary>
    /// Identical property set to StudFeeSumry, declared as its own type.
    /// </summary>
    public class StudFeeGrid
    {
        public string studRegNo { get; set; }
        public string studParentId { get; set; }
        public string studPayMtd { get; set; }
        public string studSlNo { get; set; }
        public string studName { get; set; }
        public string studStd { get; set; }
        public string studDiv { get; set; }
        public string fee { get; set; }
        public string studStdId { get; set; }
    }

    /// <summary>
    /// A fee grid row for FetchSchoolFeeGridResponse.SchoolFeeList. It holds two references (refNo
    /// and sclRefNo), the student, standard, division, fee type, period and fee, all as strings.
    /// </summary>
    public class SchoolFeeGrid
    {
        public string refNo { get; set; }
        public string sclRefNo { get; set; }
        public string studName { get; set; }
        public string stdard { get; set; }
        public string div { get; set; }
        public string feeType { get; set; } 
        public string Period { get; set; }
        public string Fees { get; set; }
    }

    /// <summary>
    /// Same fields as FetchSchoolApplFeeRequest, so a school is chosen by schoolCode together with
    /// customerID.
    /// </summary>
    public class FetchSchoolFeeGridRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string DeviceId { get; set; }
        public string schoolCode { get; set; }
    }

    /// <summary>
    /// Returns SchoolFeeGrid rows under the name SchoolFeeList, with the shared fetch time and
    /// ApiResponse.
    /// </summary>
    public class FetchSchoolFeeGridResponse
    {
        public List<SchoolFeeGrid> SchoolFeeList { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }        

        protected internal FetchSchoolFeeGridResponse()
        {
        }
    }

    /// <summary>
    /// StudFeeSumry's nine properties plus cmpCode. Rows of this type fill
    /// AddStudentResponse.studList.
    /// </summary>
    public class AddStudentList
    {
        public string studRegNo { get; set; }
        public string studParentId { get; set; }
        public string studPayMtd { get; set; }
        public string studSlNo { get; set; }
        public string studName { get; set; }
        public string studStd { get; set; }
        public string studDiv { get; set; }
        public string fee { get; set; }
        public string cmpCode { get; set; }
        public string studStdId { get; set; }
    }

    /// <summary>
    /// Carries one student's registration number, name, standard, division, fee, school id,
    /// standard id and serial number. The header here uses camel-case companyCode and deviceId.
    /// </summary>
    public class AddStudentRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string customerID { get; set; }
        public string deviceId { get; set; }
        public string regNo { get; set; }
        public string studName { get; set; }
        public string studStd { get; set; }
        public string studDiv { get; set; }
        public string fee { get; set; }
        public string schId { get; set; }
        /// <summary>
        /// DBaction is a plain string. Which actions it may name is decided by the code that reads
        /// the request.
        /// </summary>
        public string DBaction { get; set; }
        public string studstdID { get; set; }
        public string studSLNO { get; set; }
    }

    /// <summary>
    /// Returns the resulting student list plus IsDuplicate, which is a string rather than a bool.
    /// </summary>
    public class AddStudentResponse
    {
        public List<AddStudentList> studList { get; set; }
        public string latestDataFetchTime { get; set; }
        public string IsDuplicate { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal AddStudentResponse()
        {
        }
    }

    /// <summary>
    /// Unlike most requests, the customer id, points and redeem amount are long and the merchant is
    /// int. Value-type properties default to 0, so a request built without setting LPPOINTS holds 0
    /// points, not null.
    /// </summary>
    public class AddCustomerLoyaltyRedeemRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string deviceId { get; set; }
        public long CUSTID { get; set; }
        public long LPPOINTS { get; set; }
        public long LPREDEEMAMOUNT { get; set; }
        public int LPCUSTMERCHANT { get; set; }
    }

    /// <summary>
    /// Returns a flag string and CustLtMail rows with the shared fetch time and ApiResponse.
    /// </summary>
    public class AddCustomerLoyaltyRedeemResponse
    {
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public List<CustLtMail> CustLtMail { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal AddCustomerLoyaltyRedeemResponse()
        {
        }
    }

    /// <summary>
    /// Identifies a redemption by long custid and refno plus an int merchantid. Any field left
    /// unset holds 0.
    /// </summary>
    public class AddMerchantRedeemRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string deviceId { get; set; }
        public long custid { get; set; }
        public long refno { get; set; }
        public int merchantid { get; set; }
    }

    /// <summary>
    /// Returns a flag string and MerAppLtMail rows alongside the shared fields.
    /// </summary>
    public class AddMerchantRedeemResponse
    {
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public List<MerAppLtMail> MerAppLtMail { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal AddMerchantRedeemResponse()
        {
        }
    }

    /// <summary>
    /// A merchant approval row in which every field is a string, including points, amount, custid
    /// and refno. The redeem requests carry those same values as long or int.
    /// </summary>
    public class LPMerchantApproveList
    {
        public string refno { get; set; }
        public string txnDate { get; set; }
        public string custid { get; set; }
        public string madeon { get; set; }
        public string approvedby { get; set; }
        public string approveddate { get; set; }
        public string points { get; set; }
        public string amount { get; set; }
        public string merchantid { get; set; }
        public string customer { get; set; }
        public string status { get; set; }
        
    }

    /// <summary>
    /// Wraps LPMerchantApproveList rows under LpMerchantApproveList, with the shared fetch time and
    /// ApiResponse.
    /// </summary>
    public class FetchMerchantResponse
    {
        public List<LPMerchantApproveList> LpMerchantApproveList { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal FetchMerchantResponse()
        {
        }
    }

    /// <summary>
    /// Here merchantID and customerID are strings, whereas AddMerchantRedeemRequest uses an int
    /// merchantid and a long custid.
    /// </summary>
    public class FetchMerchantRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string deviceId { get; set; }
        public string merchantID { get; set; }
        public string customerID { get; set; }
    }

    /// <summary>
    /// Identifies the loyalty entry by custid and refno, both long, after the shared header.
    /// </summary>
    public class UpdateCustomerLoyalityStatusRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string deviceId { get; set; }
        public long custid { get; set; }
        public long refno { get; set; }
    }

    /// <summary>
    /// Returns a flag string and CustCancelLtMail rows with the shared fields.
    /// </summary>
    public class UpdateCustomerLoyalityStatusResponse
    {
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public List<CustCancelLtMail> CustCancelLtMail { get; set; }
        public ApiResponseData ApiResponse { get; set; }

        protected internal UpdateCustomerLoyalityStatusResponse()
        {
        }
    }

    /// <summary>
    /// Customer and merchant contact details for one loyalty reference. CustCancelLtMail has the
    /// same fields minus imagescanpath, and MerAppLtMail adds lppoints and lpamounts in place of
    /// it.
    /// </summary>
    public class CustLtMail
    {
        public string txndate { get; set; }
        public string customer { get; set; }
        public string custEmail { get; set; }
        public string custphone { get; set; }
        public string merchantphone { get; set; }
        public string merchantemail { get; set; }
        public string merchantname { get; set; }
        public string refno { get; set; }    
        public string imagescanpath { get; set; }    
    }

    /// <summary>
    /// CustLtMail's fields without imagescanpath.
    /// </summary>
    public class CustCancelLtMail
    {
        public string txndate { get; set; }
        public string customer { get; set; }
        public string custEmail { get; set; }
        public string custphone { get; set; }
        public string merchantphone { get; set; }
        public string merchantemail { get; set; }
        public string merchantname { get; set; }
        public string refno { get; set; }
    }

    /// <summary>
    /// Adds lppoints and lpamounts as strings to the shared contact fields.
    /// </summary>
    public class MerAppLtMail
    {
        public string txndate { get; set; }
        public string customer { get; set; }
        public string custEmail { get; set; }
        public string custphone { get; set; }
        public string merchantphone { get; set; }
        public string merchantemail { get; set; }
        public string merchantname { get; set; }
        public string refno { get; set; }
        public string lppoints { get; set; }
        public string lpamounts { get; set; }
    }

    /// <summary>
    /// Pairs a long custid with a string transrefno after the shared header.
    /// </summary>
    public class AddTransReceiptRequest
    {
        public string signature { get; set; }
        public string serviceName { get; set; }
        public string dateStamp { get; set; }
        public string companyCode { get; set; }
        public string deviceId { get; set; }
        public long custid { get; set; }
        public string transrefno { get; set; }
    }

    /// <summary>
    /// Returns flag, DtValues, Pdfname and Pdflinkname, all as strings, with the shared fetch time
    /// and ApiResponse.
    /// </summary>
    public class AddTransReceiptResponse
    {
        public string flag { get; set; }
        public string latestDataFetchTime { get; set; }
        public ApiResponseData ApiResponse { get; set; }
        public string DtValues { get; set; }
        public string Pdfname { get; set; }
        public string Pdflinkname { get; set; }

        protected internal AddTransReceiptResponse()
        {
        }
    }
}
