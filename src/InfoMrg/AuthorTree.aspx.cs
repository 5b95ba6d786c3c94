/*
 * Shows a tree of departments and their people from which authors are picked. The first request
 * builds a root node with the value "1" and fills its first level at once. Deeper levels load only
 * when the tree control calls back through TreeViewGetChildNodes with the node being expanded.
 * Both paths go through addChild. It asks an org web service for the child departments and a user
 * web service for the members of the given department, and adds all department nodes before any
 * user node.
 */
using System;using System.Collections;using System.ComponentModel;using System.Data;using System.Drawing;using System.Web;using System.Web.SessionState;using System.Web.UI;using System.Web.UI.WebControls;using System.Web.UI.HtmlControls;using Beyondbit.CService.WebControls.TreeControl;
namespace Admin.InfoMrg
{
	/// <summary>
	/// AuthorTree 的摘要说明。
	/// </summary>
	public class AuthorTree : ParentPage , ITreeViewAsyncCallback
	{
		private string _Type;
		/// <summary>
		/// Type is kept in a plain field, so it holds a value only during the request that set it,
		/// not across postbacks.
		/// </summary>
		public string Type
		{
			get{ return _Type; }
			set{ _Type = value; }
		}
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;
		protected System.Web.UI.WebControls.Label Title;

		public  String SkinPath
		{
			get { return Skin; }
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				// A Type that is missing or empty falls back to "1".
				if (Request.QueryString["Type"] != null && Request.QueryString["Type"].ToString()!="")
					Type = Request.QueryString["Type"].ToString();
				else
					Type = "1";
				InitTreeView();
			}
		}

		public void InitTreeView()
		{
			Title.Text="请选择作者";
			Beyondbit.CService.WebControls.TreeControl.TreeNode root1;
			root1 = new Beyondbit.CService.WebControls.TreeControl.TreeNode("1","部门人员");
			root1.EnableChecked= false;
			root1.ImageUrl="../tree/showDir.gif";
			root1.HasChildNodes = true;
			root1.Expand = true;
			// The root's first level is filled now instead of waiting for an expand callback, so
			// the tree opens already showing the top departments and people.
			addChild("1", root1.ChildNodes);
			TreeView1.ChildNodes.Add(root1);
		}

		public string TreeViewGetChildHtml(Beyondbit.CService.WebControls.TreeControl.TreeNode node)
		{
			// Returns the node's text between two horizontal rules.
			return "<hr width=500>"+node.Text +"<hr width=500>";
		}
	
		private void addChild(string DeptID,Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection nodes)
		{
			System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
			System.Xml.XmlNode groupItem;

			obdeza.orgService.OrgService orgDoc = new obdeza.orgService.OrgService();
			// Each call creates new service proxies and reads their URLs from configuration; a
			// missing key throws a NullReferenceException from ToString.
			orgDoc.Url = System.Configuration.ConfigurationSettings.AppSettings["OrgServiceUrl"].ToString();
			xmlDoc.LoadXml(orgDoc.getCurrentOrgAllOrgs(DeptID).OuterXml); //获得机构集合

			groupItem = xmlDoc.DocumentElement;

			for (int childre=0;childre< groupItem.ChildNodes.Count; childre++)
			{
				System.Xml.XmlNode Dept;
				Dept = groupItem.ChildNodes[childre];
				Beyondbit.CService.WebControls.TreeControl.TreeNode nodeDept=new Beyondbit.CService.WebControls.TreeControl.TreeNode();
				// The dn attribute becomes the node value, which TreeViewGetChildNodes later
				// passes back as DeptID; a department element without dn or name throws here.
				nodeDept.Value = Dept.Attributes["dn"].Value;
				nodeDept.Text = Dept.Attributes["name"].Value;
				// Marking departments as having children keeps them expandable, so their contents
				// load on demand through the callback.
				nodeDept.HasChildNodes=true;
				nodeDept.EnableChecked= false;
				nodes.Add(nodeDept);
			}

			obdeza.centralism.UserService userInfo = new obdeza.centralism.UserService();			
			userInfo.Url = System.Configuration.ConfigurationSettings.AppSettings["CentralismUrl"].ToString();
			System.Xml.XmlDocument xmlDoc2 = new System.Xml.XmlDocument();
			xmlDoc2.LoadXml(userInfo.queryOrgUsers(DeptID,"").OuterXml); 

			System.Xml.XmlNode tempNode;
			tempNode= xmlDoc2.DocumentElement;
			for (int j=0;j< tempNode.ChildNodes.Count; j++)
			{
				System.Xml.XmlNode userItem;
				userItem = tempNode.ChildNodes[j];			
				Beyondbit.CService.WebControls.TreeControl.TreeNode nodeUser=new Beyondbit.CService.WebControls.TreeControl.TreeNode();
				nodeUser.Value = userItem.Attributes["dn"].Value;
				nodeUser.Text = userItem.Attributes["realName"].Value;
				// Only people can be checked, so only they can be selected as authors.
				nodeUser.EnableChecked= true;
				nodeUser.HasChildNodes=false;
				nodes.Add(nodeUser);
			}
		}

		
		#region ITreeViewAsyncCallback 成员

		public Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection TreeViewGetChildNodes(Beyondbit.CService.WebControls.TreeControl.TreeNode parentNode)
		{
			Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection nodes = parentNode.ChildNodes;
			// Children are appended into the parent's own collection, and that same collection is
			// returned to the tree control.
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
