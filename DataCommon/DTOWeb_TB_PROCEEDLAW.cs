// A law linked to a proceeding (table TB_PROCEEDLAW; CONTENTID is the law's content id) and the law list's paging state.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_TB_PROCEEDLAW
	{
		private int _pageSize = 10;

		public int PR_ID { get; set; }
		public string PR_NAME { get; set; }
		public decimal CONTENTID { get; set; }

		public int CurrentPage { get; set; }
		public int PageSize
		{
			get { return _pageSize; }
			set { _pageSize = value; }
		}
		public bool IsPagination { get; set; }
		public bool IsGetRecordCount { get; set; }
		public int RecordCount { get; set; }
	}
}
