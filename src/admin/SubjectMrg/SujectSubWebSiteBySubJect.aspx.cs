/*
 * Shows the category tree of a sub-site, rooted at the category whose code is in the
 * SubWebSiteCode setting, with each level read from DAOWeb_Subject.GetSubWebSiteByID. Rows with
 * IsSubWebSite "1" become nodes without a checkbox or folder image; other rows become checkable
 * folders. All nodes are marked expandable and filled on demand through TreeViewGetChildNodes, and
 * the whole tree is rebuilt on every request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Beyondbit.CService.WebControls.TreeControl;
using TreeNode = Beyondbit.CService.WebControls.TreeControl.TreeNode;
using TreeNodeCollection = Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection;
using Beyondbit;

using Common;
using DataAccess;


namespace Admin.admin.SubjectMrg
{
	/// <summary>
	/// SujectSubWebSiteBySubJect 的摘要说明。
	/// </summary>
	public class SujectSubWebSiteBySubJect : ParentPage,ITreeViewAsyncCallback
	{
        protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;		



		/// <summary>
		/// 栏目树
		/// </summary>
		private void InitTree()
		{

			string sId=string.Empty;
			string sName=string.Empty;

			DAOWeb_Subject dao=new DAOWeb_Subject();
			
			string rootSitecode=System.Configuration.ConfigurationSettings.AppSettings["SubWebSiteCode"];

			// The code must match a row; with no rows, Rows[0] throws IndexOutOfRangeException.
			DataSet ds=dao.GetSubjectByCode(rootSitecode);
			// A NULL column comes back as DBNull, which passes this test and becomes an empty
			// string, so sId or sName can end up empty.
			if(ds.Tables[0].Rows[0]["ID"]!=null)
				sId=ds.Tables[0].Rows[0]["ID"].ToString();
	        if(ds.Tables[0].Rows[0]["NAME"]!=null)
			    sName=ds.Tables[0].Rows[0]["NAME"].ToString();
			

			TreeNode rootNode = new TreeNode(sId, sName);	
			rootNode.EnableChecked =false;
			rootNode.ImageUrl = "../tree/showDir.gif";
			rootNode.HasChildNodes = true;
			rootNode.Expand = true;
			// sId is the root's database id, and addChild parses it as an integer, so an empty sId
			// makes int.Parse throw.
			addChild(sId,rootNode.ChildNodes);	//将根栏目的子节点填充到根节点中
			TreeView1.ChildNodes.Add(rootNode);

		}
     
		#region ITreeViewAsyncCallback 成员

		public TreeNodeCollection TreeViewGetChildNodes(TreeNode parentNode)
		{
			TreeNodeCollection node = parentNode.ChildNodes;
			addChild(parentNode.Value, node);
			return node;
		}
		#endregion


		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on postbacks too, so the tree is built again each time.
			this.InitTree();
		}

		/// <summary>
		/// 栏目树
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		public string TreeViewGetChildHtml(TreeNode node) 
		{
			return("<hr width=500>" + node.Text + "<hr width=500>");
		}

		#region  添加子节点
		/// <summary>
		/// 根据父栏目的ID加载栏目树的子节点
		/// </summary>
		/// <param name="parentId"></param>
		/// <param name="nodes"></param>
		private void addChild(string parentId,TreeNodeCollection nodes)
		{
			DAOWeb_Subject dao=new DAOWeb_Subject();
			// parentId must be an integer string such as "12"; anything else throws a
			// FormatException. The second argument is always empty here.
			DataSet ds=dao.GetSubWebSiteByID(int.Parse(parentId),string.Empty);

			for(int i=0;i<ds.Tables[0].Rows.Count;i++)
			{
				TreeNode node=new TreeNode();
				node.Value =ds.Tables[0].Rows[i]["id"].ToString();	//站点
				node.Text =ds.Tables[0].Rows[i]["Name"].ToString();
				// Only the text "1" marks a sub-site; 0, NULL or any other value takes the folder
				// branch.
				if(ds.Tables[0].Rows[i]["IsSubWebSite"].ToString()=="1")
				{
					node.Target = "right";
					node.Expand =false;
					node.HasChildNodes = true;
					node.EnableChecked = false;
				}
				else
				{
					node.ImageUrl ="../tree/mulu.gif";
					
					node.Target = "right";
					node.Expand =false;
					node.HasChildNodes = true;
					node.EnableChecked = true;
				}
			
				nodes.Add(node);
			}	
		}
		#endregion

		#region web 窗体设计器生成的代码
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
