/*
 * Shows an organisation tree under a root node with id 1, labelled with the session's DeptName.
 * Children come from the org web service, whose URL is read from the OrgServiceUrlNew app setting.
 * AppendChild overrides the base page's hook, so it fills the root's first level at load and also
 * serves later async expansions. Each returned XML child becomes a node whose value is its dn
 * attribute and whose text is its name attribute.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Admin.MailManage;
using Beyondbit.CService.WebControls.TreeControl;
using TreeNode = Beyondbit.CService.WebControls.TreeControl.TreeNode;
using TreeNodeCollection = Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection;

namespace Admin.ProceedingManager
{
	public class AllDeptCentralismTree : ParentTreePage
	{
		protected System.Web.UI.WebControls.Label Title;
		protected Beyondbit.CService.WebControls.TreeControl.TreeView tvTree;

	#region Web 窗体设计器生成的代码

		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if( !IsPostBack ) InitTreeView();
		}
		#region 初始化树
		private void InitTreeView()
		{
			//ALLNODE
			string id="1";
			// Session["DeptName"] must be set before this page loads, since ToString is called on
			// it directly.
			TreeNode allNode = new TreeNode(id,Session["DeptName"].ToString() );
			allNode.ImageUrl ="../tree/showDir.gif";
			allNode.Target="right";
			allNode.HasChildNodes=true;
			allNode.Expand=true;
			allNode.EnableChecked=false;
			// The first level is loaded now; deeper levels load only when a node is expanded.
			this.AppendChild( int.Parse(id),allNode.ChildNodes);
			this.tvTree.ChildNodes.Add(allNode);
		}
		#endregion

		#region 增加子节点
		/// <summary>
		/// 载入子树
		/// </summary>
		/// <param name="parentId">父节点ID,0为根节点</param>
		/// <param name="nodes">子树所在的树</param>		
		protected override void AppendChild(int parentId, TreeNodeCollection nodes)
		{
			
			System.Xml.XmlDocument xmldoc=new System.Xml.XmlDocument();
			System.Xml.XmlNode root;
            obdeza.OrgService2.OrgService2 orn = new obdeza.OrgService2.OrgService2();
            orn.Url = System.Configuration.ConfigurationSettings.AppSettings["OrgServiceUrlNew"].ToString();
            xmldoc.LoadXml(orn.getLowerOrg(parentId.ToString(), false).OuterXml);
			
			root=xmldoc.DocumentElement;
			for(int i=0;i< root.ChildNodes.Count;i++)
			{
				System.Xml.XmlNode x=root.ChildNodes[i];
				TreeNode node = new TreeNode(x.Attributes["dn"].Value,x.Attributes["name"].Value);
				node.ImageUrl ="../tree/mulu.gif";
				node.Expand=false;
				// Under the root (parentId 1), only the first five children (i from 0 to 4) get a
				// checkbox.
				if(parentId ==1 && i >4)
				{
					node.EnableChecked=false;
				}
				else
				{
					node.EnableChecked=true;
				}
				// An element with no child XML nodes is shown without an expand control.
				if(((System.Xml.XmlNode)(root.ChildNodes.Item(i))).ChildNodes.Count == 0)
				{
					node.HasChildNodes=false;
				}
				else
				{
					node.HasChildNodes=true;
				}
				nodes.Add(node);
			}
		}

		#endregion
		protected override void OnInit(EventArgs e)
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
