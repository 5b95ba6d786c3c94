/*
 * Builds the code tree for information disclosure and loads deeper levels on demand. Page_Load
 * creates a root node with value "-1", fills its first level through addChild and links it to
 * InfoList.aspx in the right frame. When a node is expanded, the tree control calls
 * TreeViewGetChildNodes through ITreeViewAsyncCallback. That method reuses addChild with the
 * node's Value as the parent id, so each level is fetched only when it is opened.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Beyondbit.CService.WebControls;
using DataAccess;
using DataCommon;

namespace Admin.infoopen
{
	/// <summary>
	/// infoTree 的摘要说明。
	/// </summary>
	public class infoTree : ParentPage, Beyondbit.CService.WebControls.TreeControl.ITreeViewAsyncCallback
	{
		DAOWeb_tb_Code _dao_tb_Code = new DAOWeb_tb_Code();
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;

		public string SkinPath
		{
			get
			{
				return Skin;
			}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			Beyondbit.CService.WebControls.TreeControl.TreeNode newtreenode = new Beyondbit.CService.WebControls.TreeControl.TreeNode("-1","信息公开数据字典");
				newtreenode.ImageUrl="../tree/showDir.gif";
				newtreenode.NavigateUrl="InfoList.aspx?_ID=-1";
				newtreenode.Target="right";
				newtreenode.HasChildNodes=true;
				newtreenode.Expand=true;
				addChild("-1",newtreenode.ChildNodes);
				TreeView1.ChildNodes.Add(newtreenode);
		}
		public string TreeViewGetChildHtml(Beyondbit.CService.WebControls.TreeControl.TreeNode node)
		{
			// Returns the node text set between two horizontal rules as the HTML for that node.
			return "<hr width=500>" + node.Text + "<hr width=500>";
		}
		/// <summary>
		/// 函数：用于添加子类
		/// </summary>
		/// <param name="parentId"></param>
		/// <param name="nodes"></param>
		private void addChild(string parentId,Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection nodes)
		{
			// parentId goes through Int32.Parse, so it must be numeric, such as "-1" for the root
			// or a value taken from the id column.
			DataSet ds = _dao_tb_Code.GetListByParentID(Int32.Parse(parentId));
			for(int j=0;j<ds.Tables[0].Rows.Count;j++)
			{
				Beyondbit.CService.WebControls.TreeControl.TreeNode cncon = new Beyondbit.CService.WebControls.TreeControl.TreeNode();
				cncon.NavigateUrl="InfoList.aspx?_ID=" + ds.Tables[0].Rows[j]["id"].ToString();
				cncon.Target="right";
				cncon.Value= ds.Tables[0].Rows[j]["id"].ToString();
				cncon.Text = ds.Tables[0].Rows[j]["name"].ToString();
				// Set without looking up any children, so every node can be expanded; whether it
				// really has children is known only once the callback runs.
				cncon.HasChildNodes=true;
				cncon.EnableChecked=false;
				nodes.Add(cncon);
			}
		}
		public Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection TreeViewGetChildNodes(Beyondbit.CService.WebControls.TreeControl.TreeNode parentNode)
		{
			Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection nodes = parentNode.ChildNodes;
			// Children are appended to the node's own collection, which is also what gets
			// returned.
			addChild(parentNode.Value,nodes);
			return nodes;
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
