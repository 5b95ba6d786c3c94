// The link of a gazette article (TB_INFO row) to its issue (table TB_INFOCONNECT).
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_InfoConnect
	{
		public int IN_ID { get; set; }
		public int IC_ID { get; set; }
	}
}
