// Writes the static HTML pages of articles and sections under the site folder (appSettings WebDirPath) and keeps a record of each article page (table Web_StaticHtmlFile).
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using DataBase;

namespace Common.HtmlGenerate
{
	public partial class StaticPage
	{
		public const string KindMain = "Main";
		public const string KindEgov = "Egov";
		public const string KindSubWebSite = "SubWebSite";

		private static string _webDir;
		private static string _webUrl;

		/// <summary>Physical folder of the public site: appSettings WebDirPath, relative to the application folder unless rooted.</summary>
		public static string WebDir
		{
			get
			{
				if (_webDir == null)
					_webDir = MapDir(ConfigurationManager.AppSettings["WebDirPath"] ?? "web");
				return _webDir;
			}
			set { _webDir = value; }
		}

		/// <summary>URL of that folder (appSettings WebDirPathX), used for links to uploaded files.</summary>
		public static string WebUrl
		{
			get
			{
				if (_webUrl == null)
					_webUrl = ConfigurationManager.AppSettings["WebDirPathX"] ?? "";
				return _webUrl;
			}
			set { _webUrl = value; }
		}

		/// <summary>A folder setting as a physical path: "~/x" and "x" are taken from the application folder, a rooted path stays.</summary>
		public static string MapDir(string dir)
		{
			string root = HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory;
			string d = (dir ?? "").Trim();
			if (d.StartsWith("~"))
				d = d.Substring(1);
			else if (Path.IsPathRooted(d))
				return d;
			return Path.Combine(root, d.Replace('\\', '/').TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
		}

		/// <summary>Physical path of a path relative to the site folder.</summary>
		public static string PhysicalPath(string relativePath)
		{
			return Path.Combine(WebDir, relativePath.Replace('\\', '/').TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
		}

		/// <summary>Writes the page (UTF-8), creating its folders; returns the physical path.</summary>
		public static string Write(string relativePath, string html)
		{
			string path = PhysicalPath(relativePath);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, html, new UTF8Encoding(false));
			return path;
		}

		public static string Encode(string text)
		{
			return HttpUtility.HtmlEncode(text ?? "");
		}

		/// <summary>Replaces each {$Key} of the template by its value.</summary>
		public static string Fill(string template, Hashtable values)
		{
			StringBuilder sb = new StringBuilder(template);
			foreach (DictionaryEntry entry in values)
				sb.Replace("{$" + entry.Key + "}", Convert.ToString(entry.Value));
			return sb.ToString();
		}

		public static string Page(string title, string body)
		{
			return "<!DOCTYPE html>\r\n<html><head><meta charset=\"utf-8\"><title>" + Encode(title) + "</title></head>\r\n<body>\r\n" + body + "\r\n</body></html>\r\n";
		}

		private static string Text(DataRow row, string column)
		{
			if (!row.Table.Columns.Contains(column) || row.IsNull(column))
				return "";
			return Convert.ToString(row[column]);
		}

		private static string DateText(DataRow row, string column)
		{
			if (!row.Table.Columns.Contains(column) || row.IsNull(column))
				return "";
			return Convert.ToDateTime(row[column]).ToString("yyyy-MM-dd");
		}

		/// <summary>The values a detail page shows: Title, SubTitle, Source, PublishDate, Author, Content, Attachments, SubjectName.</summary>
		public static Hashtable DetailValues(DataRow content, DataRow[] attachments, string subjectName)
		{
			Hashtable values = new Hashtable();
			values["Title"] = Encode(Text(content, "TITLE"));
			values["SubTitle"] = Encode(Text(content, "SubTITLE"));
			values["Source"] = Encode(Text(content, "SOURCE"));
			values["PublishDate"] = DateText(content, "StartTIME");
			values["Author"] = Encode(Text(content, "AuthorName"));
			values["Content"] = Text(content, "CONTENT");
			values["SubjectName"] = Encode(subjectName);
			StringBuilder list = new StringBuilder();
			if (attachments != null && attachments.Length > 0)
			{
				list.Append("<ul class=\"attach\">");
				foreach (DataRow a in attachments)
				{
					string path = Text(a, "FILEPATH");
					string name = Encode(Text(a, "FILENAME"));
					if (path != "")
						list.Append("<li><a href=\"" + Encode(PublicMethod.ReplaceDoubleSlash(WebUrl + "/" + path)) + "\">" + name + "</a></li>");
					else
						list.Append("<li>" + name + "</li>");
				}
				list.Append("</ul>");
			}
			values["Attachments"] = list.ToString();
			return values;
		}

		public const string DefaultDetailTemplate =
			"<div class=\"subject\">{$SubjectName}</div>\r\n<h1>{$Title}</h1>\r\n<h2>{$SubTitle}</h2>\r\n" +
			"<div class=\"info\">来源：{$Source} 发布日期：{$PublishDate}</div>\r\n<div class=\"content\">{$Content}</div>\r\n{$Attachments}";

		/// <summary>A whole detail page of an article in the built-in layout.</summary>
		public static string RenderDetail(DataRow content, DataRow[] attachments, string subjectName)
		{
			return Page(Text(content, "TITLE"), Fill(DefaultDetailTemplate, DetailValues(content, attachments, subjectName)));
		}

		/// <summary>A list of links to the articles' pages ("{contentID}.html" after hrefPrefix), newest first as given.</summary>
		public static string RenderLinks(DataRow[] rows, string hrefPrefix)
		{
			StringBuilder sb = new StringBuilder("<ul class=\"list\">");
			foreach (DataRow row in rows)
			{
				sb.Append("<li><a href=\"" + hrefPrefix + Text(row, "contentID") + ".html\">" + Encode(Text(row, "TITLE")) + "</a>");
				string date = DateText(row, "StartTIME");
				if (date != "")
					sb.Append(" <span>" + date + "</span>");
				sb.Append("</li>");
			}
			sb.Append("</ul>");
			return sb.ToString();
		}

		/// <summary>The attachments of an article (without their bytes).</summary>
		public static DataRow[] Attachments(int contentID)
		{
			DataTable table = DBHelper.ExecuteDataTable(
				"select pubattachID, TABLEID, FILENAME, CONTENTTYPE, CONTENTSIZE, FILEPATH from Web_Pubattach " +
				"where TABLENAME = 'Content' and TABLEID = @id order by pubattachID", "@id", contentID);
			DataRow[] rows = new DataRow[table.Rows.Count];
			table.Rows.CopyTo(rows, 0);
			return rows;
		}

		/// <summary>Notes that the article's page in the section was written (Web_StaticHtmlFile and Web_ContentSubject.IsCreateHtml / htmlCreateTime).</summary>
		public static void Record(int contentID, int subjectID, string kind, string relativePath)
		{
			DateTime now = DateTime.Now;
			DBHelper.ExecuteNonQuery(
				"insert into Web_StaticHtmlFile (ContentID, SubjectID, Kind, FilePath, CreateTime) values (@cid, @sid, @kind, @path, @t) " +
				"on duplicate key update ContentID = @cid, SubjectID = @sid, Kind = @kind, CreateTime = @t",
				"@cid", contentID, "@sid", subjectID, "@kind", kind, "@path", relativePath.Replace('\\', '/'), "@t", now);
			DBHelper.ExecuteNonQuery(
				"update Web_ContentSubject set IsCreateHtml = 1, htmlCreateTime = @t where ContentID = @cid and SubjectID = @sid",
				"@t", now, "@cid", contentID, "@sid", subjectID);
		}

		/// <summary>Deletes the recorded pages of an article of the given kinds (files and records); returns how many files went.</summary>
		public static int DeleteRecorded(int contentID, params string[] kinds)
		{
			int deleted = 0;
			foreach (string kind in kinds)
			{
				DataTable files = DBHelper.ExecuteDataTable(
					"select FilePath from Web_StaticHtmlFile where ContentID = @cid and Kind = @kind", "@cid", contentID, "@kind", kind);
				foreach (DataRow row in files.Rows)
				{
					string path = PhysicalPath(row["FilePath"].ToString());
					if (File.Exists(path))
					{
						File.Delete(path);
						deleted++;
					}
				}
				DBHelper.ExecuteNonQuery("delete from Web_StaticHtmlFile where ContentID = @cid and Kind = @kind", "@cid", contentID, "@kind", kind);
			}
			return deleted;
		}
	}
}
