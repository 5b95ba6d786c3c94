// Search model: acceptance points (AcceptsSpotList, TypeProcOperat).
using System;

namespace DataCommon.SearchModel
{
	[Serializable]
	public partial class SearchAcceptsSpot
	{
		/// <summary>
		/// AS_DEPTID is a string, while DTOWeb_TB_ACCEPTSSPOT.AS_DeptID is an int.
		/// </summary>
		public string AS_DEPTID { get; set; }
		public bool IsPagination { get; set; }
		public bool IsGetRecordCount { get; set; }
		public int CurrentPage { get; set; }
		/// <summary>
		/// CurrentPage and PageSize start at 0 and have no default page size.
		/// </summary>
		public int PageSize { get; set; }
		public int RecordCount { get; set; }
	}
}
