// Shared parts of the sub-site page builder: folders, templates (TB_SubWebSiteTemplate by code) and removal of an article's pages.
using System;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using Common.HtmlGenerate;
using DataAccess;
using DataBase;
using DataCommon;

namespace Common.SubWebSiteHtmlGenerate
{
	public partial class StaticHtmlBase
	{
		/// <summary>Articles on one list page.</summary>
		public const int ListPageSize = 20;
		/// <summary>Articles a {$List:CODE} placeholder of the index page shows unless it names a number.</summary>
		public const int IndexListSize = 10;

		/// <summary>Deletes the sub-site pages written for the article; returns how many files went.</summary>
		public static int DeleteSubWebSiteHtml(int contentID)
		{
			return StaticPage.DeleteRecorded(contentID, StaticPage.KindSubWebSite);
		}

		/// <summary>Deletes the sub-site pages of each article id (int) in the list.</summary>
		public static int DeleteSubWebSiteHtml(ArrayList contentIDs)
		{
			int deleted = 0;
			foreach (object id in contentIDs)
				deleted += DeleteSubWebSiteHtml(Convert.ToInt32(id));
			return deleted;
		}

		/// <summary>The sub-site's folder ("{DirectoryName}/", or "" for the site folder itself).</summary>
		protected static string SitePrefix(DTOWeb_Subject subject)
		{
			string dir = (subject.DirectoryName ?? "").Replace('\\', '/').Trim('/');
			return dir == "" ? "" : dir + "/";
		}

		/// <summary>The template text with the given code, or null when there is none.</summary>
		protected static string Template(string code)
		{
			if (code == null || code.Trim() == "")
				return null;
			DataSet ds = new DAOWeb_TB_SubWebSiteTemplate().SelectByTemplatid(code.Trim());
			if (!PublicMethod.isDSExists(ds) || ds.Tables[0].Rows[0].IsNull("TemplatContent"))
				return null;
			string text = ds.Tables[0].Rows[0]["TemplatContent"].ToString();
			return text.Trim() == "" ? null : text;
		}

		/// <summary>Fills the template (or the built-in one); a template that is not a whole document is wrapped in one.</summary>
		protected static string Render(string template, string defaultTemplate, Hashtable values, string title)
		{
			string html = StaticPage.Fill(template ?? defaultTemplate, values);
			if (html.IndexOf("<html", StringComparison.OrdinalIgnoreCase) < 0)
				html = StaticPage.Page(title, html);
			return html;
		}

		/// <summary>Published articles of the section, newest first; onlyNew keeps those whose page is not generated yet.</summary>
		protected static DataRow[] Articles(int subjectID, bool onlyNew)
		{
			DataTable table = DBHelper.ExecuteDataTable(
				"select c.*, cs.SubjectID from Web_Content c inner join Web_ContentSubject cs on cs.ContentID = c.contentID " +
				"where cs.SubjectID = @sid and cs.Check_Status = 1" + (onlyNew ? " and cs.IsCreateHtml = 0" : "") +
				" order by c.SEQUENCE desc, c.SEQUENCEDate desc, c.contentID desc", "@sid", subjectID);
			DataRow[] rows = new DataRow[table.Rows.Count];
			table.Rows.CopyTo(rows, 0);
			return rows;
		}

		/// <summary>Replaces each {$List:CODE} or {$List:CODE:N} by links to that section's newest articles (N, else IndexListSize).</summary>
		protected static string FillSectionLists(string html)
		{
			return Regex.Replace(html, @"\{\$List:([^:}]+)(?::(\d+))?\}", delegate (Match m)
			{
				string code = m.Groups[1].Value;
				int size = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : IndexListSize;
				DataRow[] all = SitePages.Published(code);
				DataRow[] top = new DataRow[Math.Min(size, all.Length)];
				Array.Copy(all, top, top.Length);
				return StaticPage.RenderLinks(top, code + "/");
			});
		}
	}
}
