// The main site's static pages: an article's detail page per section, and each section's list and index pages.
using System;
using System.Collections;
using System.Data;
using DataBase;

namespace Common.HtmlGenerate
{
	public partial class SitePages
	{
		/// <summary>Number of articles on a section's index page.</summary>
		public const int IndexSize = 20;

		private string _prefix;
		private string _kind;

		/// <summary>Pages of the main site (prefix "") or of the e-government site (prefix "egov/").</summary>
		public SitePages(bool egov)
		{
			_prefix = egov ? "egov/" : "";
			_kind = egov ? StaticPage.KindEgov : StaticPage.KindMain;
		}

		public static string DetailPath(string prefix, string code, int contentID)
		{
			return prefix + code + "/" + contentID + ".html";
		}

		/// <summary>Writes the article's page in one section: {code}/{contentID}.html.</summary>
		public string WriteDetail(DataRow content, int subjectID, string code, string subjectName, DataRow[] attachments)
		{
			int contentID = Convert.ToInt32(content["contentID"]);
			string path = DetailPath(_prefix, code, contentID);
			StaticPage.Write(path, StaticPage.RenderDetail(content, attachments, subjectName));
			StaticPage.Record(contentID, subjectID, _kind, path);
			return path;
		}

		private static DataRow[] Rows(DataTable table)
		{
			DataRow[] rows = new DataRow[table.Rows.Count];
			table.Rows.CopyTo(rows, 0);
			return rows;
		}

		/// <summary>The published articles (Check_Status 1) of the section with the code, newest first.</summary>
		public static DataRow[] Published(string code)
		{
			return Rows(DBHelper.ExecuteDataTable(
				"select c.*, cs.SubjectID from Web_Content c inner join Web_ContentSubject cs on cs.ContentID = c.contentID " +
				"inner join TB_SUBJECT s on s.ID = cs.SubjectID where s.CODE = @code and cs.Check_Status = 1 " +
				"order by c.SEQUENCE desc, c.SEQUENCEDate desc, c.contentID desc", "@code", code));
		}

		/// <summary>The sections an article is placed in: ContentID, SubjectID, code, name, detailurl.</summary>
		public static DataTable Placements(int contentID)
		{
			return DBHelper.ExecuteDataTable(
				"select cs.ContentID, cs.SubjectID, s.CODE as code, s.NAME as name, s.DETAILURL as detailurl " +
				"from Web_ContentSubject cs inner join TB_SUBJECT s on s.ID = cs.SubjectID where cs.ContentID = @id order by cs.SubjectID",
				"@id", contentID);
		}

		/// <summary>The section's list (review) page {code}/list.html with every published article.</summary>
		public string WriteReview(string code, string subjectName)
		{
			string path = _prefix + code + "/list.html";
			StaticPage.Write(path, StaticPage.Page(subjectName, "<h1>" + StaticPage.Encode(subjectName) + "</h1>\r\n" + StaticPage.RenderLinks(Published(code), "")));
			return path;
		}

		/// <summary>The section's index page {code}/index.html with the newest IndexSize articles and a link to the list.</summary>
		public string WriteNdex(string code, string subjectName)
		{
			DataRow[] all = Published(code);
			DataRow[] top = new DataRow[Math.Min(IndexSize, all.Length)];
			Array.Copy(all, top, top.Length);
			string path = _prefix + code + "/index.html";
			StaticPage.Write(path, StaticPage.Page(subjectName, "<h1>" + StaticPage.Encode(subjectName) + "</h1>\r\n" +
				StaticPage.RenderLinks(top, "") + "\r\n<p><a href=\"list.html\">更多</a></p>"));
			return path;
		}

		/// <summary>Removes an article's page from one section's folder (when it leaves the section or is deleted).</summary>
		public bool DeleteDetail(string code, int contentID)
		{
			string file = StaticPage.PhysicalPath(DetailPath(_prefix, code, contentID));
			if (!System.IO.File.Exists(file))
				return false;
			System.IO.File.Delete(file);
			return true;
		}
	}
}
