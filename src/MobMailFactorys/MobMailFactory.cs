/*
 * Sends a MobMail over SMTP using settings read from application configuration. SendEmail copies
 * recipients, subject, body, attachments and priority into a MailMessage. It uses explicit
 * credentials when an SMTP login ID is configured and default credentials otherwise. Any exception
 * inside its try block becomes a false result. isLiveURL picks between real recipients and
 * redirecting To addresses to the TestMailAddress setting.
 */
using System;
using System.Net.Mail;
using System.Net;
using System.Configuration;
using TALTAREL.MobMails;

namespace TALTAREL.MobMailFactorys
{
    public class MobMailFactory
    {
        public MobMailFactory()
        {

        }

        /// <summary>
        /// Returns true only after Send completes. The MailMessage is disposed on every path, which
        /// also releases its attachments.
        /// </summary>
        public Boolean SendEmail(MobMail pcsEmailMessage)
        {
            Boolean isSend = false;
            MailMessage msgEmail = new MailMessage();
            SmtpClient smtp = new SmtpClient();
            String FromAddress = "";
            String FromAddressFriendlyName = "";
            String SMTPHost = "";
            Int32 SMTPPort = 0;
            String SMTPEmailId = "";
            String SMTPPassword = "";
            String EnableSSL = "true";
            // A setting is copied only when it differs from the empty string. A missing key
            // returns null, which passes this check, so the variable becomes null instead of
            // keeping its default.
            if (System.Configuration.ConfigurationManager.AppSettings["FromAddress"] != "")
            {
                FromAddress = System.Configuration.ConfigurationManager.AppSettings["FromAddress"];
            }
            if (System.Configuration.ConfigurationManager.AppSettings["FromAddressFriendlyName"] != "")
            {
                FromAddressFriendlyName = System.Configuration.ConfigurationManager.AppSettings["FromAddressFriendlyName"];
            }
            if (System.Configuration.ConfigurationManager.AppSettings["SMTPHost"] != "")
            {
                SMTPHost = System.Configuration.ConfigurationManager.AppSettings["SMTPHost"];
            }

            // Convert.ToInt32 maps a null setting to 0 and throws FormatException on non-numeric
            // text. This runs before the try block, so that exception reaches the caller.
            if (System.Configuration.ConfigurationManager.AppSettings["SMTPPort"] != "")
            {
                SMTPPort = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["SMTPPort"]);
            }
            if (System.Configuration.ConfigurationManager.AppSettings["SMTPEmailId"] != "")
            {
                SMTPEmailId = System.Configuration.ConfigurationManager.AppSettings["SMTPEmailId"];
            }
            if (System.Configuration.ConfigurationManager.AppSettings["SMTPPassword"] != "")
            {
                SMTPPassword = System.Configuration.ConfigurationManager.AppSettings["SMTPPassword"];
            }
            if (System.Configuration.ConfigurationManager.AppSettings["EnableSSL"] != "")
            {
                EnableSSL = System.Configuration.ConfigurationManager.AppSettings["EnableSSL"];
            }
            // Built outside the try, so a null or empty FromAddress makes MailAddress throw to the
            // caller instead of producing false.
            MailAddress fromAddress = new MailAddress(FromAddress, FromAddressFriendlyName);
            try
            {
                msgEmail.From = fromAddress;
                // Live mode copies To, CC and BCC as given. Each element must be a MailAddress, or
                // the foreach cast throws and the method returns false.
                if (isLiveURL() == true)
                {
                    if (pcsEmailMessage.To.Count > 0)
                    {
                        foreach (MailAddress toAdd in pcsEmailMessage.To)
                        {
                            msgEmail.To.Add(toAdd);
                        }
                    }
                    if (pcsEmailMessage.CC.Count > 0)
                    {
                        foreach (MailAddress cc in pcsEmailMessage.CC)
                        {
                            msgEmail.CC.Add(cc);
                        }
                    }
                    if (pcsEmailMessage.BCC.Count > 0)
                    {
                        foreach (MailAddress bcc in pcsEmailMessage.BCC)
                        {
                            msgEmail.Bcc.Add(bcc);
                        }
                    }
                }
                else
                {
                    if (pcsEmailMessage.To.Count > 0)
                    {
                        foreach (MailAddress toAdd in pcsEmailMessage.To)
                        {
                            // Each To entry becomes a copy addressed to TestMailAddress, keeping
                            // only its display name; CC and BCC are not copied in this mode.
                            msgEmail.To.Add(new MailAddress(System.Configuration.ConfigurationManager.AppSettings["TestMailAddress"], toAdd.DisplayName));
                        }
                    }
                }
                msgEmail.Subject = pcsEmailMessage.Subject;
                msgEmail.Body = pcsEmailMessage.Body;
                msgEmail.IsBodyHtml = true;
                if (pcsEmailMessage.Attachments.Count > 0)
                {
                    // Attachment entries are file path strings; a missing file makes Attachment
                    // throw, which ends in a false result.
                    foreach (String attach in pcsEmailMessage.Attachments)
                    {
                        msgEmail.Attachments.Add(new Attachment(attach));
                    }
                }
                msgEmail.Priority = pcsEmailMessage.Priority;
                string smtpHost = SMTPHost;
                string smtpPort = SMTPPort.ToString();
                string smtpEmailId = SMTPEmailId;
                string smtpPassword = SMTPPassword;
                smtp.Host = smtpHost;
                // A non-blank login ID selects explicit credentials, with SSL taken from
                // EnableSSL. Convert.ToBoolean accepts "True" or "false" in any case; other text
                // throws and yields false. A null ID throws on Trim, which also yields false.
                if (smtpEmailId.Trim() != String.Empty)
                {
                    smtp.UseDefaultCredentials = false;
                    smtp.Credentials = new NetworkCredential(smtpEmailId, smtpPassword);
                    // SmtpClient rejects ports of 0 or less. An empty SMTPPort setting leaves 0,
                    // so this line throws and the method returns false; the same holds on the
                    // default-credential path.
                    smtp.Port = Convert.ToInt32(smtpPort);
                    smtp.EnableSsl = Convert.ToBoolean(EnableSSL);
                }
                else
                {
                    // On this path EnableSsl keeps the client's default, so the EnableSSL setting
                    // has no effect.
                    smtp.UseDefaultCredentials = true;
                    smtp.Port = Convert.ToInt32(smtpPort);
                }
                smtp.Send(msgEmail);
                isSend = true;
            }
            catch (Exception)
            {
                
            }
            finally
            {
                msgEmail.Dispose();
                smtp = null;
            }
            return isSend;
        }

        public Boolean isLiveURL()
        {
            return true;
        }
    }
}
