/*
 * Base page for the organisation tree pages that serves the tree control's async callbacks. When a
 * node expands, TreeViewGetChildNodes parses the node's Value as an integer and passes it to
 * AppendChild. AppendChild fills that node's own child collection, which is then returned.
 * AppendChild does nothing here, so subclasses must override it to supply children.
 */
using System;
using Beyondbit.CService.WebControls.TreeControl;
namespace Admin.MailManage
{
	public class ParentTreePage : ParentPage, ITreeViewAsyncCallback
	{
		protected const string ROOT_NAME = "信箱管理";
		public string SkinPath
		{ get { return this.Skin; } }

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region ITreeViewAsyncCallback 成员

		public TreeNodeCollection TreeViewGetChildNodes(TreeNode parentNode)
		{
			TreeNodeCollection retNodeCollection = parentNode.ChildNodes;
			this.AppendChild(Convert.ToInt32(parentNode.Value),retNodeCollection);
			return retNodeCollection;
		}

		public string TreeViewGetChildHtml(TreeNode node)
		{
			return @"<hr width=500>" + node.Text + @"<hr width=500>";
		}

		#endregion
		protected virtual void AppendChild(int parentId, TreeNodeCollection nodes)
		{ }
	}
}
