// A text published under a catalogue entry (table TB_INFO).
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_Info
	{
		/// <summary>
		/// IN_ID is the name DTOWeb_TB_INFOEXTEND, DTOWeb_TB_InfoAttach and DTOWeb_TB_InfoConnect
		/// use for this row.
		/// </summary>
		public int IN_ID { get; set; }
		public int TI_ID { get; set; }
		public int TM_ID { get; set; }
		public string IN_TITLE { get; set; }
		public string IN_CONTENT { get; set; }
		public string IN_KEY { get; set; }
		public string IN_KEYWORDRELATION { get; set; }
		/// <summary>
		/// The show time is text, while the input and publish times below are DateTime values that
		/// read MinValue when unset.
		/// </summary>
		public string IN_SHOWTIME { get; set; }
		public string IN_SOURCE { get; set; }
		public DateTime IN_INPUTTIME { get; set; }
		public DateTime IN_PUBLISHTIME { get; set; }
		public int IN_PUBLISHDTID { get; set; }
		public int IN_SEQUENCE { get; set; }
		/// <summary>
		/// The browse count is an int.
		/// </summary>
		public int IN_BROWSENUM { get; set; }
	}
}
