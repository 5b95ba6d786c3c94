// The extension row of a proceeding (table TB_PROCEEDINGEX): handling department, telephone and flags.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_TB_PROCEEDINGEX
	{
		public int PR_ID { get; set; }
		public string PE_DEPT { get; set; }
		public string PE_TEL { get; set; }
		public decimal PE_ISINVESTOR { get; set; }
		public decimal PE_ISTRAVEL { get; set; }
		public decimal PE_ISCOMMON { get; set; }
	}
}
