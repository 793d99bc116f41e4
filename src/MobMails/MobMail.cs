/*
 * Mutable mail description read by MobMailFactory.SendEmail. The constructor creates empty To,
 * BCC, CC and Attachments lists so SendEmail's Count checks do not meet null, and sets an HTML
 * body and Normal priority. The lists are untyped: SendEmail casts recipient entries to
 * MailAddress and attachment entries to file path strings.
 */
using System;
using System.Net.Mail;
using System.Collections;

namespace TALTAREL.MobMails
{
    public class MobMail
    {
        public ArrayList To { get; set; }
        public ArrayList BCC { get; set; }
        public ArrayList CC { get; set; }
        public ArrayList Attachments { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Header { get; set; }
        public Boolean IsBodyHtml { get; set; }
        public MailPriority Priority { get; set; }

        public MobMail()
        {
            To = new ArrayList();
            BCC = new ArrayList();
            CC = new ArrayList();
            Attachments = new ArrayList();
            IsBodyHtml = true;
            Priority = MailPriority.Normal;

        }

    }
}
