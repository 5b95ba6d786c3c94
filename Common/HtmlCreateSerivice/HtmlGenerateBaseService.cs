// Saves a page of the running public site as a static file: fetches the page's HTML over HTTP and writes it under a folder.
using System;
using System.IO;
using System.Net;
using System.Text;
using Common.HtmlGenerate;

namespace Common.HtmlCreateSerivice
{
	public partial class HtmlGenerateBaseService
	{
		/// <summary>The HTML the URL answers with, read in the charset the server names (UTF-8 when it names none).</summary>
		public static string getUrltoHtml(string url)
		{
			using (WebClient client = new WebClient())
			{
				byte[] data = client.DownloadData(url);
				Encoding encoding = Encoding.UTF8;
				string type = client.ResponseHeaders == null ? null : client.ResponseHeaders["Content-Type"];
				int at = type == null ? -1 : type.ToLower().IndexOf("charset=");
				if (at >= 0)
				{
					try { encoding = Encoding.GetEncoding(type.Substring(at + 8).Trim().Trim('"', ';')); }
					catch (ArgumentException) { }
				}
				return encoding.GetString(data);
			}
		}

		/// <summary>Writes the HTML (UTF-8) as dir/fileName, creating the folder; dir may use either slash and is taken from the site folder unless rooted. Returns the file's path.</summary>
		public static string WriteToFile(string html, string dir, string fileName)
		{
			string folder = StaticPage.MapDir((dir ?? "").Replace('\\', '/'));
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, fileName);
			File.WriteAllText(path, html, new UTF8Encoding(false));
			return path;
		}
	}
}
