using System;


namespace BriefClips {
	/// <summary>
	/// Structure to hold basic email account information.  All information is initialized to the
	/// values in the Email initData method.
	/// </summary>
	public class EmailAcct {
		/// <summary>Type of account being used</summary>
		public readonly EmailAccountType EmailAcctType;
		/// <summary>Your name as seen by the recipient</summary>
		public string YourName;
		/// <summary>Your email address</summary>
		public string EmailAddress;
		/// <summary>Name of your POP3 mail server</summary>
		public string IncomingServer;
		/// <summary>Name of the SMTP outgoing mail server</summary>
		public string OutgoingServer;
		/// <summary>User name for your POP3 server (might be same as email address minus the domain)</summary>
		public string UserName;
		/// <summary>Password for your POP3 server</summary>
		public string Password;
		/// <summary>Should SimpleMail remember your POP3 password</summary>
		public bool RememberPassword;
		/// <summary>Free text name for this account (i.e. My Email Account)</summary>
		public string AcctName;
		/// <summary>Your orgainzation</summary>
		public string Organization;
		/// <summary>Email address for replies if different from your email address</summary>
		public string ReplyEmail;
		/// <summary>Does the SMTP server requre authentication</summary>
		public bool SMTPReqAuth;
		/// <summary>SMTP and POP3 use same username and password</summary>
		public bool SMTPAuthSameAsPOP;
		/// <summary>Username if SMTP and POP3 are different</summary>
		public string SMTPUserName;
		/// <summary>Password if SMTP and POP3 are different</summary>
		public string SMTPPassword;
		/// <summary>Remember the above password</summary>
		public bool SMTPRememberPassword;
		/// <summary>POP3 mail server port</summary>
		public int POPPort;
		/// <summary>Outgoing SMTP mail server port</summary>
		public int OutgoingPort;

		/// <summary>
		/// Initialize the email account object
		/// </summary>
		public EmailAcct() {
			// The type is readonly, so only a constructor can set it; this one always yields a
			// send-only account.
			EmailAcctType = EmailAccountType.SendOnly;
			initData();
		}

		/// <summary>
		/// Copy method
		/// </summary>
		/// <param name="ea">Email account object to copy</param>
		public EmailAcct(EmailAcct ea) {
			// Every field is copied, including the readonly account type, which could not be set
			// afterwards. A field added to the class must be added here too or the copy silently
			// loses it.
			EmailAcctType = ea.EmailAcctType;
			YourName = ea.YourName;
			EmailAddress = ea.EmailAddress;
			IncomingServer = ea.IncomingServer;
			OutgoingServer = ea.OutgoingServer;
			UserName = ea.UserName;
			Password = ea.Password;
			RememberPassword = ea.RememberPassword;
			AcctName = ea.AcctName;
			Organization = ea.Organization;
			ReplyEmail = ea.ReplyEmail;
			SMTPReqAuth = ea.SMTPReqAuth;
			SMTPAuthSameAsPOP = ea.SMTPAuthSameAsPOP;
			SMTPUserName = ea.SMTPUserName;
			SMTPPassword = ea.SMTPPassword;
			SMTPRememberPassword = ea.SMTPRememberPassword;
			POPPort = ea.POPPort;
			OutgoingPort = ea.OutgoingPort;
		}


		/// <summary>
		/// Initialize the email object to default values
		/// </summary>
		private void initData() {
			// Strings start empty rather than null so callers can test or concatenate them without
			// null checks.
			YourName = "";
			EmailAddress = "";
			IncomingServer = "";
			OutgoingServer = "";
			UserName = "";
			Password = "";
			RememberPassword = false;
			AcctName = "";
			Organization = "";
			ReplyEmail = "";
			SMTPReqAuth = false;
			// Defaults to sharing the POP3 credentials, so the separate SMTP user name and
			// password stay unused until this is cleared.
			SMTPAuthSameAsPOP = true;
			SMTPUserName = "";
			SMTPPassword = "";
			SMTPRememberPassword = false;
			// 110 and 25 are the standard unencrypted POP3 and SMTP ports.
			POPPort = 110;
			OutgoingPort = 25;
		}

	}
}
