/*
 * Builds a checkable tree whose root has key "0" and opens its links in the "right" frame.
 * Page_Load creates the root and passes its child collection to the overridden AppendChild, which
 * fills the first level from title rows. Only after that is the root added to tvTree.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Admin.MailManage;
using Beyondbit.CService.WebControls.TreeControl;

namespace Admin.GovMsg
{
	/// <summary>
	/// titleTree 的摘要说明。
	/// </summary>
	public class titleTree : ParentTreePage
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView tvTree;
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				Beyondbit.CService.WebControls.TreeControl.TreeNode tnode =
					new TreeNode("0","政府信息公开");
				tnode.ImageUrl ="../tree/showDir.gif";
				tnode.Target = "right";
				tnode.HasChildNodes = true ;
				// Expanding the root shows the first level as soon as the page loads.
				tnode.Expand = true ; 
				tnode.EnableChecked = true;
				AppendChild(0,tnode.ChildNodes);
				tvTree.ChildNodes.Add(tnode);
			}
			catch(Exception ex)
			{
				Console.Write(ex);
			}
		}
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}

		/// <summary>
		/// Queries with parentId as a string and adds one node per row of the first table, keyed by
		/// ti_id and labelled with ti_name; an empty result adds nothing.
		/// </summary>
		protected override void AppendChild(int parentId ,TreeNodeCollection nodes )
		{
			DataAccess.DAOWeb_TB_Title dao = new DataAccess.DAOWeb_TB_Title();
			DataSet ds = dao.GetByID(parentId.ToString());

			TreeNode node ;
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				node =
					new TreeNode(dr["ti_id"].ToString(),dr["ti_name"].ToString());
				node.ImageUrl = "../tree/mulu.gif";
				node.Expand  = false;
				// Marked as having children without loading any, so each title shows an expander
				// while staying collapsed.
				node.HasChildNodes = true;
				node.EnableChecked = true;
				nodes.Add(node);
			}
		}
	}
}
