/*
 * Shows a tree of organisations from a code table and loads children on demand through the tree's
 * async callback interface. Page_Load looks up a root id by a fixed code key, builds one expanded
 * root node whose value is that id, and fills its first level with addChild. Child node values
 * take the form listCode|ID. When a node is expanded, TreeViewGetChildNodes keeps the part after
 * the first '|' and queries that ID's children in the same way.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using DataAccess;
using Beyondbit.CService.WebControls.TreeControl;
using TreeNode = Beyondbit.CService.WebControls.TreeControl.TreeNode;
using TreeNodeCollection = Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection;

namespace Admin
{
	/// <summary>
	/// infoMap 的摘要说明。
	/// </summary>
	public class InfoMap : ParentPage,ITreeViewAsyncCallback
	{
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
			DAOWeb_tb_Code dao=new DAOWeb_tb_Code();
			DataSet ds=dao.GetListByCode("fwjgbm");
			// The root id is read from the first row, so the lookup must return at least one row,
			// or Rows[0] throws.
			string parentId= (ds.Tables[0].Rows[0]["id"]==null)?"-1":ds.Tables[0].Rows[0]["id"].ToString();
			TreeNode r=new TreeNode(parentId,"信息所属机构");
			r.EnableChecked=false;
			r.ImageUrl="../tree/showDir.gif";
			r.HasChildNodes=true;
			r.Expand=true;
			r.EnableChecked=false;
			// The root's first level is built on every request, postbacks included.
			addChild(parentId,r.ChildNodes);
			TreeView1.MultiSelect=false;
			TreeView1.ChildNodes.Add(r);
		}
        /// <summary>
        /// 获得点击节点的内容
        /// </summary>
        /// <param name="node"></param>
		public string TreeViewGetChildHtml(TreeNode node)
		{
            // The HTML for a clicked node is its text between two horizontal rules.
            return "<hr width=500>"+node.Text+"<hr width=500>";
		}

		private void addChild(string parentId, TreeNodeCollection nodes)
		{
			DAOWeb_tb_Code dao=new DAOWeb_tb_Code();
			// parentId must parse as an integer, or int.Parse throws.
			DataSet ds=dao.GetListByParentID(int.Parse(parentId));
			foreach(DataRow row in ds.Tables[0].Rows) 
			{
				TreeNode t=new TreeNode(row["listCode"].ToString()+"|"+row["ID"].ToString(),row["Name"].ToString());
				t.ImageUrl="../tree/mulu.gif";
				t.Expand=false;
				// Each child is marked as having children so it shows an expander; its real
				// children are fetched only when it is expanded.
				t.HasChildNodes=true;
				t.EnableChecked=true;

				if(ds.Tables[0].Rows.Count==0)
					t.HasChildNodes=false;
				else
					t.HasChildNodes=true;

				nodes.Add(t);
			}
		}

		public TreeNodeCollection TreeViewGetChildNodes(TreeNode parentNode)
		{
			TreeNodeCollection childNodes = parentNode.ChildNodes;
			string parentId=parentNode.Value;
			// Example: the value "abc|12" gives "12". A root value such as "5" has no '|', so
			// IndexOf returns -1 and Substring(0) keeps "5".
			parentId=parentId.Substring(parentId.IndexOf("|")+1);
			addChild(parentId,childNodes);

			return childNodes;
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
