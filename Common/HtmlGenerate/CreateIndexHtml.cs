// Saves a page of the running public site (a section's home page) as a static file in the site folder (appSettings WebDirPath).
using System;
using Common.HtmlCreateSerivice;

namespace Common.HtmlGenerate
{
	public partial class CreateIndexHtml
	{
		/// <summary>Fetches url and writes its HTML as WebDirPath/name; returns the file's path.</summary>
		public static string ConvertToHtml(string url, string name)
		{
			string html = HtmlGenerateBaseService.getUrltoHtml(url);
			return HtmlGenerateBaseService.WriteToFile(html, StaticPage.WebDir, name);
		}
	}
}
