/*
 * Builds the category navigation tree. The root is the first category whose parent is 0, and its
 * children are filled straight away. Lower levels load through the inherited callback, which calls
 * the overridden AppendChild. Each node opens TemplateSortList.aspx in the "right" frame, with
 * that category's id and name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls.TreeControl;
using TreeNode = Beyondbit.CService.WebControls.TreeControl.TreeNode;
using TreeNodeCollection = Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection;
using DataAccess;
using DataCommon;
using Common;

namespace Admin.admin.SubWebGenerateTemplateManager
{
	/// <summary>
	/// mainTemplateTree 的摘要说明。
	/// </summary>
	public class mainTemplateTree : TemplateParentTreePage
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView tvTree;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
				InitPage();
		}
		#region 右侧树的生成方法

		/// <summary>
		/// initial tree
		/// </summary>
		private  void InitPage()
		{
		
			// Only the first top-level row is used. If there are several, the others do not appear
			// in this tree.
			DataSet dsRoot = getDsbyTemplateSort(0);

			if (PublicMethod.isDSExists(dsRoot))
			{
				if (dsRoot.Tables[0].Rows[0]["Name"] != null && dsRoot.Tables[0].Rows[0]["Name"].ToString() != string.Empty)
					ROOT_NAME = dsRoot.Tables[0].Rows[0]["Name"].ToString();
				// ROOT_ID is read from UpperId. It is not used in building the tree.
				if (dsRoot.Tables[0].Rows[0]["UpperId"] != null && dsRoot.Tables[0].Rows[0]["UpperId"].ToString() != string.Empty)
					ROOT_ID = dsRoot.Tables[0].Rows[0]["UpperId"].ToString();
				if (dsRoot.Tables[0].Rows[0]["TemplateSortId"] != null && dsRoot.Tables[0].Rows[0]["TemplateSortId"].ToString() != string.Empty)
					PARENT_ID = dsRoot.Tables[0].Rows[0]["TemplateSortId"].ToString();
			}
		
			//初始化树根节点
			TreeNode nodeRoot = new TreeNode(PARENT_ID,ROOT_NAME);
			nodeRoot.ImageUrl = "../tree/showDir.gif";
			nodeRoot.NavigateUrl = "TemplateSortList.aspx?parentId=" + PARENT_ID+"&parentName="+ROOT_NAME;
			nodeRoot.Target = "right";
			nodeRoot.HasChildNodes =true;
			nodeRoot.Expand = true;
			// If no top-level category exists, PARENT_ID stays empty and Convert.ToInt32("")
			// throws a FormatException.
			AppendChild(Convert.ToInt32(PARENT_ID), nodeRoot.ChildNodes);
			tvTree.ChildNodes.Add( nodeRoot );
		}


		/// <summary>
		/// 根据节点取子节点的通用方法
		/// </summary>
		protected override void AppendChild(int parentId, TreeNodeCollection nodes)
		{
			// Each child row becomes a node whose Value is its TemplateSortId. This keeps later
			// async expansion parseable as an integer.
			DataSet ds = dao.SelectByParentId( parentId );
			foreach (DataRow temp in ds.Tables[0].Rows)
			{
				TreeNode node = new TreeNode(temp["TemplateSortId"].ToString(),temp["Name"].ToString());
				node.ImageUrl = "../tree/mulu.gif";
				node.NavigateUrl = "TemplateSortList.aspx?parentId=" + temp["TemplateSortId"].ToString()+"&parentName="+temp["name"];
				node.Target = "right";
				node.Expand = false;
				// Every category is marked expandable without a lookup. An empty one simply shows
				// no children when opened.
				node.HasChildNodes =true;
				nodes.Add(node );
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
