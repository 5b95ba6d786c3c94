// One row of table TB_SUBJECT (a section of the portal, 栏目): the columns as properties.
using System;
using System.Data;

namespace DataCommon
{
	[Serializable]
	public partial class DTOWeb_Subject
	{
		public int id { get; set; }
		/// <summary>
		/// Strings default to "" so that neither the parameterless constructor nor the row
		/// constructor leaves a null string.
		/// </summary>
		public string NAME { get; set; } = "";
		public string CODE { get; set; } = "";
		public int PARENTID { get; set; }
		public int SEQUENCE { get; set; }
		public int SUBSEQUENCE { get; set; }
		public string SUBJECT_DESC { get; set; } = "";
		public string URL { get; set; } = "";
		public string Detail_Url { get; set; } = "";
		public string NdexUrl { get; set; } = "";
		public string ReviewUrl { get; set; } = "";
		public string FileNameFormat { get; set; } = "";
		public int DISPLAY_FLAG { get; set; }
		public int ALLOW_FORUM { get; set; }
		public int IS_BOOK { get; set; }
		public int NEED_WATERMARK { get; set; }
		public string MAP_ID { get; set; } = "";
		public decimal Fee { get; set; }
		/// <summary>
		/// Set to the moment the object is constructed. The row constructor overwrites it only when
		/// the row has a non-NULL CREATE_TIME, so otherwise the construction time remains.
		/// </summary>
		public DateTime CREATE_TIME { get; set; } = DateTime.Now;
		public string CreateName { get; set; } = "";
		public string IndexTemplate { get; set; } = "";
		public string ListTemplate { get; set; } = "";
		public string DetailTemplate { get; set; } = "";
		public string DomainName { get; set; } = "";
		public string DirectoryName { get; set; } = "";
		public int IsSubWebSite { get; set; }
		/// <summary>
		/// Defaults to 1 only for the parameterless constructor; the row constructor assigns ToInt,
		/// which gives 0 when the column is absent or NULL.
		/// </summary>
		public int SubjectIsCreateHtml { get; set; } = 1;
		public int IsVirtualSubject { get; set; }
		public string AssociateCategoryValue { get; set; } = "";
		public string ListCode { get; set; } = "";
		public string counseling_flag { get; set; } = "";
		public string devide { get; set; } = "";
		public string isDept { get; set; } = "";
		public string BindDeptID { get; set; } = "";
		public string BindDeptName { get; set; } = "";

		public DTOWeb_Subject()
		{
		}

		/// <summary>Fills the object from a row of TB_SUBJECT (column names as in the table).</summary>
		public DTOWeb_Subject(DataRow row)
		{
			// The id property is read from column "ID". Because ToInt and ToStr return 0 or "" for
			// absent columns, a partial select still constructs without throwing.
			id = ToInt(row, "ID");
			NAME = ToStr(row, "NAME");
			CODE = ToStr(row, "CODE");
			PARENTID = ToInt(row, "PARENTID");
			SEQUENCE = ToInt(row, "SEQUENCE");
			SUBSEQUENCE = ToInt(row, "SUBSEQUENCE");
			SUBJECT_DESC = ToStr(row, "SUBJECT_DESC");
			URL = ToStr(row, "URL");
			// The column name differs from the property name: Detail_Url is filled from
			// "DETAILURL".
			Detail_Url = ToStr(row, "DETAILURL");
			NdexUrl = ToStr(row, "NdexUrl");
			ReviewUrl = ToStr(row, "ReviewUrl");
			FileNameFormat = ToStr(row, "FileNameFormat");
			DISPLAY_FLAG = ToInt(row, "DISPLAY_FLAG");
			ALLOW_FORUM = ToInt(row, "ALLOW_FORUM");
			IS_BOOK = ToInt(row, "IS_BOOK");
			NEED_WATERMARK = ToInt(row, "NEED_WATERMARK");
			MAP_ID = ToStr(row, "MAP_ID");
			// Fee is handled inline because it is decimal: it becomes 0 when the column is missing
			// or NULL, and otherwise goes through Convert.ToDecimal.
			Fee = row.Table.Columns.Contains("Fee") && row["Fee"] != DBNull.Value ? Convert.ToDecimal(row["Fee"]) : 0;
			if (row.Table.Columns.Contains("CREATE_TIME") && row["CREATE_TIME"] != DBNull.Value)
				CREATE_TIME = Convert.ToDateTime(row["CREATE_TIME"]);
			CreateName = ToStr(row, "CreateName");
			IndexTemplate = ToStr(row, "IndexTemplate");
			ListTemplate = ToStr(row, "ListTemplate");
			DetailTemplate = ToStr(row, "DetailTemplate");
			DomainName = ToStr(row, "DomainName");
			DirectoryName = ToStr(row, "DirectoryName");
			IsSubWebSite = ToInt(row, "IsSubWebSite");
			// Unlike the property default of 1, a row without this column yields 0 here.
			SubjectIsCreateHtml = ToInt(row, "SubjectIsCreateHtml");
			IsVirtualSubject = ToInt(row, "IsVirtualSubject");
			AssociateCategoryValue = ToStr(row, "AssociateCategoryValue");
			ListCode = ToStr(row, "ListCode");
			counseling_flag = ToStr(row, "counseling_flag");
			devide = ToStr(row, "devide");
			isDept = ToStr(row, "isDept");
			BindDeptID = ToStr(row, "BindDeptID");
			BindDeptName = ToStr(row, "BindDeptName");
		}

		/// <summary>
		/// Returns "" for a missing column or DBNull, otherwise the value's ToString(). For
		/// example, a numeric 5 becomes "5".
		/// </summary>
		private static string ToStr(DataRow row, string column)
		{
			if (!row.Table.Columns.Contains(column) || row[column] == DBNull.Value)
				return "";
			return row[column].ToString();
		}

		private static int ToInt(DataRow row, string column)
		{
			// Returns 0 for a missing column, DBNull or an empty string; otherwise Convert.ToInt32
			// converts the value. For example, "" gives 0 and 7 gives 7, while non-numeric text
			// such as "x" makes Convert.ToInt32 throw.
			if (!row.Table.Columns.Contains(column) || row[column] == DBNull.Value || row[column].ToString() == "")
				return 0;
			return Convert.ToInt32(row[column]);
		}
	}
}
