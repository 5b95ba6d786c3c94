// Builds a sub-site's static pages from its templates: article pages, list pages, the section index and the site index.
using System;
using System.Collections;
using System.Data;
using System.Text;
using Common.HtmlGenerate;
using DataAccess;
using DataCommon;

namespace Common.SubWebSiteHtmlGenerate
{
	/// <summary>
	/// Pages go under {DirectoryName}/ of the site folder: {CODE}/{contentID}.html (template DetailTemplate: {$Title},
	/// {$SubTitle}, {$Source}, {$PublishDate}, {$Author}, {$Content}, {$Attachments}, {$SubjectName}), {CODE}/list_{n}.html
	/// and {CODE}/index.html (ListTemplate: {$SubjectName}, {$List}, {$Pager}, {$PageIndex}, {$PageCount}) and index.html
	/// (IndexTemplate: {$SubjectName}, {$List}, {$List:CODE}, {$List:CODE:N}).
	/// </summary>
	public partial class StaticHtml : StaticHtmlBase
	{
		public const string DefaultListTemplate = "<h1>{$SubjectName}</h1>\r\n{$List}\r\n<div class=\"pager\">{$Pager}</div>";
		public const string DefaultIndexTemplate = "<h1>{$SubjectName}</h1>\r\n{$List}";

		/// <summary>Builds the pages model.Type names for the section; returns how many files were written.</summary>
		public int StartStaticHtml(StaticModel model, DTOWeb_Subject subject)
		{
			string type = (model.Type ?? "").ToLower();
			if (type == "detail")
				return CreateDetail(model, subject);
			if (type == "list")
				return CreateList(subject, model.IsAllCreat ? int.MaxValue : 1);
			if (type == "codeindex")
				return CreateCodeIndex(subject);
			if (type == "portalindex" || type == "index")
				return CreatePortalIndex(subject);
			throw new ArgumentException("未知的静态页类型：" + model.Type);
		}

		private int CreateDetail(StaticModel model, DTOWeb_Subject subject)
		{
			DataRow[] rows;
			if (model.ContenID != null && model.ContenID.Trim() != "")
			{
				DataTable one = new DAOWeb_Content().GetContentBycontentID(Convert.ToInt32(model.ContenID)).Tables[0];
				rows = new DataRow[one.Rows.Count];
				one.Rows.CopyTo(rows, 0);
			}
			else
				rows = Articles(subject.id, !model.IsAllCreat);
			string template = Template(subject.DetailTemplate);
			string prefix = SitePrefix(subject);
			foreach (DataRow row in rows)
			{
				int contentID = Convert.ToInt32(row["contentID"]);
				Hashtable values = StaticPage.DetailValues(row, StaticPage.Attachments(contentID), subject.NAME);
				string path = prefix + subject.CODE + "/" + contentID + ".html";
				StaticPage.Write(path, Render(template, StaticPage.DefaultDetailTemplate, values, Convert.ToString(row["TITLE"])));
				StaticPage.Record(contentID, subject.id, StaticPage.KindSubWebSite, path);
			}
			return rows.Length;
		}

		private static string ListFile(int page)
		{
			return "list_" + page + ".html";
		}

		private Hashtable ListValues(DTOWeb_Subject subject, DataRow[] all, int page, int pageCount)
		{
			int start = (page - 1) * ListPageSize;
			DataRow[] rows = new DataRow[Math.Max(0, Math.Min(ListPageSize, all.Length - start))];
			Array.Copy(all, start, rows, 0, rows.Length);
			StringBuilder pager = new StringBuilder();
			for (int p = 1; p <= pageCount; p++)
			{
				if (p == page)
					pager.Append("<span>" + p + "</span> ");
				else
					pager.Append("<a href=\"" + ListFile(p) + "\">" + p + "</a> ");
			}
			Hashtable values = new Hashtable();
			values["SubjectName"] = StaticPage.Encode(subject.NAME);
			values["List"] = StaticPage.RenderLinks(rows, "");
			values["Pager"] = pager.ToString().Trim();
			values["PageIndex"] = page;
			values["PageCount"] = pageCount;
			return values;
		}

		/// <summary>Writes list pages 1..maxPages (as far as there are pages).</summary>
		private int CreateList(DTOWeb_Subject subject, int maxPages)
		{
			DataRow[] all = Articles(subject.id, false);
			int pageCount = Math.Max(1, (all.Length + ListPageSize - 1) / ListPageSize);
			string template = Template(subject.ListTemplate);
			string prefix = SitePrefix(subject) + subject.CODE + "/";
			int written = 0;
			for (int page = 1; page <= pageCount && page <= maxPages; page++)
			{
				StaticPage.Write(prefix + ListFile(page), Render(template, DefaultListTemplate, ListValues(subject, all, page, pageCount), subject.NAME));
				written++;
			}
			return written;
		}

		/// <summary>The section's index page: its first list page as {CODE}/index.html.</summary>
		private int CreateCodeIndex(DTOWeb_Subject subject)
		{
			DataRow[] all = Articles(subject.id, false);
			int pageCount = Math.Max(1, (all.Length + ListPageSize - 1) / ListPageSize);
			StaticPage.Write(SitePrefix(subject) + subject.CODE + "/index.html",
				Render(Template(subject.ListTemplate), DefaultListTemplate, ListValues(subject, all, 1, pageCount), subject.NAME));
			return 1;
		}

		/// <summary>The sub-site's home page index.html from IndexTemplate.</summary>
		private int CreatePortalIndex(DTOWeb_Subject subject)
		{
			DataRow[] all = Articles(subject.id, false);
			DataRow[] top = new DataRow[Math.Min(IndexListSize, all.Length)];
			Array.Copy(all, top, top.Length);
			Hashtable values = new Hashtable();
			values["SubjectName"] = StaticPage.Encode(subject.NAME);
			values["List"] = StaticPage.RenderLinks(top, subject.CODE + "/");
			string html = Render(Template(subject.IndexTemplate), DefaultIndexTemplate, values, subject.NAME);
			StaticPage.Write(SitePrefix(subject) + "index.html", FillSectionLists(html));
			return 1;
		}
	}
}
