/*
 * Exercises shared helpers of the web application. CryptorEngine is tested for a round trip and
 * for its failure value, AppLog for its log files and error-code lookup, and two mail paths for
 * reaching the SMTP sink. Mail delivery is asynchronous to the test, so those tests poll the
 * sink's log with TestEnv.WaitFor.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Threading;
using TALTAREL.AppClasses;
using TALTAREL.MobMailFactorys;
using TALTAREL.MobMails;
using Xunit;

namespace TALTAREL.Tests
{
    public class CommonTests
    {
        [Fact]
        public void CryptorEngine_GivesTheTextBack_AndZeroOnFailure()
        {
            string secret = CryptorEngine.GetDataValue("PIN-4321");
            Assert.NotEqual("PIN-4321", secret);
            Assert.Equal("PIN-4321", CryptorEngine.GetOutDataValue(secret));
            // Input that cannot be decrypted gives the string "0" and no exception.
            Assert.Equal("0", CryptorEngine.GetOutDataValue("not base64!"));
        }

        [Fact]
        public void AppLog_TraceLineLandsInTheSettingsFolder()
        {
            string line = "trace " + Guid.NewGuid();
            AppLog.TraceService("Tests", line);
            AppLog.TraceError("Tests", line);
            // {0} is filled in afterwards with "Summary" or "Error", and the date is today's in
            // yyyyMMdd form, so both writes land in that day's files.
            string file = Path.Combine(TestEnv.LogFolder, "Tests{0}Log_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            Assert.Contains(line, File.ReadAllText(string.Format(file, "Summary")));
            Assert.Contains(line, File.ReadAllText(string.Format(file, "Error")));
        }

        [Fact]
        public void AppLog_GetErrorDescription_FindsTheCodesMessage()
        {
            Assert.Equal("Transaction failed", AppLog.GetErrorDescription("1"));
            Assert.Equal("", AppLog.GetErrorDescription("999"));
        }

        [Fact]
        public void MobMailFactory_SendEmail_ReachesTheSmtpSink()
        {
            string subject = "Test mail " + Guid.NewGuid();
            MobMail mail = new MobMail { Subject = subject, Body = "<p>Hello</p>" };
            mail.To.Add(new MailAddress("customer@example.com", "Customer"));
            Assert.True(new MobMailFactory().SendEmail(mail));
            // WaitFor retries up to 50 times at 100 ms, about five seconds. It treats an
            // IOException, such as a log that is not yet written, as a miss.
            Assert.True(TestEnv.WaitFor(() => File.ReadAllText(TestEnv.MailLog).Contains(subject)));
        }

        [Fact]
        public void SendMail_ForgottenPasswordOtp_ReachesTheSmtpSink()
        {
            string otp = "OTP" + TestEnv.Next();
            // commonclass is internal to the web application: reached as its screens reach it, by its own SendMail.
            object common = Activator.CreateInstance(typeof(AppLog).Assembly.GetType("TALTAREL.Commonclasses.commonclass"));
            Type s = typeof(string);
            // The four string types select that SendMail overload. Invoke returns a boxed bool, so
            // it is compared with true as an object.
            Assert.Equal(true, common.GetType().GetMethod("SendMail", new[] { s, s, s, s })
                .Invoke(common, new object[] { "customer@example.com", "Customer", otp, "OnlineForgetPwdOTP" }));
            Assert.True(TestEnv.WaitFor(() => File.ReadAllText(TestEnv.MailLog).Contains(otp)));
        }
    }
}
