// Saves a file posted through an <input type=file> under the public site folder (upload/<folder>/<yyyyMM>/) and names it.
using System;
using System.IO;
using System.Web.UI.HtmlControls;

namespace Common
{
	public partial class UpFile
	{
		/// <summary>The file name of a client path ("C:\a\b.pdf" or "/a/b.pdf" gives "b.pdf").</summary>
		public static string GetFileName(string clientPath)
		{
			string path = clientPath ?? "";
			int cut = Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/'));
			return path.Substring(cut + 1);
		}

		/// <summary>
		/// Saves the posted file under upload/folder/yyyyMM/ in the public site folder (appSettings WebDirPath) with a
		/// new name keeping the extension of fileName; returns its path from the site root ("/upload/folder/yyyyMM/name").
		/// </summary>
		public static string GetFilePath(string fileName, HtmlInputFile file, string folder)
		{
			string relative = "upload/" + folder + "/" + DateTime.Now.ToString("yyyyMM") + "/" +
				DateTime.Now.ToString("yyyyMMddHHmmssfff") + Guid.NewGuid().ToString("N").Substring(0, 6) + Path.GetExtension(fileName ?? "").ToLower();
			string physical = HtmlGenerate.StaticPage.PhysicalPath(relative);
			Directory.CreateDirectory(Path.GetDirectoryName(physical));
			file.PostedFile.SaveAs(physical);
			return "/" + relative;
		}
	}
}
