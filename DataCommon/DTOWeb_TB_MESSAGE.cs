// A message to an applicant or citizen (table TB_MESSAGE), about a row of MA_TABLE (MA_PRIMARYID).
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_MESSAGE
	{
		public int MA_ID { get; set; }
		public string MA_TITLE { get; set; }
		public string MA_CONTENT { get; set; }
		public string MA_SENDERID { get; set; }
		public string MA_SENDERNAME { get; set; }
		public string MA_SENDERDESC { get; set; }
		public DateTime MA_SENDTIME { get; set; }
		public string MA_RECEIVERID { get; set; }
		public string MA_RECEIVERNAME { get; set; }
		public DateTime MA_RECEIVETIME { get; set; }
		public string MA_TYPE { get; set; }
		public string MA_ISNEW { get; set; }
		public string MA_PRIMARYID { get; set; }
		public string MA_TABLE { get; set; }
	}
}
