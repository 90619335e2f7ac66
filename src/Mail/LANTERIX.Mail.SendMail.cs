/*
 * Sends e-mail, and SMS through an e-mail gateway, over SMTP. The server, default sender, default
 * addressee, SMS address suffix and SMS subject come from the application's appSettings. Each
 * public method fills in defaults and hands off to a private method that builds a MailMessage and
 * sends it with a new SmtpClient. Send returns false when the address fails the pattern or the
 * send throws. SendSMS and SendAttachment let exceptions from sending reach the caller and
 * otherwise return true.
 */
namespace LANTERIX.Mail
{
    using System;
    using System.Configuration;
    using System.Net.Mail;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Verstuur e-mail via SMTP
    /// </summary>

    public class SendMail
    {
        public SendMail() { }

        public bool SendSMS(string szEMail, string szSender, string szBody)
        {
            // The SMTP server comes from the DefaultSMTPServer setting.
            return (SendSMS(szEMail, szSender, szBody, ConfigurationSettings.AppSettings["DefaultSMTPServer"]));
        }
        

        public bool Send(string szEMail, string szSender, string szSubject, string szBody)
        {
            return(Sendmail(szEMail, szSender, szSubject, szBody, ConfigurationSettings.AppSettings["DefaultSMTPServer"]));
        }

        public bool Send(string szEMail, string szSender, string szSubject, string szBody, string SMTPServer)
        {
            return (Sendmail(szEMail, szSender, szSubject, szBody, SMTPServer));
        }

        /// <summary>
        /// The recipient comes from szEMail, falling back to the DefaultAdressee setting when it is
        /// empty. szAttachment is a semicolon-separated list of file paths.
        /// </summary>
        public bool SendAttachment(string szEMail, string szSender, string szSubject, string szBody, string szAttachment)
        {
            return (SendAttachment(szEMail, szSender, szSubject, szBody, szEMail, ConfigurationSettings.AppSettings["DefaultSMTPServer"], szAttachment));
        }

        private bool Sendmail(string szEMail, string szSender, string szSubject, string szBody, string szSMTP)
        {
            string szAddressee = "";
            string szFromAddress = "";
            string szReplyto = "";
            // The pattern accepts a local part of letters, digits, underscore, dash and dot. After
            // the @ it takes either dot-separated domain labels ending in a label of two or more
            // letters, or a bracketed numeric address whose last group has one to three digits.
            string strRegex = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$";

            Regex re = new Regex(strRegex);

            // The address is validated before any defaults are applied, so a non-matching or null
            // address returns false without sending.
            if (re.IsMatch(szEMail ?? ""))
            {
                if (szEMail != null && szEMail.Length > 0)
                {
                    szAddressee = szEMail;
                }
                else
                {
                    szAddressee = ConfigurationSettings.AppSettings["DefaultAdressee"];
                }
                if (szSender != null && szSender.Length > 0)
                {
                    szFromAddress = szSender;
                }
                else
                {
                    szFromAddress = ConfigurationSettings.AppSettings["DefaultSender"];
                }

                // szReplyto is still empty here, so it always takes the addressee. It is the value
                // passed to MailMessage as the To address, after the sender.
                if ((szReplyto == "") || (szReplyto == null))
                {
                    szReplyto = szAddressee;
                }
                if (szAddressee == "")
                {
                    szReplyto = ConfigurationSettings.AppSettings["DefaultAdressee"];
                }

                MailMessage Mail = new MailMessage(szFromAddress, szReplyto);
                Mail.Subject = szSubject;
                Mail.Priority = MailPriority.Normal;
                Mail.IsBodyHtml = true;
                // The body is wrapped in html and body tags and sent as HTML, with szBody inserted
                // as given.
                Mail.Body = "<html><body>" + szBody + "</body></html>";

                SmtpClient SmtpMail = new SmtpClient(szSMTP);
                try
                {
                    SmtpMail.Send(Mail);
                }
                catch(Exception) 
                {
                    // Any failure while sending is reported as false, and the exception itself is
                    // dropped.
                    return false;
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        private bool SendSMS(string szEMail, string szSender, string szBody, string szSMTP)
        {
            string szAddressee = "";
            string szFromAddress = "";
            string szReplyto = "";

            if (szEMail != null && szEMail != "")
            {
                szAddressee = szEMail;
            }
            else
            {
                szAddressee = ConfigurationSettings.AppSettings["DefaultAdressee"];
            }
            if (szSender != null && szSender != "")
            {
                szFromAddress = szSender;
            }
            else
            {
                szFromAddress = ConfigurationSettings.AppSettings["DefaultSender"];
            }
            if ((szReplyto == "") || (szReplyto == null))
            {
                szReplyto = szAddressee;
            }
            if (szAddressee == "")
            {
                szReplyto = ConfigurationSettings.AppSettings["DefaultAdressee"];
            }
            else
            {
                // An addressee without @ is treated as a phone number: spaces and dashes are
                // removed and the SMSToevoeging suffix is appended. For example, 06-123 45 becomes
                // 0612345 followed by the suffix.
                if (szAddressee.IndexOf("@") == -1)
                {
                    szAddressee = szAddressee.Replace(" ", "").Replace("-", "") + ConfigurationSettings.AppSettings["SMSToevoeging"];
                }
                szReplyto = szAddressee;
            }

            MailMessage Mail = new MailMessage(szFromAddress, szReplyto);
            // Every ".." in the SMSSubject setting becomes "&". If the setting is missing,
            // AppSettings returns null and this line throws.
            Mail.Subject = ConfigurationSettings.AppSettings["SMSSubject"].Replace("..", "&");
            Mail.Priority = MailPriority.Normal;
            Mail.IsBodyHtml = false;
            Mail.Body = szBody;

            SmtpClient SmtpMail = new SmtpClient(szSMTP);
            // Unlike Sendmail, a failing send throws here instead of returning false.
            SmtpMail.Send(Mail);
            return true;
        }

        private bool SendAttachment(string szEMail, string szSender, string szSubject, string szBody, string szAddressee, string szSMTP, string szAttachment)
        {
            //Local Variables
            string szToAddress;
            string szFromAddress = ""; 
               
            if(szEMail != null && szEMail != "")
            {
                szToAddress = szEMail;

            }
            else
            {
                szToAddress = ConfigurationSettings.AppSettings["DefaultAdressee"];

            }

            if(szSender != null && szSender != "")
            {
                szFromAddress = szSender;

            }  
            else
            {
                szFromAddress = ConfigurationSettings.AppSettings["DefaultSender"];

            }
        
            //create a mail and set the properties
            MailMessage Mail = new MailMessage(szFromAddress, szToAddress);
            Mail.Subject = szSubject;
            Mail.Priority = MailPriority.Normal;
            Mail.IsBodyHtml = true;
            Mail.Body = "<html><body>" + szBody + "</body></html>";

            //set the attachment 
            char[] c = { ';' };
            // Each non-empty piece of the split list becomes its own attachment, in list order.
            string[] split = szAttachment.Split(c, StringSplitOptions.RemoveEmptyEntries);
            // If a path cannot be opened as an attachment, the exception leaves the method before
            // anything is sent, and the finally block still disposes whatever was already added.
            try
            {
                foreach (string szlocAttachment in split)
                {
                    Attachment Attachment = new Attachment(szlocAttachment);
                    Mail.Attachments.Add(Attachment);
                }

                //Send the message
                SmtpClient SmtpMail = new SmtpClient(szSMTP);
                SmtpMail.Send(Mail);
            }
            finally
            {
                // Closes the attachment files, also when the send fails; Mono's MailMessage.Dispose
                // leaves the attachments to their own Dispose.
                Mail.Attachments.Dispose();
                Mail.Dispose();
            }
            // true means the send completed; every failure reaches the caller as an exception
            // instead.
            return true;  
        }  
    }  
}
