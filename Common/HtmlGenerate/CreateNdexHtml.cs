// Writes the index page of one section, found by its code, on the main site or the e-government site.
using System;
using System.Data;
using DataBase;

namespace Common.HtmlGenerate
{
	public partial class CreateNdexHtml
	{
		/// <summary>The main site's {code}/index.html; returns its path relative to the site folder, or "" when no section has the code.</summary>
		public static string ConvertToHtmlByCode(string code)
		{
			return Write(code, false);
		}

		/// <summary>The e-government site's egov/{code}/index.html; returns its path, or "" when no section has the code.</summary>
		public static string ConvertToHtmlByCodeEgov(string code)
		{
			return Write(code, true);
		}

		private static string Write(string code, bool egov)
		{
			if (code == null || code.Trim() == "")
				return "";
			object name = DBHelper.ExecuteScalar("select NAME from TB_SUBJECT where CODE = @code order by ID limit 1", "@code", code.Trim());
			if (name == null || name == DBNull.Value)
				return "";
			return new SitePages(egov).WriteNdex(code.Trim(), name.ToString());
		}
	}
}
