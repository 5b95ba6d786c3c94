/*
 * Builds the category navigation tree. It has a fixed root with id 1, and its first-level children
 * come from SelectByParentId(1). The root and each child link to CategoryList.aspx with their id
 * and name, and open in the "right" target.
 */
using System;
using System.Data;
using DataAccess;

namespace Admin.MailManage
{
	/// <summary>
	/// MailTree 的摘要说明。
	/// </summary>
	public class MailTree : ParentTreePage
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView  tvTree;

		private void Page_Load(object sender, System.EventArgs e)
		{		
            // The root is rebuilt on every request, postbacks included, because Page_Load has no
            // IsPostBack check.
            Beyondbit.CService.WebControls.TreeControl.TreeNode root = new Beyondbit.CService.WebControls.TreeControl.TreeNode("1",ROOT_NAME);
            root.ImageUrl="../tree/showDir.gif";
            root.NavigateUrl="CategoryList.aspx?parentId=1&parentName=信箱管理";
            root.Target = "right" ;
            root.HasChildNodes  = true;
			root.Expand=true;
            // The children are added to the root's collection before the root itself goes into the
            // tree.
            AppendChild(1, root.ChildNodes);
            tvTree.ChildNodes.Add(root);
		}

		#region 树型结构递归生成
		protected override void AppendChild(int parentId, Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection nodes)
		{
			DAOWeb_PubTypeDict pubTypeDAO=new DAOWeb_PubTypeDict();
			DataSet pubTypeDS=pubTypeDAO.SelectByParentId(parentId);
			// One node is added per row. Every child is marked HasChildNodes and starts collapsed,
			// whether or not the data has rows under it.
			foreach(DataRow dr in pubTypeDS.Tables[0].Rows)
			{					
				Beyondbit.CService.WebControls.TreeControl.TreeNode node=new  Beyondbit.CService.WebControls.TreeControl.TreeNode(dr["id"].ToString(), dr["name"].ToString());
				node.ImageUrl="../tree/mulu.gif";
				// The id and name go into the link unencoded.
				node.NavigateUrl="CategoryList.aspx?parentId="+dr["ID"].ToString()+"&parentName="+dr["name"];
				node.Target="right";
				node.Expand=false;
				node.HasChildNodes  =true;				
				nodes.Add(node);
			}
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
