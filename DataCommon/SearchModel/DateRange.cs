// Dates of a link XML run: a single day (TrueDate) or a range (BeginDate, EndDate), each "yyyy-MM-dd" or empty.
using System;

namespace DataCommon.SearchModel
{
	[Serializable]
	public partial class DateRange
	{
		public string BeginDate { get; set; } = "";
		public string EndDate { get; set; } = "";
		public string TrueDate { get; set; } = "";
	}
}
