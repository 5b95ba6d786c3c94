/*
 * Shows two fixed category roots, "3" and "1413", each filled from the central user service for
 * the session's ldapStr value. addChild asks UserService.getUserRightNLevel about one parent id
 * and turns each child element's code and name attributes into a checkable node. Opening any node
 * later calls TreeViewGetChildNodes, which runs addChild again with that node's value. Both roots
 * are rebuilt on every request.
 */
using System;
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
using System.Xml;
using mh.centralism;

namespace Admin
{
	/// <summary>
	/// Admin/admin/SubjectMrg/SubjectNewsMap.aspx 的摘要说明。
	/// </summary>
	public class SubjectNewsMap : ParentPage ,ITreeViewAsyncCallback
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;
		public string SkinPath
		{
			get {return Skin;}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			TreeNode rootNode = new TreeNode("3", "新闻中心");	//"3"是根栏目的ID
			rootNode.EnableChecked = true;
			rootNode.ImageUrl = "../tree/showDir.gif";
			rootNode.HasChildNodes = true;
			rootNode.Expand = true;
			addChild("3",rootNode.ChildNodes);	//将根栏目的子节点填充到根节点中
			TreeView1.ChildNodes.Add(rootNode);

            
			TreeNode rootNode2 = new TreeNode("1413", "区情概览");	//"1413"是根栏目的ID
			rootNode2.EnableChecked = true;
			rootNode2.ImageUrl = "../tree/showDir.gif";
			rootNode2.HasChildNodes = true;
			rootNode2.Expand = true;
			addChild("1413",rootNode2.ChildNodes);	//将根栏目的子节点填充到根节点中
			TreeView1.ChildNodes.Add(rootNode2);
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
 
		#region 根据父栏目的ID加载栏目树的子节点
		private void addChild(string parentId,TreeNodeCollection nodes)
		{

			XmlDocument doc = new XmlDocument();
			UserService service = new UserService();
			// The service address comes from the CentralismUrl app setting; if the setting is
			// missing, ToString throws.
			service.Url = System.Configuration.ConfigurationSettings.AppSettings["CentralismUrl"].ToString();
			// Session["ldapStr"] must be set, or ToString throws before the service is called.
			// Each expanded node costs one remote call.
			XmlNode node1 = service.getUserRightNLevel("mhweb",Session["ldapStr"].ToString(),"",parentId,1);
			
			XmlNodeList nodeList1=node1.ChildNodes;
			for(int i=0;i<nodeList1.Count;i++)
			{
				// Each child element needs code and name attributes. Code becomes the node value
				// used for the next expansion.
				TreeNode node=new TreeNode(nodeList1.Item(i).Attributes["code"].Value.ToString(),nodeList1.Item(i).Attributes["name"].Value.ToString());
				node.ImageUrl ="../tree/mulu.gif";
				// The "#" link keeps a click from leaving the page.
				node.NavigateUrl = "#";
				node.Expand = false;
				// Always true, so every node shows an expander and its children are fetched only
				// when it opens. An empty answer leaves it without children.
				node.HasChildNodes = true;
				node.EnableChecked = true;
			
				nodes.Add(node);
			}	
		}
		#endregion

		#region ITreeViewAsyncCallback 成员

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
