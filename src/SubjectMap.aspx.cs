/*
 * Builds a checkable category tree from DAOWeb_Subject. On every request, Page_Load takes the
 * first row of GetNodeSubject as the root. With a selectid query value, it uses AutoCheckedId to
 * open a chain of categories down to that id and tick it; otherwise addChild loads one level under
 * the root. Deeper levels load on demand through TreeViewGetChildNodes, which reuses addChild. The
 * username field is read from the session before each child query and sent with the parent id.
 */
using System;
using System.Collections;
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
using DataAccess;

namespace Admin
{
	/// <summary>
	/// Admin/admin/SubjectMrg/SubjectMap.aspx 的摘要说明。
	/// </summary>
	public class SubjectMap : ParentPage ,ITreeViewAsyncCallback
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;
		private string SubjectParentid = string.Empty;
		private DAOWeb_Subject subject = new DAOWeb_Subject();
		/// <summary>
		/// Stays empty when the session has no username, and the empty string is then what
		/// GetSubjectByParentid receives.
		/// </summary>
		private string username = string.Empty;

		public string SkinPath
		{
			get {return Skin;}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			DataSet ds = subject.GetNodeSubject();
			// With no root row, nothing is added and the tree renders empty.
			if (ds.Tables[0].Rows.Count>0)
			{
				SubjectParentid = ds.Tables[0].Rows[0]["id"].ToString();
				TreeNode rootNode = new TreeNode(SubjectParentid, ds.Tables[0].Rows[0]["name"].ToString());	
				rootNode.ImageUrl = "../tree/showDir.gif";
				rootNode.Target="right";
				// HasChildNodes is forced true so the root shows an expander before any children
				// are known.
				rootNode.HasChildNodes = true;
				rootNode.Expand = true;
				rootNode.EnableChecked = true;

				string selectid = this.Request.QueryString["selectid"]==null?"":this.Request.QueryString["selectid"].ToString();
				if (selectid!="") AutoCheckedId(selectid,rootNode.ChildNodes);
				else addChild(SubjectParentid,rootNode.ChildNodes);
				TreeView1.ChildNodes.Add(rootNode);
			}
		}
		public void AutoCheckedId(string curId,TreeNodeCollection nodes)
		{
			// Each row returned for curId becomes one level of a chain. Every row's node nests
			// under the previous row's node, and that row's children are loaded beside it.
			DataSet ds = subject.GetParentIdsById(curId);
			// Ids are stored as ",a,b,c," so a lookup for ",12," cannot match inside ",112,". A
			// node whose id passes this wrapped test is on the chain and opens expanded.
			string strIds = ",";
			// Maps a chain id to the node already created as a child of the previous level, so the
			// next row reuses that node instead of adding a duplicate.
			Hashtable htIds = new Hashtable();
			foreach (DataRow dr in ds.Tables[0].Rows)
				strIds += dr["id"].ToString() + ",";
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				TreeNode node = new TreeNode(dr["id"].ToString(), dr["name"].ToString());
				int nId = Convert.ToInt32(dr["id"].ToString());
				if (htIds.ContainsKey(nId)) node = (TreeNode)htIds[nId];
				else
				{
					node.ImageUrl ="../tree/showDir.gif";
					node.Target="right";
					node.Expand =strIds.IndexOf("," + dr["id"].ToString() + ",")!=-1;
					node.HasChildNodes = true;
					node.EnableChecked = true;
					// Only the node whose id equals curId is ticked.
					node.Checked = (curId==dr["id"].ToString());
					if(strIds.IndexOf("," + dr["id"].ToString() + ",")!=-1)
						if(!htIds.ContainsKey(nId))htIds.Add(nId,node);
					nodes.Add(node);
				}
				// Later rows and this row's children go under this node.
				nodes = node.ChildNodes;
				if (Session["username"]!=null && Session["username"].ToString()!="")
					username = Session["username"].ToString();
				DataSet ds2 = subject.GetSubjectByParentid(dr["id"].ToString(), username);
				DataView viewRows = new DataView(ds2.Tables[0]);
				// Keeps only the direct children of this row. The second view, v2, counts each
				// child's own children to decide whether it shows an expander.
				viewRows.RowFilter = "parentid =" + dr["id"].ToString();
				foreach (DataRowView drview in viewRows) 
				{
					TreeNode node2 = new TreeNode(drview["id"].ToString(), drview["name"].ToString());
					node2.ImageUrl ="../tree/showDir.gif";
					node2.Target="right";
					node2.Expand =strIds.IndexOf("," + drview["id"].ToString() + ",")!=-1;
					DataView v2 = new DataView(ds2.Tables[0]);
					v2.RowFilter = "parentid =" + drview["id"].ToString();
					node2.HasChildNodes = v2.Count > 0;
					node2.EnableChecked = true;
					node2.Checked = (curId==drview["id"].ToString());
					if(strIds.IndexOf("," + drview["id"].ToString() + ",")!=-1)
					{
						int nId2 = Convert.ToInt32(drview["id"].ToString());
						if(!htIds.ContainsKey(nId2)) htIds.Add(nId2,node2);
					}
					node.ChildNodes.Add(node2);
				}
			}
		}

		/// <summary>
		/// 栏目树
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		public string TreeViewGetChildHtml(TreeNode node) 
		{
			// Returns the node's text between two 500-pixel horizontal rules as raw HTML.
			return("<hr width=500>" + node.Text + "<hr width=500>");
		}
     
		#region 根据父栏目的ID加载栏目树的子节点
		private void addChild(string parentId,TreeNodeCollection nodes)
		{
			//根据父栏目的ID获取下属用户有权限操作的下级栏目
			string gm_chid = "1";
			if(gm_chid =="0")
				return;
			if(Session["username"]!=null && Session["username"].ToString()!="")
				username = Session["username"].ToString();
			DataSet ds = subject.GetSubjectByParentid(parentId, username);
        
			DataView v = new DataView(ds.Tables[0]);
			// The filter keeps rows whose parentid is the requested id, so each call adds exactly
			// one level.
			v.RowFilter = "parentid =" + parentId;
        
			foreach (DataRowView row in v) 
			{
				TreeNode node = new TreeNode(row["id"].ToString(), row["name"].ToString());
				node.ImageUrl ="../tree/showDir.gif";
				node.Target="right";
				node.Expand =true;
				DataView v2 = new DataView(ds.Tables[0]);
				v2.RowFilter = "parentid =" + row["id"].ToString();
				node.HasChildNodes = v2.Count > 0;
				node.EnableChecked = true;
            
				nodes.Add(node);
			}        
            
		}
		#endregion

		#region ITreeViewAsyncCallback 成员

		/// <summary>
		/// Called by the tree control when a lazily loaded node opens. It fills that node's own
		/// collection and returns it.
		/// </summary>
		public TreeNodeCollection TreeViewGetChildNodes(TreeNode parentNode)
		{
			TreeNodeCollection node = parentNode.ChildNodes;
			addChild(parentNode.Value, node);
			return node;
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
