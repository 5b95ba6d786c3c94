// A proceeding (administrative item): table TB_PROCEEDING.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_TB_PROCEEDING
	{
		public int PR_ID { get; set; }
		public string PR_NAME { get; set; }
		/// <summary>
		/// PR_TIME is text, while PR_TIMELIMIT below is a decimal.
		/// </summary>
		public string PR_TIME { get; set; }
		public decimal PR_TIMELIMIT { get; set; }
		public string UK_ID { get; set; }
		public string SW_ID { get; set; }
		/// <summary>
		/// DT_ID is a decimal, but SearchProceeding.DT_ID is a string, so filters and rows must be
		/// converted to compare.
		/// </summary>
		public decimal DT_ID { get; set; }
		public string DT_NAME { get; set; }
		public decimal DT_IDEXT { get; set; }
		public string PR_LANGUAGE { get; set; }
		public string PR_JQGZ { get; set; }
		public string PR_PROKIND { get; set; }
		/// <summary>
		/// PR_ISACCEPT and PR_ISSCHEDULE are string flags, and SearchProceeding.PR_ISSCHEDULE
		/// filters on a string too.
		/// </summary>
		public string PR_ISACCEPT { get; set; }
		public string PR_ISSCHEDULE { get; set; }
		public string PR_URL { get; set; }
		public string PR_APID { get; set; }
		public string PR_WORKONLINE_URL { get; set; }
		public string PR_STATESEARCH_URL { get; set; }
		public decimal PR_BROWSENUM { get; set; }
		/// <summary>
		/// PR_ISPUBLIC is a decimal here but a string in SearchProceeding, so a conversion is
		/// needed there too.
		/// </summary>
		public decimal PR_ISPUBLIC { get; set; }
		/// <summary>
		/// The sort value is a decimal.
		/// </summary>
		public decimal PR_SEQUENCE { get; set; }
		public string DT_CONTENT { get; set; }
		public string PR_SUMMARIZE { get; set; }
		public string PR_NOTICE { get; set; }
	}
}
