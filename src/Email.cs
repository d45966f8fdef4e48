/*
 * Builds and sends one mail message through SmtpClient, using the sender, reply address,
 * organization header, server, port and credentials from an EmailAcct. The caller fills subject,
 * body, TO, content type and attachment paths, then calls sendEmail. validEmailAddresses checks an
 * address list by letting MailMessage parse it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Mail;
using System.Windows.Forms;

namespace BriefClips
{
    class Email
    {
        public EmailAcct eAcct;
        public string subject;
        public string body;
        public string TO;

        public LinkedList<string> AttachedFiles;
        public EmailBodyContentType ContentType;

        public Email(EmailAcct ea)
        {
            subject = "";
            body = "";
            AttachedFiles = new LinkedList<string>();

            this.eAcct = new EmailAcct(ea);
        }

        public void sendEmail()
        {
            MailAddress fromAddress = new MailAddress(eAcct.EmailAddress, eAcct.YourName);
            MailMessage message = new MailMessage();

            message.From = fromAddress;
            // MailAddressCollection.Add accepts a comma-separated list, so TO can name several
            // recipients.
            message.To.Add(TO);

            message.Subject = subject;

            message.Body = body;
            message.SubjectEncoding = System.Text.Encoding.UTF8;
            message.BodyEncoding = System.Text.Encoding.UTF8;

            // The organization header and reply-to address are added only when they are set.
            if (eAcct.Organization != null && eAcct.Organization != "")
            {
                message.Headers.Add("Organization", eAcct.Organization);
            }
            if (eAcct.ReplyEmail != null && eAcct.ReplyEmail != "")
            {
                MailAddress replyEmail = new MailAddress(eAcct.ReplyEmail);

                message.ReplyTo = replyEmail;
            }


            // Both HTML and Rtf bodies are sent as HTML; any other content type stays plain text.
            if (ContentType == EmailBodyContentType.HTML)
            {
                message.IsBodyHtml = true;
            }
            else if (ContentType == EmailBodyContentType.Rtf)
            {
                message.IsBodyHtml = true;
            }

            // Each path is opened as a file attachment in list order; a missing file makes the
            // Attachment constructor throw before sending.
            LinkedList<string>.Enumerator en = AttachedFiles.GetEnumerator();
            for (int i = 0; i < AttachedFiles.Count; i++)
            {
                en.MoveNext();
                Attachment attachment = new Attachment(en.Current);
                message.Attachments.Add(attachment);
            }
            en.Dispose();

            SmtpClient client = new SmtpClient();
            client.Host = eAcct.OutgoingServer;
            // Port 25 is SmtpClient's default, so only other ports are set.
            if (eAcct.OutgoingPort != 25)
            {
                client.Port = eAcct.OutgoingPort;
            }

            if (eAcct.SMTPReqAuth)
            { 
                client.Credentials = new System.Net.NetworkCredential(eAcct.SMTPUserName, eAcct.SMTPPassword);
            }

            // Any send failure shows one generic message and returns normally. The finally block
            // disposes the message, releasing its attachment files, and the client.
            try
            {
                client.Send(message);
            }
            catch (Exception)
            {
                MessageBox.Show("Message cannot be sent");
            }
            finally
            {
                message.Dispose();
                client.Dispose();
            }
        }

        /// <summary>
        /// The string is parsed exactly as sendEmail's To.Add would parse it; any exception from
        /// parsing, such as an empty or malformed address, gives false.
        /// </summary>
        public static bool validEmailAddresses(string addresses)
        {
            MailMessage tester = new MailMessage();
            try
            {
                tester.To.Add(addresses);

            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                tester.Dispose();
            }
            return true;
        }
    }
}
