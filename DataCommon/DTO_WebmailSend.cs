// One outgoing mail: server, sender account and message, as Common.PublicMethod.SendEmai sends it.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTO_WebmailSend
	{
		public string SmtpServerAddress { get; set; }
		public string MailPassWord { get; set; }
		public string FromName { get; set; }
		public string MailFrom { get; set; }
		public string MailTo { get; set; }
		public string Subject { get; set; }
		public string MailBody { get; set; }
	}
}
