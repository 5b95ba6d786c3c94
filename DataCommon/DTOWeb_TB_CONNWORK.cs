// One letter of the interactive mailboxes (table TB_CONNWORK), as DAOWeb_TB_CONNWORK reads and writes it.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_TB_CONNWORK
	{
		public int CW_ID { get; set; }
		/// <summary>
		/// CP_ID, WD_ID and US_ID are strings that start as "", matching SearchConnwork.CP_ID and
		/// WD_ID, where "" means any.
		/// </summary>
		public string CP_ID { get; set; } = "";
		public string WD_ID { get; set; } = "";
		public string US_ID { get; set; } = "";
		public string CW_SUBJECT { get; set; } = "";
		public string CW_CONTENT { get; set; } = "";
		public string CW_APPLYINGNAME { get; set; } = "";
		public string CW_APPLYINGDEPT { get; set; } = "";
		public string CW_EMAIL { get; set; } = "";
		public string CW_TELCODE { get; set; } = "";
		/// <summary>
		/// Each new object stamps DateTime.Now here until a read value overwrites it.
		/// </summary>
		public DateTime CW_APPLYTIME { get; set; } = DateTime.Now;
		/// <summary>
		/// Starts at DateTime.MinValue, so a letter with no finish time carries MinValue.
		/// </summary>
		public DateTime CW_FINISHTIME { get; set; } = DateTime.MinValue;
		/// <summary>
		/// A decimal, like SearchConnwork.CW_STATUS, whose -1 means any status.
		/// </summary>
		public decimal CW_STATUS { get; set; }
		/// <summary>
		/// The overtime flag is a string that starts as "0".
		/// </summary>
		public string CW_ISOVERTIME { get; set; } = "0";
		public string CW_FEEDBACK { get; set; } = "";
	}
}
