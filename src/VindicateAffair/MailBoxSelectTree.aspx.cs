/*
 * Builds a two-level category tree whose links open in a frame named "right". The root node has id
 * 1 and links to CategoryList.aspx. Each row that DAOWeb_PubTypeDict returns for parent id 1
 * becomes a child that opens MailboxList.aspx for that category and shows a check box. Page_Load
 * has no IsPostBack test, so the tree is rebuilt on every request, postbacks included.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.VindicateAffair
{
	/// <summary>
	/// MailBoxSelectTree 的摘要说明。
	/// </summary>
	public class MailBoxSelectTree : ParentTreePage
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView tvTree;
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			Beyondbit.CService.WebControls.TreeControl.TreeNode node = new Beyondbit.CService.WebControls.TreeControl.TreeNode("1",ROOT_NAME);
			node.ImageUrl = "../tree/showDir.gif";
			node.NavigateUrl = "CategoryList.aspx?parentId=1&parentName=信箱管理";
			node.Target = "right";
			node.HasChildNodes = true;
			node.Expand = true;
			// Only the direct children of id 1 are loaded here; the root is added to tvTree after
			// they are attached.
			AppendChild(1,node.ChildNodes);
			tvTree.ChildNodes.Add(node);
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

		protected override void AppendChild(int parentId, Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection nodes)
		{
			DataSet ds = null;
			DataAccess.DAOWeb_PubTypeDict dao = new DataAccess.DAOWeb_PubTypeDict();
			ds = dao.SelectByParentId(parentId);
			foreach(DataRow aRow in ds.Tables[0].Rows)
			{
				// 映射相应的属性   
				Beyondbit.CService.WebControls.TreeControl.TreeNode node=new Beyondbit.CService.WebControls.TreeControl.TreeNode(aRow["id"].ToString(),aRow["name"].ToString());
				node.ImageUrl = "../tree/mulu.gif";
				node.NavigateUrl = "MailboxList.aspx?categoryId="+aRow["ID"].ToString()+"&categoryName="+aRow["name"];
				node.Target = "right";
				node.Expand = false;
				// Each child is flagged as having children without any being loaded, so every
				// category shows as expandable.
				node.HasChildNodes = true;
				// Unlike MailboxCategoryTree, the children here carry a check box, so this tree
				// can be used to pick categories.
				node.EnableChecked = true;
				nodes.Add(node);
			}
		}
	}
}
