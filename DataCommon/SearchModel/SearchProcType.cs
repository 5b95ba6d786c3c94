// Search model: proceeding types (TypeProcList, ProcAcceptsAdd).
using System;

namespace DataCommon.SearchModel
{
	[Serializable]
	public partial class SearchProcType
	{
		/// <summary>
		/// DT_ID and AS_ID are ints here, 0 when unset, whereas SearchAcceptProc holds its ids as
		/// strings.
		/// </summary>
		public int DT_ID { get; set; }
		public int AS_ID { get; set; }
		public bool IsPagination { get; set; }
		public bool IsGetRecordCount { get; set; }
		public int CurrentPage { get; set; }
		/// <summary>
		/// PageSize is 0 until a caller sets it.
		/// </summary>
		public int PageSize { get; set; }
		public int RecordCount { get; set; }
	}
}
