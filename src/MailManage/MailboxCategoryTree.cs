/*
 * Builds the category tree shown beside the mailbox list. A root node with id 1 is added, and the
 * categories whose parent is 1 are placed under it. Every node links to MailboxList.aspx in the
 * "right" frame, passing its category id and name. AppendChild overrides the base tree page's
 * method and is also used here for the first level.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls.TreeControl;
using Common;
using DataAccess;
using DataBase;

namespace Admin.MailManage
{
	/// <summary>
	/// MailboxCategoryTree 的摘要说明。
	/// </summary>
	public class MailboxCategoryTree : ParentTreePage
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView tvTree;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Id "1" matches the default category that MailboxList falls back to when no
			// categoryId is given.
			TreeNode treeRoot=new TreeNode("1",ROOT_NAME);
			treeRoot.ImageUrl="../tree/showDir.gif";
			treeRoot.NavigateUrl="MailboxList.aspx?categoryId=1&categoryName=信箱管理";
			treeRoot.Target="right";
			// The root is expanded so that its first-level children show straight away.
			treeRoot.HasChildNodes=true;
			treeRoot.Expand=true;
			this.AppendChild(1,treeRoot.ChildNodes);
			tvTree.ChildNodes.Add(treeRoot);
		}
		
		/// <summary>
		/// Adds one node per child category of parentId. Each node is marked as having children and
		/// is left collapsed, whether or not the category actually has sub-categories.
		/// </summary>
		protected override void AppendChild(int parentId,TreeNodeCollection nodes)
		{
			DAOWeb_PubTypeDict categoryDao=new DAOWeb_PubTypeDict();
			DataSet categorySet=categoryDao.SelectByParentId(parentId);
			foreach(DataRow dr in categorySet.Tables[0].Rows)
			{
				// The node's value is the category id, the same number placed in the link's
				// categoryId.
				TreeNode childNode=new TreeNode(dr["id"].ToString(),dr["name"].ToString());
				childNode.ImageUrl="../tree/mulu.gif";
				childNode.NavigateUrl="MailboxList.aspx?categoryId="+dr["ID"].ToString()+"&categoryName="+dr["name"];
				childNode.Target="right";
				childNode.Expand=false;
				childNode.HasChildNodes=true;
				nodes.Add(childNode);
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
