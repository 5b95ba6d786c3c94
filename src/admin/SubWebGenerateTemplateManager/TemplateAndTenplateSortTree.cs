/*
 * Builds a selection tree of template categories, with templates as checkable leaves. The fixed
 * root "1" is expanded, and its children are added on the first load. Deeper levels come on demand
 * through TreeViewGetChildNodes, which parses the node's Value and calls addChild again. Category
 * nodes carry their TemplateSortId as Value. Template leaves carry the template code and are
 * marked as having no children.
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
using DataAccess;
using DataCommon;
using Common;

namespace Admin.admin.SubWebGenerateTemplateManager
{
	/// <summary>
	/// Summary description for TemplateAndTenplateSortTree.
	/// </summary>
	public class TemplateAndTenplateSortTree :ParentPage,ITreeViewAsyncCallback
	{
		/// <summary>
		/// The three data-access objects are created per page instance and shared by every addChild
		/// call.
		/// </summary>
		private DAOWeb_TB_SubWebSiteTemplate daoTB_SubWebSiteTemplate=new  DAOWeb_TB_SubWebSiteTemplate();
		private DAOWeb_TB_TemplateSort dao=new DAOWeb_TB_TemplateSort();
		private DAOWeb_Pubattach daoattch=new DAOWeb_Pubattach();
        #region 页面控件
        protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;
		protected System.Web.UI.WebControls.Label Title;
		#endregion
		#region 返回信息所在类型属性
		private string _Type;
		public string Type
		{
			get{return _Type;}
			set{_Type=value;}
		}
		public string SkinPath
		{
			get{return base.Skin;}
		}

		#endregion

		#region '页面加载'
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				// The Type query value is stored when present, and otherwise defaults to "1".
				if(Request.QueryString["Type"]!=null&&Request.QueryString["Type"].ToString()!="")
					Type=Request.QueryString["Type"].ToString();
				else
					Type="1";
				InitTreeView();
			}
		}
		#endregion

		#region 取得树
		public void InitTreeView()
		{
			Title.Text="请选择模板";
		
			TreeNode root1 = new TreeNode("1","示例网站模板管理");
			root1.EnableChecked=false;
			root1.ImageUrl = "../tree/showDir.gif";

			root1.HasChildNodes =true;
			root1.Expand = true;

			// Only the root's direct children are filled now. Nodes below it load when the tree
			// control asks through the callback.
			addChild(1, root1.ChildNodes);
			
			TreeView1.ChildNodes.Add( root1 );
		}

		public string TreeViewGetChildHtml(TreeNode node)
		{
			return	"<hr width=500>"+ node.Text + "<hr width=500>";
		}

		#region 增加子节点
		/// <summary>
		/// Adds the subcategories of parentId first, then the templates filed directly under that
		/// category. Both sets go into the same collection, so categories are listed before
		/// templates.
		/// </summary>
		private void addChild(int parentId, TreeNodeCollection nodes)
		{
			DataSet dstemp=dao.SelectByParentId( parentId );
			for(int i=0;i<dstemp.Tables[0].Rows.Count;i++)
			{
				TreeNode node=new TreeNode();

				node.Value=dstemp.Tables[0].Rows[i]["TemplateSortId"].ToString();
				node.Text=dstemp.Tables[0].Rows[i]["Name"].ToString();
				node.ImageUrl = "../tree/mulu.gif";
				node.Target = "right";
				node.Expand = false;
				// HasChildNodes is set without checking for children, so any category can be
				// expanded, even when it turns out empty.
				node.HasChildNodes =true;
				node.EnableChecked=false;
				nodes.Add(node );
			}


			DataSet dstemp1=daoTB_SubWebSiteTemplate.SelectByTemplateSortId(parentId);
			for(int i=0;i<dstemp1.Tables[0].Rows.Count;i++)
			{
				string haspreview=previewPhoto(Int32.Parse(dstemp1.Tables[0].Rows[i]["Templatid"].ToString()));
				TreeNode node=new TreeNode();
				// Leaves use the template code rather than the id as Value. Their checkboxes are
				// the only ones enabled, so only templates can be picked.
				node.Value=dstemp1.Tables[0].Rows[i]["code"].ToString();
				node.Text=dstemp1.Tables[0].Rows[i]["TemplatName"].ToString()+haspreview;
				node.ImageUrl = "../tree/icon3.gif";
				node.Target = "right";
				node.Expand = false;
				node.HasChildNodes =false;
				node.EnableChecked=true;

				nodes.Add(node);
			}
		}
		

		private string previewPhoto(int  Templatid)
		{
			string haspreview=string.Empty;
			return haspreview;
		}
		#endregion

		#endregion

		#region 异步场图调用
		public Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection TreeViewGetChildNodes(TreeNode parentNode)
		{
			TreeNodeCollection nodes=parentNode.ChildNodes;
			// The node's Value must be a numeric TemplateSortId, because int.Parse throws on
			// anything else. Only category nodes are marked expandable.
			addChild(int.Parse(parentNode.Value), nodes);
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
