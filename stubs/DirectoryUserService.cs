// Stand-in for the web-service proxy of the directory's user service (centralism UserService: sign-in, user info, users of a department, right trees); answers from stubs/org/.
using System;
using System.Xml;
using DirectoryStandIn;

namespace obdeza.centralism
{
	public class UserService
	{
		private string _url = "";

		/// <summary>Address of the service; kept, the data are read from stubs/org/.</summary>
		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

		/// <summary>Checks an account: the user element (as getUserInfo hands it out) when login name and
		/// password match, else null.</summary>
		public XmlNode checkUser(string uid, string password)
		{
			XmlElement user = DirectoryStore.UserByUid(uid);
			if (user == null || user.GetAttribute("password") != password)
				return null;
			XmlDocument doc = new XmlDocument();
			return doc.AppendChild(DirectoryStore.UserItem(doc, user));
		}

		/// <summary>&lt;users&gt; with the user element of this id (dn, uid, realName, orgDn, company, ...); empty when unknown.</summary>
		public XmlNode getUserInfo(string userDn, string attributes)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("users");
			doc.AppendChild(root);
			XmlElement user = DirectoryStore.UserByDn(userDn);
			if (user != null)
				root.AppendChild(DirectoryStore.UserItem(doc, user));
			return root;
		}

		/// <summary>&lt;users&gt; with the users of one department.</summary>
		public XmlNode queryOrgUsers(string orgDn, string attributes)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("users");
			doc.AppendChild(root);
			foreach (XmlElement user in DirectoryStore.Load("users.xml").SelectNodes("/users/user[@orgDn=" + DirectoryStore.Literal(orgDn) + "]"))
				root.AppendChild(DirectoryStore.UserItem(doc, user));
			return root;
		}

		/// <summary>The whole right tree of the user for an application (the document: UserRight / Right app /
		/// Right platformSystem / areas / menus / links, and the section tree).</summary>
		public XmlNode getUserRight(string app, string userDn, bool withChildren, string attributes)
		{
			return DirectoryStore.UserRightTree(app, userDn);
		}

		/// <summary>The right with code parentCode in the user's tree, with its children down to levels levels;
		/// an empty Right element when the user has no such right.</summary>
		public XmlNode getUserRightNLevel(string app, string userDn, string attributes, string parentCode, int levels)
		{
			XmlDocument tree = DirectoryStore.UserRightTree(app, userDn);
			XmlDocument doc = new XmlDocument();
			XmlNode found = tree.DocumentElement.SelectSingleNode("descendant::Right[@code=" + DirectoryStore.Literal(parentCode) + "]");
			if (found == null)
				return doc.AppendChild(doc.CreateElement("Right"));
			XmlNode copy = doc.AppendChild(doc.ImportNode(found, true));
			Prune(copy, levels);
			return copy;
		}

		private static void Prune(XmlNode node, int levels)
		{
			if (levels <= 0)
			{
				while (node.HasChildNodes)
					node.RemoveChild(node.FirstChild);
				return;
			}
			foreach (XmlNode child in node.ChildNodes)
				Prune(child, levels - 1);
		}
	}
}

namespace mh.centralism
{
	/// <summary>The same service under the portal's second web reference.</summary>
	public class UserService : obdeza.centralism.UserService
	{
	}
}
