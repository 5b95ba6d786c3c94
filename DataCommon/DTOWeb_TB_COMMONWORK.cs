// A common work (table TB_COMMONWORK) and the search/paging state of the common work list.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_TB_COMMONWORK
	{
		private int _pageSize = 10;

		public int CW_ID { get; set; }
		public string CW_NAME { get; set; }
		public decimal CW_SEQUENCE { get; set; }
		public string UK_ID { get; set; }
		public int CW_FLAG { get; set; }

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
