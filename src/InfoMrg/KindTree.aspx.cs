/*
 * Builds the subject tree for the left frame. On first load it creates a root node, fills the
 * root's first level from the centralism user service and expands it. Every node is marked as
 * having children, so deeper levels are loaded on demand through TreeViewGetChildNodes, which
 * reuses addChild. Clicking a node opens the list page in the "right" frame, passing the node's
 * code and name.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml;
using Beyondbit.CService.WebControls.TreeControl;
using System.Configuration;

namespace Admin.InfoMrg
{
	public class KindTree : ParentPage , Beyondbit.CService.WebControls.TreeControl.ITreeViewAsyncCallback
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;
		public string SkinPath
		{
			get{return Skin;}
		}
		// The list page the nodes open in the right frame (InfoAdmin.aspx?list=...): InfoList.aspx unless named.
		private string ListPage
		{
			get{return Request.QueryString["list"] == null ? "InfoList.aspx" : Request.QueryString["list"];}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
                // With no root query value, the root's code and name come from the RootSubjectCode
                // and SubjectName settings. With one, that value becomes the root code and the
                // name is fixed text.
                string root = Request.QueryString["root"] == null ? "" : Request.QueryString["root"].ToString();
                string code = root == "" ? ConfigurationSettings.AppSettings["RootSubjectCode"].ToString() : root;
                string name = root == "" ? ConfigurationSettings.AppSettings["SubjectName"].ToString() : "根节点";

                TreeNode rootNode = new TreeNode(code, name);
                rootNode.ImageUrl = "../tree/showDir.gif";
                // The link always carries the configured SubjectName, even when a root came in the
                // query.
                rootNode.NavigateUrl = ListPage + "?Subject_ID=" + code + "&Subject_Name=" + ConfigurationSettings.AppSettings["SubjectName"].ToString();
                rootNode.Target = "right";
                rootNode.HasChildNodes = true;
                rootNode.Expand = true;

                // Children are added before the root joins the tree, so the first level shows
                // already expanded.
                addChild(code, rootNode.ChildNodes);

                TreeView1.ChildNodes.Add(rootNode);
			}
		}

        public string TreeViewGetChildHtml(TreeNode node)
        {
            return ("<hr width=500>" + node.Text + "<hr width=500>");
        }
        private void addChild(string parentId, TreeNodeCollection nodes)
        {
            XmlDocument xmldoc = new XmlDocument();
            mh.centralism.UserService userService = new mh.centralism.UserService();
            userService.Url = ConfigurationSettings.AppSettings["CentralismUrl"].ToString();
            // Queries the service with the session's ldapStr and parentId. Each child element
            // returned must have code and name attributes, or the lookups below throw on null.
            XmlNode xParentNode = userService.getUserRightNLevel("mhweb", Session["ldapStr"].ToString(), "", parentId, 1);
            XmlNodeList xnodelist = xParentNode.ChildNodes;

            for (int i = 0; i < xnodelist.Count; ++i)
            {
                TreeNode childNode = new TreeNode(((XmlNode)xnodelist.Item(i).Attributes["code"]).Value.ToString(), ((XmlNode)xnodelist.Item(i).Attributes["name"]).Value.ToString());
                childNode.ImageUrl = "../tree/mulu.gif";
                childNode.NavigateUrl = ListPage + "?Subject_ID=" + ((XmlNode)xnodelist.Item(i).Attributes["code"]).Value.ToString() + "&Subject_Name=" + (Server.UrlEncode(((XmlNode)xnodelist.Item(i).Attributes["name"]).Value.ToString()));
                childNode.Expand = false;
                // Set without asking the service, so every node shows an expander. Opening a node
                // that has no children adds nothing.
                childNode.HasChildNodes = true;
                childNode.Target = "right";
                nodes.Add(childNode);
            }
        }

        /// <summary>
        ///  返回子节点集合
        /// </summary>
        public TreeNodeCollection TreeViewGetChildNodes(TreeNode parentNode)
        {
            // Children are appended to the node's own collection, and that same collection is
            // returned.
            TreeNodeCollection nodes = parentNode.ChildNodes;
            addChild(parentNode.Value, nodes);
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
