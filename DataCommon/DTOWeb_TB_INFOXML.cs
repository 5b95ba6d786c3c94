// One day's link XML run (table TB_INFOXML): the day and its result ("0" written, "1" failed).
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_INFOXML
	{
		public string IX_DATE { get; set; }
		public string IX_RESULT { get; set; }
	}
}
