// Writes a section's script settings for the public pages ({code}/config.js): its id, code, name, list and index pages, and whether its pages are static.
using System;
using System.Data;
using System.Text;
using DataBase;

namespace Common.HtmlGenerate
{
	public partial class CreateHtmlBase
	{
		private static string Js(string text)
		{
			return "'" + (text ?? "").Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "").Replace("\n", "\\n") + "'";
		}

		/// <summary>Writes {code}/config.js of the section under the site folder; isStatic says whether its links point at the generated .html pages.
		/// Returns the path relative to the site folder, or "" when the section does not exist.</summary>
		public static string WriteConfigJs(string subjectID, bool isStatic)
		{
			int id;
			if (subjectID == null || !Int32.TryParse(subjectID.Trim(), out id))
				return "";
			DataTable t = DBHelper.ExecuteDataTable("select ID, CODE, NAME, URL, DETAILURL from TB_SUBJECT where ID = @id", "@id", id);
			if (t.Rows.Count == 0)
				return "";
			DataRow row = t.Rows[0];
			string code = row["CODE"].ToString();
			StringBuilder sb = new StringBuilder();
			sb.Append("var SubjectID = " + id + ";\r\n");
			sb.Append("var SubjectCode = " + Js(code) + ";\r\n");
			sb.Append("var SubjectName = " + Js(row["NAME"].ToString()) + ";\r\n");
			sb.Append("var SubjectUrl = " + Js(row["URL"].ToString()) + ";\r\n");
			sb.Append("var SubjectDetailUrl = " + Js(row["DETAILURL"].ToString()) + ";\r\n");
			sb.Append("var SubjectIsStatic = " + (isStatic ? "true" : "false") + ";\r\n");
			sb.Append("var SubjectIndexPage = SubjectIsStatic ? 'index.html' : SubjectUrl;\r\n");
			sb.Append("var SubjectListPage = SubjectIsStatic ? 'list.html' : SubjectUrl;\r\n");
			string path = code + "/config.js";
			StaticPage.Write(path, sb.ToString());
			return path;
		}
	}
}
