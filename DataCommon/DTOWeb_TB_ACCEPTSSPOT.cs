// DTO of table TB_ACCEPTSSPOT: an acceptance point (where applications are taken in).
using System;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_TB_ACCEPTSSPOT
	{
		/// <summary>
		/// Same name and int type as DTOWeb_TB_ACCEPTPROC.AS_ID.
		/// </summary>
		public int AS_ID { get; set; }
		public string AS_Name { get; set; }
		public string AS_Address { get; set; }
		/// <summary>
		/// Accepting hours are kept as free text, not as DateTime values.
		/// </summary>
		public string AS_Accepdatetime { get; set; }
		public string AS_Tel { get; set; }
		public string AS_LeadershipName { get; set; }
		public string AS_Email { get; set; }
		public string AS_Note { get; set; }
		/// <summary>
		/// The department is held both as an int id and, on the next line, as its name, so both
		/// must be set together.
		/// </summary>
		public int AS_DeptID { get; set; }
		public string AS_DeptName { get; set; }
		public int AS_TypeID { get; set; }
		public string AS_TypeName { get; set; }
		public string AS_weihuDept { get; set; }
		public string AS_weihuName { get; set; }
		public string AS_DynamicTitleByContent { get; set; }
		/// <summary>
		/// The browse count is an int that starts at 0.
		/// </summary>
		public int AS_BrowsCount { get; set; }
		/// <summary>
		/// The sort value is a decimal, as in the other SEQUENCE fields of these DTOs.
		/// </summary>
		public decimal AS_SEQUENCE { get; set; }
		/// <summary>
		/// IsPublic is an int, not a bool.
		/// </summary>
		public int IsPublic { get; set; }
		public string CreateUserName { get; set; }
		/// <summary>
		/// CreateTime and UpdateTime read DateTime.MinValue when never set.
		/// </summary>
		public DateTime CreateTime { get; set; }
		public string UpdateUserName { get; set; }
		public DateTime UpdateTime { get; set; }
	}
}
