// Stand-in for the web-service proxies of the directory's department services (OrgService, OrgService2); answers from stubs/org/orgs.xml.
using System;
using System.Xml;
using DirectoryStandIn;

namespace obdeza.orgService
{
	public class OrgService
	{
		private string _url = "";

		/// <summary>Address of the service; kept, the data are read from stubs/org/.</summary>
		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

		/// <summary>&lt;orgs&gt; with the direct sub-departments of a department (dn, name, parentOrgDn).</summary>
		public XmlNode getCurrentOrgAllOrgs(string orgDn)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("orgs");
			doc.AppendChild(root);
			XmlElement org = DirectoryStore.Org(orgDn);
			if (org != null)
				foreach (XmlNode child in org.ChildNodes)
					if (child is XmlElement && child.Name == "org")
						root.AppendChild(DirectoryStore.OrgItem(doc, (XmlElement)child));
			return root;
		}

		/// <summary>&lt;orgs&gt; with the one department (dn, name, parentOrgDn); empty when unknown.</summary>
		public XmlNode getOrgInfo(string orgDn)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("orgs");
			doc.AppendChild(root);
			XmlElement org = DirectoryStore.Org(orgDn);
			if (org != null)
				root.AppendChild(DirectoryStore.OrgItem(doc, org));
			return root;
		}
	}
}

namespace obdeza.OrgService2
{
	public class OrgService2
	{
		private string _url = "";

		/// <summary>Address of the service; kept, the data are read from stubs/org/.</summary>
		public string Url
		{
			get { return _url; }
			set { _url = value; }
		}

		/// <summary>&lt;orgs&gt; with the direct sub-departments of orgDn, each with its parentOrgDn and its own
		/// sub-departments nested inside it (the department itself, holding them, when includeSelf).</summary>
		public XmlNode getLowerOrg(string orgDn, bool includeSelf)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("orgs");
			doc.AppendChild(root);
			XmlElement org = DirectoryStore.Org(orgDn);
			if (org != null)
			{
				XmlElement lower = Nested(doc, org);
				if (includeSelf)
					root.AppendChild(lower);
				else
					while (lower.HasChildNodes)
						root.AppendChild(lower.FirstChild);
			}
			return root;
		}

		private static XmlElement Nested(XmlDocument doc, XmlElement org)
		{
			XmlElement item = DirectoryStore.OrgItem(doc, org);
			foreach (XmlElement lower in org.SelectNodes("org"))
				item.AppendChild(Nested(doc, lower));
			return item;
		}
	}
}

namespace mh.OrgService2
{
	/// <summary>The same service under the portal's second web reference.</summary>
	public class OrgService2 : obdeza.OrgService2.OrgService2
	{
	}
}
