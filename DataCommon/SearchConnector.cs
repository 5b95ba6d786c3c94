// Search conditions of the contact person list (DAOWeb_TB_CONNECTOR.SelectView).
using System;

namespace DataCommon.SearchModel
{
	[Serializable]
	public partial class SearchConnector
	{
		/// <summary>Part of the department name; empty = any.</summary>
		public string Dept { get; set; } = "";
		/// <summary>Part of the person's name; empty = any.</summary>
		public string Name { get; set; } = "";
		public int PageSize { get; set; } = 20;
		public int CurrentPage { get; set; } = 1;
		public int RecordCount { get; set; }
	}
}
