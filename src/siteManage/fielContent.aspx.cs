/*
 * Shows a file named by the path request value and lists the links found in it. On the first
 * request fileRead checks the path with FileManageList.IsInWebDir and File.Exists, reads the whole
 * file into TextBox1, then runs getUrl and getImg over the text. Their results, anchors first and
 * images after, become rows of a one-column table bound to the grid. Both extractors turn links
 * starting with "." or "/" into absolute addresses with fixed prefixes.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using System.Text;
using System.IO;


namespace Admin.siteManage
{
	/// <summary>
	/// fielContent 的摘要说明。
	/// </summary>
	public class fielContent : ParentPage
	{

		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		public string _path
		{
			get
			{
				// Request["path"] looks through the query string, form, cookies and server
				// variables; when none has the key the path is an empty string.
				return (Request["path"]==null?"":Request["path"].ToString());
			}
		}
		protected string SkinPath
		{
			get
			{
				return this.Skin;
			}
			set{this.Skin = value;}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				fileRead(_path);
			}
		}

		public void fileRead(string path)
		{
			// When either check fails nothing is read and the grid stays unbound.
			if(FileManageList.IsInWebDir(path) && File.Exists(path))
			{
				// Files ending in .xml, in any case, are read as GB2312 and all others as UTF-8.
				StreamReader sr=new StreamReader(path, System.Text.Encoding.GetEncoding(path.ToLower().EndsWith(".xml")?"gb2312":"utf-8"));
				TextBox1.Text =sr.ReadToEnd();
				sr.Close();
				string[] hr=this.getUrl(TextBox1.Text);
				string[] img=this.getImg(TextBox1.Text);
				DataTable dt=new System.Data.DataTable();
				dt.Columns.Add("links");
				foreach(string r in hr)
				{
					DataRow dr=dt.NewRow();
					dr[0]=r;
					dt.Rows.Add(dr);
				}
				foreach(string r in img)
				{
					DataRow dr=dt.NewRow();
					dr[0]=r;
					dt.Rows.Add(dr);
				}
				grdBusLine.DataSource=dt;
				grdBusLine.DataBind();
			}
		}

		public string[] getImg(string ss1)
		{
			// Matches only img tags whose first attribute is src; the captured value must contain
			// no whitespace or '>'.
			string patternA = "<img[\\s]+src=['|\"](?<Link>[^\\s>]+)['|\"][^>]*>";
			MatchCollection ms = Regex.Matches(ss1, patternA,RegexOptions.IgnoreCase | RegexOptions.Multiline);
			string str="";
			foreach (Match s in ms)
			{
				string link=s.Groups["Link"].Value.ToString().Trim();
				// The first character picks the rewrite: "." takes the site prefix plus the text
				// from the last "./" onward, so "../img/a.gif" has its last "./" at index 1 and
				// "/img/a.gif" is appended; "/" takes the host prefix; anything else is kept
				// unchanged.
				string vv=link.Substring(0,1);
				switch(vv)
				{
					case ".":
						link="http://www.district.example/website2007"+link.Substring(link.LastIndexOf("./")+1);
						break;
					case "/":
						link="http://www.district.example"+link;
						break;
				}
				// Each link is joined with '|' and split back into an array below.
				str=str+link+"|";
			}
			string[] strList=str.Split('|');
			return strList;
		}

		public string[] getUrl(string ss1)
		{
			// Matches only anchors whose first attribute is href and whose link text contains no
			// '<', so anchors wrapping other tags are skipped.
			string patternA = "<a[\\s]+href=['|\"](?<Link>[^\\s>]+)['|\"][^>]*>(?<Text>[^<]*)</a>";
			MatchCollection ms = Regex.Matches(ss1, patternA,RegexOptions.IgnoreCase | RegexOptions.Multiline);
			string str="";
			foreach (Match s in ms)
			{
				string link=s.Groups["Link"].Value.ToString().Trim();
				string vv=link.Substring(0,1);
				switch(vv)
				{
					case ".":
						// Same rewrite as getImg: for example "./news/a.htm" has its last "./" at
						// index 0, so "/news/a.htm" is appended to the site prefix.
						link="http://www.district.example/website2007"+link.Substring(link.LastIndexOf("./")+1);
						break;
					case "/":
						link="http://www.district.example"+link;
						break;
				}

				str=str+link+"|";
			}
			string[] strList=str.Split('|');
			return strList;

		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该呼叫是 ASP.NET Web 窗体设计工具所必须的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计工具支援所需的方法 - 不要使用程序代码编辑器修改
		/// 这个方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
