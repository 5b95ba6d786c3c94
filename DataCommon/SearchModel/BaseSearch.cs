// Paging of a list search; the DAO fills RecordCount when IsGetRecordCount is set.
using System;

namespace DataCommon.SearchModel
{
	[Serializable]
	public partial class BaseSearch
	{
		public int CurrentPage { get; set; }
		public int PageSize { get; set; }
		public bool IsPagination { get; set; }
		public bool IsGetRecordCount { get; set; }
		public int RecordCount { get; set; }
	}
}
