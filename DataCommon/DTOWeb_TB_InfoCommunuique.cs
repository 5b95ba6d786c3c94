// An issue of the government gazette (table TB_INFOCOMMUNUIQUE): year, period, sort number, article count and its file.
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_InfoCommunuique
	{
		public int IC_ID { get; set; }
		public string IC_YEAR { get; set; }
		public string IC_PERIOD { get; set; }
		public int IC_SEQUENCE { get; set; }
		public int IC_COUNT { get; set; }
		public string IC_FILENAME { get; set; }
		public string IC_NAME { get; set; }
	}
}
