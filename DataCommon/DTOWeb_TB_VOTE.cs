// A question of a questionnaire (table TB_VOTE: VT_QNID, VT_CONTENT, VT_SEQUENCE).
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_VOTE
	{
		public int VT_ID { get; set; }
		public int VT_QNID { get; set; }
		public string CONTENT { get; set; }
		public int SEQUENCE { get; set; }
	}
}
