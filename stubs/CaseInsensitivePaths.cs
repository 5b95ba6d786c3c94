// Stand-in for the case-insensitive file system the site was written for: a request for a page or file whose path differs
// only in letter case from an existing one ("proclaimlist.aspx", "../govmsg/EditInfo.aspx") is served from that one.
using System;
using System.Collections;
using System.IO;
using System.Web;

namespace Stubs.Web
{
	public class CaseInsensitivePathModule : IHttpModule
	{
		private static readonly Hashtable found = Hashtable.Synchronized(new Hashtable());

		public void Init(HttpApplication app)
		{
			app.BeginRequest += OnBeginRequest;
		}

		public void Dispose()
		{
		}

		private static void OnBeginRequest(object sender, EventArgs e)
		{
			HttpContext context = ((HttpApplication)sender).Context;
			HttpRequest request = context.Request;
			if (File.Exists(request.PhysicalPath) || Directory.Exists(request.PhysicalPath))
				return;
			string relative = request.AppRelativeCurrentExecutionFilePath.TrimStart('~', '/');
			string key = relative.ToLowerInvariant();
			string actual = (string)found[key];
			if (actual == null)
			{
				actual = Find(request.PhysicalApplicationPath, relative);
				if (actual == null)
					return;
				found[key] = actual;
			}
			context.RewritePath("~/" + actual, request.PathInfo, request.Url.Query.TrimStart('?'));
		}

		/// <summary>The path under root that matches relative ignoring case, as spelled on disk; null when there is none.</summary>
		private static string Find(string root, string relative)
		{
			string dir = root;
			string result = "";
			string[] parts = relative.Split('/');
			for (int i = 0; i < parts.Length; i++)
			{
				if (parts[i] == "")
					continue;
				string match = null;
				bool last = i == parts.Length - 1;
				foreach (string entry in last ? Directory.GetFileSystemEntries(dir) : Directory.GetDirectories(dir))
					if (String.Equals(Path.GetFileName(entry), parts[i], StringComparison.OrdinalIgnoreCase))
					{
						match = Path.GetFileName(entry);
						break;
					}
				if (match == null)
					return null;
				dir = Path.Combine(dir, match);
				result += (result == "" ? "" : "/") + match;
			}
			return result == "" ? null : result;
		}
	}
}
