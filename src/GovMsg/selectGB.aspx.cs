/*
 * Builds a two-level tree on each page load. It has a fixed, expanded root without a checkbox and,
 * under it, one checkable leaf per row that dao.GetByID returns for the root's id. Any exception
 * while building is written to Console.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using Admin.MailManage;
using Beyondbit.CService.WebControls.TreeControl;

namespace Admin.GovMsg
{
	/// <summary>
	/// selectGB 的摘要说明。
	/// </summary>
	public class selectGB : ParentTreePage
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView tvTree;
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			TreeNode node;
			try
			{
				string id ="6";
				string nodename = "政府公报";
				node = new TreeNode(id,nodename); 
				node.ImageUrl = "../tree/showDir.gif";
				node.Target = "right";
				node.HasChildNodes = true; 
				node.Expand = true;
				node.EnableChecked = false;//设置没有复选框
				// The id string serves both as the root's node id and, parsed to an int, as the
				// parent id for the lookup. Children are attached before the root joins tvTree, so
				// a failure while loading them leaves the tree without the root.
				AppendChild(int.Parse(id),node.ChildNodes);
				this.tvTree.ChildNodes.Add(node);
			}
			catch(Exception ex)
			{
				Console.Write(ex);
			}
		}
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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
		#region 绑定树
		protected override void AppendChild(int parentId ,TreeNodeCollection nodes)
		{
			DataAccess.DAOWeb_TB_Title dao = new DataAccess.DAOWeb_TB_Title();
			DataSet ds = dao.GetByID(parentId.ToString());
			foreach(DataRow row in ds.Tables[0].Rows)
			{
				// Each row supplies ti_id as the node id and ti_name as its text; for example,
				// three rows give three leaves, none of them expandable.
				TreeNode node = new TreeNode(row["ti_id"].ToString(),row["ti_name"].ToString());
				node.ImageUrl = "../tree/mulu.gif";
				node.Expand = false;
				node.HasChildNodes = false; 
				node.EnableChecked = true;
				nodes.Add(node); 
			}

		}
		#endregion
	}
}
