// Extra fields of a government document (table TB_INFOEXTEND): its document number and sub-title.
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_INFOEXTEND
	{
		public int IN_ID { get; set; }
		public string IE_VALUE { get; set; }
		public string IE_SUBTITLE { get; set; }
	}
}
