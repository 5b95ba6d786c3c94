// A catalogue entry of the government information list (table TB_TITLE), a tree by TI_UPPERID, typed by a model (TM_ID).
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_TITLE
	{
		public int TI_ID { get; set; }
		public int TI_UPPERID { get; set; }
		public int TM_ID { get; set; }
		public string TI_NAME { get; set; }
		public string TI_CODE { get; set; }
		public string TI_CONTENT { get; set; }
		public string TI_KEY { get; set; }
		public string TI_KEYWORDRELATION { get; set; }
		public string TI_KIND { get; set; }
		public string TI_NEEDAUDIT { get; set; }
		public int TI_OWNERDTID { get; set; }
		public string TI_PUBLISHDEPT { get; set; }
		/// <summary>
		/// The publish time is held as text, while TI_CREATETIME is a DateTime, so callers must
		/// parse it themselves before comparing or sorting by it.
		/// </summary>
		public string TI_PUBLISHTIME { get; set; }
		/// <summary>
		/// As a non-nullable DateTime, an entry whose creation time is never set keeps
		/// DateTime.MinValue rather than null.
		/// </summary>
		public DateTime TI_CREATETIME { get; set; }
		public int TI_SEQUENCE { get; set; }
		public string TI_URL { get; set; }
		public string TI_DELETEFLAG { get; set; }
		public string TI_DESC { get; set; }
		public string TI_EXTENDMEMO1 { get; set; }
		public string TI_EXTENDVALUE1 { get; set; }
		public int TI_BROWSENUM { get; set; }
	}
}
