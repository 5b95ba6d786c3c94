// A questionnaire (table TB_QUESTIONNAIRE); times are kept as the text the page shows.
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_QUESTIONNAIRE
	{
		public int QN_ID { get; set; }
		public string QN_NAME { get; set; }
		public string QN_CODE { get; set; }
		public string QN_PUBFLAG { get; set; }
		public string QN_STARTTIME { get; set; }
		public string QN_ENDTIME { get; set; }
		public string QN_IPPUBFLAC { get; set; }
		public string QN_INFO { get; set; }
		public int QN_SEQUENCE { get; set; }
	}
}
