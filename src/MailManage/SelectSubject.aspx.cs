/*
 * Builds a checkable category tree. It has a root with id 1, whose first-level children come from
 * SelectByParentId(1), and checkboxes are enabled on the root and on every child. Unlike the
 * navigation tree, the nodes get no links.
 */
using System;
using System.Data;
using DataAccess;
namespace Admin.MailManage
{
	/// <summary>
	/// SelectSubject 的摘要说明。
	/// </summary>
	public class SelectSubject : ParentTreePage
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView  tvTree;
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;

		private void Page_Load(object sender, System.EventArgs e)
		{	
			// Any exception while building the tree is written to Console and swallowed, and the
			// page renders without the root node.
			try
			{
				Beyondbit.CService.WebControls.TreeControl.TreeNode root = new Beyondbit.CService.WebControls.TreeControl.TreeNode("1",ROOT_NAME);
				root.ImageUrl="../tree/showDir.gif";
				root.Target = "right" ;
				root.HasChildNodes  = true;
				root.Expand=true;
				// EnableChecked on the root and on each child lets any of them be ticked.
				root.EnableChecked=true;
				AppendChild(1, root.ChildNodes);
				tvTree.ChildNodes.Add(root);
			}
			catch(Exception ex)
			{
				Console.Write(ex);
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

		#region 树型结构递归生成
		protected override void AppendChild(int parentId, Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection nodes)
		{
			DAOWeb_PubTypeDict pubTypeDAO=new DAOWeb_PubTypeDict();
			DataSet pubTypeDS=pubTypeDAO.SelectByParentId(parentId);
            foreach (DataRow dr in pubTypeDS.Tables[0].Rows)
			{				
				// Each row's ID and Name columns become the node's id and text.
				Beyondbit.CService.WebControls.TreeControl.TreeNode node=new  Beyondbit.CService.WebControls.TreeControl.TreeNode(dr["ID"].ToString(), dr["Name"].ToString());
				node.ImageUrl="../tree/mulu.gif";			
                node.Expand=false;
				node.HasChildNodes  =true;	
				// Children are marked HasChildNodes and start collapsed, whether or not the data
				// has rows under them.
				node.EnableChecked=true;
				nodes.Add(node);
			}
		}
		#endregion
	}
}
