// A site template (table TB_SitTemplateExchange): the addresses of a site's home, list and detail pages.
using System;

namespace DataCommon
{
	public partial class DTOWeb_SitTemplateExchange
	{
		public int ID { get; set; }
		public string Name { get; set; }
		public string MainPageHtml { get; set; }
		public string ListPageHtml { get; set; }
		public string DetailPageHtml { get; set; }
		public DateTime AddTime { get; set; }
		public string Memo { get; set; }
	}
}
