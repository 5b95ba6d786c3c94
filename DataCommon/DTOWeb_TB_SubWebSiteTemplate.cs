// A sub-site page template (table TB_SubWebSiteTemplate), filed under a template sort and found by its code.
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_SubWebSiteTemplate
	{
		public int Templatid { get; set; }
		public string TemplatName { get; set; }
		public int TemplateSortId { get; set; }
		public string TemplatContent { get; set; }
		public decimal SEQUENCE { get; set; }
		public int IsPublic { get; set; }
		public string code { get; set; }
		public DateTime CreateTime { get; set; }
		public string CreateUserName { get; set; }
		public DateTime UpdateTime { get; set; }
		public string UpdateUserName { get; set; }
	}
}
