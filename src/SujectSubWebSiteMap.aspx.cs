/*
 * Builds a navigation tree rooted at the subject whose code is set in the SubWebSiteCode app
 * setting. The root's children are loaded at once with GetSubWebSiteByID. The async callback
 * members load a node's children on demand into that node's own collection, and return the node
 * text between two horizontal rules as its HTML.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls.TreeControl;
using System.Configuration;
namespace Admin
{
	/// <summary>
	/// SujectSubWebSiteMap 的摘要说明。
	/// </summary>
	public class SujectSubWebSiteMap : ParentPage, Beyondbit.CService.WebControls.TreeControl.ITreeViewAsyncCallback
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;

		private void InitTree()
		{
			string nodeID=string.Empty;
			string nodeText=string.Empty;
			//取出当前栏目代码
			DataAccess.DAOWeb_Subject subjectManage=new DataAccess.DAOWeb_Subject();
			string subjectCode=System.Configuration.ConfigurationSettings.AppSettings["SubWebSiteCode"];
			DataSet ds=subjectManage.GetSubjectByCode(subjectCode);
			// Only the first row is read; an empty result makes Rows[0] throw. A DBNull value
			// passes the null check and becomes an empty string.
			if(ds.Tables[0].Rows[0]["ID"]!=null)
				nodeID=ds.Tables[0].Rows[0]["ID"].ToString();
			if(ds.Tables[0].Rows[0]["NAME"]!=null)
				nodeText=ds.Tables[0].Rows[0]["NAME"].ToString();
			TreeNode tn=new TreeNode(nodeID,nodeText);
			tn.EnableChecked=false;
			tn.ImageUrl="../tree/showDir.gif";
			tn.HasChildNodes=true;
			tn.Expand=true;
			// Root children are added before the root joins the tree; each child is marked
			// HasChildNodes false, so the tree shows two levels.
			addChild(nodeID,tn.ChildNodes);
			TreeView1.ChildNodes.Add(tn);
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included, so the tree is rebuilt each time.
			InitTree();
		}
		public string TreeViewGetChildHtml(TreeNode node)
		{
			return "<hr width=500>"+node.Text+"<hr width=500>";
		}
		private void addChild(string parentId,TreeNodeCollection nodes)
		{
			DataAccess.DAOWeb_Subject subjectManage=new DataAccess.DAOWeb_Subject();
			// The parent ID is parsed with int.Parse, so an empty or non-numeric ID throws
			// FormatException.
			DataSet dstitle=subjectManage.GetSubWebSiteByID(int.Parse(parentId),String.Empty);
			for (int i=0;i<dstitle.Tables[0].Rows.Count;i++)
			{
				TreeNode newNode = new TreeNode();
				newNode.Value =dstitle.Tables[0].Rows[i]["id"].ToString();
				newNode.Text = dstitle.Tables[0].Rows[i]["Name"].ToString();
 
				newNode.ImageUrl ="../tree/mulu.gif";
				// Links open in the frame named "right".
				newNode.Target ="right";
				newNode.Expand = false ;
				newNode.HasChildNodes = false;
				newNode.EnableChecked = true;

				nodes.Add( newNode );
			}
		}

		#region ITreeViewAsyncCallback 成员
		public TreeNodeCollection TreeViewGetChildNodes(TreeNode parentNode)
		{
			TreeNodeCollection nodes=parentNode.ChildNodes;
			// Children are added to the parent's existing collection, and that same collection is
			// returned.
			addChild(parentNode.Value,nodes);
			return nodes;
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
