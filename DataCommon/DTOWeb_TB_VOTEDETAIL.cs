// One vote cast for an option (table TB_VOTEDETAIL).
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_VOTEDETAIL
	{
		public string VT_ID { get; set; }
		public string VT_LISTID { get; set; }
		public string VD_IP { get; set; }
		public DateTime VD_TIME { get; set; }
		public string VD_EPID { get; set; }
	}
}
