// Search model: notices and department news of an acceptance point (NoticeAcceptList).
using System;

namespace DataCommon.SearchModel
{
	[Serializable]
	public partial class SearchNoticAndtbts
	{
		public string AS_ID { get; set; }
		public string IsNotice { get; set; }
		public bool IsPagination { get; set; }
		public bool IsGetRecordCount { get; set; }
		public int CurrentPage { get; set; }
		public int PageSize { get; set; }
		public int RecordCount { get; set; }
	}
}
