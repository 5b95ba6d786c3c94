/*
 * Base page for template-category trees. It answers the tree control's asynchronous child request
 * by parsing the node's Value and passing it to AppendChild. Here AppendChild does nothing, so
 * subclasses override it to fill nodes. Subclasses also share the root fields and the
 * getDsbyTemplateSort lookup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
using Common;
using Beyondbit.CService.WebControls.TreeControl;
using TreeNode = Beyondbit.CService.WebControls.TreeControl.TreeNode;
using TreeNodeCollection = Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection;

namespace Admin.admin.SubWebGenerateTemplateManager
{
	/// <summary>
	/// TemplateParentTreePage 的摘要说明。
	/// </summary>
	public class TemplateParentTreePage : ParentPage,ITreeViewAsyncCallback
	{
		/// <summary>
		/// The three root fields start empty. A subclass fills them from the top-level category row
		/// before building its root node.
		/// </summary>
		protected string ROOT_NAME=string.Empty;
		protected string ROOT_ID=string.Empty;
		protected string PARENT_ID=string.Empty;
		protected DAOWeb_TB_TemplateSort dao=new DAOWeb_TB_TemplateSort();


		private void Page_Load(object sender, System.EventArgs e)
		{
		}
	
		public TreeNodeCollection TreeViewGetChildNodes(TreeNode parentNode)
		{
			TreeNodeCollection nodes = parentNode.ChildNodes;
			// Convert.ToInt32 requires a numeric node Value. The nodes passed to AppendChild are
			// the parent's own ChildNodes, so they are filled in place and returned.
			this.AppendChild(Convert.ToInt32(parentNode.Value), nodes);
			return nodes;
		}
		/// <summary>
		/// HTML形式节点
		/// </summary>
		public string TreeViewGetChildHtml(TreeNode node)
		{
			return	"<hr width=500>"+ node.Text + "<hr width=500>";
		}


		/// <summary>
		/// The override point for loading children. The base version adds nothing, so an unextended
		/// tree gets no child nodes.
		/// </summary>
		protected virtual void AppendChild(int parentId, TreeNodeCollection nodes)
		{
		}



		#region 根据栏目得到栏目的所有子栏目

		/// <summary>
		/// 仅仅得到栏目的子栏目，一般用作树
		/// </summary>
		/// <param name="parent">上级模板分类</param>
		protected DataSet getDsbyTemplateSort(int parent)
		{
			// Returns only the direct children of the given category, not the whole subtree.
			DataSet ds=dao.SelectByParentId(parent);
			return ds;
		}
		#endregion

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
