/*
 * Builds the same category tree as a navigation tree. Each node links to TemplateList.aspx for its
 * category, opened in the frame named right. InitPage takes the root from getDsbyTemplateSort(0)
 * and keeps the base page's ROOT_NAME, ROOT_ID and PARENT_ID wherever the first row's columns are
 * empty. It then adds the root's direct children through AppendChild.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
using Common;
using Beyondbit.CService.WebControls.TreeControl;

namespace Admin.admin.SubWebGenerateTemplateManager
{
	/// <summary>
	/// TemplateTreeInfo 的摘要说明。
	/// </summary>
	public class TemplateTreeInfo : TemplateParentTreePage
    {       
     
        #region 成员变量
          
        protected Beyondbit.CService.WebControls.TreeControl.TreeView tvTree;

        #endregion

        #region 事件处理程序

        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!this.IsPostBack)
                InitPage();
        }
        #endregion

        #region 方法处理程序

        /// <summary>
        /// 初始化页面
        /// </summary>
        private void InitPage()
        {
            DataSet ds = getDsbyTemplateSort(0);
            if (PublicMethod.isDSExists(ds))
            {
                if (ds.Tables[0].Rows[0]["Name"] != null && ds.Tables[0].Rows[0]["Name"].ToString() != string.Empty)
                    ROOT_NAME = ds.Tables[0].Rows[0]["Name"].ToString();
                if (ds.Tables[0].Rows[0]["UpperId"] != null && ds.Tables[0].Rows[0]["UpperId"].ToString() != string.Empty)
                    ROOT_ID = ds.Tables[0].Rows[0]["UpperId"].ToString();
                if (ds.Tables[0].Rows[0]["TemplateSortId"] != null && ds.Tables[0].Rows[0]["TemplateSortId"].ToString() != string.Empty)
                    PARENT_ID = ds.Tables[0].Rows[0]["TemplateSortId"].ToString();
            }

            TreeNode rootNode = new TreeNode(PARENT_ID, ROOT_NAME);
            rootNode.ImageUrl = "../tree/showDir.gif";
            // The root link passes PARENT_ID as the category id and ROOT_NAME as its name.
            rootNode.NavigateUrl = "TemplateList.aspx?TemplateSortId=" + PARENT_ID + "&TemplateSortIdName=" + ROOT_NAME;
            rootNode.Target = "right";
            rootNode.HasChildNodes = true;
            rootNode.Expand = true;
            // PARENT_ID must parse as an integer here, or Convert.ToInt32 throws.
            AppendChild(Convert.ToInt32(PARENT_ID), rootNode.ChildNodes);
            tvTree.ChildNodes.Add(rootNode);
        }

        /// <summary>
        /// 得到parentId分类的子结点
        /// </summary>
        /// <param name="parentId">父节点</param>
        /// <param name="nodes">父节点集合</param>
        protected override void AppendChild(int parentId, TreeNodeCollection nodes)
        {
            // 根据parentId取出子分类DataSet
            DataSet ds = dao.SelectByParentId(parentId);
            // 依次生成子结点
            TreeNode nd;
            // Each direct child links to its own category list. Children are marked as expandable
            // without a check for grandchildren.
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                nd = new TreeNode(r["TemplateSortId"].ToString(), r["Name"].ToString());
                nd.ImageUrl = "../tree/mulu.gif";
                // The name is read through the lowercase column name; DataRow column lookup
                // ignores case, so it finds the Name column.
                nd.NavigateUrl = "TemplateList.aspx?TemplateSortId=" + r["TemplateSortId"].ToString() + "&TemplateSortName=" + r["name"];
                nd.Target = "right";
                nd.Expand = false;
                nd.HasChildNodes = true;
                nodes.Add(nd);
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
