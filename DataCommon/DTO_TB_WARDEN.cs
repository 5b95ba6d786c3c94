// The link of a mailbox (MailBox_CPID) to the section of the official who answers it (table TB_WARDEN).
using System;

namespace DataCommon
{
	public partial class DTO_TB_WARDEN
	{
		public int MailBox_CPID { get; set; }
		public int Subject_ID { get; set; }
	}
}
