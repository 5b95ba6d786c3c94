// DTO of table TB_ACCEPTPROCTYPE: a type of the proceedings accepted at an acceptance point.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_TB_ACCEPTPROCTYPE
	{
		public int AT_ID { get; set; }
		public string AT_TypeName { get; set; }
		public int AT_AS_ID { get; set; }
		public string AT_AS_NAME { get; set; }
		public int AT_DT_ID { get; set; }
		public string AT_DT_NAME { get; set; }
		public decimal AT_SEQUENCE { get; set; }
	}
}
