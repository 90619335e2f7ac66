using System.Net.Mail;

namespace LANTERIX.Mail {
	/// <summary>
	/// Sends a message straight to the given mail server.
	/// </summary>
	public class SmtpDirect {
		private string _server;

		public SmtpDirect(string server) {
			_server = server;
		}

		public void Send(MailMessage mail) {
			SmtpClient smtp = new SmtpClient(_server);
			smtp.Send(mail);
		}
	}
}
