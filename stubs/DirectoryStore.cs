// Stand-in for the data of the directory and single-sign-on server: reads departments, accounts and rights from stubs/org/.
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Web;
using System.Xml;

namespace DirectoryStandIn
{
	/// <summary>
	/// The directory's data, kept as XML files in one folder: orgs.xml (departments), users.xml (accounts),
	/// rights/&lt;app&gt;/*.xml (one menu area per file), subjects.xml (sections as rights) and frontusers.xml
	/// (the portal's registered users). The folder is appSettings["DirectoryDataPath"] (absolute, or relative to
	/// the web root), else ../stubs/org from the web root, else the first stubs/org found above the program.
	/// </summary>
	public static class DirectoryStore
	{
		private static readonly object _lock = new object();
		private static string _dataPath;

		public static string DataPath
		{
			get
			{
				if (_dataPath == null)
					_dataPath = FindDataPath();
				return _dataPath;
			}
			set { _dataPath = value; }
		}

		private static string FindDataPath()
		{
			string root = HttpContext.Current != null ? HttpRuntime.AppDomainAppPath : null;
			string setting = ConfigurationManager.AppSettings["DirectoryDataPath"];
			if (setting != null && setting != "")
				return Path.GetFullPath(Path.IsPathRooted(setting) ? setting : Path.Combine(root ?? AppDomain.CurrentDomain.BaseDirectory, setting));
			if (root != null && File.Exists(Path.Combine(root, "../stubs/org/users.xml")))
				return Path.GetFullPath(Path.Combine(root, "../stubs/org"));
			DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (dir != null)
			{
				string candidate = Path.Combine(dir.FullName, "stubs/org");
				if (File.Exists(Path.Combine(candidate, "users.xml")))
					return candidate;
				dir = dir.Parent;
			}
			throw new InvalidOperationException("目录服务数据（stubs/org）未找到，请设置 appSettings DirectoryDataPath。");
		}

		public static XmlDocument Load(string file)
		{
			XmlDocument doc = new XmlDocument();
			string path = Path.Combine(Path.Combine(DataPath, "changed"), file);
			if (!File.Exists(path))
				path = Path.Combine(DataPath, file);
			lock (_lock)
			{
				if (File.Exists(path))
					doc.Load(path);
			}
			return doc;
		}

		public static void Save(XmlDocument doc, string file)
		{
			lock (_lock)
			{
				// what the running service changes goes to changed/ (not tracked), over the shipped file
				Directory.CreateDirectory(Path.Combine(DataPath, "changed"));
				doc.Save(Path.Combine(Path.Combine(DataPath, "changed"), file));
			}
		}

		/// <summary>The account with this numeric id (dn); null when there is none.</summary>
		public static XmlElement UserByDn(string dn)
		{
			return Load("users.xml").SelectSingleNode("/users/user[@dn=" + Literal(dn) + "]") as XmlElement;
		}

		/// <summary>The account with this login name; null when there is none.</summary>
		public static XmlElement UserByUid(string uid)
		{
			return Load("users.xml").SelectSingleNode("/users/user[@uid=" + Literal(uid) + "]") as XmlElement;
		}

		/// <summary>The department with this id; null when there is none.</summary>
		public static XmlElement Org(string dn)
		{
			return Load("orgs.xml").SelectSingleNode("//org[@dn=" + Literal(dn) + "]") as XmlElement;
		}

		public static string OrgName(string dn)
		{
			XmlElement org = Org(dn);
			return org == null ? "" : org.GetAttribute("name");
		}

		/// <summary>A copy of a department without its sub-departments, with parentOrgDn.</summary>
		public static XmlElement OrgItem(XmlDocument owner, XmlElement org)
		{
			XmlElement e = owner.CreateElement("org");
			e.SetAttribute("dn", org.GetAttribute("dn"));
			e.SetAttribute("name", org.GetAttribute("name"));
			XmlElement parent = org.ParentNode as XmlElement;
			e.SetAttribute("parentOrgDn", parent != null && parent.Name == "org" ? parent.GetAttribute("dn") : "0");
			return e;
		}

		/// <summary>A user element as the directory hands it out: dn, uid, realName, orgDn, company (department name), email, tel.</summary>
		public static XmlElement UserItem(XmlDocument owner, XmlElement user)
		{
			XmlElement e = owner.CreateElement("user");
			e.SetAttribute("dn", user.GetAttribute("dn"));
			e.SetAttribute("uid", user.GetAttribute("uid"));
			e.SetAttribute("realName", user.GetAttribute("realName"));
			e.SetAttribute("orgDn", user.GetAttribute("orgDn"));
			e.SetAttribute("company", OrgName(user.GetAttribute("orgDn")));
			e.SetAttribute("email", user.GetAttribute("email"));
			e.SetAttribute("tel", user.GetAttribute("tel"));
			return e;
		}

		/// <summary>
		/// The right tree of a user for an application: UserRight / Right(app) / Right(platformSystem) / one Right per
		/// granted area (rights/&lt;app&gt;/*.xml, in sortnum order), then the user's section tree (subjects.xml from
		/// the section subjectRoot). Empty (just UserRight) for an unknown user.
		/// </summary>
		public static XmlDocument UserRightTree(string app, string userDn)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("UserRight");
			root.SetAttribute("app", app);
			root.SetAttribute("dn", userDn);
			doc.AppendChild(root);
			XmlElement user = UserByDn(userDn);
			if (user == null)
				return doc;

			XmlElement appNode = RightNode(doc, app, "门户网站管理");
			root.AppendChild(appNode);
			XmlElement platform = RightNode(doc, "platformSystem", "平台系统");
			appNode.AppendChild(platform);

			string areas = "," + user.GetAttribute("areas").Replace(" ", "") + ",";
			ArrayList granted = new ArrayList();
			string folder = Path.Combine(Path.Combine(DataPath, "rights"), app);
			if (Directory.Exists(folder))
			{
				string[] files = Directory.GetFiles(folder, "*.xml");
				Array.Sort(files, StringComparer.Ordinal);
				foreach (string file in files)
				{
					XmlDocument area = new XmlDocument();
					area.Load(file);
					XmlElement e = area.DocumentElement;
					if (areas == ",*," || areas.IndexOf("," + e.GetAttribute("code") + ",") >= 0)
						granted.Add(doc.ImportNode(e, true));
				}
			}
			granted.Sort(new SortnumComparer());
			foreach (XmlNode n in granted)
				platform.AppendChild(n);

			string subjectRoot = user.GetAttribute("subjectRoot");
			if (subjectRoot != "")
			{
				XmlNode subject = Load("subjects.xml").SelectSingleNode("//Right[@code=" + Literal(subjectRoot) + "]");
				if (subject != null)
					appNode.AppendChild(doc.ImportNode(subject, true));
			}
			return doc;
		}

		private static XmlElement RightNode(XmlDocument doc, string code, string name)
		{
			XmlElement e = doc.CreateElement("Right");
			e.SetAttribute("code", code);
			e.SetAttribute("name", name);
			e.SetAttribute("display", "true");
			e.SetAttribute("url", "");
			e.SetAttribute("sortnum", "0");
			return e;
		}

		/// <summary>An XPath string literal of any text.</summary>
		public static string Literal(string value)
		{
			if (value == null)
				value = "";
			if (value.IndexOf('\'') < 0)
				return "'" + value + "'";
			if (value.IndexOf('"') < 0)
				return "\"" + value + "\"";
			return "concat('" + value.Replace("'", "',\"'\",'") + "')";
		}

		private class SortnumComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				int a, b;
				int.TryParse(((XmlElement)x).GetAttribute("sortnum"), out a);
				int.TryParse(((XmlElement)y).GetAttribute("sortnum"), out b);
				return a.CompareTo(b);
			}
		}
	}
}
