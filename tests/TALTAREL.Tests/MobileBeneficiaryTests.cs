/*
 * Tests beneficiary management and the payout reference lookups of the mobile service against
 * seeded data. Customers are inserted straight into the customer table with TestEnv.Sql rather
 * than registered through the app. Beneficiaries are added through the API, their OTP is read back
 * from MOBOTP, and then verified. Bene, Add, Verify and List build and sign the requests, and
 * VerifiedBene chains NewCustomer, Add, PendingOtp and Verify for facts that need a verified
 * beneficiary. Reference lookups use fixed customer "1" and only need the per-instance device ID
 * and a valid signature. Some facts add their own agent, country or purpose to show that results
 * are filtered.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using TALTAREL.MobHelper;
using Xunit;

namespace TALTAREL.Tests
{
    /// <summary>Beneficiaries, payout reference data (seeded: product 1 to LK, bank 1, branch 1, agent 155), rates and charges.</summary>
    public class MobileBeneficiaryTests
    {
        private const string Day = "20261213";
        /// <summary>
        /// Key signs the beneficiary, list, product, bank, branch, state, district, sub-agent and
        /// beneficiary-rate requests.
        /// </summary>
        private const string Key = "SIGNING_KEY_PLACEHOLDER";            // MobHelperClass.Signatures.cs, .BeneficiariesPromotions.cs
        /// <summary>
        /// OtpKey signs the beneficiary OTP verify and resend requests.
        /// </summary>
        private const string OtpKey = "YOUR_SIGNING_SECRET";             // MobHelperClass.cs
        /// <summary>
        /// Key4 signs FetchParameter, FetchPOTSOI and FetchCharge.
        /// </summary>
        private const string Key4 = "SIGNATURE_SECRET_PLACEHOLDER";      // MobHelperClass.ProfileServices.cs
        private readonly WS_MobileAPI api = new WS_MobileAPI();
        /// <summary>
        /// Eight hex characters of a new GUID, so every fact sends its own device ID.
        /// </summary>
        private readonly string device = "DEV-" + Guid.NewGuid().ToString("N").Substring(0, 8);


        private static string NewCustomer()
        {
            // LAST_INSERT_ID returns the key of the row just inserted, which is converted to the
            // string used as the customer ID. The mobile is "07" followed by nine hex characters,
            // so it differs on each call.
            return Convert.ToString(TestEnv.Sql("INSERT INTO PBC143REM (REM_CCODE, REM_FNAME, REM_LNAME, REM_LMOBILE, REM_EMAIL) VALUES (100, 'Nimal', 'Perera', @p0, 'nimal@example.com'); SELECT LAST_INSERT_ID();",
                "07" + Guid.NewGuid().ToString("N").Substring(0, 9)));
        }

        /// <summary>The customer's newest beneficiary and its live OTP (the app gets it by SMS).</summary>
        private static (string Bene, string Otp) PendingOtp(string customer)
        {
            // The highest serial number is taken as the newest beneficiary. Each fact's customer
            // is fresh, so this is the one just added.
            string bene = Convert.ToString(TestEnv.Sql("SELECT MAX(BEN_SLNO) FROM PBC144BENE WHERE BEN_REM = @p0", customer));
            // Only an unused OTP is read, so after a resend this returns the replacement value
            // rather than the old one.
            return (bene, Convert.ToString(TestEnv.Sql("SELECT OTP_VALUE FROM MOBOTP WHERE OTP_PURPOSE = 'BENE' AND OTP_REF = @p0 AND OTP_USED = 0", bene)));
        }

        private AddBeneficiaryRequest Bene(string customer, string service, string lastName = "Silva")
        {
            // Shared body for AddBeneficiary and UpdateBeneficiary. Only the service name and last
            // name vary, so a repeated Add with the default name is a duplicate.
            return new AddBeneficiaryRequest { dateStamp = Day, CompanyCode = "100", serviceName = service, CustomerID = customer, DeviceId = device,
                destinationCountry = "LK", product = "1", BeneCurrency = "LKR", BeneDeliveryType = "1", BeneMobileNo = "0771234567",
                BeneFirstName = "Kamal", BeneLastName = lastName, BeneName = "Kamal " + lastName, AgntCode = "155", SubAgntCode = "155-1",
                AgentAddress = "12 Galle Road", SubAgentAddress = "Kandy", Address = "3 Lake Road", BeneBeneficiaryBank = "1",
                BeneBeneficiaryBranch = "1", BeneAcIBANNo = "1234567890", BankCode = "1", BranchCode = "1", SwiftCode = "BCEYLKLX", BeneRelation = "1" };
        }

        private AddBeneficiaryResponse Add(string customer, string lastName = "Silva")
        {
            AddBeneficiaryRequest r = Bene(customer, "AddBeneficiary", lastName);
            // The three literal "0" entries are signed at fixed positions and are not taken from
            // the request. Add signs the agent addresses at the end, while the update signature
            // puts BeneID before Address and omits them.
            r.signature = TestEnv.Sign(Key, r.dateStamp, r.CompanyCode, r.serviceName, r.CustomerID, r.DeviceId, r.BeneFirstName, r.BeneLastName, r.BeneMobileNo,
                r.BeneDeliveryType, r.BeneCurrency, r.destinationCountry, r.AgntCode, r.SubAgntCode, r.Address, "0", "0", "0", r.AgentAddress, r.SubAgentAddress);
            return api.AddBeneficiary(r);
        }

        private FetchOTPResponse Verify(string customer, string bene, string otp)
        {
            FetchVerfiyOTPBeneRequest r = new FetchVerfiyOTPBeneRequest { dateStamp = Day, DeviceId = device, serviceName = "VerifyOTPWithBene", CompanyCode = "100", OTP = otp, BeneficiaryID = bene, CustomerID = customer };
            // BeneficiaryID and CustomerID are sent unsigned. Only date, device, service, company
            // and OTP are signed.
            r.signature = TestEnv.Sign(OtpKey, r.dateStamp, r.DeviceId, r.serviceName, r.CompanyCode, r.OTP);
            return api.VerifyOTPWithBene(r);
        }

        private FetchBeneficiaryResponse List(string customer)
        {
            FetchBeneficiaryRequest r = new FetchBeneficiaryRequest { dateStamp = Day, serviceName = "FetchBeneficiaryList", CustomerID = customer, CompanyCode = "100", DeviceID = device };
            r.signature = TestEnv.Sign(Key, r.dateStamp, r.CompanyCode, r.serviceName, r.CustomerID, r.DeviceID);
            return api.FetchBeneficiaryList(r);
        }

        /// <summary>
        /// Its verification result is not asserted. The facts that use it check the beneficiary's
        /// state themselves.
        /// </summary>
        private (string Customer, string Bene) VerifiedBene()
        {
            string customer = NewCustomer();
            Add(customer);
            var pending = PendingOtp(customer);
            Verify(customer, pending.Bene, pending.Otp);
            return (customer, pending.Bene);
        }

        [Fact]
        public void AddBeneficiary_SavesItAwaitingItsOtp()
        {
            string customer = NewCustomer();
            AddBeneficiaryResponse answer = Add(customer);
            Assert.Equal(1, answer.ApiResponse.StatusCode);
            // The bank and branch names come from the seeded rows behind bank code "1" and branch
            // code "1".
            Assert.Equal(("1", "Kamal Silva", "Bank of Ceylon", "Colombo Fort", customer), (answer.SucessFlag, answer.BenName, answer.BenBank, answer.BenBranch, answer.RemCode));
            Assert.Matches("^[0-9]{6}$", PendingOtp(customer).Otp);
            // A newly added beneficiary is listed with status "0" until its OTP is verified.
            Assert.Equal("0", List(customer).beneData.Single().BEN_STATUS);
        }

        [Fact]
        public void VerifyOTPWithBene_TheRightOtpVerifiesAWrongOrExpiredOneDoesNot()
        {
            string customer = NewCustomer();
            Add(customer);
            var pending = PendingOtp(customer);
            // Picks a value surely different from the live OTP: "222222" if the live one happens
            // to be "111111".
            string wrong = pending.Otp == "111111" ? "222222" : "111111";
            Assert.Equal("OTP Verified is failed", Verify(customer, pending.Bene, wrong).ApiResponse.Details);
            // Sets the expiry relative to the database clock. @p1 is in minutes, so -1 expires the
            // OTP and 1 revives the same value.
            const string expiry = "UPDATE MOBOTP SET OTP_EXPIRY = NOW() + INTERVAL @p1 MINUTE WHERE OTP_PURPOSE = 'BENE' AND OTP_REF = @p0";
            TestEnv.Sql(expiry, pending.Bene, -1);
            // The correct value is refused only because of its expiry, since the next step accepts
            // it again.
            Assert.Equal("OTP Verified is failed", Verify(customer, pending.Bene, pending.Otp).ApiResponse.Details);   // expired
            TestEnv.Sql(expiry, pending.Bene, 1);
            FetchOTPResponse answer = Verify(customer, pending.Bene, pending.Otp);
            Assert.Equal((1, customer), (answer.ApiResponse.StatusCode, answer.customerId));
            // Verification switches the beneficiary's status from "0" to "1".
            Assert.Equal("1", List(customer).beneData.Single().BEN_STATUS);
            // A second use of the same OTP is refused, so a verified OTP cannot be replayed.
            Assert.Equal(2, Verify(customer, pending.Bene, pending.Otp).ApiResponse.StatusCode);
        }

        [Fact]
        public void ResendOTPWithBene_ReplacesTheOtpOnlyWhileOneIsAwaited()
        {
            string customer = NewCustomer();
            Add(customer);
            var first = PendingOtp(customer);
            // Sets a known value so the fact can later show that the replaced OTP is refused.
            TestEnv.Sql("UPDATE MOBOTP SET OTP_VALUE = '000000' WHERE OTP_PURPOSE = 'BENE' AND OTP_REF = @p0", first.Bene);   // one no resend gives
            FetchResendOTPBeneRequest r = new FetchResendOTPBeneRequest { dateStamp = Day, DeviceId = device, serviceName = "ResendOTPWithBene", CompanyCode = "100", BeneficiaryID = first.Bene, CustomerID = customer };
            r.signature = TestEnv.Sign(OtpKey, r.dateStamp, r.DeviceId, r.serviceName, r.CompanyCode);
            FetchResendOTPResponse answer = api.ResendOTPWithBene(r);
            Assert.Equal((1, customer), (answer.ApiResponse.StatusCode, answer.customerId));
            // Reads the OTP that ResendOTPWithBene left unused for the same beneficiary.
            var second = PendingOtp(customer);
            Assert.Equal(2, Verify(customer, first.Bene, "000000").ApiResponse.StatusCode);
            Assert.Equal(1, Verify(customer, second.Bene, second.Otp).ApiResponse.StatusCode);
            // After verification no OTP is pending, so the same resend request is refused.
            Assert.Equal("Resent OTP is failed", api.ResendOTPWithBene(r).ApiResponse.Details);
        }

        [Fact]
        public void FetchBeneficiaryList_GivesTheBeneficiariesAndTheFormLists()
        {
            var (customer, bene) = VerifiedBene();
            // "Z" plus eight hex characters gives a country code no seeded or earlier country
            // uses.
            string country = "Z" + Guid.NewGuid().ToString("N").Substring(0, 8);   // a country saved with its phone code
            Assert.Equal(1, new TALTAREL.Commonclasses.GeographicCls().CountryProcess(100, country, "Zed " + country, 94, "", "", "LKR", 1, 1, "I"));
            FetchBeneficiaryResponse answer = List(customer);
            Assert.Equal(1, answer.ApiResponse.StatusCode);
            // The phone code saved as the number 94 comes back as the string "94".
            Assert.Equal("94", answer.DestinationCountry.Single(c => c.CODE == country).PhoneCode);
            FetchBeneficiaryDetail row = answer.beneData.Single();
            // Relation "1" and agent "155" are shown with their seeded names rather than their
            // codes.
            Assert.Equal((bene, "Kamal", "LK", "Bank of Ceylon", "Brother", "Lanka Payout"), (row.BENESERIALNO, row.FIRSTNAME, row.DESTCOUCODE, row.BENEFICIARYBANK, row.BeneCustRel, row.AgentName));
            Assert.Contains(answer.Currency, c => c.CODE == "LKR");
            Assert.Contains(answer.product, p => p.prodCode == "1");
            Assert.Contains(answer.POT, p => p.POTNME == "Family support");
        }

        [Fact]
        public void UpdateBeneficiary_ChangesTheCustomersBeneficiary()
        {
            var (customer, bene) = VerifiedBene();
            AddBeneficiaryRequest r = Bene(customer, "UpdateBeneficiary", "Fernando");
            // The update addresses the beneficiary by its serial number, and BeneID is part of the
            // signature.
            r.BeneID = bene;
            r.signature = TestEnv.Sign(Key, r.dateStamp, r.CompanyCode, r.serviceName, r.CustomerID, r.DeviceId, r.BeneFirstName, r.BeneLastName, r.BeneMobileNo,
                r.BeneDeliveryType, r.BeneCurrency, r.destinationCountry, r.AgntCode, r.SubAgntCode, r.BeneID, r.Address, "0", "0", "0");
            AddBeneficiaryResponse answer = api.UpdateBeneficiary(r);
            Assert.Equal((1, "Kamal Fernando"), (answer.ApiResponse.StatusCode, answer.BenName));
            Assert.Equal("Fernando", List(customer).beneData.Single().LASTNAME);
            // The same beneficiary ID under a different customer must be refused, since the
            // beneficiary belongs to the first customer.
            r.CustomerID = NewCustomer();   // someone else's beneficiary
            r.signature = TestEnv.Sign(Key, r.dateStamp, r.CompanyCode, r.serviceName, r.CustomerID, r.DeviceId, r.BeneFirstName, r.BeneLastName, r.BeneMobileNo,
                r.BeneDeliveryType, r.BeneCurrency, r.destinationCountry, r.AgntCode, r.SubAgntCode, r.BeneID, r.Address, "0", "0", "0");
            Assert.Equal("Beneficiary can't updated", api.UpdateBeneficiary(r).ApiResponse.Details);
        }

        [Fact]
        public void DeleteBeneficiary_RemovesItFromTheList()
        {
            var (customer, bene) = VerifiedBene();
            DeleteBeneficiaryRequest r = new DeleteBeneficiaryRequest { dateStamp = Day, CompanyCode = "100", serviceName = "DeleteBeneficiary", CustomerID = customer, DeviceId = device, BeneSlNo = bene };
            r.signature = TestEnv.Sign(Key, r.dateStamp, r.CompanyCode, r.serviceName, r.CustomerID, r.DeviceId, r.BeneSlNo);
            Assert.Equal("1", api.DeleteBeneficiary(r).SucessFlag);
            // The deleted beneficiary no longer appears in the list, and a second delete of it is
            // refused.
            Assert.Empty(List(customer).beneData);
            Assert.Equal("Beneficiary can't deleted", api.DeleteBeneficiary(r).ApiResponse.Details);
        }

        [Fact]
        public void AddBeneficiary_RefusesADuplicateAnUnknownCustomerAndABadSignature()
        {
            var (customer, _) = VerifiedBene();
            AddBeneficiaryResponse duplicate = Add(customer);
            // A repeat of the same fields is reported with status 4 and SucessFlag "0", not
            // silently added.
            Assert.Equal((4, "Beneficiary already exist", "0"), (duplicate.ApiResponse.StatusCode, duplicate.ApiResponse.Details, duplicate.SucessFlag));
            Assert.Equal("Beneficiary can't inserted", Add("999999999").ApiResponse.Details);
            AddBeneficiaryRequest r = Bene(customer, "AddBeneficiary", "Other");
            // Signed over only five fields, with a different device, so the signature cannot
            // match.
            r.signature = TestEnv.Sign(Key, r.dateStamp, r.CompanyCode, r.serviceName, r.CustomerID, "OTHER-DEVICE");
            Assert.Equal("Authentication is failed", api.AddBeneficiary(r).ApiResponse.Details);
            // Neither refused request added a row: only the verified beneficiary remains.
            Assert.Single(List(customer).beneData);
        }

        [Fact]
        public void FetchBeneficiaryList_FailsForAnUnknownCustomer()
        {
            Assert.Equal("Fetching Details Failed", List("999999999").ApiResponse.Details);
        }

        [Fact]
        public void FetchProductList_GivesTheProductsForCurrencyCountryAndDelivery()
        {
            FetchProductRequest r = new FetchProductRequest { dateStamp = Day, cmpyCode = "100", serviceName = "FetchProductList", currency = "LKR", DeliveryType = "1", DestCountry = "LK" };
            // These reference requests carry the signature in signatureReceived rather than
            // signature.
            r.signatureReceived = TestEnv.Sign(Key, r.dateStamp, r.cmpyCode, r.serviceName, r.currency, r.DeliveryType, r.DestCountry);
            Product product = api.FetchProductList(r).product.Single();
            Assert.Equal(("1", "Sri Lanka bank transfer", "Bank transfer"), (product.prodCode, product.prodName, product.devlryName));
            r.currency = "USD";
            r.signatureReceived = TestEnv.Sign(Key, r.dateStamp, r.cmpyCode, r.serviceName, r.currency, r.DeliveryType, r.DestCountry);
            // Product 1 pays LKR, so the same query in USD finds no product.
            Assert.Empty(api.FetchProductList(r).product);
        }

        [Fact]
        public void FetchBankListByCou_GivesTheCountrysBanksAndAgents()
        {
            // ProductCode is sent but not signed, while cou is signed as the last field.
            FetchBankRequest r = new FetchBankRequest { dateStamp = Day, cmpyCode = "100", serviceName = "FetchBankListByCou", customerID = "1", DeviceId = device, cou = "LK", ProductCode = 1 };
            r.signatureReceived = TestEnv.Sign(Key, r.dateStamp, r.cmpyCode, r.serviceName, r.customerID, r.DeviceId, r.cou);
            FetchBeneficiaryBankResponse answer = api.FetchBankListByCou(r);
            Assert.Equal(("1", "Bank of Ceylon", "10"), (answer.beneBank.Single().CODE, answer.beneBank.Single().BANKNAME, answer.beneBank.Single().ACCNOLEN));
            Assert.Equal("155", answer.AgentListData.Single().AgentCode);
        }

        [Fact]
        public void FetchStateAndDistrictLists_FollowTheBanksBranches()
        {
            FetchStateRequest s = new FetchStateRequest { dateStamp = Day, cmpyCode = "100", serviceName = "FetchStateListByBank", customerID = "1", DeviceId = device, bankCode = "1" };
            s.signatureReceived = TestEnv.Sign(Key, s.dateStamp, s.cmpyCode, s.serviceName, s.customerID, s.DeviceId);
            Assert.Equal("WP", api.FetchStateListByBank(s).beneState.Single().CDE);
            // Uses the state code from the previous answer together with the same bank.
            FetchDistrictRequest d = new FetchDistrictRequest { dateStamp = Day, cmpyCode = "100", serviceName = "FetchDistListByState", customerID = "1", DeviceId = device, beneStateCode = "WP", beneBankCode = "1" };
            d.signatureReceived = TestEnv.Sign(Key, d.dateStamp, d.cmpyCode, d.serviceName, d.customerID, d.DeviceId);
            Assert.Equal("Colombo", api.FetchDistListByState(d).beneDistrict.Single().NME);
        }

        [Fact]
        public void FetchBranchLists_FindTheBranchByBankAndName()
        {
            // The fact expects the partial name "Fort" to find the branch named "Colombo Fort".
            FetchBranchRequest b = new FetchBranchRequest { dateStamp = Day, cmpyCode = "100", serviceName = "FetchBranchListByBank", customerID = "1", DeviceId = device, country = "LK", beneBankCode = "1", branchName = "Fort", beneState = "WP", beneDistrict = "CMB" };
            b.signatureReceived = TestEnv.Sign(Key, b.dateStamp, b.cmpyCode, b.serviceName, b.customerID, b.DeviceId);
            Branch branch = api.FetchBranchListByBank(b).branch.Single();
            Assert.Equal(("Colombo Fort", "1", "7010001"), (branch.BRNAME, branch.BRANCHID, branch.ROUTECODE));
            FetchUBLBranchNameRequest u = new FetchUBLBranchNameRequest { dateStamp = Day, cmpyCode = "100", serviceName = "FetchUBLBranchList", customerID = "1", DeviceId = device, country = "LK", beneBankCode = "1", branchName = "Nowhere" };
            u.signatureReceived = TestEnv.Sign(Key, u.dateStamp, u.cmpyCode, u.serviceName, u.customerID, u.DeviceId);
            Assert.Empty(api.FetchUBLBranchList(u).UBLBranchList);
            // An empty branch name lists the bank's branches: here the single seeded one, whose
            // account length matches bank 1.
            u.branchName = "";
            Assert.Equal("10", api.FetchUBLBranchList(u).UBLBranchList.Single().BBMACCNOLEN);
        }

        [Fact]
        public void FetchParameter_GivesTheBeneficiaryFormForTheProduct()
        {
            FetchParameterRequest r = new FetchParameterRequest { dateStamp = Day, CompanyCode = "100", serviceName = "FetchParameter", PdtCode = "1", CustomerID = "1", DeviceID = device, CurrCode = "LKR", DeliveryType = "1", ContryCode = "LK" };
            // Nine fields are signed, including currency, delivery type and country, so changing
            // any of them requires re-signing.
            r.signature = TestEnv.Sign(Key4, r.dateStamp, r.CompanyCode, r.serviceName, r.PdtCode, r.CustomerID, r.DeviceID, r.CurrCode, r.DeliveryType, r.ContryCode);
            FetchParameterResponse answer = api.FetchParameter(r);
            Assert.Equal(1, answer.ApiResponse.StatusCode);
            Assert.Equal(("1", "1"), (answer.BankBranchEdit.Single().Code, answer.BankBranchEdit.Single().ISBANKEDIT));
            Assert.Equal("BEN_DDACCNO", answer.PersonalAccountDetails.Single().FLD_ID);
            Assert.Equal("155", answer.PickupLocation.Single().AgentCode);
            Assert.Contains(answer.Relation, x => x.relname == "Parent");
        }

        [Fact]
        public void FetchSubAgent_GivesTheAgentsSubAgentsOrNoRecord()
        {
            FetchSubAgentRequest r = new FetchSubAgentRequest { dateStamp = Day, cmpyCode = "100", serviceName = "FetchSubAgent", CustomerID = "1", DeviceId = device, AgentCode = "155" };
            r.signatureReceived = TestEnv.Sign(Key, r.dateStamp, r.cmpyCode, r.serviceName, r.CustomerID, r.DeviceId, r.AgentCode);
            Assert.Equal("155-1", api.FetchSubAgent(r).SubAgentList.Single().SubAgentCode);
            r.AgentCode = "999";
            r.signatureReceived = TestEnv.Sign(Key, r.dateStamp, r.cmpyCode, r.serviceName, r.CustomerID, r.DeviceId, r.AgentCode);
            // An agent with no sub-agents gives status 3.
            Assert.Equal(3, api.FetchSubAgent(r).ApiResponse.StatusCode);
        }

        [Fact]
        public void FetchPOTSOI_GivesPurposesSourcesAndIdTypes()
        {
            FetchPOTSOIRequest r = new FetchPOTSOIRequest { dateStamp = Day, CompanyCode = "100", serviceName = "FetchPOTSOI", PdtCode = "1", customerID = "1", DeviceID = device };
            r.signature = TestEnv.Sign(Key4, r.dateStamp, r.CompanyCode, r.serviceName, r.PdtCode, r.customerID, r.DeviceID);
            FetchPOTSOIResponse answer = api.FetchPOTSOI(r);
            Assert.Equal(1, answer.ApiResponse.StatusCode);
            Assert.Contains(answer.POT, p => p.CODE == "2" && p.POTNME == "Education");
            Assert.Contains(answer.SrcIncome, s => s.NME == "Salary");
            Assert.Contains(answer.PRDIDType, t => t.NME == "Passport");
        }

        [Fact]
        public void PayoutLists_FollowTheSentProductCurrencyAndDeliveryType()
        {
            string agent = "GB" + Guid.NewGuid().ToString("N").Substring(0, 6);
            TestEnv.Sql("INSERT INTO PBC800AGENT (AGT_CCODE, AGT_CODE, AGT_NAME, AGT_COU) VALUES (100, @p0, 'London Payout', 'GB')", agent);
            // An empty cou still filters agents by the product. The GB agent is left out because
            // product 1 pays out in LK.
            FetchBankRequest b = new FetchBankRequest { dateStamp = Day, cmpyCode = "100", serviceName = "FetchBankListByCou", customerID = "1", DeviceId = device, cou = "", ProductCode = 1 };
            b.signatureReceived = TestEnv.Sign(Key, b.dateStamp, b.cmpyCode, b.serviceName, b.customerID, b.DeviceId, b.cou);
            Assert.DoesNotContain(api.FetchBankListByCou(b).AgentListData, a => a.AgentCode == agent);   // product 1 pays out in LK

            new TALTAREL.Commonclasses.InterfaceCls().POTProcess(100, 0, "X", "Other bank's purpose", "", 1, 77, 1, "I");
            FetchPOTSOIRequest p = new FetchPOTSOIRequest { dateStamp = Day, CompanyCode = "100", serviceName = "FetchPOTSOI", PdtCode = "1", customerID = "1", DeviceID = device };
            p.signature = TestEnv.Sign(Key4, p.dateStamp, p.CompanyCode, p.serviceName, p.PdtCode, p.customerID, p.DeviceID);
            Assert.DoesNotContain(api.FetchPOTSOI(p).POT, x => x.POTNME == "Other bank's purpose");       // product 1 has no such bank

            FetchParameterRequest r = new FetchParameterRequest { dateStamp = Day, CompanyCode = "100", serviceName = "FetchParameter", PdtCode = "1", CustomerID = "1", DeviceID = device, CurrCode = "USD", DeliveryType = "1", ContryCode = "LK" };
            r.signature = TestEnv.Sign(Key4, r.dateStamp, r.CompanyCode, r.serviceName, r.PdtCode, r.CustomerID, r.DeviceID, r.CurrCode, r.DeliveryType, r.ContryCode);
            // Here BankBranchEdit is empty because the currency or delivery type doesn't match
            // product 1.
            Assert.Empty(api.FetchParameter(r).BankBranchEdit);                                          // product 1 pays LKR
            r.CurrCode = "LKR"; r.DeliveryType = "2";
            r.signature = TestEnv.Sign(Key4, r.dateStamp, r.CompanyCode, r.serviceName, r.PdtCode, r.CustomerID, r.DeviceID, r.CurrCode, r.DeliveryType, r.ContryCode);
            Assert.Empty(api.FetchParameter(r).BankBranchEdit);                                          // by bank transfer
        }

        [Fact]
        public void DisplayRate_GivesTheDisplayedRateOfEachProductCurrency()
        {
            // This request carries a literal string instead of a signature. The amounts come back
            // as strings and are parsed to decimals for comparison.
            RateandCharge rate = api.DisplayRate(new FetchRateRequest { dateStamp = Day, companyCode = "100", serviceName = "DisplayRate", customerID = "1", DeviceId = device, signature = "unchecked" })
                .rateandcharge.First(x => x.CurrCode == "LKR");   // the seeded product comes first
            Assert.Equal((380.5m, 10m, 5000m, "GBP"), (decimal.Parse(rate.Normal), decimal.Parse(rate.MinAmount), decimal.Parse(rate.MaxAmount), rate.BC));
        }

        [Fact]
        public void FetchBeneficiaryRate_GivesTheRatesAndChargesOfTheBeneficiarysProduct()
        {
            var (customer, bene) = VerifiedBene();
            FetchBeneRateRequest r = new FetchBeneRateRequest { dateStamp = Day, companyCode = "100", serviceName = "FetchBeneficiaryRate", customerID = customer, DeviceId = device, LCAmount = "100", beneficiaryID = bene };
            r.signature = TestEnv.Sign(Key, r.dateStamp, r.companyCode, r.serviceName, r.customerID, r.DeviceId, r.LCAmount, r.beneficiaryID);
            BeneRateCharge rate = api.FetchBeneficiaryRate(r).BeneRate.Single();
            // Rates of the beneficiary's product for 100 sent. CustChgType 1 is compared as
            // returned.
            Assert.Equal((382m, 380.5m, 3.5m, 1, 0.5m), (rate.HORate, rate.TellerRate, rate.CustChg, rate.CustChgType, rate.BackChg));
            r.customerID = NewCustomer();   // not their beneficiary
            r.signature = TestEnv.Sign(Key, r.dateStamp, r.companyCode, r.serviceName, r.customerID, r.DeviceId, r.LCAmount, r.beneficiaryID);
            // For a customer who does not own the beneficiary, the rate list is empty.
            Assert.Empty(api.FetchBeneficiaryRate(r).BeneRate);
        }

        [Fact]
        public void FetchCharge_GivesTheSlabsWithTheChargeInUsd()
        {
            FetchChargeRequest r = new FetchChargeRequest { dateStamp = Day, CompanyCode = "100", serviceName = "FetchCharge", PdtCode = "1", CustomerID = "1", DeviceID = device };
            r.signature = TestEnv.Sign(Key4, r.dateStamp, r.CompanyCode, r.serviceName, r.CustomerID, r.DeviceID, r.PdtCode);
            FetchChargeResponse answer = api.FetchCharge(r);
            Assert.Equal(1, answer.ApiResponse.StatusCode);
            // Slab order matters here. Each USD figure is the charge times 1.26: 4 × 1.26 = 5.04
            // and 6 × 1.26 = 7.56.
            Assert.Equal(new[] { (4m, 5.04m), (6m, 7.56m) }, answer.ChargeDetails.Select(c => (decimal.Parse(c.CHARGE), decimal.Parse(c.CHARGEINUSD))));
            r.PdtCode = "99";
            r.signature = TestEnv.Sign(Key4, r.dateStamp, r.CompanyCode, r.serviceName, r.CustomerID, r.DeviceID, r.PdtCode);
            // A product with no charge slabs gives status 2.
            Assert.Equal(2, api.FetchCharge(r).ApiResponse.StatusCode);
        }
    }
}
