// Search model: proceedings of one acceptance point (ProcAcceptInfo).
using System;

namespace DataCommon.SearchModel
{
	[Serializable]
	public partial class SearchAcceptProc
	{
		/// <summary>
		/// Both filters are strings, while DTOWeb_TB_ACCEPTPROC.AS_ID is an int, so they need
		/// converting before they are compared.
		/// </summary>
		public string DT_ID { get; set; }
		public string S_AS_ID { get; set; }
		public bool IsPagination { get; set; }
		public bool IsGetRecordCount { get; set; }
		public int CurrentPage { get; set; }
		/// <summary>
		/// PageSize has no default here and is 0 until set.
		/// </summary>
		public int PageSize { get; set; }
		public int RecordCount { get; set; }
	}
}
