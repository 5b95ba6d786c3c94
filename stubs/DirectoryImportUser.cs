// Stand-in for the web-service proxies of the single-sign-on server's import services: ImportUser (the portal's registered users) and RightImportService (sections into the right tree); data in stubs/org/.
using System;
using System.Data;
using System.Xml;
using DirectoryStandIn;

namespace obdeza.cn.sh.xh.hd
{
	/// <summary>The portal's registered (front) users as the sign-on server keeps them: stubs/org/frontusers.xml.
	/// Every member answers "-1" when it cannot do its work.</summary>
	public partial class ImportUser
	{
		private const string File = "frontusers.xml";
		private string _url = "";

		/// <summary>Address of the service; kept, the data are read from stubs/org/.</summary>
		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

		private static XmlDocument Users()
		{
			XmlDocument doc = DirectoryStore.Load(File);
			if (doc.DocumentElement == null)
				doc.AppendChild(doc.CreateElement("frontusers"));
			return doc;
		}

		private static XmlElement Find(XmlDocument doc, string uid)
		{
			return doc.DocumentElement.SelectSingleNode("user[@uid=" + DirectoryStore.Literal(uid) + "]") as XmlElement;
		}

		/// <summary>Adds a user; returns its new GUID, or "-1" when the login name is taken.</summary>
		public string AddUserByParam(string uid, string password, string nickName, string email, string name, string tel, string zip, string mobile, DateTime regTime)
		{
			XmlDocument doc = Users();
			if (uid == null || uid == "" || Find(doc, uid) != null)
				return "-1";
			XmlElement e = doc.CreateElement("user");
			string guid = Guid.NewGuid().ToString();
			e.SetAttribute("guid", guid);
			e.SetAttribute("uid", uid);
			e.SetAttribute("regTime", regTime.ToString("yyyy-MM-dd HH:mm:ss"));
			Fill(e, password, nickName, email, name, tel, zip, mobile);
			doc.DocumentElement.AppendChild(e);
			DirectoryStore.Save(doc, File);
			return guid;
		}

		/// <summary>Changes a user's data; "1" done, "-1" no such user.</summary>
		public string UpdateUser(string uid, string nickName, string password, string email, string name, string tel, string zip, string mobile)
		{
			XmlDocument doc = Users();
			XmlElement e = Find(doc, uid);
			if (e == null)
				return "-1";
			Fill(e, password, nickName, email, name, tel, zip, mobile);
			DirectoryStore.Save(doc, File);
			return "1";
		}

		/// <summary>Sets a user's password; "1" done, "-1" no such user.</summary>
		public string UpdatePassword(string uid, string password)
		{
			XmlDocument doc = Users();
			XmlElement e = Find(doc, uid);
			if (e == null)
				return "-1";
			e.SetAttribute("password", password);
			DirectoryStore.Save(doc, File);
			return "1";
		}

		/// <summary>Removes a user; "1" done, "-1" no such user.</summary>
		public string DeleteUser(string uid)
		{
			XmlDocument doc = Users();
			XmlElement e = Find(doc, uid);
			if (e == null)
				return "-1";
			doc.DocumentElement.RemoveChild(e);
			DirectoryStore.Save(doc, File);
			return "1";
		}

		private static void Fill(XmlElement e, string password, string nickName, string email, string name, string tel, string zip, string mobile)
		{
			e.SetAttribute("password", password ?? "");
			e.SetAttribute("nickName", nickName ?? "");
			e.SetAttribute("email", email ?? "");
			e.SetAttribute("name", name ?? "");
			e.SetAttribute("tel", tel ?? "");
			e.SetAttribute("zip", zip ?? "");
			e.SetAttribute("mobile", mobile ?? "");
		}
	}
}

namespace mh.cn.sh.xh.hd
{
	/// <summary>The same service under the portal's second web reference.</summary>
	public class ImportUser : obdeza.cn.sh.xh.hd.ImportUser
	{
	}
}

namespace mh.WebReference
{
	/// <summary>Copies the portal's sections (table TB_SUBJECT) into the directory as rights of application mhweb
	/// (stubs/org/subjects.xml: a Right per section, code = section id, nested as the sections are).</summary>
	public class RightImportService
	{
		private string _url = "";

		/// <summary>Address of the service; kept, the data are written to stubs/org/.</summary>
		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

		/// <summary>Rewrites the section rights from the database; returns the number of sections.</summary>
		public int Import()
		{
			DataTable dt = DataBase.DBHelper.ExecuteDataTable("select ID, NAME, PARENTID, SEQUENCE from TB_SUBJECT order by PARENTID, SEQUENCE, ID");
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("subjects");
			doc.AppendChild(root);
			System.Collections.Hashtable nodes = new System.Collections.Hashtable();
			foreach (DataRow r in dt.Rows)
			{
				XmlElement e = doc.CreateElement("Right");
				e.SetAttribute("code", r["ID"].ToString());
				e.SetAttribute("name", r["NAME"].ToString());
				e.SetAttribute("display", "false");
				e.SetAttribute("url", "SubjectList.aspx?Subject_ID=" + r["ID"]);
				e.SetAttribute("sortnum", r["SEQUENCE"].ToString());
				nodes[r["ID"].ToString()] = e;
			}
			foreach (DataRow r in dt.Rows)
			{
				XmlElement parent = nodes[r["PARENTID"].ToString()] as XmlElement;
				XmlElement e = (XmlElement)nodes[r["ID"].ToString()];
				if (parent != null && parent != e)
					parent.AppendChild(e);
				else
					root.AppendChild(e);
			}
			DirectoryStore.Save(doc, "subjects.xml");
			return dt.Rows.Count;
		}
	}
}
