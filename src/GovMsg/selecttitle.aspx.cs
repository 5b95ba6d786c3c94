/*
 * Shows a tree with a root of id 1242 whose children are the title rows GetByID returns for 1242.
 * Page_Load builds the expanded, non-checkable root, fills it with AppendChild and adds it to
 * tvTree, and any exception is only written to Console. Every child is a checkable leaf, so a user
 * can only tick the direct children of that root.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls.TreeControl;
using TreeNodeCollection = Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection;
using Admin.MailManage;


namespace Admin.GovMsg
{
	public class SelectGovFile : Admin.MailManage.ParentTreePage
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView tvTree;
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Has to remain numeric because int.Parse converts it before AppendChild.
			string iD="1242";
			string iDName="政府文件";
			Beyondbit.CService.WebControls.TreeControl.TreeNode objNode;
			try
			{
				objNode=new Beyondbit.CService.WebControls.TreeControl.TreeNode(iD,iDName);
				objNode.ImageUrl="../tree/showDir.gif";
				objNode.Target="right";
				objNode.HasChildNodes=true;
				objNode.Expand=true;
				objNode.EnableChecked=false;

				//添加子节点
				AppendChild(int.Parse(iD),objNode.ChildNodes);

				//添加到父节点中
				tvTree.ChildNodes.Add(objNode);
			}
			catch(Exception ee)
			{
				// If the lookup throws before the Add call, the page shows no tree.
				Console.Write(ee);
			}

		}


		#region Web Form Designer generated code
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

		#region 添加子节点
		protected override void AppendChild(int parentId,TreeNodeCollection nodes)
		{
			DataAccess.DAOWeb_TB_Title daowebtitle=new DataAccess.DAOWeb_TB_Title() ;
			// A new DAO queries once per call. Zero rows in the first table add nothing, and a
			// DataSet without tables throws.
			System.Data.DataSet ds=daowebtitle.GetByID(parentId.ToString());
			Beyondbit.CService.WebControls.TreeControl.TreeNode objNode;

			foreach(DataRow drc in ds.Tables[0].Rows)
			{
				objNode=new Beyondbit.CService.WebControls.TreeControl.TreeNode(drc["ti_id"].ToString(),drc["ti_name"].ToString());
				objNode.ImageUrl="../tree/mulu.gif";
				objNode.Expand=false;
				// Children are leaves with checkboxes, so the tree never goes below them here.
				objNode.HasChildNodes=false;
				objNode.EnableChecked=true;				
				nodes.Add(objNode);
			}
		}
		#endregion
	}
}
