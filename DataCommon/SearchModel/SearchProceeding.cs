// Search conditions and paging of the proceeding lists; RecordCount is filled by the DAO when IsGetRecordCount is set.
using System;

namespace DataCommon.SearchModel
{
	public partial class SearchProceeding
	{
		public string DT_ID { get; set; }
		public string PR_NAME { get; set; }
		public string SW_ID { get; set; }
		public string CW_ID { get; set; }
		public string PR_ISPUBLIC { get; set; }
		public string PR_ISSCHEDULE { get; set; }
		public string PR_JQGZ { get; set; }
		public int CurrentPage { get; set; }
		public int PageSize { get; set; }
		public bool IsPagination { get; set; }
		public bool IsGetRecordCount { get; set; }
		public int RecordCount { get; set; }
	}
}
