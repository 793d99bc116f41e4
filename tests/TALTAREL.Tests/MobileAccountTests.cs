/*
 * Runs the mobile service through a customer's account lifecycle. A customer registers and
 * confirms with an OTP, activates on a device, verifies, sets a PIN, logs in, and recovers or
 * changes the PIN. Private helpers build each request, sign it with TestEnv.Sign over that
 * service's own field list, and call the shared WS_MobileAPI instance. Facts chain these helpers
 * and carry each OTP forward from the mail data in the previous response. NewCustomer gives every
 * call a fresh ID number, mobile and email, so facts do not collide in the shared database. Some
 * facts also change rows through TestEnv.Sql, or read the failed-login report and the service log
 * file.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using TALTAREL.MobHelper;
using Xunit;

namespace TALTAREL.Tests
{
    /// <summary>Mobile account jobs: activation and device binding, sign-in, PIN recovery and change.</summary>
    public class MobileAccountTests
    {
        /// <summary>
        /// Day is the dateStamp sent in every request and is also one of the signed fields. Company
        /// is the company code sent with each request.
        /// </summary>
        const string Day = "20261213", Company = "100";
        /// <summary>
        /// Static, so it is shared by every fact (xUnit makes a new class instance per fact). It is
        /// bumped with Interlocked so parallel facts get distinct suffixes, and it also supplies
        /// the last octet of the blocked IP address.
        /// </summary>
        static int counter;
        /// <summary>
        /// A fresh service object per class instance, and therefore per fact.
        /// </summary>
        readonly WS_MobileAPI api = new WS_MobileAPI();

        /// <summary>
        /// Values fed back into later requests. Id is the customer ID the service returned at
        /// registration; IdNo is the ID document number sent as cprno or IDNo.
        /// </summary>
        class Customer { public string Id, IdNo, Mobile, Email; }

        /// <summary>A customer registered through the app (AddNewCustomer, then its OTP through VerifyNewCustOTP).</summary>
        Customer NewCustomer()
        {
            // Masking with 0x7FFFFFF keeps 27 bits, giving a value from 0 to 134217727: never
            // negative and at most nine digits. For example, 42 becomes "000000042", and with the
            // counter at 7 the tag is "0000000427", so Mobile is "070000000427".
            string tag = (Guid.NewGuid().GetHashCode() & 0x7FFFFFF).ToString("D9") + Interlocked.Increment(ref counter);
            Customer c = new Customer { IdNo = "ID" + tag, Mobile = "07" + tag, Email = tag + "@example.com" };
            AddCustomerRequest add = new AddCustomerRequest { serviceName = "AddNewCustomer", dateStamp = Day, CompanyCode = Company, DeviceId = "DEV-REG", SubmittedBy = "self",
                CustomerNationality = "IN", CustomerMobileNo = c.Mobile, CustomerIDType = "1", CustomerIDNo = c.IdNo, CustomerFirstName = "Asha", CustomerLastName = "Rao", CustomerLanguage = "1", CustomerEmail = c.Email };
            // Registration signs date, service, mobile, company, device, nationality, ID number
            // and first name in this order. The other customer fields travel unsigned.
            add.signature = TestEnv.Sign("SIGNING_KEY_PLACEHOLDER", add.dateStamp, add.serviceName, c.Mobile, add.CompanyCode, add.DeviceId, add.CustomerNationality, c.IdNo, add.CustomerFirstName);
            // The first mail entry carries both the new customer ID and the registration OTP,
            // which lets the fact confirm registration without an SMS.
            CustomerFirstMail mail = api.AddNewCustomer(add).CustomerMail[0];
            c.Id = mail.custID;
            FetchVerfiyCustOTPRequest verify = new FetchVerfiyCustOTPRequest { serviceName = "VerifyNewCustOTP", dateStamp = Day, CompanyCode = Company, OTP = mail.OTP, CustomerID = c.Id };
            verify.signature = TestEnv.Sign("SIGNING_KEY_PLACEHOLDER", verify.dateStamp, verify.serviceName, verify.CompanyCode, verify.OTP);
            // StatusCode 1 is success throughout these tests. A failed confirmation here fails
            // whichever fact asked for the customer.
            Assert.Equal(1, api.VerifyNewCustOTP(verify, "127.0.0.1", "xunit").ApiResponse.StatusCode);
            return c;
        }


        // Requests signed as the app signs them (the get…SignatureKey chain of each verifier).
        ActivateAccountResponse Activate(Customer c, string device, string ip = "10.0.0.1")
        {
            // IDType "1" is the type that the login fact later expects to read back as "Passport".
            // The ip parameter lets a fact send from an address it has blocked.
            FetchActivateAccountRequest r = new FetchActivateAccountRequest { cprno = c.IdNo, IDType = "1", Phone = c.Mobile, DeviceId = device, serviceName = "ActivateUserAccount", dateStamp = Day, CompanyCode = Company, IPAddress = ip };
            // The signed field order differs between helpers: here cprno comes first, while
            // VerifyOtp starts with dateStamp. A signature over different values is refused, as
            // the bad-signature fact shows.
            r.signature = TestEnv.Sign("YOUR_SIGNATURE_KEY", r.cprno, r.dateStamp, r.Phone, r.DeviceId, r.serviceName, r.CompanyCode);
            return api.ActivateUserAccount(r);
        }

        FetchOTPResponse VerifyOtp(Customer c, string device, string otp)
        {
            FetchOTPRequest r = new FetchOTPRequest { Phone = c.Mobile, DeviceId = device, serviceName = "VerifyOTP", dateStamp = Day, CompanyCode = Company, OTP = otp };
            // Uses the same key and order as ResendOtp, with the OTP appended last. VerifyPinOtp
            // signs identically.
            r.signature = TestEnv.Sign("YOUR_SIGNATURE_KEY", r.dateStamp, r.DeviceId, r.serviceName, r.Phone, r.CompanyCode, r.OTP);
            return api.VerifyOTP(r);
        }

        FetchResendOTPResponse ResendOtp(Customer c, string device)
        {
            FetchResendOTPRequest r = new FetchResendOTPRequest { Phone = c.Mobile, DeviceId = device, serviceName = "ResendOTP", dateStamp = Day, CompanyCode = Company };
            r.signature = TestEnv.Sign("YOUR_SIGNATURE_KEY", r.dateStamp, r.DeviceId, r.serviceName, r.Phone, r.CompanyCode);
            return api.ResendOTP(r);
        }

        ActivateMPINResponse SetPin(Customer c, string device, string pin, string userName)
        {
            // RemitterID carries the customer ID. A null userName is sent by the refusal facts.
            FetchActivateMPINRequest r = new FetchActivateMPINRequest { Phone = c.Mobile, DeviceId = device, Password = pin, UserName = userName, RemitterID = c.Id, serviceName = "ActivateMPINAccount", dateStamp = Day, CompanyCode = Company };
            // Only phone, device, service, date and company are signed. The PIN and user name are
            // not.
            r.signature = TestEnv.Sign("YOUR_SIGNING_SECRET", r.Phone, r.DeviceId, r.serviceName, r.dateStamp, r.CompanyCode);
            return api.ActivateMPINAccount(r);
        }

        /// <summary>A customer whose app is activated on DEV-A with PIN 2468 and user name "u" + id.</summary>
        Customer ActiveCustomer()
        {
            // Activation mails an OTP. Verifying it on DEV-A must return this customer's ID before
            // the PIN can be set.
            Customer c = NewCustomer();
            Assert.Equal(c.Id, VerifyOtp(c, "DEV-A", Activate(c, "DEV-A").CustomerMail[0].OTP).customerId);
            // Login builds user names as "u" plus the customer ID, so it depends on this call.
            Assert.Equal(1, SetPin(c, "DEV-A", "2468", "u" + c.Id).ApiResponse.StatusCode);
            return c;
        }

        SignatureData Login(Customer c, string password, string device)
        {
            // Only builds the request, for either AuthenticateUser or
            // AuthenticateAndFetchCustomerDetails. Password is not among the signed fields.
            SignatureData r = new SignatureData { UserName = "u" + c.Id, Password = password, deviceUID = device, serviceName = "AuthenticateUser", dateStamp = Day, companyCode = Company };
            r.signature = TestEnv.Sign("SIGNATURE_KEY_PLACEHOLDER", r.UserName, r.dateStamp, r.serviceName, r.deviceUID);
            return r;
        }

        SignatureDataMPIN PinLogin(Customer c, string pin, string device, string ip = "10.0.0.1")
        {
            SignatureDataMPIN r = new SignatureDataMPIN { mPIN = pin, deviceUID = device, mobileNo = c.Mobile, IPAddress = ip, serviceName = "AuthenticateUserWithPIN", dateStamp = Day, companyCode = Company };
            // mPIN is signed, so changing it after signing makes the request fail authentication.
            // mobileNo and IPAddress are not signed.
            r.signature = TestEnv.Sign("SIGNATURE_KEY_PLACEHOLDER", r.mPIN, r.dateStamp, r.serviceName, r.deviceUID);
            return r;
        }

        FetchOTPResponse VerifyPinOtp(Customer c, string device, string otp)
        {
            FetchVerfiyOTPPINRequest r = new FetchVerfiyOTPPINRequest { Phone = c.Mobile, DeviceId = device, serviceName = "VerifyOTPWithMPIN", dateStamp = Day, CompanyCode = Company, OTP = otp };
            r.signature = TestEnv.Sign("YOUR_SIGNATURE_KEY", r.dateStamp, r.DeviceId, r.serviceName, r.Phone, r.CompanyCode, r.OTP);
            return api.VerifyOTPWithMPIN(r);
        }

        UpdatePINResponse UpdatePin(Customer c, string device, string pin)
        {
            FetchUpdatePINRequest r = new FetchUpdatePINRequest { custID = c.Id, DeviceID = device, newPassword = pin, serviceName = "UpdatePIN", dateStamp = Day, CompanyCode = Company };
            // The new PIN is part of the signature.
            r.signature = TestEnv.Sign("SIGNING_KEY_PLACEHOLDER", r.dateStamp, r.CompanyCode, r.serviceName, r.custID, r.DeviceID, r.newPassword);
            return api.UpdatePIN(r);
        }

        UserChangePwdResponse ChangePin(Customer c, string oldPin, string pin)
        {
            // Always sends DEV-A, whichever device the customer is currently bound to.
            UserChangePwdRequest r = new UserChangePwdRequest { customerID = c.Id, DeviceId = "DEV-A", OldPwd = oldPin, Passwrd = pin, serviceName = "ChangePassword", dateStamp = Day, companyCode = Company };
            r.signature = TestEnv.Sign("SIGNING_KEY_PLACEHOLDER", r.dateStamp, r.companyCode, r.serviceName, r.customerID, r.DeviceId, r.Passwrd, r.OldPwd);
            return api.ChangePassword(r);
        }

        [Fact]
        public void Activation_OtpFromTheMailData_ResendVerifySetPin_BindsTheDevice()
        {
            Customer c = NewCustomer();
            // Activation must report success, this customer's ID, a six-digit OTP, and the
            // registered email in its mail data.
            ActivateAccountResponse sent = Activate(c, "DEV-A");
            Assert.Equal(1, sent.ApiResponse.StatusCode);
            Assert.Equal(c.Id, sent.customerId);
            Assert.Matches("^[0-9]{6}$", sent.CustomerMail[0].OTP);
            Assert.Equal(c.Email, sent.CustomerMail[0].EMail);

            FetchResendOTPResponse resent = ResendOtp(c, "DEV-A");
            Assert.Equal(1, resent.ApiResponse.StatusCode);
            // Verifies with the resent OTP rather than the first one, since a resend replaces the
            // pending OTP.
            Assert.Equal("OTP Verified", VerifyOtp(c, "DEV-A", resent.CustomerMail[0].OTP).ApiResponse.Details);

            ActivateMPINResponse pin = SetPin(c, "DEV-A", "2468", "u" + c.Id);
            Assert.Equal("Password saved successfully", pin.ApiResponse.Details);
            Assert.Equal(c.Id, pin.customerId);

            // This request carries a literal string instead of a signature. The fact expects
            // FetchDeviceId to report DEV-A as the device bound to this ID and mobile.
            FetchActivateAccountRequest ask = new FetchActivateAccountRequest { signature = "unchecked", cprno = c.IdNo, Phone = c.Mobile, DeviceId = "DEV-A", serviceName = "FetchDeviceId", dateStamp = Day, CompanyCode = Company };
            Assert.Equal("DEV-A", api.FetchDeviceId(ask).UID);
        }

        [Fact]
        public void EditProfile_MovesTheMobileUsersNumber_ANumberThatOnlyLostItsLeadingZeroIsUnchanged()
        {
            Customer c = ActiveCustomer();
            // long.Parse drops the leading zero, so "070000000427" is sent as 70000000427.
            EditProfileRequest edit = new EditProfileRequest { signature = "unchecked", serviceName = "EditProfile", dateStamp = Day, companyCode = Company, deviceId = "DEV-A",
                custid = long.Parse(c.Id), CustFirstName = "Asha", CustLastName = "Rao", MobileNo = long.Parse(c.Mobile) };
            // Looks up the device bound under a given mobile string, so the fact can see which
            // number the binding sits on.
            Func<string, string> device = m => api.FetchDeviceId(new FetchActivateAccountRequest { signature = "unchecked", cprno = c.IdNo, Phone = m, DeviceId = "DEV-A", serviceName = "FetchDeviceId", dateStamp = Day, CompanyCode = Company }).UID;
            Assert.Equal(1, api.EditProfile(edit).ApiResponse.StatusCode);
            // The first edit differs from the stored mobile only by its leading zero. The binding
            // stays under the original string, showing that number counts as unchanged.
            Assert.Equal("DEV-A", device(c.Mobile));
            // 70000000427 becomes 70000000428, a genuinely new number. After the edit, the binding
            // is found under "70000000428".
            edit.MobileNo += 1;
            Assert.Equal(1, api.EditProfile(edit).ApiResponse.StatusCode);
            Assert.Equal("DEV-A", device(edit.MobileNo.ToString()));
        }

        [Fact]
        public void Activation_RefusesUnknownCustomer_WrongReplacedOrExpiredOtp_AndAnActiveAccount()
        {
            Customer stranger = new Customer { IdNo = "NOSUCHID", Mobile = "0000" };
            Assert.Equal("Invalid ID or mobile number", Activate(stranger, "DEV-A").ApiResponse.Details);

            Customer c = NewCustomer();
            string first = Activate(c, "DEV-A").CustomerMail[0].OTP;
            string second = ResendOtp(c, "DEV-A").CustomerMail[0].OTP;
            // Picks an OTP that surely differs from the live one: if the live value is "000000",
            // "000001" is sent instead.
            Assert.Equal("OTP Verified is failed", VerifyOtp(c, "DEV-A", second == "000000" ? "000001" : "000000").ApiResponse.Details);
            // A resend can produce the same value again. Only when it differs is the first OTP
            // checked as replaced and refused with status 2.
            if (first != second)
                Assert.Equal(2, VerifyOtp(c, "DEV-A", first).ApiResponse.StatusCode);
            // The right OTP from a device other than the one that asked for it is refused.
            Assert.Equal(2, VerifyOtp(c, "DEV-B", second).ApiResponse.StatusCode);
            Assert.Equal("Resent OTP is failed", ResendOtp(c, "DEV-B").ApiResponse.Details);
            // The OTP has not been verified yet, so setting a PIN is refused. The expected text
            // includes a trailing space and must match exactly.
            Assert.Equal("Invalid User ", SetPin(c, "DEV-A", "2468", null).ApiResponse.Details);

            // Moves this customer's pending OTP expiry a minute into the past, so the same valid
            // value is then refused as expired.
            TestEnv.Sql("UPDATE MOBOTP SET OTP_EXPIRY = NOW() - INTERVAL 1 MINUTE WHERE OTP_REMCODE = @p0", c.Id);
            Assert.Equal(2, VerifyOtp(c, "DEV-A", second).ApiResponse.StatusCode);

            Customer active = ActiveCustomer();
            Assert.Equal("Account is already active", Activate(active, "DEV-A").ApiResponse.Details);
            // Also refused, because a PIN already exists for the active customer.
            Assert.Equal("Password Already exist ", SetPin(active, "DEV-A", "1357", null).ApiResponse.Details);
        }

        [Fact]
        public void BadSignature_BlockedIp_AndATakenUserName_AreRefused()
        {
            Customer c = NewCustomer();
            FetchActivateAccountRequest r = new FetchActivateAccountRequest { cprno = c.IdNo, Phone = c.Mobile, DeviceId = "DEV-A", serviceName = "ActivateUserAccount", dateStamp = Day, CompanyCode = Company };
            // The request carries DEV-A but is signed over "OTHER-DEVICE", so the signature no
            // longer matches the request.
            r.signature = TestEnv.Sign("YOUR_SIGNATURE_KEY", r.cprno, r.dateStamp, r.Phone, "OTHER-DEVICE", r.serviceName, r.CompanyCode);
            Assert.Equal("Authentication is failed", api.ActivateUserAccount(r).ApiResponse.Details);

            // The counter makes the address unique to this fact. INSERT IGNORE keeps an already
            // blocked address from failing the insert.
            string ip = "203.0.113." + Interlocked.Increment(ref counter);
            TestEnv.Sql("INSERT IGNORE INTO MOBBLOCKIP (BIP_IPADDRESS, BIP_MADEDT) VALUES (@p0, NOW())", ip);
            Assert.Equal("Access from this IP address is blocked", Activate(c, "DEV-A", ip).ApiResponse.Details);

            Customer active = ActiveCustomer();
            // PIN sign-in checks the same block list as activation.
            Assert.Equal("Access from this IP address is blocked", api.AuthenticateUserWithPIN(PinLogin(active, "2468", "DEV-A", ip)).ApiResponse.Details);

            Customer other = NewCustomer();
            // Binds a second customer to DEV-C. The verification result is not asserted, because
            // only the user-name clash that follows is under test.
            VerifyOtp(other, "DEV-C", Activate(other, "DEV-C").CustomerMail[0].OTP);
            Assert.Equal("User name already exist. Please try another one. ", SetPin(other, "DEV-C", "1111", "u" + active.Id).ApiResponse.Details);
        }

        [Fact]
        public void Login_ByUserNameOrPin_OnTheBoundDevice_GivesTheCustomer()
        {
            Customer c = ActiveCustomer();
            Assert.Equal("Succesfully logged in", api.AuthenticateUser(Login(c, "2468", "DEV-A")).ApiResponse.Details);
            Assert.Equal("Succesfully logged in", api.AuthenticateUserWithPIN(PinLogin(c, "2468", "DEV-A")).ApiResponse.Details);

            AuthenticateAndFetchDataResponse details = api.AuthenticateAndFetchCustomerDetails(Login(c, "2468", "DEV-A"));
            Assert.Equal(1, details.ApiResponse.StatusCode);
            Assert.Equal(c.Id, details.fetchCustomer.REM_CODE);
            // The customer was registered with ID type "1".
            Assert.Equal("Passport", details.fetchCustomer.IDTYPENAME);

            AuthenticateAndFetchDataResponse withPin = api.AuthenticateAndFetchCustomerDetailsWithPIN(PinLogin(c, "2468", "DEV-A"));
            Assert.Equal(c.Mobile, withPin.fetchCustomer.REM_LMOBILE);
            // IsFirstLog comes back as the string "0" for a customer who has already logged in.
            Assert.Equal("0", withPin.fetchCustomer.IsFirstLog);
        }

        [Fact]
        public void Login_RefusesAWrongPasswordOrPin_AnotherDevice_AndABadSignature()
        {
            Customer c = ActiveCustomer();
            Assert.Equal("Invalid user name or password", api.AuthenticateUser(Login(c, "9999", "DEV-A")).ApiResponse.Details);
            // The right password on an unbound device yields no customer data rather than an error
            // text.
            Assert.Null(api.AuthenticateAndFetchCustomerDetails(Login(c, "2468", "DEV-X")).fetchCustomer);
            Assert.Equal("Invalid PIN", api.AuthenticateUserWithPIN(PinLogin(c, "9999", "DEV-A")).ApiResponse.Details);
            Assert.Equal("Invalid PIN", api.AuthenticateAndFetchCustomerDetailsWithPIN(PinLogin(c, "2468", "DEV-X")).ApiResponse.Details);

            SignatureDataMPIN forged = PinLogin(c, "2468", "DEV-A");
            forged.mPIN = "2469";
            Assert.Equal("Authentication is failed", api.AuthenticateUserWithPIN(forged).ApiResponse.Details);

            // The failed-login report lists each refusal: the user name tried, else the device's customer or the mobile.
            System.Data.DataTable failed = new Commonclasses.Report().LOGINFAILEDREPORT(100, 2, "", "", "");
            // These rows come from the wrong password and the DEV-X login, both sent with the user
            // name. The wrong PIN on DEV-A lands under the customer ID, and the DEV-X PIN login
            // under the mobile. The Single checks also show the forged call added no row under
            // either. The ID and mobile are unique per run, so other facts' rows cannot match.
            Assert.Equal(2, failed.Select("LF_USER = 'u" + c.Id + "'").Length);
            Assert.Single(failed.Select("LF_USER = '" + c.Id + "'"));
            Assert.Single(failed.Select("LF_USER = '" + c.Mobile + "'"));
        }

        [Fact]
        public void PinRecovery_ForgetResendVerifyUpdate_ThenResetAndChange()
        {
            Customer c = ActiveCustomer();
            // Recovery is asked from DEV-B, not from the bound DEV-A.
            FetchForgetPINRequest forget = new FetchForgetPINRequest { IDNo = c.IdNo, Phone = c.Mobile, DeviceId = "DEV-B", serviceName = "ForgetPINWithOTP", dateStamp = Day, CompanyCode = Company };
            forget.signature = TestEnv.Sign("YOUR_SIGNATURE_KEY", forget.IDNo, forget.dateStamp, forget.Phone, forget.DeviceId, forget.serviceName, forget.CompanyCode);
            ForgetPINResponse sent = api.ForgetPINWithOTP(forget);
            Assert.Equal(c.Id, sent.customerId);
            Assert.Matches("^[0-9]{6}$", sent.CustomerMail[0].OTP);

            FetchResendOTPPINRequest resend = new FetchResendOTPPINRequest { Phone = c.Mobile, DeviceId = "DEV-B", serviceName = "ResendOTPWithMPIN", dateStamp = Day, CompanyCode = Company };
            resend.signature = TestEnv.Sign("YOUR_SIGNATURE_KEY", resend.dateStamp, resend.DeviceId, resend.serviceName, resend.Phone, resend.CompanyCode);
            FetchResendOTPResponse resent = api.ResendOTPWithMPIN(resend);
            Assert.Equal(1, resent.ApiResponse.StatusCode);

            // Verifies the resent OTP, not the one from ForgetPINWithOTP, since the resend
            // replaced it.
            Assert.Equal(c.Id, VerifyPinOtp(c, "DEV-B", resent.CustomerMail[0].OTP).customerId);
            string serviceLog = Path.Combine(TestEnv.LogFolder, "MobileSummaryLog_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            // Takes the log's current length so that only text written from here on is checked
            // below.
            int logged = File.ReadAllText(serviceLog).Length;
            UpdatePINResponse updated = UpdatePin(c, "DEV-B", "1357");
            // "Sucess" is compared as spelled, because it is the flag text this response carries.
            Assert.Equal("Sucess", updated.flag);
            Assert.Equal(c.IdNo, updated.IDNo);
            // The new PIN works on DEV-B, so recovery moved the binding to the recovering device.
            Assert.Equal(1, api.AuthenticateUserWithPIN(PinLogin(c, "1357", "DEV-B")).ApiResponse.StatusCode);

            FetchMPinResetRequest reset = new FetchMPinResetRequest { Phone = c.Mobile, DeviceId = "DEV-B", serviceName = "FetchResetMPin", dateStamp = Day, CompanyCode = Company };
            reset.signature = TestEnv.Sign("YOUR_SIGNATURE_KEY", reset.dateStamp, reset.Phone, reset.DeviceId, reset.serviceName, reset.CompanyCode);
            // Sends another OTP, which this fact never verifies. It only checks the customer ID
            // and the OTP format.
            FetchMPinResetResponse resetSent = api.FetchResetMPin(reset);
            Assert.Equal(c.Id, resetSent.customerId);
            Assert.Matches("^[0-9]{6}$", resetSent.CustomerMail[0].OTP);

            UserChangePwdResponse changed = ChangePin(c, "1357", "8642");
            Assert.Equal("Sucess", changed.flag);
            // The mail entry in the change response carries the customer's registered email.
            Assert.Equal(c.Email, changed.CustomerMail[0].Email);
            Assert.Equal(1, api.AuthenticateUser(Login(c, "8642", "DEV-B")).ApiResponse.StatusCode);

            // The service log keeps these requests without their PINs.
            string lines = File.ReadAllText(serviceLog).Substring(logged);
            // The update was logged under this method name, while the PIN-bearing JSON fields
            // below must be absent.
            Assert.Contains("authenticateAndUpdateMPIN", lines);
            Assert.DoesNotContain("\"newPassword\":\"1357\"", lines);
            Assert.DoesNotContain("\"OldPwd\":\"1357\"", lines);
            Assert.DoesNotContain("\"Passwrd\":\"8642\"", lines);
        }

        [Fact]
        public void PinRules_UnverifiedUpdate_UnknownCustomer_WrongOrSameOldPin_AreRefused()
        {
            Customer c = ActiveCustomer();
            // Without a verified PIN OTP, the update is refused with status 4.
            Assert.Equal(4, UpdatePin(c, "DEV-A", "1357").ApiResponse.StatusCode);
            // No PIN-recovery OTP is pending, so there is nothing to resend.
            Assert.Equal("Resent OTP is failed", api.ResendOTPWithMPIN(new FetchResendOTPPINRequest { Phone = c.Mobile, DeviceId = "DEV-A", serviceName = "ResendOTPWithMPIN", dateStamp = Day, CompanyCode = Company, signature = TestEnv.Sign("YOUR_SIGNATURE_KEY", Day, "DEV-A", "ResendOTPWithMPIN", c.Mobile, Company) }).ApiResponse.Details);

            FetchForgetPINRequest forget = new FetchForgetPINRequest { IDNo = "NOSUCHID", Phone = c.Mobile, DeviceId = "DEV-B", serviceName = "ForgetPINWithOTP", dateStamp = Day, CompanyCode = Company };
            forget.signature = TestEnv.Sign("YOUR_SIGNATURE_KEY", forget.IDNo, forget.dateStamp, forget.Phone, forget.DeviceId, forget.serviceName, forget.CompanyCode);
            Assert.Equal("Invalid User ", api.ForgetPINWithOTP(forget).ApiResponse.Details);

            FetchMPinResetRequest reset = new FetchMPinResetRequest { Phone = c.Mobile, DeviceId = "DEV-X", serviceName = "FetchResetMPin", dateStamp = Day, CompanyCode = Company };
            reset.signature = TestEnv.Sign("YOUR_SIGNATURE_KEY", reset.dateStamp, reset.Phone, reset.DeviceId, reset.serviceName, reset.CompanyCode);
            // An unbound device gets customer ID "0" instead of an error text.
            Assert.Equal("0", api.FetchResetMPin(reset).customerId);

            Assert.Equal(2, VerifyPinOtp(c, "DEV-A", "123456").ApiResponse.StatusCode);
            // A wrong old PIN gives status 3, while a new PIN equal to the old one gets its own
            // message.
            Assert.Equal(3, ChangePin(c, "0000", "8642").ApiResponse.StatusCode);
            Assert.Equal("Same new Pin already exist. So please give new Pin.", ChangePin(c, "2468", "2468").ApiResponse.Details);
            // An unknown customer ID, sent with the correct old PIN, still fails the update.
            Assert.Equal("Pin updated failed", ChangePin(new Customer { Id = "999999999" }, "2468", "8642").ApiResponse.Details);
        }
    }
}
