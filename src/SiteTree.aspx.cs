/*
 * Builds the folder tree for site management. The siteMagage setting is a '|'-separated list of
 * title:folder pairs, and each pair becomes a root node for a folder under WebDirPath, with its
 * direct subfolders added at once. Deeper levels load later through TreeViewGetChildNodes, which
 * the tree control calls with a node whose Value holds the folder path. Every node links to
 * FileManageList.aspx in the right frame, passing the full path and opp=1.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls.TreeControl;

namespace Admin
{
	/// <summary>
	/// SiteTree 的摘要说明。
	/// </summary>
	public class SiteTree : ParentPage, Beyondbit.CService.WebControls.TreeControl.ITreeViewAsyncCallback
	{
		
		protected Beyondbit.CService.WebControls.TreeControl.TreeView TreeView1;
		private string _WebDirPath = System.Configuration.ConfigurationSettings.AppSettings["WebDirPath"];
		private string _siteMagage = System.Configuration.ConfigurationSettings.AppSettings["siteMagage"];
		
		public string SkinPath 
		{
			get { return Skin; }
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			string _siteMagageStr =_siteMagage;
			// For example, "News:news|Docs:docs" yields two root nodes titled News and Docs. Each
			// entry must contain ':', or Substring(0,-1) throws.
			string[] arr = _siteMagageStr.Split('|');
			foreach(string strpath in arr)
			{
				string title = strpath.Substring(0,strpath.IndexOf(":"));
				string dirname = strpath.Substring(strpath.IndexOf(":")+1);
				dirname = _WebDirPath +System.IO.Path.DirectorySeparatorChar+dirname;
				TreeNode node_2 = new TreeNode("1", title);
				node_2.ImageUrl="../tree/showDir.gif";
				node_2.NavigateUrl = "siteManage/FileManageList.aspx?path="+dirname+"&opp=1";
				node_2.Target="right";
				node_2.HasChildNodes = true;
				node_2.Expand = true;
				addChild(dirname,node_2.ChildNodes);
				TreeView1.ChildNodes.Add(node_2);
			}

		}

		// this is a method required by the ITreeViewAsyncCallback interface
		public string TreeViewGetChildHtml(TreeNode node)
		{
			return "<hr width=500>" + node.Text + "<hr width=500>";
		}


		/// <summary>
		/// Adds one node per direct subfolder of path, and only folders, never files. Nothing is
		/// added if path does not exist.
		/// </summary>
		private void addChild(string path, TreeNodeCollection nodes)
		{
			if (System.IO.Directory.Exists(path))
			{
				string[] dirs = System.IO.Directory.GetDirectories(path);
				foreach (string sdir in dirs)
				{
					DirectoryInfo di = new DirectoryInfo(sdir);
					TreeNode item = new TreeNode();
					item.NavigateUrl = "siteManage/FileManageList.aspx?path="+di.FullName+"&opp=1";
					item.Target="right";
					// Backslashes are stored as '|' in Value, and TreeViewGetChildNodes turns them
					// back before resolving the path.
					item.Value = di.FullName.Replace("\\","|");
					item.Text = di.Name;
					item.HasChildNodes = true; 
					item.EnableChecked = false;
					nodes.Add(item);

				}
			}
		}
		
		// interface method for doing asynchronous child loads
		public Beyondbit.CService.WebControls.TreeControl.TreeNodeCollection TreeViewGetChildNodes(TreeNode parentNode)
		{
			TreeNodeCollection newNode = parentNode.ChildNodes;
			string childPath = Path.GetFullPath(parentNode.Value.Replace("|","\\"));
			// The root ends with a separator so that a sibling such as C:\webX does not pass the
			// prefix test for C:\web. The test ignores case.
			string rootPath = Path.GetFullPath(_WebDirPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			if ((childPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar).ToLower().StartsWith(rootPath.ToLower()))
				addChild(childPath, newNode) ;
			return newNode;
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
