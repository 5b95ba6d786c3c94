/*
 * Builds a checkbox tree of departments and their people, from which a reviewer or approver is
 * picked. Page_Load reads Type from the query string, and InitTreeView uses it to set the heading
 * and build a root node. The root's first level is filled at once by addChild, which calls two web
 * services whose URLs come from app settings. Organizations become expandable, uncheckable nodes
 * and users become checkable leaves. When a node is expanded later, TreeViewGetChildNodes passes
 * that node's Value back to addChild, so each level is fetched only on demand.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DataBase;
using System.Configuration;
 
using System.Xml; 

namespace Admin
{
	public class CentralismTree : ParentPage, Beyondbit.CService.WebControls.TreeControl.ITreeViewAsyncCallback
	{
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;
		protected System.Web.UI.WebControls.Label Title;
		/// <summary>
		/// Assigned only in Page_Load, and only when the request is not a postback.
		/// </summary>
		private string _Type;
		public string Type
		{
			get{return _Type;}
			set{_Type = value;}
		}
		public string SkinPath
		{			
			get
			{
				return Skin;
			}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
           
			if(!this.IsPostBack)
			{
                // A missing or empty Type defaults to "1"; any other value, such as "2", is kept
                // as given.
                if (Request.QueryString["Type"] != null && Request.QueryString["Type"].ToString() != "")
                    Type = Request.QueryString["Type"].ToString(); 
                else 
                    Type = "1";
				InitTreeView();
			}
		}

		public void InitTreeView()
		{
            // Only "1" gets the reporting-unit reviewer heading; every other value gets the
            // website-management approver heading.
            if (Type == "1")
                Title.Text = "请选择上报单位审核人";
            else 
                Title.Text = "请选择网站管理审批人"; 
			// The value "1" is passed to addChild as the department ID, so the root's children
			// load eagerly.
			Beyondbit.CService.WebControls.TreeControl.TreeNode parentNode = new Beyondbit.CService.WebControls.TreeControl.TreeNode("1","部门人员");
			parentNode.EnableChecked = false;
			parentNode.ImageUrl = "../tree/showDir.gif";
			parentNode.HasChildNodes = true;
			parentNode.Expand = true;
			
			addChild("1",parentNode.ChildNodes);

			TreeView1.ChildNodes.Add(parentNode);          
		}

		/// <summary>
		/// Wraps the node's text between two horizontal rules and ignores the node's other fields.
		/// </summary>
		public string TreeViewGetChildHtml(Beyondbit.CService.WebControls.TreeControl.TreeNode node)
		{
			return "<hr width=500>" + node.Text + "<hr width=500>";
		}

		/// <summary>
		/// Appends to nodes in order: first the child organizations of DeptID, then its users. An
		/// element missing a read attribute makes Attributes[...] null, so .Value throws.
		/// </summary>
		private void addChild(string DeptID,Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection nodes)
		{

			System.Xml.XmlDocument document = new System.Xml.XmlDocument();
			System.Xml.XmlNode parentunit;
			obdeza.orgService.OrgService orgSvr = new obdeza.orgService.OrgService();	
			orgSvr.Url = ConfigurationSettings.AppSettings["OrgServiceUrl"].ToString();
			document.LoadXml(orgSvr.getCurrentOrgAllOrgs(DeptID).OuterXml);
			parentunit = document.DocumentElement;
			for(int i=0;i<parentunit.ChildNodes.Count;i++)
			{
				
				System.Xml.XmlNode child = parentunit.ChildNodes[i] ;
				Beyondbit.CService.WebControls.TreeControl.TreeNode node = new Beyondbit.CService.WebControls.TreeControl.TreeNode();

				// The dn stored here is what TreeViewGetChildNodes later sends back as DeptID.
				node.Value = child.Attributes["dn"].Value;
				node.Text = child.Attributes["name"].Value;
				// Organizations are uncheckable, so only people can be selected.
				node.HasChildNodes = true;
				node.EnableChecked = false;

				nodes.Add(node);
			}
	
			obdeza.centralism.UserService userService = new obdeza.centralism.UserService();
			userService.Url = ConfigurationSettings.AppSettings["CentralismUrl"].ToString();
			System.Xml.XmlDocument document2 = new System.Xml.XmlDocument();
			document2.LoadXml(userService.queryOrgUsers(DeptID,"").OuterXml);
			System.Xml.XmlNode parentunits = document2.DocumentElement;
			for(int j=0;j<parentunits.ChildNodes.Count;j++)
			{
				System.Xml.XmlNode child = parentunits.ChildNodes[j] ;
				Beyondbit.CService.WebControls.TreeControl.TreeNode node = new Beyondbit.CService.WebControls.TreeControl.TreeNode();

				node.Value = child.Attributes["dn"].Value;
				node.Text = child.Attributes["realName"].Value;
				node.EnableChecked = true;
				node.HasChildNodes = false;

				nodes.Add(node); 
			}	
		}

		/// <summary>
		/// Fills the parent's own ChildNodes collection and returns that same collection.
		/// </summary>
		public Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection TreeViewGetChildNodes(Beyondbit.CService.WebControls.TreeControl.TreeNode parentNode)
		{
			Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection nodes = parentNode.ChildNodes;
			addChild(parentNode.Value,nodes);
			return nodes;
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs first, so the Page_Load handler is attached before Load
			// fires.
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
