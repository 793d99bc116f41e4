/*
 * Exercises the mobile web service class WS_MobileAPI end to end against a live database. Rows are
 * seeded with TestEnv.Sql, and the service results are then checked either through the response
 * objects or by reading rows back. Every request carries a date stamp, service name, company and
 * device, and is signed with TestEnv.Sign using one of three keys and a field order that differs
 * from service to service. Customers, mobiles and admission numbers get a Tag suffix so repeated
 * or parallel runs never collide on shared tables. Multi-step flows depend on call order: an
 * invite must exist before a confirm, and a student must be added before fees are paid.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using TALTAREL.MobHelper;
using TALTAREL.Models;
using Xunit;

namespace TALTAREL.Tests
{
    /// <summary>Mobile service jobs: app version and terms, school fees, loyalty and refer-a-friend,
    /// notifications and push token, contact us, live chat, branch locator.</summary>
    public class MobileServicesTests
    {
        /// <summary>
        /// Shared request values: Day is the date stamp, Company the company code, Device the
        /// device id and School the school code used by the school-fee tests. Customer-specific
        /// values are created per test instead.
        /// </summary>
        const string Day = "20261213", Company = "100", Device = "DEV-S1", School = "9001";
        /// <summary>
        /// The three keys passed to TestEnv.Sign. Each service family verifies against one of them:
        /// contact us and live chat use ContactKey, terms and notifications use NoticeKey, and the
        /// rest use Key.
        /// </summary>
        const string Key = "SIGNING_KEY_PLACEHOLDER", ContactKey = "SIGNATURE_SECRET_PLACEHOLDER", NoticeKey = "YOUR_SIGNING_SECRET";
        /// <summary>
        /// Static, so it is shared by every test instance and keeps increasing for the whole run.
        /// Tag reads it through Interlocked.
        /// </summary>
        static int counter;
        /// <summary>
        /// xUnit constructs the class once per test, so each test gets its own service object. The
        /// database state is not reset between tests.
        /// </summary>
        readonly WS_MobileAPI api = new WS_MobileAPI();

        /// <summary>
        /// Builds a short unique suffix from the first 8 hex characters of a new GUID plus the next
        /// counter value. For example, a GUID starting 3f2a9c1b with a counter of 7 gives
        /// "3f2a9c1b7". Interlocked.Increment keeps the counter part distinct across parallel
        /// tests.
        /// </summary>
        static string Tag() { return Guid.NewGuid().ToString("N").Substring(0, 8) + Interlocked.Increment(ref counter); }


        /// <summary>A customer registered at a branch (a plain PBC143REM row); returns its code.</summary>
        static string NewCustomer(string mobile = null)
        {
            // The ID number is unique per call, which makes it a safe key for reading the new row
            // back.
            string idNo = "SV" + Tag();
            // When no mobile is given, the default "07" plus the ID number is also unique. As a
            // result, a refer-a-friend invite to a different mobile never matches this customer.
            TestEnv.Sql("INSERT INTO PBC143REM (REM_CCODE, REM_FNAME, REM_LNAME, REM_FULLNAME, REM_LMOBILE, REM_IDTYPE, REM_IDNO) VALUES (100, 'Lena', 'Ward', 'Lena Ward', @p0, 1, @p1)",
                mobile ?? "07" + idNo, idNo);
            // The customer code is fetched by the unique ID number rather than assumed, and
            // returned as a string because the requests carry codes as strings.
            return Convert.ToString(TestEnv.Sql("SELECT REM_CODE FROM PBC143REM WHERE REM_IDNO = @p0", idNo));
        }

        // ---- App version and content ----

        [Fact]
        public void CheckBuildVersion_GivesTheLatestBuildOfThePlatform()
        {
            // The signature covers date, service, company and device, in that order, using Key.
            // buildVer and platformVer are not part of it.
            FetchBuildVerRequest req = new FetchBuildVerRequest { dateStamp = Day, serviceName = "CheckBuildVersion", companyCode = Company, deviceId = Device, buildVer = "1.0", platformVer = "android" };
            // The signature is computed after the initializer so it can reuse req.serviceName.
            // Changing platformVer later leaves it valid.
            req.signature = TestEnv.Sign(Key, Day, req.serviceName, Company, Device);
            FetchBuildVerResponse res = api.CheckBuildVersion(req);
            Assert.Equal(1, res.ApiResponse.StatusCode);
            Assert.Equal("1", res.BuildVer.Status);
            // The android build row is expected to carry this exact download URL.
            Assert.Equal("http://127.0.0.1:8080/app/android", res.BuildVer.URL);

            // Only the platform changes, so the signature still matches. The failure comes from
            // the lookup, which reports that no build exists for an unknown platform.
            req.platformVer = "symbian";
            Assert.Equal("Build version not found", api.CheckBuildVersion(req).ApiResponse.Details);
        }

        /// <summary>
        /// A request with missing fields is rejected as malformed.
        /// </summary>
        [Fact]
        public void ARequestMissingARequiredFieldIsInvalid()
        {
            // companyCode, buildVer and platformVer are left unset, and the signature is a bare
            // "x". The expected answer reports an invalid request, not an authentication failure.
            ApiResponseData answer = api.CheckBuildVersion(new FetchBuildVerRequest { signature = "x", serviceName = "CheckBuildVersion", dateStamp = Day, deviceId = Device }).ApiResponse;
            Assert.Equal(Constants.FAILURE_CODE, answer.StatusCode);
            Assert.Equal(Constants.INVALID_REQUEST, answer.Details);
        }

        /// <summary>
        /// Terms content is read back for one language.
        /// </summary>
        [Fact]
        public void FetchTermCondition_GivesNoticesAndPolicies()
        {
            // lang and type choose which content comes back. Only lang is part of the signature.
            FetchTermCondRequest req = new FetchTermCondRequest { dateStamp = Day, serviceName = "FetchTermCondition", CompanyCode = Company, DeviceId = Device, lang = "en", type = "1" };
            // This service uses NoticeKey with the order date, device, service, language, company.
            req.signature = TestEnv.Sign(NoticeKey, Day, Device, req.serviceName, "en", Company);
            FetchTermCondResponse res = api.FetchTermCondition(req);
            Assert.Equal(1, res.ApiResponse.StatusCode);
            // Single makes the test fail unless there is exactly one notice for this language and
            // type.
            Assert.Contains("working day", res.Notice.Single().Content);
            Assert.Equal("en", res.Policy.Single().Languages);
        }

        // ---- Notifications and push token ----

        FetchNotificRequest Notice(string service, string cust, string noticeId = null)
        {
            // noticeId is null for listing and set for marking read. It is not signed, so one
            // helper serves both services.
            FetchNotificRequest req = new FetchNotificRequest { dateStamp = Day, serviceName = service, CompanyCode = Company, DeviceId = Device, custId = cust, noticeId = noticeId };
            // Signed with NoticeKey over date, device, service, customer and company. The service
            // name is the one passed in, so each call carries its own valid signature.
            req.signature = TestEnv.Sign(NoticeKey, Day, Device, service, cust, Company);
            return req;
        }

        [Fact]
        public void Notification_ListsTheCustomersNoticesAndMarksOneRead()
        {
            string cust = NewCustomer();
            // The customer is brand new, so this is its only notice. That lets the listing use
            // Single and expect a count of one.
            TestEnv.Sql("INSERT INTO MOBNOTIF (NOT_CCODE, NOT_REMCODE, NOT_MSGTYPE, NOT_MSG, NOT_MADEDT) VALUES (100, @p0, 'INFO', 'Rates have changed', NOW())", cust);
            // The listing returns the unread flag as "0" and the unread count as "1" on each
            // notice row.
            Notification unread = api.Notification(Notice("Notification", cust)).Notice.Single();
            Assert.Equal("Rates have changed", unread.msg);
            Assert.Equal("0", unread.isRead);
            Assert.Equal("1", unread.NotificationCount);

            // The notice's slno from the listing identifies which notice to mark read.
            FetchNotificResponse res = api.NotificationIsRead(Notice("NotificationIsRead", cust, unread.slno));
            Assert.Equal(1, res.ApiResponse.StatusCode);
            // The response echoes the notice list after the update: the same notice is now read
            // and the unread count has dropped from 1 to 0.
            Assert.Equal("1", res.Notice.Single().isRead);
            Assert.Equal("0", res.Notice.Single().NotificationCount);
        }

        [Fact]
        public void FetchFCMCheck_StoresThePushTokenOfACustomersMobileUser()
        {
            // Two fresh customers are created, but only the first receives a mobile-user row
            // below. The second exercises the failure path.
            string cust = NewCustomer(), other = NewCustomer();
            // Links the first customer to Device with status 1, giving the push-token update a row
            // to change.
            TestEnv.Sql("INSERT INTO MOBUSR (MUSR_CCODE, MUSR_REMCODE, MUSR_DEVICEUID, MUSR_STATUS) VALUES (100, @p0, @p1, 1)", cust, Device);
            // The token embeds the customer code so the read-back proves this exact update landed.
            FetchFCMCheckRequest req = new FetchFCMCheckRequest { dateStamp = Day, serviceName = "FetchFCMCheck", CompanyCode = Company, DeviceId = Device, RemCode = cust, FcmCode = "token-" + cust };
            // Signed over date, service, company and device only. Switching RemCode later keeps
            // the signature valid.
            req.signature = TestEnv.Sign(Key, Day, req.serviceName, Company, Device);
            Assert.Equal(1, api.FetchFCMCheck(req).ApiResponse.StatusCode);
            Assert.Equal("token-" + cust, TestEnv.Sql("SELECT MUSR_FCMCODE FROM MOBUSR WHERE MUSR_REMCODE = @p0", cust));

            req.RemCode = other;   // a customer without a mobile user
            // The expected detail text begins with a space, and the assertion compares it exactly.
            Assert.Equal(" Updation Failed", api.FetchFCMCheck(req).ApiResponse.Details);
        }

        // ---- Contact us, live chat, branch locator ----

        [Fact]
        public void AddContactUs_StoresTheMessageAndFetchContactusGivesTheCompanysContact()
        {
            // A Tag in the description makes the stored text unique to this run.
            AddContactUsRequest req = new AddContactUsRequest { dateStamp = Day, serviceName = "AddContactUs", companyCode = Company, deviceId = Device, name = "Lena", mobile = "0700", email = "l@example.com", reasonType = "1", description = "Call me " + Tag() };
            req.signature = TestEnv.Sign(ContactKey, Day, req.serviceName, Company, Device);
            AddContactUsResponse added = api.AddContactUs(req);
            Assert.Equal(1, added.ApiResponse.StatusCode);
            // The response flag carries the new contact row's id, which is used here to read the
            // stored description back.
            Assert.Equal(req.description, TestEnv.Sql("SELECT CU_DESCP FROM PBC143CONTACTUS WHERE CU_ID = @p0", added.flag));

            // The property is spelled DeviceID on this request type, unlike deviceId on
            // AddContactUsRequest.
            FetchContactusRequest fetch = new FetchContactusRequest { dateStamp = Day, serviceName = "FetchContactus", CompanyCode = Company, DeviceID = Device };
            fetch.signature = TestEnv.Sign(ContactKey, Day, fetch.serviceName, Company, Device);
            FetchContactusResponse contact = api.FetchContactus(fetch);
            Assert.Equal(1, contact.ApiResponse.StatusCode);
            // The property name conatctus is used as the response type defines it. The text is
            // expected to include the company's street.
            Assert.Contains("High Street", contact.conatctus);
            Assert.Equal("+442071234567", contact.ContactUSMob);
        }

        /// <summary>
        /// A failing stored procedure surfaces as a failed contact-us response.
        /// </summary>
        [Fact]
        public void AddContactUs_FailsWhenTheProcedureFails()
        {
            // A non-numeric company code with most fields left empty makes the insert fail.
            AddContactUsRequest req = new AddContactUsRequest { dateStamp = Day, serviceName = "AddContactUs", companyCode = "ABC", deviceId = Device, name = "Lena" };
            // The signature is built over the same "ABC" code, so the request passes signing and
            // the failure comes from storing it.
            req.signature = TestEnv.Sign(ContactKey, Day, req.serviceName, req.companyCode, Device);
            AddContactUsResponse res = api.AddContactUs(req);
            // A failed insert is expected as status 2, with flag "-1" in place of a row id.
            Assert.Equal(2, res.ApiResponse.StatusCode);
            Assert.Equal("-1", res.flag);
        }

        [Fact]
        public void LiveChatOpr_StoresTheMessageAndGivesTheChat()
        {
            string cust = NewCustomer();
            LiveChatRequest req = new LiveChatRequest { dateStamp = Day, serviceName = "LiveChatOpr", companyCode = Company, deviceUID = Device, RemCode = cust, ChatMsg = "Where is my transfer?" };
            // Live chat uses ContactKey with the order date, company, service, customer, device.
            req.signature = TestEnv.Sign(ContactKey, Day, Company, req.serviceName, cust, Device);
            LiveChatResponse res = api.LiveChatOpr(req);
            Assert.Equal(1, res.ApiResponse.StatusCode);
            // A new customer has sent only this one message, so the chat holds exactly one line.
            ChatDetails line = res.ChatDetails.Single();
            Assert.Equal("Where is my transfer?", line.CustMsg);
            // The customer name comes from the full name that NewCustomer stores.
            Assert.Equal("Lena Ward", line.Customer);
            Assert.Equal("C", line.Specify);
        }

        [Fact]
        public void FetchMobileBranch_GivesTheBranches()
        {
            // The property is spelled DeviceID on this request type.
            FetchMobBranchRequest req = new FetchMobBranchRequest { dateStamp = Day, serviceName = "FetchMobileBranch", CompanyCode = Company, DeviceID = Device };
            // Branch lookup signs date, company, service and device with Key.
            req.signature = TestEnv.Sign(Key, Day, Company, req.serviceName, Device);
            FetchMobBranchResponse res = api.FetchMobileBranch(req);
            Assert.Equal(1, res.ApiResponse.StatusCode);
            // Contains is used because other branches may exist. The test only needs the seeded
            // one with both name and address matching.
            Assert.Contains(res.MobBranch, b => b.BRNAME == "London High Street" && b.BRADDR == "1 High Street, London");
        }

        // ---- Loyalty, promotions, refer-a-friend ----

        [Fact]
        public void DisplayLPartnerList_GivesTheActivePartners()
        {
            // The signature is the literal "app" rather than a TestEnv.Sign result, and customerID
            // is "1", yet success is expected.
            FetchLPCmpyResponse res = api.DisplayLPartnerList(new FetchLPCmpyRequest { signature = "app", dateStamp = Day, serviceName = "DisplayLPartnerList", companyCode = Company, customerID = "1", DeviceId = Device });
            Assert.Equal(1, res.ApiResponse.StatusCode);
            // Partner LP1 is expected to be listed as active under this name.
            Assert.Contains(res.LpCmpyList, p => p.LPCode == "LP1" && p.LpCmpyName == "Corner Grocer");
        }

        [Fact]
        public void LoltyPTSHistory_GivesTheCustomersPoints()
        {
            string cust = NewCustomer();
            // Copies LP1's id from the partner table into the points row. If LP1 were absent,
            // nothing would be inserted and the Single below would fail.
            TestEnv.Sql("INSERT INTO PBC485LPCUST (LPC_CCODE, LPC_REMCODE, LPC_SRC, LPC_COLLPTS, LPC_LPID, LPC_DATE) SELECT 100, @p0, 'Remittance', 12, LP_ID, NOW() FROM PBC485LPCMPY WHERE LP_CODE = 'LP1'", cust);
            LPRequest req = new LPRequest { dateStamp = Day, serviceName = "LoltyPTSHistory", companyCode = Company, customerID = cust, deviceId = Device };
            // CustSign's order is date, company, service, customer, device, so the signature is
            // tied to this customer.
            req.signature = CustSign(req.serviceName, cust);
            FetchLPHistoryResponse res = api.LoltyPTSHistory(req);
            Assert.Equal(1, res.ApiResponse.StatusCode);
            LPHistory row = res.LpHistoryList.Single();
            // The 12 points inserted come back formatted with two decimals.
            Assert.Equal("12.00", row.collPts);
            Assert.Equal("Corner Grocer", row.lpName);
        }

        [Fact]
        public void VerifyPromotionCode_AcceptsAnotherCustomersCodeOnly()
        {
            string cust = NewCustomer(), friend = NewCustomer();
            // The requester is always cust, and only the code being checked varies between calls.
            Func<string, string> verify = code =>
            {
                FetchPromoCodeRequest req = new FetchPromoCodeRequest { dateStamp = Day, serviceName = "VerifyPromotionCode", companyCode = Company, customerID = cust, customerUniqueID = code, DeviceId = Device };
                req.signature = CustSign(req.serviceName, cust);
                return api.VerifyPromotionCode(req).flag;
            };
            // Another existing customer's code is accepted with flag "1".
            Assert.Equal("1", verify(friend));
            // A customer's own code and an unknown code both give flag "0".
            Assert.Equal("0", verify(cust));
            Assert.Equal("0", verify("99999999"));
        }

        /// <summary>The app's signature of a customer's request: the chain of VerifySignatureForPromotionCheck,
        /// ForPromoCode and ForSchoolData (date, company, service, customer, device).</summary>
        static string CustSign(string service, string cust) { return TestEnv.Sign(Key, Day, Company, service, cust, Device); }

        [Fact]
        public void ReferAFriend_InviteThenTheFriendConfirms()
        {
            // A unique mobile that no customer holds yet, so the invite goes to someone not yet
            // registered.
            string cust = NewCustomer(), mobile = "079" + Tag();
            // The invite is signed as the inviting customer.
            AddPromotionRequest invite = new AddPromotionRequest { dateStamp = Day, serviceName = "AddPromotion", companyCode = Company, deviceId = Device, customerId = cust, mobile = mobile, description = "Join us", signature = CustSign("AddPromotion", cust) };
            Assert.Equal(1, api.AddPromotion(invite).ApiResponse.StatusCode);
            Assert.Equal("Promotion can't inserted", api.AddPromotion(invite).ApiResponse.Details);   // the mobile is invited already

            // The friend registers afterwards with the invited mobile, which is what lets the
            // invitation be matched to them.
            string friend = NewCustomer(mobile);
            // The friend's view of invitations is looked up by their own code and mobile.
            FetchReferalPromoResponse toMe = api.PromotionReferalFriendList(new CheckPromotionRequest { dateStamp = Day, serviceName = "PromotionReferalFriendList", companyCode = Company, deviceId = Device, customerID = friend, mobile = mobile, signature = CustSign("PromotionReferalFriendList", friend) });
            Assert.Equal(1, toMe.ApiResponse.StatusCode);
            ReferalFriendList invitation = toMe.ReferalPromoCustList.Single();
            // CustomerID here is the inviter's code, and the invitation stays Pending until
            // confirmed.
            Assert.Equal(cust, invitation.CustomerID);
            Assert.Equal("Pending", invitation.ReferalStatus);

            // The confirm names both sides, but it is signed as the referred friend, not the
            // inviter.
            ConfirmPromotionRequest confirm = new ConfirmPromotionRequest { dateStamp = Day, serviceName = "PromotionConfirm", companyCode = Company, deviceId = Device, referedcustomerID = friend, customerID = cust, mobile = mobile, signature = CustSign("PromotionConfirm", friend) };
            Assert.Equal(1, api.PromotionConfirm(confirm).ApiResponse.StatusCode);
            Assert.Equal("Promotion confirmation failed", api.PromotionConfirm(confirm).ApiResponse.Details);   // nothing pending any more

            // The inviter's own list now shows the friend as a referral.
            FetchReferalPromoResponse mine = api.ExistReferalFriendList(new CheckPromotionRequest { dateStamp = Day, serviceName = "ExistReferalFriendList", companyCode = Company, deviceId = Device, customerID = cust, signature = CustSign("ExistReferalFriendList", cust) });
            ReferalFriendList referred = mine.ReferalPromoCustList.Single();
            // On this list CustomerID is the friend's code, the reverse of the friend's view.
            Assert.Equal(friend, referred.CustomerID);
            Assert.Equal("Confirmed", referred.ReferalStatus);
        }

        [Fact]
        public void ReferAFriend_OnlyTheCustomerOfTheInvitedMobileConfirms()
        {
            // The stranger's mobile is its default "07" value, which differs from the invited
            // "079" mobile.
            string cust = NewCustomer(), mobile = "079" + Tag(), stranger = NewCustomer();
            AddPromotionRequest invite = new AddPromotionRequest { dateStamp = Day, serviceName = "AddPromotion", companyCode = Company, deviceId = Device, customerId = cust, mobile = mobile, signature = CustSign("AddPromotion", cust) };
            Assert.Equal(1, api.AddPromotion(invite).ApiResponse.StatusCode);
            // Correctly signed as the stranger, so the refusal depends on the mobile not matching,
            // not on authentication.
            ConfirmPromotionRequest confirm = new ConfirmPromotionRequest { dateStamp = Day, serviceName = "PromotionConfirm", companyCode = Company, deviceId = Device, referedcustomerID = stranger, customerID = cust, mobile = mobile, signature = CustSign("PromotionConfirm", stranger) };
            Assert.Equal("Promotion confirmation failed", api.PromotionConfirm(confirm).ApiResponse.Details);
        }

        [Fact]
        public void ReferAFriend_RefusesAnUnknownCustomerAndABadSignature()
        {
            // The signature correctly covers the unknown code, so the request authenticates and
            // then the customer lookup fails.
            AddPromotionRequest invite = new AddPromotionRequest { dateStamp = Day, serviceName = "AddPromotion", companyCode = Company, deviceId = Device, customerId = "99999999", mobile = "079" + Tag(), signature = CustSign("AddPromotion", "99999999") };
            // An unknown customer is reported through flag "0".
            Assert.Equal("0", api.AddPromotion(invite).flag);
            // The signature now covers customer "1" while the request still names "99999999", so
            // the signature check fails.
            invite.signature = CustSign("AddPromotion", "1");
            Assert.Equal("Authentication is failed", api.AddPromotion(invite).ApiResponse.Details);
        }

        // ---- School fees ----

        AddStudentResponse AddStudent(string cust, string admNo)
        {
            // Adds one student in standard 1, division A, at a monthly fee of 50, to the fixed
            // school. regNo is the admission number used to detect duplicates.
            return api.InsertStudent(new AddStudentRequest { dateStamp = Day, serviceName = "InsertStudent", signature = CustSign("InsertStudent", cust), companyCode = Company, customerID = cust, deviceId = Device, regNo = admNo, studName = "Mia Ward", studStd = "1", studDiv = "A", fee = "50", schId = School, studstdID = "S1", DBaction = "INSERT" });
        }

        FetchSchoolFeeTxnResponse PayFees(string cust, string admNo)
        {
            // Pays months 1 to 3 for one child: 3 times 50 gives a totalAmount of 150, plus an
            // extra charge of 2.
            AddSchoolFeeTxnRequest req = new AddSchoolFeeTxnRequest
            {
                CompanyCode = Company, CustomerID = cust, DeviceId = Device, schoolCode = School, RefNo = "0", applfeeStrct = "1", applyfeeType = "0", annualfeeCheck = "0",
                fromMonth = "1", toMonth = "3", totalAmount = "150", addCharge = "2", operation = "INSERT", nationlity = "GB", idType = "1", idNo = "X1", mobileNo = "0700",
                jsonString = new List<SchoolChild> { new SchoolChild { slNo = "1", admNo = admNo, sName = "Mia Ward", std = "1", divs = "A", Fees = "150", isCheck = "1" } }
            };
            // The shared request fields are assigned after the initializer, and the signature
            // covers this service name and customer.
            req.dateStamp = Day; req.serviceName = "InsertSchoolFeeTxn"; req.signature = CustSign("InsertSchoolFeeTxn", cust);
            return api.InsertSchoolFeeTxn(req);
        }

        [Fact]
        public void SchoolListAndApplFee_GiveTheSchoolAndItsFees()
        {
            string cust = NewCustomer();
            FetchSchoolListResponse list = api.SchoolList(new FetchSchoolListRequest { dateStamp = Day, serviceName = "SchoolList", signature = CustSign("SchoolList", cust), companyCode = Company, customerID = cust, DeviceId = Device });
            Assert.Equal(1, list.ApiResponse.StatusCode);
            // Contains is used because more schools may be listed. The fixed school must appear
            // with its English name.
            Assert.Contains(list.SchoolList, s => s.schoolId == School && s.sclNameEng == "Riverside Primary School");

            FetchSchoolFeeStudResponse fees = api.SchoolApplFee(new FetchSchoolApplFeeRequest { dateStamp = Day, serviceName = "SchoolApplFee", signature = CustSign("SchoolApplFee", cust), companyCode = Company, customerID = cust, DeviceId = Device, schoolCode = School });
            Assert.Equal(1, fees.ApiResponse.StatusCode);
            // The fee plans are expected in this exact order, Monthly before Annual.
            Assert.Equal(new[] { "Monthly", "Annual" }, fees.applFee.Select(a => a.ApplFee));
            // Amounts come back as strings with four decimals, so 50 becomes "50.0000".
            Assert.Equal("50.0000", fees.schData.Single().schMonthFee);
            Assert.Equal("2.0000", fees.schCharge.Single().SchCharge);
            // Twelve month entries and four quarter entries are expected to be offered for
            // selection.
            Assert.Equal(12, fees.schFeeMonth.Count);
            Assert.Equal(4, fees.schFeeQutr.Count);
        }

        [Fact]
        public void InsertStudent_AddsAStudentOnceAndSchoolApplFeeListsIt()
        {
            string cust = NewCustomer(), admNo = "ADM" + Tag();
            AddStudentResponse added = AddStudent(cust, admNo);
            Assert.Equal(1, added.ApiResponse.StatusCode);
            // "0" means the admission number was new for this school.
            Assert.Equal("0", added.IsDuplicate);
            // The student list in the response holds only this customer's single student.
            Assert.Equal(admNo, added.studList.Single().studRegNo);

            AddStudentResponse again = AddStudent(cust, admNo);   // the school has that admission number already
            Assert.Equal("1", again.IsDuplicate);
            // The duplicate is not stored a second time, so the list still holds one student.
            Assert.Single(again.studList);

            FetchSchoolFeeStudResponse fees = api.SchoolApplFee(new FetchSchoolApplFeeRequest { dateStamp = Day, serviceName = "SchoolApplFee", signature = CustSign("SchoolApplFee", cust), companyCode = Company, customerID = cust, DeviceId = Device, schoolCode = School });
            // The student added above now appears in the school's fee data for this customer.
            Assert.Equal("Mia Ward", fees.studData.Single().studName);
        }

        [Fact]
        public void InsertSchoolFeeTxn_PaysOnceThenTheGridAndReceiptShowIt()
        {
            string cust = NewCustomer(), admNo = "ADM" + Tag();
            AddStudent(cust, admNo);
            FetchSchoolFeeTxnResponse paid = PayFees(cust, admNo);
            // The first payment for the student succeeds with status 1.
            Assert.Equal(1, paid.ApiResponse.StatusCode);

            FetchSchoolFeeTxnResponse again = PayFees(cust, admNo);
            // Repeating the same payment returns status 4 and the existing transaction number,
            // rather than creating a second one.
            Assert.Equal(4, again.ApiResponse.StatusCode);
            Assert.Equal(paid.schoolFeeTxnNo, again.schoolFeeTxnNo);

            FetchSchoolFeeGridResponse grid = api.SchoolFeeList(new FetchSchoolFeeGridRequest { dateStamp = Day, serviceName = "SchoolFeeList", signature = CustSign("SchoolFeeList", cust), companyCode = Company, customerID = cust, DeviceId = Device, schoolCode = School });
            // The grid row is found by the transaction number and shows the 150 fee under the
            // Monthly plan.
            Assert.Contains(grid.SchoolFeeList, g => g.refNo == paid.schoolFeeTxnNo && g.Fees == "150.0000" && g.feeType == "Monthly");

            // The receipt request uses the literal signature "app" and is looked up by transaction
            // number and customer.
            FetchTxnSchReceiptRequest receipt = new FetchTxnSchReceiptRequest { signature = "app", serviceName = "FetchTXNSchoolReceipt", dateStamp = Day, cmpyCode = Company, txnRefNo = paid.schoolFeeTxnNo, DeviceId = Device, customerID = cust };
            FetchTxnSchReceiptResponse res = api.FetchTXNSchoolReceipt(receipt);
            Assert.Equal(1, res.ApiResponse.StatusCode);
            // The receipt total is the fees plus the extra charge: 150 + 2 = 152, shown as
            // "152.0000".
            Assert.Equal("152.0000", res.TxnReceipt.Single().totalAmount);
            Assert.Equal("Riverside Primary School", res.TxnReceipt.Single().schName);
            Assert.Equal(admNo, res.jsonString.Single().studRegNo);

            receipt.customerID = NewCustomer();   // another parent's receipt
            // The same transaction number asked for by a different customer returns status -1.
            Assert.Equal(-1, api.FetchTXNSchoolReceipt(receipt).ApiResponse.StatusCode);
        }
    }
}
