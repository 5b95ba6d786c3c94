// A back-up of a template's text taken before an edit (table TB_TemplatewebsiteBackup).
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_TemplatewebsiteBackup
	{
		public int id { get; set; }
		public string tableid { get; set; }
		public string tablename { get; set; }
		public string TemplateName { get; set; }
		public string contentbackup { get; set; }
		public string createname { get; set; }
		public DateTime createtime { get; set; }
	}
}
