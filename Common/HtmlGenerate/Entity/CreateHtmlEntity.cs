// Where a static-page job logs its failures: the file CreateHtmlLog.txt in the folder of appSettings LogPath (no log when the key is empty).
using System;
using System.Configuration;
using System.IO;

namespace Common.HtmlGenerate.Entity
{
	public partial class CreateHtmlEntity
	{
		private string _logPath = "";

		public CreateHtmlEntity()
		{
			string dir = ConfigurationManager.AppSettings["LogPath"];
			if (dir != null && dir.Trim() != "")
			{
				dir = StaticPage.MapDir(dir.Replace('\\', '/'));
				Directory.CreateDirectory(dir);
				_logPath = Path.Combine(dir, "CreateHtmlLog.txt");
			}
		}

		public bool IsWriteLog
		{
			get { return _logPath != ""; }
		}

		public string LogPath
		{
			get { return _logPath; }
		}
	}
}
