// A sub-site (table TB_SitExchange): its page addresses, domain, folder and root section.
using System;

namespace DataCommon
{
	public partial class DTOWeb_SitExchange
	{
		public int ID { get; set; }
		public string Name { get; set; }
		public string MainPageHtml { get; set; }
		public string ListPageHtml { get; set; }
		public string DetailPageHtml { get; set; }
		public string Domain { get; set; }
		public string DirPath { get; set; }
		public int ColumnRootId { get; set; }
		public DateTime AddTime { get; set; }
		public string AddUserName { get; set; }
		public string Memo { get; set; }
	}
}
