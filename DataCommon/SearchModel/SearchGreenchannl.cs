// Search model: green-channel applications (greenchannelList, greenchannelSearch).
using System;

namespace DataCommon.SearchModel
{
	[Serializable]
	public partial class SearchGreenchannl
	{
		/// <summary>
		/// DT_ID and PR_ID are strings, while DTOWeb_TB_WORK.PR_ID is an int.
		/// </summary>
		public string DT_ID { get; set; }
		public string PR_ID { get; set; }
		public string WO_APPLYPEOPLE { get; set; }
		/// <summary>
		/// The apply and finish times are single text values, not ranges, while DTOWeb_TB_WORK
		/// holds them as DateTime.
		/// </summary>
		public string APPLYTIME { get; set; }
		public string FINISHTIME { get; set; }
		public string WO_STATUS { get; set; }
		public bool IsPagination { get; set; }
		public bool IsGetRecordCount { get; set; }
		public int CurrentPage { get; set; }
		public int PageSize { get; set; }
		public int RecordCount { get; set; }
	}
}
