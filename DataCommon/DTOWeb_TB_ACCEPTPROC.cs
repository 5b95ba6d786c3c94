// DTO of table TB_ACCEPTPROC: a proceeding accepted at an acceptance point.
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_TB_ACCEPTPROC
	{
		/// <summary>
		/// Key of the row; like every int here it reads 0 until set.
		/// </summary>
		public int AP_ID { get; set; }
		/// <summary>
		/// Same name and int type as DTOWeb_TB_ACCEPTSSPOT.AS_ID.
		/// </summary>
		public int AS_ID { get; set; }
		public string AP_ProcName { get; set; }
		public string AP_ProcNote { get; set; }
		public string AP_Reminded { get; set; }
		public string AP_ProcUrl { get; set; }
		public string AP_Type { get; set; }
		/// <summary>
		/// The connected proceeding's id is an int and is 0 when unset, while its name and URL are
		/// strings.
		/// </summary>
		public int AP_ConnectionProcID { get; set; }
		public string AP_ConnectionProcName { get; set; }
		public string AP_ConnectionUrl { get; set; }
		/// <summary>
		/// DT_ID is a string here, but DTOWeb_TB_PROCEEDING.DT_ID is a decimal and
		/// DTOWeb_TB_ACCEPTPROCTYPE.AT_DT_ID is an int, so copying between them needs a conversion.
		/// </summary>
		public string DT_ID { get; set; }
		public int IsPublic { get; set; }
		public string CreateUserName { get; set; }
		/// <summary>
		/// CreateTime and UpdateTime are non-nullable and read DateTime.MinValue when never set.
		/// </summary>
		public DateTime CreateTime { get; set; }
		public string UpdateUserName { get; set; }
		public DateTime UpdateTime { get; set; }
	}
}
