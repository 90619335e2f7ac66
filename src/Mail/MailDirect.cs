/*
 * Sends mail through a server named in app settings: plain HTML mail, mail with file attachments,
 * and SMS via a mail address built from a phone number.
 */
using System;
using System.Net.Mail;

namespace LANTERIX.Mail {
	public class MailDirect  {
		/// <summary>
		/// Returns false when the address is rejected or sending throws; the exception itself is
		/// not passed on. The body is sent as HTML.
		/// </summary>
		public bool SendMail(string to, string from, string subject, string message ) {
			bool result = true;
			if (ValidateAndConvert.CommonBase.ValidEmail(to)) {
				MailMessage msg = new MailMessage(from,to,subject,message);
				msg.IsBodyHtml = true;
				try {
					Send(msg);
				}catch {
					result = false;
				}finally {
					msg.Dispose();
				}
			}else {
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Attachments are file paths separated by ";", with empty entries skipped. A rejected
		/// address returns silently, while a send error is passed to the caller.
		/// </summary>
		public void SendMailWithAttachments(string to, string from, string subject, string message, string attachments) {
			if (ValidateAndConvert.CommonBase.ValidEmail(to)) {
				MailMessage msg = new MailMessage(from,to,subject,message);
				char[] seps = {';'};
				string[] files;
				string file;
				Attachment attfile;

				files = attachments.Split (seps, StringSplitOptions.RemoveEmptyEntries);
				for(int i=0;i<files.Length;i++) { 
					file = files[i];
					attfile = new Attachment(file);
					msg.Attachments.Add (attfile);
				}
				try {
					Send(msg);
				}finally {
					msg.Attachments.Dispose();
					msg.Dispose();
				}
			}
			return;
		}
		public void SendSMS(string to, string from, string message ) {
			// Strips spaces and hyphens and appends the "SMSToevoeging" setting; for example
			// "06-12 34" becomes "061234" plus that suffix.
			string locTo = (to.Replace(" ","").Replace("-","") + System.Configuration.ConfigurationSettings.AppSettings["SMSToevoeging"]);
			MailMessage msg = new MailMessage(from,locTo);
			msg.Body = message;
			// ".." in the configured subject is written as "&".
			msg.Subject = System.Configuration.ConfigurationSettings.AppSettings["SMSSubject"].Replace("..","&");
			try {
				Send(msg);
			}finally {
				msg.Dispose();
			}
		}
		public void Send(MailMessage mail)
		{
			// Builds a new SmtpDirect for each message from the "LANTERIXMailServer" setting.
			SmtpDirect smtp = new SmtpDirect(System.Configuration.ConfigurationSettings.AppSettings["LANTERIXMailServer"]);
			smtp.Send(mail);
		}
	}
}
