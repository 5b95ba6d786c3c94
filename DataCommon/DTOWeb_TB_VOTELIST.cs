// An option of a question (table TB_VOTELIST: VT_ID, VT_LISTCONTENT, VT_LISTSEQUENCE).
using System;

namespace DataCommon
{
	public partial class DTOWeb_TB_VOTELIST
	{
		public int VT_LISTID { get; set; }
		public int VT_ID { get; set; }
		public string LISTCONTENT { get; set; }
		public int SEQUENCE { get; set; }
	}
}
