/*
 * Tests sending clips by email against an SMTP listener on loopback that records each message it
 * receives. StartWithAccount builds the main form with one account pointed at the listener's port,
 * and AddClip puts a clip into the clipbook and the tree. SendSelectedClip arms a timer that fills
 * and accepts the send dialog before it clicks the menu item that opens that dialog. The
 * listener's thread and the test thread share the Messages list, and the tests read it once the
 * sends have returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BriefClips.Tests
{
    public class EmailTests
    {
        /// <summary>
        /// A small SMTP listener on 127.0.0.1 that takes every message it is sent and keeps its
        /// text (headers and body as they came).
        /// </summary>
        sealed class SmtpListener
        {
            /// <summary>
            /// Port 0 lets the system choose a free port, so parallel runs or leftover listeners
            /// never clash.
            /// </summary>
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public readonly List<string> Messages = new List<string>();

            /// <summary>
            /// The chosen port is known only after Start, which the constructor calls before anyone
            /// can read this.
            /// </summary>
            public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

            public SmtpListener()
            {
                listener.Start();
                // A background thread does not keep the test process alive, since Serve never
                // returns.
                Thread thread = new Thread(Serve);
                thread.IsBackground = true;
                thread.Start();
            }

            void Serve()
            {
                // Connections are served one at a time; each ends on QUIT or when the client
                // closes the stream.
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (StreamReader reader = new StreamReader(client.GetStream()))
                    using (StreamWriter writer = new StreamWriter(client.GetStream()))
                    {
                        // SMTP replies must end in CRLF, and AutoFlush sends each reply before the
                        // next blocking read.
                        writer.NewLine = "\r\n";
                        writer.AutoFlush = true;
                        writer.WriteLine("220 localhost SMTP");
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            // Commands are matched case-insensitively, and every command other
                            // than DATA and QUIT, such as the sender and recipient lines, gets
                            // 250, so any address is accepted.
                            string command = line.ToUpperInvariant();
                            if (command.StartsWith("DATA"))
                            {
                                writer.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                                System.Text.StringBuilder message = new System.Text.StringBuilder();
                                // A line holding only "." ends the message; every line before it
                                // is kept as it came.
                                while ((line = reader.ReadLine()) != ".")
                                {
                                    message.AppendLine(line);
                                }
                                // The lock guards the add against the test thread that reads the
                                // list.
                                lock (Messages) { Messages.Add(message.ToString()); }
                                writer.WriteLine("250 OK");
                            }
                            else if (command.StartsWith("QUIT"))
                            {
                                writer.WriteLine("221 Bye");
                                // Leaving the loop disposes this connection, and the outer loop
                                // waits for the next one.
                                break;
                            }
                            else
                            {
                                writer.WriteLine("250 OK");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Harness.Start wipes the stored options first, and the account is added only to the live
        /// options, not saved.
        /// </summary>
        static BriefClipsForm StartWithAccount(SmtpListener server)
        {
            BriefClipsForm form = Harness.Start();
            EmailAcct account = new EmailAcct();
            account.YourName = "Ann Smith";
            account.EmailAddress = "ann@example.com";
            account.OutgoingServer = "127.0.0.1";
            account.OutgoingPort = server.Port;
            form.AppOpts.EmailAccounts.AddLast(account);
            return form;
        }

        static void AddClip(BriefClipsForm form, DataObject data)
        {
            ClipInfo clip = Harness.Book(form).addClip(data);
            Harness.Call(form, "addNodeToTree", clip);
        }

        /// <summary>
        /// The timer must be armed before the click, because the click opens the dialog modally and
        /// returns only after it closes.
        /// </summary>
        static void SendSelectedClip(BriefClipsForm form, string to, string note)
        {
            Harness.WhenOpen<SendEmailDialog>(dialog => {
                dialog.txtTo.Text = to;
                dialog.txtNote.Text = note;
                dialog.AcceptButton.PerformClick();
            });
            // The listener stores a message before it sends 250, so a send that waits for that
            // reply is recorded by the time the click returns.
            Harness.Get<ToolStripMenuItem>(form, "mniClipSendasemail").PerformClick();
        }

        [Fact]
        public void TextClipGoesInTheBodyAndImageClipAsAJpegAttachment()
        {
            SmtpListener server = new SmtpListener();
            using (BriefClipsForm form = StartWithAccount(server))
            {
                AddClip(form, new DataObject(DataFormats.UnicodeText, "the clip text"));
                TreeNode textNode = Harness.Tree(form).SelectedNode;
                SendSelectedClip(form, "bob@example.com", "Have a look");

                // A short pause between the two clips keeps them from being added within the same
                // few milliseconds.
                Thread.Sleep(5);
                AddClip(form, new DataObject(DataFormats.Bitmap, new Bitmap(16, 12)));
                TreeNode imageNode = Harness.Tree(form).SelectedNode;
                SendSelectedClip(form, "bob@example.com", "A picture");

                Assert.Equal(2, server.Messages.Count);
                string text = server.Messages[0];
                Assert.Contains("To: bob@example.com", text);
                Assert.Contains("Subject: " + textNode.Name + ", " + textNode.Text, text);
                // Everything after the first "base64" is taken as the body, so the test relies on
                // the body being the only base64 part in the text message.
                string body = text.Substring(text.IndexOf("base64") + 6).Trim();
                // The expected body is the note, a line of nine dashes, then the clip text, joined
                // by "\n".
                Assert.Equal("Have a look\n---------\nthe clip text", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(body)));

                string image = server.Messages[1];
                Assert.Contains("Subject: " + imageNode.Name + ", " + imageNode.Text, image);
                // The bitmap clip is attached under the node's Name with a ".jpg" extension.
                Assert.Contains(imageNode.Name + ".jpg", image);
                Assert.Contains("image/jpeg", image);
                // No file of the attachment's name is left behind in the temp folder after the
                // send.
                Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), imageNode.Name + ".jpg")));
            }
        }

        [Fact]
        public void RefusedToAddressSendsNothing()
        {
            SmtpListener server = new SmtpListener();
            using (BriefClipsForm form = StartWithAccount(server))
            {
                AddClip(form, new DataObject(DataFormats.UnicodeText, "text"));
                Func<string> caption = null;
                bool stayedOpen = false;
                Harness.WhenOpen<SendEmailDialog>(dialog => {
                    // The address has no "@", so the dialog refuses it.
                    dialog.txtTo.Text = "bob at example";
                    // Armed while the send dialog is open, so its timer closes the message box
                    // that the accept click shows modally.
                    caption = Harness.CloseNextMessageBox();
                    dialog.AcceptButton.PerformClick();
                    // Read after the click returns, this tells whether the refusal left the dialog
                    // open.
                    stayedOpen = dialog.Visible;
                    // Closing the dialog by hand lets the menu click below return.
                    dialog.Close();
                });

                Harness.Get<ToolStripMenuItem>(form, "mniClipSendasemail").PerformClick();

                Assert.Equal("Invalid address", caption());
                Assert.True(stayedOpen);
                // The wait gives any send that did happen time to reach the listener before the
                // empty check.
                Thread.Sleep(200);
                Assert.Empty(server.Messages);
            }
        }
    }
}
