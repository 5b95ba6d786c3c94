// Writes the static service page of one common work: the public proceedings filed under it (WebDirPath + ServicePath, <CW_ID>.html).
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Text;
using DataAccess;
using DataCommon;

namespace Common.HtmlCreateSerivice
{
	public class CreateSingelHtml
	{
		/// <summary>Writes the page of the common work the item is now linked to (Cw_id, Name).</summary>
		public static void CreateSingelList(DTOWeb_Service dto)
		{
			WriteList(dto.Cw_id, dto.Name);
		}

		/// <summary>Writes again the page of a common work the item was linked to before the edit (Cw_idnew, Namenew).</summary>
		public static void CreateSingelListModity(DTOWeb_Service dto)
		{
			WriteList(dto.Cw_idnew, dto.Namenew);
		}

		/// <summary>The folder of the service pages: appSettings WebDirPath joined with ServicePath, under the site's folder when relative.</summary>
		public static string ServiceDir()
		{
			string dir = Path.Combine(ConfigurationManager.AppSettings["WebDirPath"], ConfigurationManager.AppSettings["ServicePath"].Trim('\\', '/'));
			if (!Path.IsPathRooted(dir))
				dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dir);
			return dir;
		}

		/// <summary>Escapes text for HTML (System.Web's encoder would switch the configuration to web.config outside a web site).</summary>
		private static string Enc(string s)
		{
			return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
		}

		private static void WriteList(string cwId, string name)
		{
			cwId = cwId.Trim();
			DataSet ds = new DAOWeb_TB_COMMONPROCEED().GetPublicProcByCW_ID(cwId);
			StringBuilder sb = new StringBuilder();
			sb.Append("<html><head><meta charset=\"utf-8\"><title>").Append(Enc(name)).Append("</title></head><body>\n");
			sb.Append("<h3>").Append(Enc(name)).Append("</h3>\n<ul>\n");
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				string url = row["PR_URL"].ToString();
				string title = Enc(row["PR_NAME"].ToString());
				sb.Append("<li>");
				if (url != "")
					sb.Append("<a href=\"").Append(Enc(url)).Append("\">").Append(title).Append("</a>");
				else
					sb.Append(title);
				sb.Append(" (").Append(Enc(row["DT_NAME"].ToString())).Append(")</li>\n");
			}
			sb.Append("</ul>\n</body></html>\n");
			string dir = ServiceDir();
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, cwId + ".html"), sb.ToString(), new UTF8Encoding(false));
		}
	}
}
