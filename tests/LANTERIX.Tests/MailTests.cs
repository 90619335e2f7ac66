/*
 * Runs the mail senders against a local aiosmtpd process and reads back what it stored. The
 * SmtpServer fixture starts the server once for the whole class, writes two attachment files, and
 * Take empties the Maildir's new folder after each send. Every MailTests instance calls Take in
 * its constructor, so each test sees only the messages it sent itself. The fixture's Dispose stops
 * the process and deletes the folder, which holds both the attachments and the mail.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using LANTERIX.Mail;
using Xunit;

namespace LANTERIX.Tests
{
    /// <summary>Debian's aiosmtpd on the port that App.config's mailSettings name, keeping mail in a Maildir.</summary>
    public sealed class SmtpServer : IDisposable
    {
        /// <summary>
        /// A unique temporary folder that holds the attachment files and, under mail, the Maildir
        /// the server writes to.
        /// </summary>
        public readonly string Folder = StandIn.NewFolder();
        public readonly string[] Files;
        readonly StandIn server;

        public SmtpServer()
        {
            // Files keeps this order, eerste then tweede, and the attachment test checks that the
            // message keeps it too.
            Files = new[] { "eerste.txt", "tweede.txt" }.Select(n => Path.Combine(Folder, n)).ToArray();
            foreach (string file in Files) File.WriteAllText(file, "inhoud van " + Path.GetFileName(file));
            // The Mailbox handler takes the Maildir path as its argument, so delivered mail lands
            // under Folder/mail.
            server = new StandIn(10025, $"-m aiosmtpd -n -l 127.0.0.1:10025 -c aiosmtpd.handlers.Mailbox {Folder}/mail");
        }

        /// <summary>The messages delivered since the last call, oldest first: by the Maildir's delivery count (Q).</summary>
        public string[] Take()
        {
            // Sorting on the parsed Q number rather than on the name keeps Q10 after Q9, where a
            // plain string sort would put Q10 first.
            FileInfo[] files = new DirectoryInfo(Path.Combine(Folder, "mail", "new")).GetFiles()
                .OrderBy(f => int.Parse(Regex.Match(f.Name, @"Q(\d+)\.").Groups[1].Value)).ToArray();
            string[] messages = files.Select(f => File.ReadAllText(f.FullName)).ToArray();
            // Deleting the files that were read is what makes the next Take return only later
            // deliveries.
            foreach (FileInfo file in files) file.Delete();
            return messages;
        }

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(Folder, true);
        }
    }

    public class MailTests : IClassFixture<SmtpServer>
    {
        readonly SmtpServer smtp;
        readonly string[] files;

        public MailTests(SmtpServer smtp)
        {
            this.smtp = smtp;
            // xUnit builds a new instance for each test, so this call clears anything an earlier
            // test left behind.
            smtp.Take();
            files = smtp.Files;
        }

        [Fact]
        public void SendMailSendsHtmlWrappedBody()
        {
            Assert.True(new SendMail().Send("klant@voorbeeld.nl", "verkoop@lanterix.nl", "Offerte", "Hallo <b>klant</b>"));
            string message = Assert.Single(smtp.Take());
            Assert.Contains("To: klant@voorbeeld.nl", message);
            Assert.Contains("Subject: Offerte", message);
            Assert.Contains("text/html", message);
            Assert.Contains("<html><body>Hallo <b>klant</b></body></html>", message);
        }

        [Fact]
        public void SendAttachmentKeepsTheOrderOfTheFiles()
        {
            // The sender is passed empty on purpose, and the From header then shows which address
            // the message uses instead.
            Assert.True(new SendMail().SendAttachment("klant@voorbeeld.nl", "", "Bijlagen", "Zie bijlagen", string.Join(";", files)));
            string message = Assert.Single(smtp.Take());
            Assert.Contains("From: afzender@lanterix.nl", message);
            // Both names must be found, and eerste must come first.
            Assert.True(message.IndexOf("name=eerste.txt") > 0 && message.IndexOf("name=eerste.txt") < message.IndexOf("name=tweede.txt"));
            // The attachment files are closed again: nothing else holds them open.
            foreach (string file in files) File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void SendSMSAddressesThePhoneNumberAtTheGateway()
        {
            // The dash and the space are dropped from the number, so 06-123 456 becomes the local
            // part 06123456 at the gateway domain, and the subject is fixed.
            Assert.True(new SendMail().SendSMS("06-123 456", "verkoop@lanterix.nl", "Uw pakket komt"));
            string message = Assert.Single(smtp.Take());
            Assert.Contains("To: 06123456@sms.lanterix.nl", message);
            Assert.Contains("Subject: LANTERIX&Partners", message);
            Assert.Contains("Uw pakket komt", message);
        }

        [Fact]
        public void MailDirectSendsThroughTheConfiguredServer()
        {
            MailDirect mail = new MailDirect();
            Assert.True(mail.SendMail("klant@voorbeeld.nl", "verkoop@lanterix.nl", "Direct", "Eerste bericht"));
            mail.SendMailWithAttachments("klant@voorbeeld.nl", "verkoop@lanterix.nl", "Direct", "Tweede bericht", string.Join(";", files));
            string[] messages = smtp.Take();
            // Take's Q ordering puts the plain message at index 0 and the one with attachments at
            // index 1.
            Assert.Equal(2, messages.Length);
            Assert.Contains("Eerste bericht", messages[0]);
            Assert.Contains("name=tweede.txt", messages[1]);
        }

        [Fact]
        public void InvalidAddressIsNotSent()
        {
            Assert.False(new SendMail().Send("geen adres", "verkoop@lanterix.nl", "Offerte", "Hallo"));
            Assert.False(new MailDirect().SendMail("geen adres", "verkoop@lanterix.nl", "Offerte", "Hallo"));
            // Neither class throws on a malformed address: both return false, and nothing reaches
            // the server.
            Assert.Empty(smtp.Take());
        }

        [Fact]
        public void ServerThatIsDownGivesFalse()
        {
            // The fifth argument names a host where nothing listens, and the failed connection
            // comes back as false rather than as an exception.
            Assert.False(new SendMail().Send("klant@voorbeeld.nl", "verkoop@lanterix.nl", "Offerte", "Hallo", "127.0.0.2"));
        }
    }
}
