/*
 * Drives the mobile web service's registration jobs end to end: self-registration with its OTP,
 * e-KYC onboarding from pre-registration to approval, offline KYC, ID renewal, profile edits and
 * document upload for a higher limit. Each private helper builds one request with fixed field
 * values, signs it with TestEnv.Sign over a key and an ordered list of its fields, and sends it to
 * a new WS_MobileAPI. The facts chain these helpers and check status codes and messages. Every
 * fact draws a fresh mobile and ID number, so earlier registrations in the same database don't
 * trip it. Within a fact the order matters, because each OTP is read from the mail entry that the
 * step before it returned.
 */
using System;
using TALTAREL.MobHelper;
using Xunit;

namespace TALTAREL.Tests
{
    /// <summary>
    /// The registration jobs through the web service: basic self-registration with OTP, e-KYC
    /// onboarding, and KYC/profile maintenance, signed as the app signs (the secrets of
    /// MobHelperClass.Signatures.cs and MobHelperClass.RegistrationKyc.cs).
    /// </summary>
    public class MobileRegistrationTests
    {
        /// <summary>
        /// The two signing keys: Key5 signs self-registration, its OTP calls and KYC approval, and
        /// Key3 signs the e-KYC and upload calls. A helper handed any other key is expected to get
        /// a refusal.
        /// </summary>
        private const string Key5 = "SIGNING_KEY_PLACEHOLDER";
        private const string Key3 = "YOUR_SIGNATURE_KEY";
        /// <summary>
        /// One fixed date stamp goes into every request's dateStamp and into every signature.
        /// </summary>
        private const string Day = "20261213";
        private const string Device = "DEV-REG";
        /// <summary>
        /// System.Random is not thread-safe, so NewMobile locks on this shared instance before
        /// drawing from it.
        /// </summary>
        private static readonly Random Rng = new Random();

        /// <summary>
        /// Produces "07" plus a number from 100000000 to 999999998, because Next's upper bound is
        /// exclusive; for example 07482913307, eleven characters in all.
        /// </summary>
        private static string NewMobile() { lock (Rng) return "07" + Rng.Next(100000000, 999999999); }
        /// <summary>
        /// Produces "ID" plus the first twelve hex digits of a new GUID in upper case, for example
        /// ID3F9A0C11B2E4, so each call gives an ID number no earlier run has used.
        /// </summary>
        private static string NewIdNo() { return "ID" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper(); }

        // ---------- self-registration

        private static AddCustomerResponse AddCustomer(string mobile, string idNo, string key = Key5)
        {
            // Only the mobile and the ID number vary between calls; the other customer fields are
            // fixed.
            AddCustomerRequest r = new AddCustomerRequest { serviceName = "AddNewCustomer", dateStamp = Day, CompanyCode = "100", DeviceId = Device, SubmittedBy = "self",
                CustomerNationality = "IN", CustomerMobileNo = mobile, CustomerIDType = "1", CustomerIDNo = idNo, CustomerFirstName = "Asha", CustomerLastName = "Rao",
                CustomerLanguage = "1", CustomerEmail = "asha@example.com" };
            // The signature covers date, service name, mobile, company code, device, nationality,
            // ID number and first name, in that order. SelfRegistrationRefusals passes a different
            // key here to get the authentication refusal.
            r.signature = TestEnv.Sign(key, r.dateStamp, r.serviceName, mobile, r.CompanyCode, r.DeviceId, r.CustomerNationality, idNo, r.CustomerFirstName);
            return new WS_MobileAPI().AddNewCustomer(r);
        }

        private static FetchCustOTPResponse VerifyCustOtp(string custId, string otp)
        {
            FetchVerfiyCustOTPRequest r = new FetchVerfiyCustOTPRequest { serviceName = "VerifyNewCustOTP", dateStamp = Day, CompanyCode = "100", OTP = otp, CustomerID = custId };
            // This signature covers the OTP but not the customer ID, while the customer ID still
            // travels in the request body.
            r.signature = TestEnv.Sign(Key5, r.dateStamp, r.serviceName, r.CompanyCode, otp);
            // Besides the request, this job takes a client IP and a client name string.
            return new WS_MobileAPI().VerifyNewCustOTP(r, "127.0.0.1", "xunit");
        }

        private static FetchRegResendOTPResponse ResendCustOtp(string custId)
        {
            FetchRegResendOTPRequest r = new FetchRegResendOTPRequest { serviceName = "ResendCustRegOTP", dateStamp = Day, CompanyCode = "100", CustomerID = custId };
            // The customer ID is signed here, and the service answers with a new OTP in the
            // response's mail list.
            r.signature = TestEnv.Sign(Key5, r.dateStamp, r.serviceName, r.CompanyCode, custId);
            return new WS_MobileAPI().ResendCustRegOTP(r);
        }

        [Fact]
        public void TheRegistrationFormGetsItsLists()
        {
            FetchRegistrationRequest r = new FetchRegistrationRequest { serviceName = "FetchRegistrationRequest", dateStamp = Day, CompanyCode = "100", DeviceID = Device };
            // This job's signing order puts the company code before the service name, unlike
            // AddCustomer.
            r.signature = TestEnv.Sign(Key5, r.dateStamp, r.CompanyCode, r.serviceName, r.DeviceID);
            FetchRegistrationResponse answer = new WS_MobileAPI().FetchRegistrationRequest(r);
            Assert.Equal(1, answer.ApiResponse.StatusCode);
            // These expectations rest on the reference data in the test database: a Passport ID
            // type, a GB nationality and an English language entry.
            Assert.Contains(answer.IDType, t => t.IDNAME == "Passport");
            Assert.Contains(answer.Nationality, n => n.CODE == "GB");
            Assert.Contains(answer.Language, l => l.LANG == "English");
            Assert.NotEmpty(answer.SOI);
            Assert.NotEmpty(answer.AddressTypes);
            Assert.Equal("MERCHANT100", answer.merchantID);
        }

        [Fact]
        public void ANewCustomerIsVerifiedWithTheMailedOtp()
        {
            string mobile = NewMobile();
            AddCustomerResponse added = AddCustomer(mobile, NewIdNo());
            Assert.Equal(1, added.ApiResponse.StatusCode);
            CustomerFirstMail mail = added.CustomerMail[0];
            // The OTP arrives in the first mail entry of the add response as exactly six digits.
            Assert.Matches("^[0-9]{6}$", mail.OTP);

            FetchCustOTPResponse verified = VerifyCustOtp(mail.custID, mail.OTP);
            Assert.Equal(1, verified.ApiResponse.StatusCode);
            Assert.Equal(mail.custID, verified.customerId);
            Assert.Equal(mobile, verified.CustomerMail[0].mobile);
            // A second verification with the same OTP returns status 2, so an OTP is accepted only
            // once.
            Assert.Equal(2, VerifyCustOtp(mail.custID, mail.OTP).ApiResponse.StatusCode); // used once
        }

        [Fact]
        public void AResentOtpVerifiesTheCustomer()
        {
            CustomerFirstMail mail = AddCustomer(NewMobile(), NewIdNo()).CustomerMail[0];
            FetchRegResendOTPResponse resent = ResendCustOtp(mail.custID);
            Assert.Equal(1, resent.ApiResponse.StatusCode);
            Assert.Equal(mail.custID, resent.customerId);
            // The OTP from the resend response, not the one from registration, is the one verified
            // here.
            Assert.Equal(1, VerifyCustOtp(mail.custID, resent.CustomerMail[0].OTP).ApiResponse.StatusCode);
        }

        [Fact]
        public void SelfRegistrationRefusals()
        {
            string mobile = NewMobile();
            CustomerFirstMail mail = AddCustomer(mobile, NewIdNo()).CustomerMail[0];
            // This picks a six-digit code that differs from the real OTP: 123456, or 654321 when
            // the OTP happens to be 123456.
            string wrong = mail.OTP == "123456" ? "654321" : "123456";
            Assert.Equal("OTP Verified is failed", VerifyCustOtp(mail.custID, wrong).ApiResponse.Details);

            // The mobile from above is registered again with a fresh ID number, and status 4 shows
            // that the repeated mobile alone triggers the refusal.
            AddCustomerResponse again = AddCustomer(mobile, NewIdNo());
            Assert.Equal(4, again.ApiResponse.StatusCode);
            Assert.Equal("Customer already registered", again.ApiResponse.Details);

            Assert.Equal("Authentication is failed", AddCustomer(NewMobile(), NewIdNo(), "OTHER-KEY").ApiResponse.Details);
            // 999999999 is used as a customer ID that no registration has.
            Assert.Equal("Resent OTP is failed", ResendCustOtp("999999999").ApiResponse.Details);
        }

        // ---------- e-KYC onboarding

        private static FetchPreRegistrationResponse PreRegister(string mobile, string idNo, string key = Key3)
        {
            FetchPreRegistrationRequest r = new FetchPreRegistrationRequest { serviceName = "PreRegistration", dateStamp = Day, CompanyCode = "100", DeviceId = Device,
                Dob = "1990-01-15", IDNo = idNo, Phone = mobile, CustomerFName = "Ravi", CustomerLName = "Nair", IDType = "1", RegType = "1" };
            // The signing order starts with the ID number. The company code is passed as the
            // literal "100", which is the same value the request carries.
            r.signature = TestEnv.Sign(key, idNo, r.dateStamp, mobile, r.DeviceId, r.serviceName, "100", r.Dob, r.CustomerFName, r.CustomerLName, r.IDType);
            return new WS_MobileAPI().PreRegistration(r);
        }

        private static PreRegistrationOTPResponse VerifyPreRegOtp(string mobile, string idNo, string otp)
        {
            PreRegistrationOTPRequest r = new PreRegistrationOTPRequest { serviceName = "PreRegVerifyOTP", dateStamp = Day, CompanyCode = "100", DeviceId = Device, Phone = mobile, OTP = otp, IDNO = idNo };
            // The OTP leads this signature; the ID number is sent in the body but is not signed.
            r.signature = TestEnv.Sign(Key3, otp, r.dateStamp, mobile, r.DeviceId, r.serviceName, r.CompanyCode);
            return new WS_MobileAPI().PreRegVerifyOTP(r);
        }

        private static NewCustomerRegResponse RegisterKycCustomer(string mobile, string idNo)
        {
            NewCustomerRegRequest r = new NewCustomerRegRequest { serviceName = "NewCustomerRegistration", dateStamp = Day, CompanyCode = "100", DeviceId = Device,
                CustomerFirstName = "Ravi", CustomerLastName = "Nair", DOB = "1990-01-15", Gender = "M", Nationality = "IN", CustomerEmail = "ravi@example.com",
                CustomerMobileNo = mobile, CustomerIDType = "1", CustomerIDNo = idNo, IDExpDate = "2035-01-01", IDPlaceOfIssue = "Kochi", IDIssueDate = "2020-01-01",
                Address = "1 High Street", ZipCode = "682001", IDIssueCountry = "IN", SOI = "1", ServiceIndustry = "1" };
            // The signature spans eighteen values, so adding, dropping or reordering a field here
            // changes what gets signed.
            r.signature = TestEnv.Sign(Key3, r.dateStamp, r.serviceName, mobile, r.CompanyCode, r.DeviceId, r.Nationality, idNo, r.CustomerFirstName, r.CustomerLastName,
                r.DOB, r.Gender, r.CustomerIDType, r.IDExpDate, r.IDPlaceOfIssue, r.IDIssueDate, r.Address, r.ZipCode);
            return new WS_MobileAPI().NewCustomerRegistration(r);
        }

        private static KycApproveResponse ApproveKyc(string preRegId, string mobile, string idNo, string userId)
        {
            KycApproveRequest r = new KycApproveRequest { serviceName = "KycApprove", dateStamp = Day, CompanyCode = "100", DeviceId = Device, customerPreRegID = preRegId,
                CustMobileNo = mobile, CustIIDNo = idNo, Password = "Secret#1", RegStatus = "1", UserID = userId };
            // Approval is signed with Key5 over the pre-registration ID, mobile, ID number and
            // password, unlike the other e-KYC steps, which use Key3.
            r.signature = TestEnv.Sign(Key5, r.dateStamp, r.DeviceId, r.serviceName, r.CompanyCode, preRegId, mobile, idNo, r.Password);
            return new WS_MobileAPI().KycApprove(r);
        }

        /// <summary>Pre-registration and its OTP, then the customer's details: the customer code.</summary>
        private static string OnboardToDetails(string mobile, string idNo)
        {
            // The steps run in the order the service needs: EKycRefusals shows that registering
            // details before the OTP is verified fails.
            string otp = PreRegister(mobile, idNo).CustomerMail[0].OTP;
            Assert.Equal("SUCCESS", VerifyPreRegOtp(mobile, idNo, otp).ApiResponse.Message);
            return RegisterKycCustomer(mobile, idNo).customerPreRegID;
        }

        [Fact]
        public void EKycOnboardingWalksFromPreRegistrationToApproval()
        {
            string mobile = NewMobile(), idNo = NewIdNo();
            FetchPreRegistrationResponse pre = PreRegister(mobile, idNo);
            Assert.Equal(1, pre.ApiResponse.StatusCode);
            string otp = pre.CustomerMail[0].OTP;
            Assert.Matches("^[0-9]{6}$", otp);

            PreRegistrationOTPResponse verified = VerifyPreRegOtp(mobile, idNo, otp);
            Assert.Equal("SUCCESS", verified.ApiResponse.Message);
            // RemCode "0" is what a failed lookup returns (see EKycRefusals), so any other value
            // marks a customer code as issued.
            Assert.NotEqual("0", verified.RemCode);

            NewCustomerRegResponse details = RegisterKycCustomer(mobile, idNo);
            Assert.Equal(1, details.ApiResponse.StatusCode);
            // This pre-registration ID keys the video upload, document upload and approval steps
            // that follow.
            string preRegId = details.customerPreRegID;

            VideoUploadRequest video = new VideoUploadRequest { serviceName = "VideoUpload", dateStamp = Day, CompanyCode = "100", DeviceId = Device, ImageName = "kyc.mp4", customerPreRegID = preRegId };
            // The video signature ends with the image name and the pre-registration ID.
            video.signature = TestEnv.Sign(Key3, video.dateStamp, video.serviceName, video.CompanyCode, video.DeviceId, video.ImageName, preRegId);
            VideoUploadResponse videoAnswer = new WS_MobileAPI().VideoUpload(video);
            Assert.Equal(1, videoAnswer.ApiResponse.StatusCode);
            Assert.Equal(preRegId, videoAnswer.customerPreRegID);

            DocUploadRequest doc = new DocUploadRequest { serviceName = "DocUpload", dateStamp = Day, CompanyCode = "100", DeviceId = Device, customerPreRegID = preRegId,
                DocFrontImage = "front.jpg", DocBackImage = "back.jpg", selfieImage = "selfie.jpg", IDNo = idNo, MobileNo = mobile, Name = "Ravi Nair" };
            // The document signature lists the selfie before the front and back images, which is
            // not the order of the request fields.
            doc.signature = TestEnv.Sign(Key3, doc.dateStamp, doc.serviceName, doc.CompanyCode, doc.DeviceId, preRegId, doc.selfieImage, doc.DocFrontImage, doc.DocBackImage, idNo, mobile, doc.Name);
            DocUploadResponse docAnswer = new WS_MobileAPI().DocUpload(doc);
            Assert.Equal(1, docAnswer.ApiResponse.StatusCode);
            Assert.Equal(preRegId, docAnswer.customerPreRegID);

            // The user ID is "user" plus the fresh mobile, so each run approves with a new user
            // name.
            KycApproveResponse approved = ApproveKyc(preRegId, mobile, idNo, "user" + mobile);
            Assert.Equal(1, approved.ApiResponse.StatusCode);
            // On success, approval returns the pre-registration ID as RemCode.
            Assert.Equal(preRegId, approved.RemCode);
        }

        [Fact]
        public void TheIdCheckResponseIsLogged()
        {
            string idNo = NewIdNo();
            // The call returns the id of the new log row, which the query below reads back
            // together with the ID number.
            long id = new WS_MobileAPI().KYCIDMISSIONLOG(idNo, NewMobile(), "document unreadable", 1, "Ravi Nair");
            Assert.Equal("document unreadable", TestEnv.Sql("SELECT KYCIDMISSION_RESPONSE FROM KYCIDMISSION WHERE KYCIDMISSION_ID = @p0 AND KYCIDMISSION_CPRNO = @p1", id, idNo));
        }

        private static CustOfflineKYCRegnResponse OfflineKyc(string idNo)
        {
            // Activator is called with nonPublic set to true, so the constructor need not be
            // public. The request is sent unsigned.
            CustOfflineKYCRegn r = (CustOfflineKYCRegn)Activator.CreateInstance(typeof(CustOfflineKYCRegn), true);
            // Each call draws a new mobile, so only the ID number repeats between the two calls in
            // the fact below.
            r.ServiceName = "OfflineKYC"; r.dateStamp = Day; r.CompanyCode = "100"; r.DeviceId = Device; r.CustName = "Ravi Nair"; r.CustMobNo = NewMobile(); r.IdNo = idNo;
            r.AddrProofType = "1"; r.AddressProofDocImage = "bill.jpg"; r.DocFrontImage = "front.jpg"; r.DocBackImage = "back.jpg";
            return new WS_MobileAPI().OfflineKYC(r);
        }

        [Fact]
        public void AnOfflineKycRequestIsTakenOncePerIdNumber()
        {
            string idNo = NewIdNo();
            CustOfflineKYCRegnResponse first = OfflineKyc(idNo);
            Assert.Equal(1, first.ApiResponse.StatusCode);
            Assert.Equal("1", first.SucessFlag);
            // The mobile is new but the ID number is the same, and the refusal comes back with
            // SucessFlag "0".
            CustOfflineKYCRegnResponse again = OfflineKyc(idNo);
            Assert.Equal("0", again.SucessFlag);
            Assert.Equal("Dear Customer, We already got your request.", again.ApiResponse.Details);
        }

        [Fact]
        public void EKycRefusals()
        {
            string mobile = NewMobile(), idNo = NewIdNo();
            string otp = PreRegister(mobile, idNo).CustomerMail[0].OTP;
            string wrong = otp == "123456" ? "654321" : "123456";
            Assert.Equal("Incorrect OTP", VerifyPreRegOtp(mobile, idNo, wrong).ApiResponse.Details);
            // A valid OTP paired with a mobile that has no pre-registration gets status 5.
            Assert.Equal(5, VerifyPreRegOtp(NewMobile(), idNo, otp).ApiResponse.StatusCode); // no such pre-registration
            Assert.Equal("Failed to Register", RegisterKycCustomer(mobile, idNo).ApiResponse.Details); // OTP not verified
            // Status 8 marks a bad signature on pre-registration, while TxnLtImageUpload reports a
            // bad signature as status 3.
            Assert.Equal(8, PreRegister(NewMobile(), NewIdNo(), "OTHER-KEY").ApiResponse.StatusCode); // bad signature

            // Onboarding then succeeds for the same mobile and ID number, after the failed
            // attempts above.
            string preRegId = OnboardToDetails(mobile, idNo);
            // Pre-registering the onboarded mobile with a new ID number answers with the message
            // AlreadyExist, not with a status check.
            FetchPreRegistrationResponse duplicate = PreRegister(mobile, NewIdNo());
            Assert.Equal("AlreadyExist", duplicate.ApiResponse.Message);
            Assert.Equal(1, ApproveKyc(preRegId, mobile, idNo, "user" + mobile).ApiResponse.StatusCode);
            Assert.Equal(4, ApproveKyc(preRegId, mobile, idNo, "user" + mobile).ApiResponse.StatusCode); // already submitted
            // An unknown pre-registration ID gets RemCode "0".
            Assert.Equal("0", ApproveKyc("999999999", mobile, idNo, "x").RemCode); // unknown customer
        }

        // ---------- KYC and profile maintenance

        private static RekycResponse Rekyc(string mobile, string idNo)
        {
            // The request carries two documents, front and back, and no signature field is set.
            RekycRequest r = new RekycRequest { serviceName = "Rekyc", dateStamp = Day, CompanyCode = "100", DeviceId = Device, IDNo = idNo, MobNo = mobile, IDExpiry = "2036-06-30",
                Remarks = "new passport", FCM = "fcm-token",
                CustDoc = new System.Collections.Generic.List<DocList> { new DocList { CustIIDDoc = "pp-front.jpg", CustDocType = "FRONT" }, new DocList { CustIIDDoc = "pp-back.jpg", CustDocType = "BACK" } } };
            return new WS_MobileAPI().Rekyc(r);
        }

        [Fact]
        public void ACustomerRenewsTheirIdOnce()
        {
            string mobile = NewMobile(), idNo = NewIdNo();
            AddCustomer(mobile, idNo);
            // The customer was added by AddCustomer above; a first renewal request is accepted.
            Assert.Equal(1, Rekyc(mobile, idNo).ApiResponse.StatusCode);
            Assert.Equal("Dear Customer, We already got your request for id renewal.", Rekyc(mobile, idNo).ApiResponse.Details);
            // A mobile and ID number that match no customer get this failure message.
            Assert.Equal("Record failed please try again.", Rekyc(NewMobile(), NewIdNo()).ApiResponse.Details); // unknown customer
        }

        private static EditProfileResponse EditProfile(long custId, long mobile)
        {
            // custid and MobileNo are numeric here, and the signature is sent as a fixed string.
            EditProfileRequest r = new EditProfileRequest { signature = "unchecked", serviceName = "EditProfile", dateStamp = Day, companyCode = "100", deviceId = Device,
                custid = custId, CustFirstName = "Asha", CustMiddleName = "K", CustLastName = "Menon", Email = "asha.menon@example.com", MobileNo = mobile };
            return new WS_MobileAPI().EditProfile(r);
        }

        [Fact]
        public void ACustomerEditsTheirProfile()
        {
            string idNo = NewIdNo(), newMobile = NewMobile().Substring(1); // MobileNo is a long: no leading 0
            string custId = AddCustomer(NewMobile(), idNo).CustomerMail[0].custID;
            // The customer ID string from the mail entry is parsed with long.Parse, so it must be
            // numeric.
            Assert.Equal(1, EditProfile(long.Parse(custId), long.Parse(newMobile)).ApiResponse.StatusCode);
            Assert.Equal(1, Rekyc(newMobile, idNo).ApiResponse.StatusCode); // the customer is found by the new mobile
            // An unknown customer ID gets the generic error detail.
            Assert.Equal("Some Error Occured.", EditProfile(999999999, long.Parse(newMobile)).ApiResponse.Details);
        }

        private static TxnLtImageUploadResponse TxnLtImageUpload(string custId, string key = Key3)
        {
            TxnLTImageUploadRequest r = new TxnLTImageUploadRequest { serviceName = "TxnLtImageUpload", dateStamp = Day, CompanyCode = "100", DeviceId = Device, CustId = custId,
                imgPhotoId = "photo.jpg", imgAddrId = "addr.jpg", imgSOFundId = "payslip.pdf", imgPrmyKey = "1" };
            // The signature covers the customer ID and all three image names plus the primary key,
            // so the key parameter decides whether the upload is accepted.
            r.signature = TestEnv.Sign(key, r.dateStamp, r.serviceName, r.CompanyCode, r.DeviceId, custId, r.imgPhotoId, r.imgAddrId, r.imgSOFundId, r.imgPrmyKey);
            return new WS_MobileAPI().TxnLtImageUpload(r);
        }

        [Fact]
        public void ACustomerUploadsDocumentsForAHigherLimit()
        {
            string custId = AddCustomer(NewMobile(), NewIdNo()).CustomerMail[0].custID;
            TxnLtImageUploadResponse answer = TxnLtImageUpload(custId);
            Assert.Equal(1, answer.ApiResponse.StatusCode);
            Assert.Equal(custId, answer.CustId);
            // An unknown customer ID means no row is inserted, and this detail is returned.
            Assert.Equal("Record can't inserted", TxnLtImageUpload("999999999").ApiResponse.Details);
            Assert.Equal(3, TxnLtImageUpload(custId, "OTHER-KEY").ApiResponse.StatusCode);
        }
    }
}
