// Search conditions for the letters (TB_CONNWORK) lists: the admin model and the TELLAREX model.
using System;

namespace DataCommon.SearchModel
{
	/// <summary>Filter of DAOWeb_TB_CONNWORK.SelectViewByAdmin; RecordCount is filled by the query.</summary>
	[Serializable]
	public partial class SearchConnwork
	{
		/// <summary>A date range given as text (empty = open end).</summary>
		[Serializable]
		public class DateRange
		{
			public string BeginDate { get; set; } = "";
			public string EndDate { get; set; } = "";
		}

		/// <summary>Mailbox id (TB_CONNWORK.CP_ID); empty = any.</summary>
		public string CP_ID { get; set; } = "";
		/// <summary>Part of the sender's name; empty = any.</summary>
		public string CW_APPLYINGNAME { get; set; } = "";
		public DateRange CW_APPLYTIME { get; set; } = new DateRange();
		/// <summary>Status; -1 = any.</summary>
		public decimal CW_STATUS { get; set; } = -1;
		/// <summary>Part of the subject; empty = any.</summary>
		public string CW_SUBJECT { get; set; } = "";
		/// <summary>Mail sort code (LDXX, BMXFSL, ...); empty = any.</summary>
		public string MailSortCode { get; set; } = "";
		/// <summary>Warden / subject id (TB_CONNWORK.WD_ID); empty = any.</summary>
		public string WD_ID { get; set; } = "";
		/// <summary>Comma-separated ids of the handling departments; empty = all.</summary>
		public string commonWorkIDs { get; set; } = "";
		public bool IsGetRecordCount { get; set; }
		public int RecordCount { get; set; }
	}
}

namespace DataCommon.TellarexModel.SearchModel
{
	/// <summary>Paging and record count of the TELLAREX letters list.</summary>
	[Serializable]
	public partial class SearchConnwork
	{
		public int CurrentPage { get; set; } = 1;
		public int PageSize { get; set; } = 20;
		public bool IsGetRecordCount { get; set; }
		public int RecordCount { get; set; }
	}
}
