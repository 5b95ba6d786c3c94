/*
 * Builds a check-box organization tree for the current user from an organization web service. The
 * root comes from Session orgDn and DeptName. Admins get the children under id 1, and other users
 * get those under their own org id, which must parse as an integer. AppendChild calls
 * getCurrentOrgAllOrgs and adds one node per child element, reading its dn and name attributes and
 * linking to MailboxList.aspx. Any exception, such as a missing Session value, goes to the
 * console, and the page renders with an empty tree.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Web.Services;

namespace Admin.VindicateAffair
{
	/// <summary>
	/// SelectSubject 的摘要说明。
	/// </summary>
	public class SelectSubject : ParentTreePage
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView tvTree;
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;

		#region 页面初始化事件
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Session["orgDn"] serves both as the root's node id and as the category id in its
				// link.
				String orgId = Session["orgDn"].ToString();
				Beyondbit.CService.WebControls.TreeControl.TreeNode node = new Beyondbit.CService.WebControls.TreeControl.TreeNode(orgId,Session["DeptName"].ToString());
				node.ImageUrl = "../tree/showDir.gif";
				node.NavigateUrl = "MailboxList.aspx?categoryId="+orgId+"&categoryName=信箱管理";
				node.Target = "right";
				node.HasChildNodes = true;
				node.Expand = true;
				node.EnableChecked = true;
				// Only the id passed to AppendChild differs between the two branches; the root
				// node is the same.
				if (IsAdmin())
				{
					AppendChild(1,node.ChildNodes);
				}
				else
				{
					AppendChild(Int32.Parse(orgId),node.ChildNodes);
				}
				// The root is added last, so an exception anywhere above leaves tvTree with no
				// nodes.
				tvTree.ChildNodes.Add(node);
			}
			catch(System.Exception x)
			{
				Console.Write(x);
			}
		}
		#endregion

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		#region 向树结点中填充结点数据
		protected override void AppendChild(int parentId, Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection nodes)
		{
			XmlDocument doc = new XmlDocument();
			XmlNode root;
			obdeza.orgService.OrgService org = new obdeza.orgService.OrgService();
			// The endpoint is read from the OrgServiceUrl app setting on every call; a missing
			// setting throws, and Page_Load's catch absorbs it.
			org.Url = System.Configuration.ConfigurationSettings.AppSettings["OrgServiceUrl"].ToString();
			// The service's returned node is reparsed from its OuterXml, so root is that returned
			// element and only its direct children become tree nodes.
			doc.LoadXml(org.getCurrentOrgAllOrgs(parentId.ToString()).OuterXml);
			root = doc.DocumentElement;
			for(int i=0;i<root.ChildNodes.Count;i++)
			{
				XmlNode childNode = root.ChildNodes[i];
				// 映射相应的属性   
				Beyondbit.CService.WebControls.TreeControl.TreeNode node=
					new Beyondbit.CService.WebControls.TreeControl.TreeNode(childNode.Attributes["dn"].Value,childNode.Attributes["name"].Value);
				node.ImageUrl = "../tree/mulu.gif";
				node.NavigateUrl = "MailboxList.aspx?categoryId="+childNode.Attributes["dn"].Value+"&categoryName="+childNode.Attributes["name"].Value;
				node.Target = "right";
				node.Expand = false;
				node.HasChildNodes = true;
				node.EnableChecked = true;
				nodes.Add(node);
			}
		}
		#endregion
	}
}
