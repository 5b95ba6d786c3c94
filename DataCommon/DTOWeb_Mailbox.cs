// A mailbox of an official or department that citizens write to (table Web_Mailbox).
using System;

namespace DataCommon
{
	public partial class DTOWeb_Mailbox
	{
		public int Id { get; set; }
		public int MailSortId { get; set; }
		public string MailUser { get; set; }
		public int MailUserId { get; set; }
		public string Dept { get; set; }
		public int DeptId { get; set; }
		public string Position { get; set; }
		public string Job { get; set; }
		public string Memo { get; set; }
		public int Sequence { get; set; }
		public int IsValid { get; set; } = 1;	// valid unless a page sets 0 (有效/无效)
		public DateTime CreateTime { get; set; }
		public string commonWork { get; set; }
		public string deal_time { get; set; }
	}
}
