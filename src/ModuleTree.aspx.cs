/*
 * Navigation tree of modules: each node links to ModuleList.aspx for its ST_ID and opens in the
 * frame named "right". Page_Load builds the root and its first level, and the callback methods
 * load deeper levels on demand through addChild, in the same way as ModuleSelect but without check
 * boxes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls.TreeControl;
using TreeNode = Beyondbit.CService.WebControls.TreeControl.TreeNode;
using TreeNodeCollection = Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection;

namespace Admin
{
	public class ModuleTree : ParentPage, ITreeViewAsyncCallback
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;

		#region   Web   窗体设计器生成的代码	
		public string SkinPath
		{
			get
			{
				return Skin;
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			TreeNode tn = new TreeNode("1","网上信息平台");
            tn.ImageUrl = "../tree/showDir.gif";
			// The root link uses ST_ID=1, matching the default ModuleList falls back to.
			tn.NavigateUrl = "ModuleList.aspx?ST_ID=1";
			tn.Target = "right";
			tn.HasChildNodes = true;
			tn.Expand = true;
			addChild(1,tn.ChildNodes);
			TreeView1.ChildNodes.Add(tn);
		}

		public String TreeViewGetChildHtml(TreeNode node)
		{
			return "<hr width=500>" + node.Text + "<hr width=500>";
		}

		/// <summary>
		/// Adds one collapsed node per child row returned for parentId; HasChildNodes is always
		/// true, so any node can be expanded and an empty result just shows no children.
		/// </summary>
		private void addChild(int parentId,TreeNodeCollection nodes)
		{
			DataAccess.DAOWeb_Module myDAOWeb_Module = new DataAccess.DAOWeb_Module();
			DataSet ds = myDAOWeb_Module.GetModuleBySTID(parentId);
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				TreeNode tn = new TreeNode(dr["ST_ID"].ToString(),dr["ST_Name"].ToString());
				tn.ImageUrl = "../tree/mulu.gif";
				tn.NavigateUrl = "ModuleList.aspx?ST_ID="+dr["ST_ID"].ToString();
				tn.Target = "right";
				tn.Expand = false;
				tn.HasChildNodes = true;
				nodes.Add(tn);
			}
		}
		
		public TreeNodeCollection TreeViewGetChildNodes(TreeNode parentNode)
		{
			TreeNodeCollection nodes = parentNode.ChildNodes;
			// Parses the node's ST_ID value back into an int to fetch that node's children.
			addChild(Convert.ToInt32(parentNode.Value),nodes);
			return nodes;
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
		#endregion
	}
}
