/*
 * Builds and checks request signatures for the mobile service calls, saves base64 KYC images to a
 * configured folder, and fills email templates. Each get...Key method turns the same secret string
 * into UTF-8 bytes. It then folds the request fields in one at a time through HmacSHA256, so each
 * result becomes the key for the next field, and it ends with a fixed literal. Its
 * VerifySignatureFor... partner base64-encodes that result and compares it with the client's value
 * after trimming both. Because each step depends on the previous one, the field order of each
 * chain is part of the contract with the client, and that order differs between services. The
 * image savers share IsInsideFolder to keep written files in the configured folder, and the mail
 * builders load a template through ReadFileFromPath before replacing its numbered placeholders
 * with escaped values.
 */
using TALTAREL.AppClasses;
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Security;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.IO;
using System.Text;
using System.Data;
using System.Net.Mail;



namespace TALTAREL.MobHelper
{
    public partial class MobHelperClass
    {
        /// <summary>
        /// Method to calculate the signature key for Add Beneficiary service
        /// </summary>
        private byte[] getAddBeneSignatureKey(string dateStamp,string CompanyCode, string serviceName, string CustomerID, string deviceID, string benFname, string LastName, string MobNo, string deliverType, string CurrCode, string DestCountry, string AgentCode, string SubAgent, string address
            ,string BeneBeneficiaryBank,string BeneBeneficiaryBranch,string BeneAcIBANNo,string AgentAddress, string SubAgentAddress)
        {
            // The three bank fields are overwritten with "0" before any hashing. Whatever the
            // caller passes for them, the key is derived from "0" in those three positions, so a
            // client must also use "0" there for verification to match.
            BeneBeneficiaryBank = "0";
            BeneBeneficiaryBranch = "0";
            BeneAcIBANNo = "0";
            // Every key method in this class holds its own copy of this secret. The signing client
            // has to derive its key from the same string, or no signature for the service will
            // match.
            string key = "SIGNING_KEY_PLACEHOLDER";           
            // The UTF-8 bytes of the secret are the key for the first step only. From the next
            // line on, the key argument is always the output of the previous step.
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            // The Add Beneficiary chain runs in this order: date, company, service, customer,
            // device, first and last name, mobile, delivery type, currency, destination, agent,
            // sub-agent, address, the three bank fields, agent address, then sub-agent address.
            // The client must fold the same values in exactly this order.
            var kDate = HmacSHA256(dateStamp, kSecret);
            var kCmpyCode = HmacSHA256(CompanyCode, kDate);
            var kService = HmacSHA256(serviceName, kCmpyCode);
            var kCustomerID = HmacSHA256(CustomerID, kService);
            var kdeviceID = HmacSHA256(deviceID, kCustomerID);
            var kbenFname = HmacSHA256(benFname, kdeviceID);
            var kLastName = HmacSHA256(LastName, kbenFname);
            var kMobNo = HmacSHA256(MobNo, kLastName);
            var kDeliverType = HmacSHA256(deliverType, kMobNo);
            var kCurrCode = HmacSHA256(CurrCode, kDeliverType);
            var kDestCountry = HmacSHA256(DestCountry, kCurrCode);
            var kAgentCode = HmacSHA256(AgentCode, kDestCountry);
            var kSubAgent = HmacSHA256(SubAgent, kAgentCode);
            var kAddress = HmacSHA256(address, kSubAgent);
            var kBeneBeneficiaryBank = HmacSHA256(BeneBeneficiaryBank, kAddress);
            var kBeneBeneficiaryBranch = HmacSHA256(BeneBeneficiaryBranch, kBeneBeneficiaryBank);
            var kBeneAcIBANNo = HmacSHA256(BeneAcIBANNo, kBeneBeneficiaryBranch);
            var kAgentAddress = HmacSHA256(AgentAddress, kBeneAcIBANNo);
            var kSubAgentAddress = HmacSHA256(SubAgentAddress, kAgentAddress);
            // The chain always closes with this fixed literal as the data and the last field's
            // result as the key. The output of this call is the value that gets base64-encoded and
            // compared.
            var kSigning = HmacSHA256("SignatureVersion4", kSubAgentAddress);
            return kSigning;
        }

        /// <summary>
        /// Method to verify the Signature from Request for Add Bene
        /// </summary>
        private bool VerifySignatureForAddBeneData(string signatureReceived, string dateStamp,string CompanyCode, string serviceName, string CustomerID, string deviceID, string benFname, string LastName, string MobNo, string deliverType, string CurrCode, string DestCountry, string AgentCode, string SubAgent, string address
            ,string BeneBeneficiaryBank,string BeneBeneficiaryBranch,string BeneAcIBANNo, string AgnetAddress, string SubAgentAddress)
        {
            // The expected signature is rebuilt from the same request fields the client claims to
            // have signed, then base64-encoded so it can be compared as text with the received
            // value.
            string testSignature = Convert.ToBase64String(getAddBeneSignatureKey(dateStamp, CompanyCode, serviceName, CustomerID, deviceID, benFname, LastName, MobNo, deliverType, CurrCode, DestCountry, AgentCode, SubAgent, address, BeneBeneficiaryBank,BeneBeneficiaryBranch,BeneAcIBANNo, AgnetAddress, SubAgentAddress));

            // Both sides are trimmed, so whitespace around the received value is ignored. The
            // comparison is ordinal and case-sensitive, which matters because base64 is
            // case-sensitive. A null signatureReceived throws NullReferenceException instead of
            // returning false.
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }

            return false;

        }


        /// <summary>
        /// Method to generate the signature key for customer registration
        /// </summary>
        private byte[] getAddCustomerSignatureKey(string dateStamp,string serviceName, string CustomerMobileNo, string CompanyCode,string deviceID, string CustomerNationality
           , string CustomerIDNo, string CustomerName)
        {
            // The customer registration chain uses a different order from Add Beneficiary. It runs
            // date, service, mobile number, company, device, nationality, ID number, then name, so
            // here the service comes before the company code.
            string key = "SIGNING_KEY_PLACEHOLDER";       
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDate = HmacSHA256(dateStamp, kSecret);
            var kService = HmacSHA256(serviceName, kDate);
            var kCustomerMobileNo = HmacSHA256(CustomerMobileNo, kService);
            var kCompanyCode = HmacSHA256(CompanyCode, kCustomerMobileNo);
            var kdeviceID = HmacSHA256(deviceID, kCompanyCode);
            var kCustomerNationality = HmacSHA256(CustomerNationality, kdeviceID);
            var kCustomerIDNo = HmacSHA256(CustomerIDNo, kCustomerNationality);
            var kCustomerName = HmacSHA256(CustomerName, kCustomerIDNo);
            var kSigning = HmacSHA256("SignatureVersion4", kCustomerName);
            return kSigning;
        }

        /// <summary>
        /// The OTP key chain runs date, service, company, then the OTP itself. It has no customer
        /// or device step.
        /// </summary>
        private byte[] getCustOTPSignatureKey(string dateStamp, string serviceName, string CompanyCode,string OTP)
        {

            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDate = HmacSHA256(dateStamp, kSecret);
            var kService = HmacSHA256(serviceName, kDate);
            var kCompanyCode = HmacSHA256(CompanyCode, kService);
            var kOTP = HmacSHA256(OTP, kCompanyCode);
            var kSigning = HmacSHA256("SignatureVersion4", kOTP);
            return kSigning;
        }
        /// <summary>
        /// The resend-OTP chain has the same shape as the OTP chain, but its last field is the
        /// customer ID instead of the OTP.
        /// </summary>
        private byte[] getCustResendOTPSignatureKey(string dateStamp, string serviceName, string CompanyCode, string custID)
        {

            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDate = HmacSHA256(dateStamp, kSecret);
            var kService = HmacSHA256(serviceName, kDate);
            var kCompanyCode = HmacSHA256(CompanyCode, kService);
            var kCustID = HmacSHA256(custID, kCompanyCode);
            var kSigning = HmacSHA256("SignatureVersion4", kCustID);
            return kSigning;
        }


        /// <summary>
        /// METHOD TO COMPARE THE SIGNATURE
        /// </summary>
        private bool VerifySignatureForAddCustomerData(string signatureReceived, string dateStamp, string serviceName, string CustomerMobileNo, string CompanyCode, string deviceID, string CustomerNationality
            , string CustomerIDNo, string CustomerName)
        {

            // Recomputes the registration signature using this method's own parameter order. That
            // order matches the parameter list of getAddCustomerSignatureKey, so the values reach
            // the chain unchanged.
            string testSignature = Convert.ToBase64String(getAddCustomerSignatureKey(dateStamp, serviceName, CustomerMobileNo, CompanyCode, deviceID, CustomerNationality, CustomerIDNo, CustomerName));

            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }

            return false;

        }


        /// <summary>
        /// Verifies a resend-OTP request. It returns true only when the trimmed base64 of the
        /// recomputed key equals the trimmed received value.
        /// </summary>
        private bool VerifySignatureForCustResendOTP(string signatureReceived, string dateStamp, string serviceName,
             string CompanyCode, string CustID)
        {
            string testSignature = Convert.ToBase64String(getCustResendOTPSignatureKey(dateStamp, serviceName, CompanyCode,CustID));
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Verifies an OTP submission with the date, service, company, OTP chain. The OTP value is
        /// part of the signed data, so a different OTP gives a different signature input.
        /// </summary>
        private bool VerifySignatureForCustOTP(string signatureReceived, string dateStamp, string serviceName, 
             string CompanyCode, string OTP)
        {
            string testSignature = Convert.ToBase64String(getCustOTPSignatureKey(dateStamp, serviceName, CompanyCode, OTP));
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// KYC approval verification. The parameter order here (date, device, service, company,
        /// then the registration fields) is passed straight through to getAddKycApproveKey in the
        /// same order.
        /// </summary>
        private bool VerifySignatureForApproveKYC(string signatureReceived, string dateStamp, string deviceID, string serviceName,
            string CompanyCode, string PreRegID, string MobileNo, string CustomerIDNo, string Mpin)
        {
            string testSignature = Convert.ToBase64String(getAddKycApproveKey(dateStamp, deviceID,
              serviceName, CompanyCode, PreRegID, MobileNo, CustomerIDNo, Mpin));
            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The KYC approval chain puts the device ID second, right after the date and before the
        /// service and company. No other chain in this class does this.
        /// </summary>
        private byte[] getAddKycApproveKey(string dateStamp, string deviceID, string serviceName,
            string CompanyCode, string PreRegID, string MobileNo, string CustomerIDNo, string Mpin)
        {

            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());

            var kDate = HmacSHA256(dateStamp, kSecret);
            var kDeviceId = HmacSHA256(deviceID, kDate);
            var kService = HmacSHA256(serviceName, kDeviceId);
            var kCompanyCode = HmacSHA256(CompanyCode, kService);
            var kPreRegID = HmacSHA256(PreRegID, kCompanyCode);
            // Mobile number, customer ID number and Mpin are folded in that order after the
            // pre-registration ID. The Mpin is the last field before the closing literal.
            var MobileNo1 = HmacSHA256(MobileNo, kPreRegID);
            var CustomerIDNo1 = HmacSHA256(CustomerIDNo, MobileNo1);
            var Mpin1 = HmacSHA256(Mpin, CustomerIDNo1);

            var kSigning = HmacSHA256("SignatureVersion4", Mpin1);

            return kSigning;

        }

        /// <summary>
        /// Same chain as Add Beneficiary up to the sub-agent, with two differences: the beneficiary
        /// ID is inserted before the address, and the chain stops after the IBAN field with no
        /// agent or sub-agent address steps.
        /// </summary>
        private byte[] getUpdateBeneSignatureKey(string dateStamp, string CompanyCode, string serviceName, string CustomerID, string deviceID, string benFname, string LastName, string MobNo, string deliverType, string CurrCode, string DestCountry, string AgentCode, string SubAgent, string BenID, string address
            , string BeneBeneficiaryBank, string BeneBeneficiaryBranch, string BeneAcIBANNo)
        {
            // As in the add chain, the three bank fields are forced to "0" here, so the caller's
            // values for them have no effect on the key.
            BeneBeneficiaryBank = "0";
            BeneBeneficiaryBranch = "0";
            BeneAcIBANNo = "0";
            string key = "SIGNING_KEY_PLACEHOLDER";

            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());

            var kDate = HmacSHA256(dateStamp, kSecret);
            var kCmpyCode = HmacSHA256(CompanyCode, kDate);
            var kService = HmacSHA256(serviceName, kCmpyCode);
            var kCustomerID = HmacSHA256(CustomerID, kService);
            var kdeviceID = HmacSHA256(deviceID, kCustomerID);
            var kbenFname = HmacSHA256(benFname, kdeviceID);
            var kLastName = HmacSHA256(LastName, kbenFname);
            var kMobNo = HmacSHA256(MobNo, kLastName);
            var kDeliverType = HmacSHA256(deliverType, kMobNo);
            var kCurrCode = HmacSHA256(CurrCode, kDeliverType);
            var kDestCountry = HmacSHA256(DestCountry, kCurrCode);
            var kAgentCode = HmacSHA256(AgentCode, kDestCountry);
            var kSubAgent = HmacSHA256(SubAgent, kAgentCode);
            // This is the beneficiary ID step. It sits between the sub-agent and the address,
            // which is where the update chain departs from the add chain.
            var kBenID = HmacSHA256(BenID, kSubAgent);
            var kAddress = HmacSHA256(address, kBenID);
            var kBeneBeneficiaryBank = HmacSHA256(BeneBeneficiaryBank, kAddress);
            var kBeneBeneficiaryBranch = HmacSHA256(BeneBeneficiaryBranch, kBeneBeneficiaryBank);
            var kBeneAcIBANNo = HmacSHA256(BeneAcIBANNo, kBeneBeneficiaryBranch);
            var kSigning = HmacSHA256("SignatureVersion4", kBeneAcIBANNo);

            return kSigning;

        }

        /// <summary>
        /// Method to verify the Signature from Request
        /// </summary>
        private bool VerifySignatureForBeneUpdateData(string signatureReceived, string dateStamp, string CompanyCode, string serviceName, string CustomerID, string deviceID, string benFname, string LastName, string MobNo, string deliverType, string CurrCode, string DestCountry, string AgentCode, string SubAgent, string BenID, string address
            , string BeneBeneficiaryBank, string BeneBeneficiaryBranch, string BeneAcIBANNo)
        {
            // Arguments are passed in the same positions getUpdateBeneSignatureKey declares,
            // including BenID before address.
            string testSignature = Convert.ToBase64String(getUpdateBeneSignatureKey(dateStamp, CompanyCode, serviceName, CustomerID, deviceID, benFname, LastName, MobNo, deliverType, CurrCode, DestCountry, AgentCode, SubAgent, BenID, address, BeneBeneficiaryBank, BeneBeneficiaryBranch, BeneAcIBANNo));

            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Verifies a beneficiary delete. The only fields covered are date, company, service,
        /// customer, device and beneficiary ID.
        /// </summary>
        private bool VerifySignatureForDeleteBene(string signatureReceived, string dateStamp,string CompanyCode, string serviceName, string CustomerID, string deviceID, string BenID)
        {
            string testSignature = Convert.ToBase64String(getDeleteBeneSignatureKey(dateStamp,CompanyCode, serviceName, CustomerID, deviceID, BenID));

            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }

            return false;

        }
        /// <summary>
        /// The delete chain runs date, company, service, customer, device, then the beneficiary ID.
        /// </summary>
        private byte[] getDeleteBeneSignatureKey(string dateStamp, string CompanyCode, string serviceName, string CustomerID, string deviceID, string BenID)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";

            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());

            var kDate = HmacSHA256(dateStamp, kSecret);
            // Despite the variable name, this step folds in the company code. The service name
            // follows in the next step.
            var kServiceCode = HmacSHA256(CompanyCode, kDate);
            var kservice = HmacSHA256(serviceName, kServiceCode);
            var kCustomerID = HmacSHA256(CustomerID, kservice);
            var kDeviceID = HmacSHA256(deviceID, kCustomerID);
            var kBenID = HmacSHA256(BenID, kDeviceID);

            var kSigning = HmacSHA256("SignatureVersion4", kBenID);

            return kSigning;

        }

        /// <summary>
        /// METHOD TO GENERATE SIGNATURE KEY FOR RATE BASED ON THE INPUT PARAMETER
        /// </summary>
        private byte[] getRateSignatureKey(string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID, string LCAmount, string BenID)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());

            var kDate = HmacSHA256(dateStamp, kSecret);
            var kServiceCode = HmacSHA256(CompanyCode, kDate);
            var kservice = HmacSHA256(serviceName, kServiceCode);
            var kCustomerID = HmacSHA256(CustomerID, kservice);
            var kDeviceID = HmacSHA256(deviceID, kCustomerID);
            // The local-currency amount is signed as a string after the device step, so the client
            // must send the amount text exactly as it signed it. For example, "100" and "100.00"
            // are different inputs.
            var kLCAmount = HmacSHA256(LCAmount, kDeviceID);
            var kBenID = HmacSHA256(BenID, kLCAmount);
            var kSigning = HmacSHA256("SignatureVersion4", kBenID);

            return kSigning;
        }

        /// <summary>
        /// The receipt chain matches the rate chain up to the device step, then ends with the
        /// transaction reference number instead of amount and beneficiary.
        /// </summary>
        private byte[] getReceiptSignatureKey(string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID, string txnRefNo)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());

            var kDate = HmacSHA256(dateStamp, kSecret);
            var kServiceCode = HmacSHA256(CompanyCode, kDate);
            var kservice = HmacSHA256(serviceName, kServiceCode);
            var kCustomerID = HmacSHA256(CustomerID, kservice);
            var kDeviceID = HmacSHA256(deviceID, kCustomerID);
            var kTxnRef = HmacSHA256(txnRefNo, kDeviceID);
            var kSigning = HmacSHA256("SignatureVersion4", kTxnRef);

            return kSigning;
        }

        /// <summary>
        /// Verifies a rate request by recomputing the key with the amount and beneficiary ID, then
        /// comparing the trimmed base64 strings.
        /// </summary>
        private bool VerifySignatureForRateData(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID, string LCAmount, string BenID)
        {
            string testSignature = Convert.ToBase64String(getRateSignatureKey(dateStamp, serviceName, CustomerID, CompanyCode, deviceID, LCAmount, BenID));

            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {

                return true;
            }

            return false;

        }

        /// <summary>
        /// Verifies a receipt request. A receipt for a different transaction reference produces a
        /// different chain input, even when all the other fields match.
        /// </summary>
        private bool VerifySignatureForReceipt(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID, string txnRefNo)
        {
            string testSignature = Convert.ToBase64String(getReceiptSignatureKey(dateStamp, serviceName, CustomerID, CompanyCode, deviceID, txnRefNo));

            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {

                return true;
            }

            return false;

        }

        /// <summary>
        /// This promo-code chain (date, company, service, customer, device) is the same sequence
        /// used by the school, beneficiary list and promotion-check keys. For the same values those
        /// methods therefore derive the same key.
        /// </summary>
        private byte[] getRateSignatureKeyPromoCode(string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());

            var kDate = HmacSHA256(dateStamp, kSecret);
            var kServiceCode = HmacSHA256(CompanyCode, kDate);
            var kservice = HmacSHA256(serviceName, kServiceCode);
            var kCustomerID = HmacSHA256(CustomerID, kservice);
            var kDeviceID = HmacSHA256(deviceID, kCustomerID);
            var kSigning = HmacSHA256("SignatureVersion4", kDeviceID);

            return kSigning;
        }

        /// <summary>
        /// Verifies a promo-code request. It uses only the identity fields, so no promo code value
        /// is part of the signed data.
        /// </summary>
        private bool VerifySignatureForPromoCode(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {
            string testSignature = Convert.ToBase64String(getRateSignatureKeyPromoCode(dateStamp, serviceName, CustomerID, CompanyCode, deviceID));

            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {

                return true;
            }

            return false;

        }

        /// <summary>
        /// Method to Generate the Signature for School Service
        /// </summary>
        private byte[] getSchoolSignatureKey(string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());

            var kDate = HmacSHA256(dateStamp, kSecret);
            var kServiceCode = HmacSHA256(CompanyCode, kDate);
            var kservice = HmacSHA256(serviceName, kServiceCode);
            var kCustomerID = HmacSHA256(CustomerID, kservice);
            var kDeviceID = HmacSHA256(deviceID, kCustomerID);
            var kSigning = HmacSHA256("SignatureVersion4", kDeviceID);

            return kSigning;
        }

        /// <summary>
        /// Method to Validate the Request Data for School Service
        /// </summary>
        private bool VerifySignatureForSchoolData(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {
            // Recomputes the school key and compares trimmed strings. A null received signature
            // throws rather than returning false.
            string testSignature = Convert.ToBase64String(getSchoolSignatureKey(dateStamp, serviceName, CustomerID, CompanyCode, deviceID));

            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {

                return true;
            }

            return false;

        }

        /// <summary>
        /// Method to generate the signature key for Change Password
        /// </summary>
        private byte[] getChangePwdSignatureKey(string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID, string newPwd, string oldPwd)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());

            var kDate = HmacSHA256(dateStamp, kSecret);
            var kServiceCode = HmacSHA256(CompanyCode, kDate);
            var kservice = HmacSHA256(serviceName, kServiceCode);
            var kCustomerID = HmacSHA256(CustomerID, kservice);
            var kDeviceID = HmacSHA256(deviceID, kCustomerID);
            // The new password is folded in before the old one. A client that signs them in the
            // opposite order will not match.
            var kNewPwd = HmacSHA256(newPwd, kDeviceID);
            var kOldPwd = HmacSHA256(oldPwd, kNewPwd);
            var kSigning = HmacSHA256("SignatureVersion4", kOldPwd);

            return kSigning;
        }


        /// <summary>
        /// Method to verify the signature for Change Password
        /// </summary>
        private bool VerifySignatureForChangePasswrd(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID, string newPwd, string oldPwd)
        {
            // Passes newPwd and oldPwd in the positions getChangePwdSignatureKey declares, so the
            // new-then-old order of the chain is kept.
            string testSignature = Convert.ToBase64String(getChangePwdSignatureKey(dateStamp, serviceName, CustomerID, CompanyCode, deviceID, newPwd, oldPwd));

            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {

                return true;
            }

            return false;

        }


        /// <summary>
        /// Method to Generate the Signature for PromotionCheckService
        /// </summary>
        private byte[] getPromotionCheckSignatureKey(string CustomerID, string CompanyCode, string deviceID, string dateStamp, string serviceName)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDate = HmacSHA256(dateStamp, kSecret);
            var kServiceCompany = HmacSHA256(CompanyCode, kDate);
            var kService = HmacSHA256(serviceName, kServiceCompany);
            var kCustomerID = HmacSHA256(CustomerID, kService);
            var kDevice = HmacSHA256(deviceID, kCustomerID);
            var kSigning = HmacSHA256("SignatureVersion4", kDevice);

            return kSigning;
        }


        /// <summary>
        /// Method to Valida the Request Data for Promotion Check Service
        /// </summary>
        private bool VerifySignatureForPromotionCheck(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string deviceID)
        {
            // Convert.ToString of a string returns that same string, so CustomerID reaches the
            // chain as passed. The arguments are reordered to match this method's parameter list.
            string testSignature = Convert.ToBase64String(getPromotionCheckSignatureKey(Convert.ToString(CustomerID), CompanyCode, deviceID, dateStamp, serviceName));

            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {

                return true;
            }

            return false;

        }

        /// <summary>
        /// METHOD TO GENERATE SIGNATURE KEY FOR CUSTOMER BASED ON THE INPUT PARAMETER
        /// </summary>
        private byte[] getRegSignatureKey(string dateStamp, string serviceName, string deviceId, string CompanyCode)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDate = HmacSHA256(dateStamp, kSecret);
            var kServiceCompany = HmacSHA256(CompanyCode, kDate);
            var kService = HmacSHA256(serviceName, kServiceCompany);
            var kDeviceId = HmacSHA256(deviceId, kService);
            var kSigning = HmacSHA256("SignatureVersion4", kDeviceId);

            return kSigning;
        }

        /// <summary>
        /// METHOD TO VERIFY THE SIGNATURE FOR CUSTOMER REGISTRATION DATA
        /// </summary>
        private bool VerifySignatureForRegistrationData(string signatureReceived, string dateStamp, string serviceName, string DeviceId, string CompanyCode)
        {
            // DeviceId and CompanyCode are passed in the order getRegSignatureKey declares them.
            // The method then folds the company in before the service itself.
            string testSignature = Convert.ToBase64String(getRegSignatureKey(dateStamp, serviceName, DeviceId, CompanyCode));

            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {

                return true;
            }

            return false;

        }


        /// <summary>
        /// METHOD TO GENERATE SIGNATURE KEY FOR BENEFICIARY BASED ON THE INPUT PARAMETER
        /// </summary>
        private byte[] getBeneSignatureKey(string dateStamp, string serviceName, string CustomerID, string CompanyCode, string DeviceID)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDate = HmacSHA256(dateStamp, kSecret);
            var kServiceCode = HmacSHA256(CompanyCode, kDate);
            var kService = HmacSHA256(serviceName, kServiceCode);
            var kCustomerID = HmacSHA256(CustomerID, kService);
            var kDeviceID = HmacSHA256(DeviceID, kCustomerID);
            var kSigning = HmacSHA256("SignatureVersion4", kDeviceID);

            return kSigning;
        }

        /// <summary>
        /// METHOD TO VERIFY THE SIGNATURE FOR BENEFICIARY DATA
        /// </summary>
        private bool VerifySignatureForBeneData(string signatureReceived, string dateStamp, string serviceName, string CustomerID, string CompanyCode, string DeviceID)
        {
            // Recomputes the beneficiary list key. Convert.ToString leaves the customer ID string
            // unchanged.
            string testSignature = Convert.ToBase64String(getBeneSignatureKey(dateStamp, serviceName, Convert.ToString(CustomerID), CompanyCode, DeviceID));

            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {

                return true;
            }

            return false;

        }

        /// <summary>
        /// METHOD TO GENERATE SIGNATURE KEY FOR Product BASED ON THE INPUT PARAMETER
        /// </summary>
        private byte[] getProductSignatureKey(FetchProductRequest reqBeneProduct)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDate = HmacSHA256(reqBeneProduct.dateStamp, kSecret);
            var kCmpyCode = HmacSHA256(reqBeneProduct.cmpyCode, kDate);
            var kService = HmacSHA256(reqBeneProduct.serviceName, kCmpyCode);
            var kCurrency = HmacSHA256(reqBeneProduct.currency, kService);
            var kDeliveryType = HmacSHA256(reqBeneProduct.DeliveryType, kCurrency);
            var kDestCountry = HmacSHA256(reqBeneProduct.DestCountry, kDeliveryType);
            var kSigning = HmacSHA256("SignatureVersion4", kDestCountry);
            return kSigning;
        }

        /// <summary>
        /// METHOD TO VERIFY THE SIGNATURE FOR Product DATA
        /// </summary>
        private bool VerifySignatureForProductData(FetchProductRequest reqBeneProduct)
        {
            // The received signature comes from the same request object that supplied the signed
            // fields. A null request or a null signatureReceived throws instead of returning
            // false.
            string testSignature = Convert.ToBase64String(getProductSignatureKey(reqBeneProduct));
            if (testSignature.Trim().Equals(reqBeneProduct.signatureReceived.Trim()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// METHOD TO GENERATE SIGNATURE KEY FOR Branch BASED ON THE INPUT PARAMETER
        /// </summary>
        private byte[] getBranchSignatureKey(FetchBranchRequest objBranch)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDate = HmacSHA256(objBranch.dateStamp, kSecret);
            var kCmpyCode = HmacSHA256(objBranch.cmpyCode, kDate);
            var kService = HmacSHA256(objBranch.serviceName, kCmpyCode);
            var kCustomerID = HmacSHA256(objBranch.customerID, kService);
            var kDeviceId = HmacSHA256(objBranch.DeviceId, kCustomerID);
            var kSigning = HmacSHA256("SignatureVersion4", kDeviceId);
            return kSigning;
        }

        /// <summary>
        /// METHOD TO VERIFY THE SIGNATURE FOR Branch DATA
        /// </summary>
        private bool VerifySignatureForBranchData(FetchBranchRequest reqBeneBranch)
        {
            // Returns true only when the trimmed recomputed base64 equals the trimmed
            // signatureReceived carried on the branch request.
            string testSignature = Convert.ToBase64String(getBranchSignatureKey(reqBeneBranch));
            if (testSignature.Trim().Equals(reqBeneBranch.signatureReceived.Trim()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// METHOD TO GENERATE SIGNATURE KEY FOR BANK BASED ON THE INPUT PARAMETER
        /// </summary>
        private byte[] getBankSignatureKey(FetchBankRequest objBank)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDate = HmacSHA256(objBank.dateStamp, kSecret);
            var kCmpyCode = HmacSHA256(objBank.cmpyCode, kDate);
            var kService = HmacSHA256(objBank.serviceName, kCmpyCode);
            var kCustomerID = HmacSHA256(objBank.customerID, kService);
            var kDeviceId = HmacSHA256(objBank.DeviceId, kCustomerID);
            var kCou = HmacSHA256(objBank.cou, kDeviceId);
            var kSigning = HmacSHA256("SignatureVersion4", kCou);
            return kSigning;
        }

        /// <summary>
        /// METHOD TO VERIFY THE SIGNATURE FOR Bank DATA
        /// </summary>
        private bool VerifySignatureForBankData(FetchBankRequest reqBeneBank)
        {
            // Verifies a bank lookup. Because the cou field is signed, a changed value for it will
            // not match a signature made with the old one.
            string testSignature = Convert.ToBase64String(getBankSignatureKey(reqBeneBank));
            if (testSignature.Trim().Equals(reqBeneBank.signatureReceived.Trim()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// METHOD TO GENERATE SIGNATURE KEY FOR State BASED ON THE INPUT PARAMETER
        /// </summary>
        private byte[] getStateSignatureKey(FetchStateRequest objBank)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDate = HmacSHA256(objBank.dateStamp, kSecret);
            var kCmpyCode = HmacSHA256(objBank.cmpyCode, kDate);
            var kService = HmacSHA256(objBank.serviceName, kCmpyCode);
            var kCustomerID = HmacSHA256(objBank.customerID, kService);
            var kDeviceId = HmacSHA256(objBank.DeviceId, kCustomerID);
            var kSigning = HmacSHA256("SignatureVersion4", kDeviceId);
            return kSigning;
        }

        /// <summary>
        /// METHOD TO VERIFY THE SIGNATURE FOR State DATA
        /// </summary>
        private bool VerifySignatureForStateData(FetchStateRequest reqBeneBank)
        {
            // Compares the recomputed state signature with the one carried on the request after
            // trimming both.
            string testSignature = Convert.ToBase64String(getStateSignatureKey(reqBeneBank));
            if (testSignature.Trim().Equals(reqBeneBank.signatureReceived.Trim()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// METHOD TO GENERATE SIGNATURE KEY FOR SubAgent BASED ON THE INPUT PARAMETER
        /// </summary>
        private byte[] getSubAgentSignatureKey(FetchSubAgentRequest FetchSubAgentData)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDate = HmacSHA256(FetchSubAgentData.dateStamp, kSecret);
            var kCmpyCode = HmacSHA256(FetchSubAgentData.cmpyCode, kDate);
            var kService = HmacSHA256(FetchSubAgentData.serviceName, kCmpyCode);
            var kCustomerID = HmacSHA256(FetchSubAgentData.CustomerID, kService);
            var kDeviceId = HmacSHA256(FetchSubAgentData.DeviceId, kCustomerID);
            var kAgentCode = HmacSHA256(FetchSubAgentData.AgentCode, kDeviceId);
            var kSigning = HmacSHA256("SignatureVersion4", kAgentCode);
            return kSigning;
        }

        /// <summary>
        /// Verifies a sub-agent request against its own signatureReceived field, returning false on
        /// any mismatch.
        /// </summary>
        private bool VerifySignatureForSubAgent(FetchSubAgentRequest FetchSubAgentData)
        {
            string testSignature = Convert.ToBase64String(getSubAgentSignatureKey(FetchSubAgentData));
            if (testSignature.Trim().Equals(FetchSubAgentData.signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// METHOD TO GENERATE SIGNATURE KEY FOR DISTRICT BASED ON THE INPUT PARAMETER
        /// </summary>
        private byte[] getDistSignatureKey(FetchDistrictRequest objBank)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDate = HmacSHA256(objBank.dateStamp, kSecret);
            var kCmpyCode = HmacSHA256(objBank.cmpyCode, kDate);
            var kService = HmacSHA256(objBank.serviceName, kCmpyCode);
            var kCustomerID = HmacSHA256(objBank.customerID, kService);
            var kDeviceId = HmacSHA256(objBank.DeviceId, kCustomerID);
            var kSigning = HmacSHA256("SignatureVersion4", kDeviceId);
            return kSigning;
        }

        /// <summary>
        /// METHOD TO VERIFY THE SIGNATURE FOR DISTRICT DATA
        /// </summary>
        private bool VerifySignatureForDistData(FetchDistrictRequest reqBeneBank)
        {
            // Recomputes and compares the district signature the same way as the other
            // request-object verifiers.
            string testSignature = Convert.ToBase64String(getDistSignatureKey(reqBeneBank));
            if (testSignature.Trim().Equals(reqBeneBank.signatureReceived.Trim()))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Method to Validate the FCM CHECK
        /// </summary>
        private bool VerifySignatureForFCMCHECK(string signatureReceived, string dateStamp, string serviceName, string CompanyCode, string deviceID)
        {
            string testSignature = Convert.ToBase64String(getfcmCheckData(dateStamp, serviceName, CompanyCode, deviceID));

            if (testSignature.Trim().Equals(signatureReceived.Trim()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The FCM check chain runs date, service, company, device, so here the service precedes
        /// the company. This is the reverse of the list-request chains.
        /// </summary>
        private byte[] getfcmCheckData(string dateStamp, string serviceName, string CompanyCode, string deviceID)
        {
            string key = "SIGNING_KEY_PLACEHOLDER";
            var kSecret = Encoding.UTF8.GetBytes(key.ToCharArray());
            var kDate = HmacSHA256(dateStamp, kSecret);
            var kService = HmacSHA256(serviceName, kDate);
            var kCompanyCode = HmacSHA256(CompanyCode, kService);
            var kDeviceID = HmacSHA256(deviceID, kCompanyCode);
            var kSigning = HmacSHA256("SignatureVersion4", kDeviceID);
            return kSigning;
        }

        /// <summary>
        /// Saves the decoded front image as the remitter code followed by "100Front.jpeg" in the
        /// folder named by the KycImg setting.
        /// </summary>
        public void SaveImageFront(string FrontImageName, string RemCode)
        {
            string photo = FrontImageName;
            string filepath = "";
            string filename = RemCode + "100Front.jpeg";
            // A missing KycImg setting makes the indexer return null, and ToString then throws
            // NullReferenceException before any file work starts.
            string folder = ConfigurationManager.AppSettings["KycImg"].ToString();
            // The folder and file name are joined by plain concatenation, not Path.Combine, so the
            // setting must end with a directory separator. Without one, the file lands beside the
            // folder, and IsInsideFolder also compares against that parent directory.
            filepath = folder + filename.ToString();
            // The path check runs before decoding and before opening any stream. A remitter code
            // that moves the file elsewhere is rejected without touching the disk.
            if (!IsInsideFolder(folder, filepath))
            {
                throw new ArgumentException("Invalid remitter code.", "RemCode");
            }
            // Invalid base64 throws FormatException here, after the path check and before the file
            // is opened, so no empty file is left behind.
            byte[] imageBytes = Convert.FromBase64String(photo);
            AppLog.TraceService("FrontName", filepath);

            // FileMode.Create replaces an existing file of the same name. Saving again for the
            // same remitter code overwrites the earlier front image.
            using (FileStream stream = new FileStream(filepath, FileMode.Create))
            {
                AppLog.TraceService("FrontName", "Start");
                stream.Write(imageBytes, 0, imageBytes.Length);
                stream.Flush();
            }
        }
        /// <summary>
        /// Same steps as SaveImageFront, writing the file the remitter code followed by
        /// "100Back.jpeg" into the same folder.
        /// </summary>
        public void SaveImageBack(string BackImageName, string RemCode)
        {
            string photo = BackImageName;
            string filepath = "";
            string filename = RemCode + "100Back.jpeg";
            string folder = ConfigurationManager.AppSettings["KycImg"].ToString();
            filepath = folder + filename.ToString();
            if (!IsInsideFolder(folder, filepath))
            {
                throw new ArgumentException("Invalid remitter code.", "RemCode");
            }
            byte[] imageBytes = Convert.FromBase64String(photo);
            AppLog.TraceService("BackImageName", filepath);
            using (FileStream stream = new FileStream(filepath, FileMode.Create))
            {
                AppLog.TraceService("BackImageName", "Start");
                stream.Write(imageBytes, 0, imageBytes.Length);
                stream.Flush();
            }
        }
        /// <summary>
        /// Same steps as the other savers, writing the remitter code followed by "100Selfee.jpeg".
        /// All three files for one remitter share a folder and differ only by suffix.
        /// </summary>
        public void SaveSelfee(string Selfee, string RemCode)
        {
            string photo = Selfee;
            string filepath = "";
            string filename = RemCode + "100Selfee.jpeg";
            string folder = ConfigurationManager.AppSettings["KycImg"].ToString();
            filepath = folder + filename.ToString();
            if (!IsInsideFolder(folder, filepath))
            {
                throw new ArgumentException("Invalid remitter code.", "RemCode");
            }
            byte[] imageBytes = Convert.FromBase64String(photo);
            AppLog.TraceService("SelfeeName", filepath);
            using (FileStream stream = new FileStream(filepath, FileMode.Create))
            {
                AppLog.TraceService("SelfeeName", "Start");
                stream.Write(imageBytes, 0, imageBytes.Length);
                stream.Flush();
            }
        }

        /// <summary>
        /// Returns true only when the file's directory, after full path resolution, is the
        /// configured folder itself. This rules out parent folders and subfolders alike.
        /// </summary>
        private static bool IsInsideFolder(string folder, string filepath)
        {
            // Appending "x" and then taking the directory turns the folder into the directory a
            // file inside it would have. Example: "C:\Kyc\" becomes "C:\Kyc\x", whose directory is
            // "C:\Kyc".
            string baseDir = Path.GetDirectoryName(Path.GetFullPath(folder + "x"));
            // Resolving the full path collapses ".." segments. For example, with RemCode "..\AB"
            // the path "C:\Kyc\..\AB100Front.jpeg" resolves to "C:\AB100Front.jpeg", whose
            // directory "C:\" differs from "C:\Kyc", so the check fails.
            string fileDir = Path.GetDirectoryName(Path.GetFullPath(filepath));
            // The comparison ignores case, so "C:\KYC" and "C:\Kyc" count as the same folder.
            return string.Equals(baseDir, fileDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Maps a template type to a .tmpl file under EmailTemplates in the application's base
        /// directory and returns its whole text. Type names must match exactly, including case, and
        /// some differ from their file names, such as OnlineRegister mapping to
        /// OnlineRegistration.tmpl.
        /// </summary>
        public string ReadFileFromPath(string templateType)
        {
            string templatePath = string.Empty;

            if (templateType == "MobileActivationAccount")
            {
                templatePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "/EmailTemplates/MobileActivationAccount.tmpl";
            }
            else if (templateType == "OnlineRegister")
            {
                templatePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "/EmailTemplates/OnlineRegistration.tmpl";
            }
            else if (templateType == "Beneficiary")
            {
                templatePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "/EmailTemplates/AddBeneficiary.tmpl";
            }
            else if (templateType == "Remitance")
            {
                templatePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "/EmailTemplates/AddRemitance.tmpl";
            }
            else if (templateType == "ForgotPIN")
            {
                templatePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "/EmailTemplates/ForgotPIN.tmpl";
            }
            else if (templateType == "ChangePassword")
            {
                templatePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "/EmailTemplates/ChangePassword.tmpl";
            }
            else if (templateType == "CustomerMobileRegOTP")
            {
                templatePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "/EmailTemplates/CustomerMobileRegOTP.tmpl";
            }
            else if (templateType == "ChangePIN")
            {
                templatePath = AppDomain.CurrentDomain.BaseDirectory.ToString() + "/EmailTemplates/ChangePIN.tmpl";
            }
            // An unrecognised template type leaves templatePath empty, and File.ReadAllText throws
            // ArgumentException for an empty path. A recognised type whose file is absent throws
            // FileNotFoundException.
            string body = File.ReadAllText(templatePath);

            return body;

        }

        /// <summary>
        /// fromMethod is passed straight to ReadFileFromPath as the template type, so it must be
        /// one of the exact names that method recognises. The template's {0}, {1} and {2} receive
        /// the name, reference number and message.
        /// </summary>
        public string PrepareMailBodyWithCustomer(string Name, string refNo, string fromMethod, string msg)
        {
            string messegeContent = ReadFileFromPath(fromMethod);
            // SecurityElement.Escape replaces the XML special characters (<, >, &, quote,
            // apostrophe) with entities, so customer-supplied text appears as text in the template
            // rather than as markup.
            messegeContent = messegeContent.Replace("{0}", SecurityElement.Escape(Name));
            messegeContent = messegeContent.Replace("{1}", SecurityElement.Escape(refNo));
            messegeContent = messegeContent.Replace("{2}", SecurityElement.Escape(msg));
            return messegeContent;
        }

        /// <summary>
        /// Chooses the template by substring. Any fromMethod containing "ActiveAccount" gets the
        /// activation template and is checked first; otherwise one containing "ForgotPIN" gets the
        /// PIN template. For example, "CustomerActiveAccount" selects MobileActivationAccount.
        /// </summary>
        public string PrepareMailBodyWith(string Name, string otp, string fromMethod)
        {

            string messegeContent = string.Empty;

            if (fromMethod.Contains("ActiveAccount"))
            {
                messegeContent = ReadFileFromPath("MobileActivationAccount");
            }
            else if (fromMethod.Contains("ForgotPIN"))
            {
                messegeContent = ReadFileFromPath("ForgotPIN");
            }

            // When fromMethod contains neither substring, messegeContent is still the empty string
            // here, so both replacements do nothing and the method returns an empty body.
            messegeContent = messegeContent.Replace("{0}", SecurityElement.Escape(Name));
            messegeContent = messegeContent.Replace("{1}", SecurityElement.Escape(otp));
            return messegeContent;
        }
        /// <summary>
        /// Fills only the {0} placeholder of the ChangePassword template, with the escaped name.
        /// </summary>
        public string PrepareMailBodyWithChangePwd(string Name, string Password)
        {
            string messegeContent = ReadFileFromPath("ChangePassword");
            messegeContent = messegeContent.Replace("{0}", SecurityElement.Escape(Name));
            return messegeContent;
        }
        /// <summary>
        /// Fills only the {0} placeholder of the ChangePIN template, with the escaped name.
        /// </summary>
        public string PrepareMailBodyWithChangePIN(string Name, string Password)
        {
            string messegeContent = ReadFileFromPath("ChangePIN");
            messegeContent = messegeContent.Replace("{0}", SecurityElement.Escape(Name));
            return messegeContent;
        }
    }
}
