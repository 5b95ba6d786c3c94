/*
 * Builds a department tree whose root is the current user's organisation, taken from session, and
 * loads child organisations from an external organisation web service. Admins start the listing
 * from organisation 1, and other users start from their own orgDn. AppendChild overrides the base
 * tree page and turns each child element of the service's XML into a tree node.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls.TreeControl;
using System.Xml;
using obdeza.OrgService2;
using Admin.MailManage;


namespace Admin.ProceedingManager
{
	/// <summary>
	/// xj版本综合控制的树
	/// </summary>
	public class xhDeptCentralismTree : ParentTreePage
	{
		protected System.Web.UI.WebControls.Label Title;
		protected TreeView tvTree;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack )
				InitTreeView();
		}
		
		private void InitTreeView()
		{
			string orgDn = Session["orgDn"].ToString();
			TreeNode tn = new TreeNode(orgDn,Session["DeptName"].ToString());
			tn.ImageUrl = "../tree/showDir.gif";
			tn.Target = "right";
			tn.HasChildNodes = true;
			tn.Expand = true;
			tn.EnableChecked = false;
			
			if(IsAdmin())
				AppendChild(1,tn.ChildNodes);
			else
				AppendChild(Int32.Parse(orgDn),tn.ChildNodes);

			tvTree.ChildNodes.Add(tn);
		}

		protected override void AppendChild(int parentId, TreeNodeCollection nodes)
		{
			XmlDocument xd = new XmlDocument();
			//可以请求的服务器由配置文件指定
			OrgService2 os = new OrgService2();
			os.Url = System.Configuration.ConfigurationSettings.AppSettings["OrgServiceUrlNew"].ToString();
			// The service URL is read from the OrgServiceUrlNew app setting on every call, and the
			// returned XML is loaded into a new document so that its root's child elements can be
			// walked.
			xd.LoadXml(os.getLowerOrg(parentId.ToString(),false).OuterXml);
			
			XmlNode node = xd.DocumentElement;
			for (int i=0;i<node.ChildNodes.Count;i++)
			{
				XmlNode child = node.ChildNodes[i];
				TreeNode dir = new TreeNode(child.Attributes["dn"].Value,child.Attributes["name"].Value);
				dir.ImageUrl = "../tree/mulu.gif";
				dir.Expand = false;
				// Under organisation 1, only the first five children (indexes 0 to 4) can be
				// checked; from the sixth onward, checking is disabled.
				if(i >4&&parentId==1)
					dir.EnableChecked = false;
				else
					dir.EnableChecked = true;
				// HasChildNodes follows whether the returned element has nested elements; the tree
				// node is marked unexpanded either way.
				if (node.ChildNodes.Item(i).ChildNodes.Count==0)
					dir.HasChildNodes = false;
				else
					dir.HasChildNodes = true;
				nodes.Add(dir);
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
