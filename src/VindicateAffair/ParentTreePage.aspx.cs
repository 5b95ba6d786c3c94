/*
 * Base page for tree pages that answer asynchronous expand requests. When a node expands,
 * TreeViewGetChildNodes converts the node's value to an integer parent id and passes it with the
 * node's own child collection to AppendChild; it then returns that same collection. AppendChild is
 * empty here, so child pages override it to add nodes. SkinPath exposes the Skin value.
 */
namespace Admin.VindicateAffair
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Beyondbit.CService.WebControls.TreeControl;
	using TreeNode = Beyondbit.CService.WebControls.TreeControl.TreeNode;
	using TreeNodeCollection = Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection;
	using DataAccess;
	using DataCommon;

	public class ParentTreePage : ParentPage, ITreeViewAsyncCallback
	{
		protected const string ROOT_NAME = "信箱管理";
		
		public string SkinPath
		{
			get { return this.Skin; }
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN：该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用
		/// 代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// The node value must be numeric; for example, "12" calls AppendChild(12, nodes).
		/// </summary>
		public TreeNodeCollection TreeViewGetChildNodes(TreeNode parentNode)
		{
			TreeNodeCollection childnodes = parentNode.ChildNodes;
			this.AppendChild(Convert.ToInt32(parentNode.Value), childnodes);
			return childnodes;
		}

		public string TreeViewGetChildHtml(TreeNode node)
		{
			// Places the node text between two horizontal rules 500 wide.
			return "<hr width=500>" + node.Text + "<hr width=500>";
		}
		
		protected virtual void AppendChild(int parentId, TreeNodeCollection nodes)
		{
		}
	}
}
