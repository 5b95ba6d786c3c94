/*
 * Shows a checkable tree under the fixed root category "2", loading each level from the central
 * user service for the session's ldapStr value. Page_Load fills the root's first level on every
 * request. Opening any other node calls TreeViewGetChildNodes, which runs addChild with that
 * node's value and returns its filled collection.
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

namespace Admin.admin.SubjectMrg
{
	/// <summary>
	/// Admin/admin/SubjectMrg/SubjectEgovMap.aspx 的摘要说明。
	/// </summary>
	public class SubjectEgovMap : ParentPage ,ITreeViewAsyncCallback
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;
		public string SkinPath
		{
			get {return Skin;}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			TreeNode rootNode = new TreeNode("2","政务公开");	//"2"是根栏目的ID
			rootNode.EnableChecked = true;
			rootNode.ImageUrl = "../tree/showDir.gif";
			rootNode.HasChildNodes = true;
			rootNode.Expand = true;
			addChild("2",rootNode.ChildNodes);	//将根栏目的子节点填充到根节点中
			TreeView1.ChildNodes.Add(rootNode);
		}  
     
     
		/// <summary>
		/// 栏目树
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		public string TreeViewGetChildHtml(TreeNode node) 
		{
			// Returns the node's text framed by two horizontal rules.
			return("<hr width=500>" + node.Text + "<hr width=500>");
		}
 
		#region 根据父栏目的ID加载栏目树的子节点
		private void addChild(string parentId,TreeNodeCollection nodes)
		{

			XmlDocument doc = new XmlDocument();
			UserService service = new UserService();
			// CentralismUrl must be configured and ldapStr set in the session; if either is
			// missing, ToString throws.
			service.Url = System.Configuration.ConfigurationSettings.AppSettings["CentralismUrl"].ToString();
			// Asks only for the children of parentId; deeper levels wait until their node opens.
			XmlNode node1 = service.getUserRightNLevel("mhweb",Session["ldapStr"].ToString(),"",parentId,1);
			
			XmlNodeList nodeList1=node1.ChildNodes;
			for(int i=0;i<nodeList1.Count;i++)
			{
				// Code becomes the node value reused on expansion, and name becomes its label. An
				// element without either attribute throws here.
				TreeNode node=new TreeNode(nodeList1.Item(i).Attributes["code"].Value.ToString(),nodeList1.Item(i).Attributes["name"].Value.ToString());
				node.ImageUrl ="../tree/mulu.gif";
				node.NavigateUrl = "#";
				node.Expand = false;
				// Every node is marked expandable, so a leaf only turns out empty when opened.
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
