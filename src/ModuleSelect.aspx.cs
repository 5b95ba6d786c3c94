/*
 * Builds a checkable module tree rooted at node "1". Page_Load adds the root and its direct
 * children; deeper levels load on demand through the ITreeViewAsyncCallback methods, which call
 * addChild with the expanded node's value as the parent ID.
 */
namespace Admin
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Beyondbit.CService.WebControls.TreeControl;
	using TreeNode = Beyondbit.CService.WebControls.TreeControl.TreeNode;
	using TreeNodeCollection = Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection;

	public class ModuleSelect : ParentPage, ITreeViewAsyncCallback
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

		/// <summary>
		/// Runs on every request, not only the first, rebuilding the root and its first level each
		/// time.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			TreeNode tn = new TreeNode("1","网上信息平台");
			tn.EnableChecked = true;
			tn.ImageUrl = "../tree/showDir.gif";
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
		/// Adds one collapsed, checkable node per row returned for parentId, with ST_ID as value
		/// and ST_Name as text. HasChildNodes is set without checking, so every node shows an
		/// expander and opening one triggers a callback that may return nothing.
		/// </summary>
		private void addChild(int parentId,TreeNodeCollection nodes)
		{
			DataAccess.DAOWeb_Module myDAOWeb_Module = new DataAccess.DAOWeb_Module();
			DataSet ds = myDAOWeb_Module.GetModuleBySTID(parentId);
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				TreeNode tn = new TreeNode(dr["ST_ID"].ToString(),dr["ST_Name"].ToString());
				tn.ImageUrl = "../tree/mulu.gif";
				tn.Expand = false;
				tn.HasChildNodes = true;
				tn.EnableChecked = true;
				nodes.Add(tn);
			}
		}
		
		public TreeNodeCollection TreeViewGetChildNodes(TreeNode parentNode)
		{
			TreeNodeCollection nodes = parentNode.ChildNodes;
			// The node value is the ST_ID string set in addChild, so it parses back to the parent
			// ID.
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
