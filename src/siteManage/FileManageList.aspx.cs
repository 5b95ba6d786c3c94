/*
 * Lists the folders and files of one directory under WebDirPath in a DataGrid. It also lets the
 * user toggle a ".del" suffix on folders, sort the listing and search stored page paths. ReadFiles
 * and Button1_Click both build a table with the same five columns and keep it in
 * Session["Source"], and grdBusLine_SortCommand re-sorts that table instead of reading the disk
 * again. Every rename goes through editFodder, which checks the path with IsInWebDir, moves the
 * directory, logs the outcome and calls _dao_urlMai.Update.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using Common;

namespace Admin.siteManage
{
	/// <summary>
	/// FileManageList 的摘要说明。
	/// </summary>
	public class FileManageList : ParentPage
	{
		DAOWeb_urlMain _dao_urlMai = new DAOWeb_urlMain();
		private string _webUrl = ConfigurationSettings.AppSettings["WebUrl"];
		private string _WebDirPath = System.Configuration.ConfigurationSettings.AppSettings["WebDirPath"];
		/// <summary>
		/// A static copy of the root, needed by the static IsInWebDir and by link building. Unlike
		/// _WebDirPath, Page_Load never changes it.
		/// </summary>
		private static string _WebDirPath_1 = System.Configuration.ConfigurationSettings.AppSettings["WebDirPath"];

		protected System.Web.UI.WebControls.CheckBox SelectAll;

		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;

		protected System.Web.UI.WebControls.Button SubjectSequence1;
		protected System.Web.UI.WebControls.Button SubjectSequence;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox txtSearch, txtUrlpath;
		protected string SkinPath
		{
			get { return Skin; }
			set { Skin = value; }
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// Starts at desc, so the first Sort click sorts ascending.
				this.ViewState["sort"] = "desc";
				if ( Request.QueryString["path"] != null)
				{
					// A path outside WebDirPath, or an opp other than "1", leaves the grid unbound
					// and the text box empty.
					if(Request.QueryString["opp"] != "" && Request.QueryString["opp"] == "1" && IsInWebDir(Request.QueryString["path"]))
					{
						ReadFiles(Request.QueryString["path"]);
						txtUrlpath.Text = Request.QueryString["path"];
					}
				}
				else
				{
					// With no path given, the listing starts at the V7 folder, so C:\web becomes
					// C:\web\V7\.
					_WebDirPath = _WebDirPath+Path.DirectorySeparatorChar+"V7"+Path.DirectorySeparatorChar;
					ReadFiles(_WebDirPath );
					txtUrlpath.Text = _WebDirPath ;
				}
			}
		}

		/// <summary>
		/// Resolves the configured root (or the current directory when it is unset) and path to
		/// absolute form and strips trailing separators. It accepts path only if it equals the root
		/// or begins with root plus a separator, ignoring case. For example, root C:\web accepts
		/// C:\web\a but not C:\webX. Any exception while resolving returns false.
		/// </summary>
		internal static bool IsInWebDir(string path)
		{
			if (path == null || path.Length == 0)
				return false;
			try
			{
				string root = Path.GetFullPath(string.IsNullOrEmpty(_WebDirPath_1) ? "." : _WebDirPath_1).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
				string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
				return string.Equals(full, root, StringComparison.OrdinalIgnoreCase)
					|| full.StartsWith(root + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void ReadFiles(string path)
		{
			// The columns are read by name in grdBusLine_ItemDataBound. iss is "1" for a folder
			// and "2" for a file, and Size is in bytes.
			DataTable dt = new DataTable();
			dt.Columns.Add("Name");
			dt.Columns.Add("path");
			dt.Columns.Add("UpdateTime");
			dt.Columns.Add("iss");
			dt.Columns.Add ("Size");
			
			// If path does not exist, nothing is bound and Session["Source"] keeps its earlier
			// table.
			if (System.IO.Directory.Exists(path))
			{
				string[] dirs = System.IO.Directory.GetDirectories(path);
				foreach (string sdir in dirs)
				{		
					DirectoryInfo di = new DirectoryInfo(sdir);
					DataRow dr = dt.NewRow();
					dr[0]=di.Name;
					dr[1]=di.FullName;	
					dr[2] = di.LastWriteTime;
					dr[3] = "1";
					dr[4]="";
					dt.Rows.Add(dr);
				}

				string[] files = System.IO.Directory.GetFiles(path);
				foreach (string strfile in files)
				{		
					FileInfo fi = new FileInfo(strfile);
					DataRow dr = dt.NewRow();
					dr[0]=fi.Name;
					dr[1]=fi.FullName;	
					dr[2] = fi.LastWriteTime;
					dr[3] = "2";
					dr[4] = Convert.ToInt32(fi.Length);
					dt.Rows.Add(dr);
				}

				grdBusLine.DataSource =dt;
				grdBusLine.DataBind();
				Session["Source"] = dt;
			}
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
			this.SubjectSequence1.Click += new System.EventHandler(this.SubjectSequence1_Click);
			this.SubjectSequence.Click += new System.EventHandler(this.SubjectSequence_Click);
			this.grdBusLine.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.grdBusLine_ItemCommand);
			this.grdBusLine.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.grdBusLine_SortCommand);
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.Item)
			{
				DataRow _dr = ((DataRowView)(e.Item.DataItem)).Row;
				string FilePath = null;
				string _iss = null;
				FilePath = _dr["path"].ToString();
				_iss =  _dr["iss"].ToString();
				if (_iss=="1")
				{
					// A folder name links back to this page with opp=1, so clicking it lists that
					// folder. A path whose text after the last '.' is "del" is shown in red.
					e.Item.Cells[1].Text =  "<a "+(FilePath.Substring(FilePath.LastIndexOf(".")+1)=="del"?"style='color:red;'":"")+" href=\"?path="+FilePath+"&opp=1\"><img src =\"../"+SkinPath+"/images/folder.png\" border=0/>"+((TableRow)e.Item).Cells[1].Text+"</a>";
					((TableRow)e.Item).Cells[2].Text =  "文件夹";
				}
				else
				{
					// Turns the disk path into a public link by replacing the full root plus
					// separator with WebUrl. For example, C:\web\V7\a.html becomes WebUrl followed
					// by V7\a.html, and any other separators are left as they are.
					e.Item.Cells[1].Text =  "<a "+(FilePath.Substring(FilePath.LastIndexOf(".")+1)=="del"?"style='color:red;'":"")+"  href="+FilePath.Replace(Path.GetFullPath(_WebDirPath_1)+Path.DirectorySeparatorChar,_webUrl)+" target=\"_blank\"><img src =\"../"+SkinPath+"/images/file.png\" border=0/>"+((TableRow)e.Item).Cells[1].Text+"</a>";
					((TableRow)e.Item).Cells[2].Text = "文件";
					((TableRow)e.Item).Cells[5].Text = "<a href=\"fielContent.aspx?path="+FilePath+"&opp=1\">查看</a>";
				}
				// Re-applies the select-all state to rows created by a new bind, such as after
				// sorting.
				if (SelectAll.Checked == true)
				{
					HtmlInputCheckBox HtmlInputCheckBox_ID =new HtmlInputCheckBox();
					HtmlInputCheckBox_ID = (HtmlInputCheckBox) e.Item.FindControl("IsSelected"); 
					HtmlInputCheckBox_ID.Checked = true ;
				}
				LinkButton LBGuaQi   = (LinkButton)e.Item.FindControl("LBGuaQi");
				// The action button toggles. A .del folder gets command hy, any other row gets gq,
				// and the full path is its argument.
				if (FilePath.Substring(FilePath.LastIndexOf(".")+1)=="del")
				{
					LBGuaQi.CommandName = "hy";
					LBGuaQi.Text = "还原";
				}
				else
				{
					LBGuaQi.CommandName = "gq";
					LBGuaQi.Text = "挂起";
				}
				LBGuaQi.CommandArgument = FilePath;
			}
		}

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if (SelectAll.Checked == true)
			{
				foreach (DataGridItem item in grdBusLine.Items)
				{
					HtmlInputCheckBox HtmlInputCheckBox_ID = new HtmlInputCheckBox() ;
					HtmlInputCheckBox_ID = (HtmlInputCheckBox) item.FindControl("IsSelected") ;
					HtmlInputCheckBox_ID.Checked = true ;
				}
			}
			else
			{
				foreach (DataGridItem item in grdBusLine.Items)
				{
					HtmlInputCheckBox HtmlInputCheckBox_ID = new HtmlInputCheckBox() ;
					HtmlInputCheckBox_ID = (HtmlInputCheckBox) item.FindControl("IsSelected") ;
					HtmlInputCheckBox_ID.Checked = false ;
				}
			}
		} 

		private void grdBusLine_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//挂起
			if(e.CommandName=="gq")
			{
				string path = (e.Item.FindControl("LBGuaQi") as LinkButton).CommandArgument;
				if (editFodder(path,1))
				{
					(e.Item.FindControl("LBGuaQi") as LinkButton).CommandName ="hy";
					(e.Item.FindControl("LBGuaQi") as LinkButton).Text = "还原";

					// After a successful rename, the script reloads the parent window so the
					// folder tree shows the new name.
					Response.Write("<script>window.parent.location.reload('SiteMrg.aspx')</script>");
				}
			}

			if(e.CommandName=="hy")
			{
				string path = (e.Item.FindControl("LBGuaQi") as LinkButton).CommandArgument;
				if (editFodder(path,2))
				{
					(e.Item.FindControl("LBGuaQi") as LinkButton).CommandName  ="gq";
					(e.Item.FindControl("LBGuaQi") as LinkButton).Text = "挂起";
					Response.Write("<script>window.parent.location.reload('SiteMrg.aspx')</script>");
				}
			}
			// DataGrid raises ItemCommand before SortCommand for a Sort click, so the flip here
			// decides the direction grdBusLine_SortCommand applies.
			if (e.CommandName=="Sort")
			{
				if (ViewState["sort"] !=null)
				{
					if (ViewState["sort"].ToString()=="asc")
						ViewState["sort"]="desc";
					else
						ViewState["sort"]="asc";
				}
			}
		}
		// 挂起与还原
		private bool editFodder(string path,int i)
		{
			// i selects the action: 1 appends .del, 2 strips the last .del, and any other value
			// returns false with no move. Any exception, including one after the move, is logged
			// as a failure and returns false. The log uses Session["orgDn"] as the user, or "1"
			// when it is absent.
			try
			{
				string resultPath =null;
				if (!IsInWebDir(path))
					return false;
				if(i == 1)
				{
					System.IO.Directory.Move(path,path+".del");
					Logs.writeLogs("挂起",DateTime.Now.ToString()+"对文件:"+path+" 挂起  成功","成功",(Session["orgDn"] != null) ? Session["orgDn"].ToString() : "1" );
					// The key passed to Update is the last path segment, so C:\web\news gives
					// "news". The restore branch passes the segment still ending in .del, for
					// example "news.del", with flag "0".
					_dao_urlMai.Update(path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar)+1),"1");
					return true ;
				}
				else if (i==2)
				{
					// For example, C:\web\news.del gives C:\web\news, which is checked against the
					// root again before the move. A path without .del makes LastIndexOf return -1,
					// Substring throws, and the catch logs a failure.
					resultPath = path.Substring(0,path.LastIndexOf(".del"));
					if (!IsInWebDir(resultPath))
						return false;
					System.IO.Directory.Move(path,resultPath);
					Logs.writeLogs("还原",DateTime.Now.ToString()+"对文件:"+path+" 还原  成功","成功",(Session["orgDn"] != null) ? Session["orgDn"].ToString() : "1");
					_dao_urlMai.Update(path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar)+1),"0");
					return true ;
				}
			}
			catch (Exception ex)
			{
				string str = ex.ToString() ;
				if (i==1)
					Logs.writeLogs("挂起",DateTime.Now.ToString()+"对文件:"+path+" 挂起  失败","失败",(Session["orgDn"] != null) ? Session["orgDn"].ToString() : "1");
				else
					Logs.writeLogs("还原",DateTime.Now.ToString()+"对文件:"+path+" 还原  失败","失败",(Session["orgDn"] != null) ? Session["orgDn"].ToString() : "1");
				return false ;
			}
			return false;
		}

		private void grdBusLine_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// Uses the table kept by ReadFiles or Button1_Click. If the session has none, the grid
			// is left as it is.
			DataTable dt = (DataTable) Session["Source"];
			if (dt == null)
				return;

			DataView view = new DataView(dt);
			// SortExpression is a column name, giving for example "Name asc". All five columns are
			// untyped strings, so UpdateTime and Size sort as text.
			view.Sort=e.SortExpression+" "+ViewState["sort"].ToString();
			grdBusLine.DataSource=view;
			grdBusLine.DataBind();
		}

		private void SubjectSequence1_Click(object sender, System.EventArgs e)
		{
			//挂起
			bool bl =  false;
			try
			{
				// DataKeys gives each row's path. bl is overwritten on every attempt, so the
				// success message depends only on the last rename tried.
				foreach (DataGridItem item in grdBusLine.Items)
				{
					HtmlInputCheckBox HtmlInputCheckBox_ID = new HtmlInputCheckBox() ;
					string FilePath = grdBusLine.DataKeys[item.ItemIndex].ToString();
					HtmlInputCheckBox_ID = (HtmlInputCheckBox) item.FindControl("IsSelected");
					if (HtmlInputCheckBox_ID.Checked == true && FilePath.Substring(FilePath.LastIndexOf(".")+1)!="del")
						bl = editFodder(FilePath,1);
				}
				if(bl)
					Response.Write("<script language=javascript>alert('挂起成功！');window.parent.location.reload('SiteMrg.aspx');</script>");
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('挂起失败！');</script>");
			}
		}

		private void SubjectSequence_Click(object sender, System.EventArgs e)
		{
			//还原
			bool bl =  false;
			try
			{
				foreach (DataGridItem item in grdBusLine.Items)
				{
					HtmlInputCheckBox HtmlInputCheckBox_ID = new HtmlInputCheckBox() ;
					string FilePath = grdBusLine.DataKeys[item.ItemIndex].ToString();
					HtmlInputCheckBox_ID = (HtmlInputCheckBox) item.FindControl("IsSelected");
					if (HtmlInputCheckBox_ID.Checked == true && FilePath.Substring(FilePath.LastIndexOf(".")+1)=="del")
						bl = editFodder(FilePath,2);
				}
				if(bl)
					Response.Write("<script language=javascript>alert('还原成功！'); window.parent.location.reload('SiteMrg.aspx');</script>");
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('还原失败！');</script>");
			}
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("Name");
			dt.Columns.Add("path");
			dt.Columns.Add("UpdateTime");
			dt.Columns.Add("iss");
			dt.Columns.Add ("Size");

			DAOWeb_urlMain dao_urlmain = new DAOWeb_urlMain();
			string keyValue = txtSearch.Text.Trim();

			// Matches the search text anywhere in htmlPath, with single quotes doubled inside the
			// literal.
			DataSet ds = dao_urlmain.GetList(" htmlPath like '%"+keyValue.Replace("'","''")+"%'");
			if (ds.Tables[0].Rows.Count >0)
			{
				for(int i =0 ;i <ds.Tables[0].Rows.Count;i++)
				{
					DataRow dr = dt.NewRow();
					string _path  = ds.Tables[0].Rows[i]["htmlPath"].ToString();
					// The name is the part after the last '/', so news/a.html gives a.html. The
					// path column is htmlPath combined with WebDirPath.
					dr[0]=_path.Substring(_path.LastIndexOf(@"/")+1);
					dr[1]=Path.GetFullPath(Path.Combine(this._WebDirPath,ds.Tables[0].Rows[i]["htmlPath"].ToString()));	
					dr[2] =ds.Tables[0].Rows[i]["createtime"].ToString() ;
					dr[3] = "2";
					dr[4]="";
					dt.Rows.Add(dr);
				}
				grdBusLine.DataSource =dt;
				grdBusLine.DataBind();
				Session["Source"] = dt;
				// Every row is marked as a file with an empty size, and grid columns 2 and 3 are
				// hidden. An empty result leaves the previous listing and Session["Source"]
				// unchanged, but the search is still logged.
				grdBusLine.Columns[2].Visible =false;
				grdBusLine.Columns[3].Visible =false;
			}
			//写入日志
			Logs.writeLogs("查询",DateTime.Now.ToString()+"  对关键字 "+keyValue+"进行查询","成功",(Session["orgDn"] != null) ? Session["orgDn"].ToString() : "1");
		}
	}
}
