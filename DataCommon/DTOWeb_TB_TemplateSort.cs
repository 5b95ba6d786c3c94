// A template sort (table TB_TemplateSort), a node of the tree the sub-site templates are filed in.
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_TemplateSort
	{
		public int TemplateSortId { get; set; }
		public string Name { get; set; }
		public int UpperId { get; set; }
		public string Code { get; set; }
		public decimal SEQUENCE { get; set; }
		public int IsPublic { get; set; }
		public DateTime CreateTime { get; set; }
		public string CreateUserName { get; set; }
		public DateTime UpdateTime { get; set; }
		public string UpdateUserName { get; set; }
	}
}
