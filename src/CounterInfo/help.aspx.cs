/*
 * Serves help topics chosen by the id query value, writing each one as raw HTML into the msg
 * label. Every load first reads the CounterInfo table and seeds the session's master and whatcan
 * entries. Topic 004 can then show the visitor permission level held in the session. Topic 007
 * builds the counter embed snippet from the current request's host and directory.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace Admin.CounterInfo
{
	/// <summary>
	/// help 的摘要说明。
	/// </summary>
	public class help : System.Web.UI.Page
	{
		/// <summary>
		/// Label output is not HTML-encoded, so the markup assembled in Page_Load renders as
		/// markup.
		/// </summary>
		protected System.Web.UI.WebControls.Label msg;
		/// <summary>
		/// These fields are static, so every instance of the page shares one value, and each
		/// request's Page_Load overwrites it.
		/// </summary>
		public static string id;
		public static string error;
		public static DataView dv;

		#region page_load
		private void Page_Load(object sender, System.EventArgs e)
		{
			DataSet ds = new DataSet();
			ds = SQLConn.ExecuteSqlForDataSet("select * from CounterInfo");
			dv = ds.Tables[0].DefaultView;
			if(Session["master"]==null) Session["master"]="";
			// dv[0] needs at least one row in CounterInfo. whatcan is copied into the session only
			// when the entry is missing, so a session keeps the level it first read even if the
			// table changes later.
			if(Session["whatcan"]==null) Session["whatcan"]=dv[0].Row["whatcan"].ToString();

			id = Request.QueryString["id"];
			error = Request.QueryString["error"];
			// QueryString returns null when id is absent, and a null switch value matches no case
			// label. So help.aspx with no id shows the default message, and the topic list needs
			// an empty id, as in help.aspx?id=.
			switch(id)
			{
				// Each case replaces msg.Text with its first assignment and appends the rest, so
				// only one topic's text reaches the page.
				case "":
					msg.Text = "<li style='	MARGIN-TOP: 15px; MARGIN-BOTTOM: 5px; MARGIN-LEFT: 50px'><a href='help.aspx?id=001'>自定义统计条件应该怎样填写呢？</a>";
					msg.Text += "<li style='	MARGIN-TOP: 5px; MARGIN-BOTTOM: 5px; MARGIN-LEFT: 50px'><a href='help.aspx?id=002'>如何保存自定义检索分析的检索条件？</a>";
					msg.Text += "<li style='	MARGIN-TOP: 5px; MARGIN-BOTTOM: 5px; MARGIN-LEFT: 50px'><a href='help.aspx?id=003'>如何修改或删除已经保存的检索条件？</a>";
					msg.Text += "<li style='	MARGIN-TOP: 5px; MARGIN-BOTTOM: 5px; MARGIN-LEFT: 50px'><a href='help.aspx?id=004'>访客和管理员分别具有哪些权限？</a>";
					// The list shows id 007 before 005 and 006; display order here does not follow
					// the id numbers.
					msg.Text += "<li style='	MARGIN-TOP: 5px; MARGIN-BOTTOM: 5px; MARGIN-LEFT: 50px'><a href='help.aspx?id=007'>为什么系统提示我“该系统尚未启用”？</a>";
					msg.Text += "<li style='	MARGIN-TOP: 5px; MARGIN-BOTTOM: 5px; MARGIN-LEFT: 50px'><a href='help.aspx?id=005'>如何获得本系统的最新版本？</a>";
					msg.Text += "<li style='	MARGIN-TOP: 5px; MARGIN-BOTTOM: 5px; MARGIN-LEFT: 50px'><a href='help.aspx?id=006'>本系统的版权声明。</a>";
					break;
				case "001":
					msg.Text = "<p class=p1><font class=fonts><b>自定义统计条件应该怎样填写呢？</b></font>";
					msg.Text += "<p class=p1>起止日期：年、月、日都必须填写，而且都必须是数字。但是可以只填起始日期，这样表示从填写的起始日期至现在这个时间段，同样也可以只填写截止日期，这样表示从开始统计那天至所填写的这个日期，注意截止日期必须在开通统计日期之后。";
					msg.Text += "<p class=p1>IP地址和来自地区：这两项都是支持模糊查询的，例如在IP地址项中输入“61.”，则可查到IP地址是“61.163.233.10”或者“202.61.33.25”这样的访问记录的统计分析。";
					msg.Text += "<p class=p1>操作系统和浏览器：这两项可以从列表中选择，也可以直接在后边文本框中输入，也支持模糊查询，比如在文本框中输入win，则可以查到WIN 2K、WIN XP、WIN 9X的全部记录的统计分析。";
					msg.Text += "<p class=p1>来自和被访网页：这两个选项可以让您查到特定来路或目标的访问记录的统计分析，支持模糊查询。";
					msg.Text += "<p class=p1>输出类型：可以选择要查看的分析的类型，可多选，但要注意您选择的越多，需要等待的时间就越长，当然，您也不能一个都不选。";
					break;
				case "002":
					msg.Text = "<p class=p1><font class=fonts><b>如何保存自定义检索分析的检索条件？</b></font>";
					msg.Text += "<p class=p1>在进行了自定义统计的检索之后，在该页面底部有一个名为“保存本次检索条件”的项目框，该框中的选项允许你为要保存的条件取名并加入简介。";
					msg.Text += "<p class=p1>保存前必须为该条件取一个名字，否则日后将无法使用您保存的检索条件。";
					msg.Text += "<p class=p1>最好再为要保存的检索条件写一个简介，因为名字写的太长会影响页面美观的，要细致得看懂名字所代表的意思，写个简介是必要的。";
					msg.Text += "<p class=p1>在名字的输入框后面有两个单选框，可以让您指明当和已有的检索项目重名是覆盖掉原有的呢还是让系统提示重新取名字，除非您本来就是为了修改已有项目并确认名字没写错的话，否则一定保持它选择“同名时提问”，以确保已有数据的安全。";
					msg.Text += "<p class=p1>只有管理员才可以进行上述操作。";
					break;
				case "003":
					msg.Text = "<p class=p1><font class=fonts><b>如何修改或删除已经保存的检索条件？</b></font>";
					msg.Text += "<p class=p1>［修改］您只需要按照新的检索条件进行检索，在检索结果页面的底部的保存项中使用原有的名字保存，并选择“同名时覆盖”，保存后就修改了原来保存的项目。";
					msg.Text += "<p class=p1>［删除］在“自定义统计”页面的自定义检索条件列表中点击“删除”连接，进入删除页面，系统提示是否真的要删除，点击确定即可。";
					msg.Text += "<p class=p1>只有管理员才可以进行上述操作。";
					break;
				case "004":
					msg.Text = "<p class=p1><font class=fonts><b>访客和管理员分别具有哪些权限？</b></font>";
					msg.Text += "<p class=p1>示例站点访问统计对访问权限实行等级管理，管理员始终具有 6 级的权力，即拥有所有权力，非管理员（访客）所拥有的权限由管理员在安装时在配置文件中设置。等级划分的办法是：</p>";
					msg.Text += "<table border=0 cellpadding=0 cellspacing=0 style=border-collapse: collapse bordercolor=#111111 width=320 align=center>";
					msg.Text += "<tr height=18 align=center class=backzq><td width=110>等 级</td><td width=30>0</td><td width=30>1</td><td width=30>2</td><td width=30>3</td><td width=30>4</td><td width=30>5</td><td width=30>6</td></tr>";
					msg.Text += "<tr height=18 align=center><td align=left>&nbsp;查看总体数据</td><td></td><td>√</td><td>√</td><td>√</td><td>√</td><td>√</td><td>√</td></tr> ";
					msg.Text += "<tr height=18 align=center class=backzq><td align=left>&nbsp;查看缺省统计数据</td><td></td><td></td><td>√</td><td>√</td><td>√</td><td>√</td><td>√</td></tr> ";
					msg.Text += "<tr height=18 align=center><td align=left>&nbsp;查看详细记录</td><td></td></td><td></td><td><td>√</td><td>√</td><td>√</td><td>√</td></tr> ";
					msg.Text += "<tr height=18 align=center class=backzq><td align=left>&nbsp;查看自定义记录</td><td></td><td></td><td></td><td></td><td>√</td><td>√</td><td>√</td></tr> ";
					msg.Text += "<tr height=18 align=center><td align=left>&nbsp;自定义条件统计</td><td></td><td></td><td></td><td></td><td></td><td>√</td><td>√</td></tr> ";
					msg.Text += "<tr height=18 align=center class=backzq><td align=left>&nbsp;管理自定义库</td><td></td><td></td><td></td><td></td><td></td><td></td><td>√</td></tr> ";
					msg.Text += "</table>";
					msg.Text += "<p class=p1>如果访客等级被设置为 0，则访客将没有任何权力，如果访客等级被设置为 6，则访客将具有和管理员相等的权力。默认的访客权限等级为 4。";
					// This reads the session entry seeded at the top of Page_Load, so it holds
					// either the earlier session value or the table's whatcan.
					msg.Text += "<p class=p1>当前访客的权限等级为：" + System.Web.HttpContext.Current.Session["whatcan"].ToString();
					break;
				case "007":
					System.Collections.Specialized.NameValueCollection ServerVariables = System.Web.HttpContext.Current.Request.ServerVariables;
					string urlpath = ServerVariables["URL"].ToString();
					urlpath = urlpath.Substring(0,urlpath.IndexOf("help.aspx",0,urlpath.Length));
					urlpath = "http://" + ServerVariables["HTTP_HOST"].ToString() + urlpath;
					msg.Text = "<p class=p1><font class=fonts><b>为什么系统提示我“该系统尚未启用”？</b></font>";
					msg.Text += "<p class=p1>这是因为您统计结果还是0，这可能是因为您还没有在被统计页面放上统计代码，或者放上了以后被统计页面还没有被访问过。统计系统的嵌入代码是：";
					msg.Text += "<p class=p1>&lt;script src=\"" + urlpath + "mystat.aspx?style=icon\"&gt;&lt;/script&gt;";
					msg.Text += "<p class=p1>有关嵌入代码的写法请参考本系统的安装说明。";
					msg.Text += "<p class=p1>如果您确认您已经正确放上来以上代码并访问过，则请检查您的服务器是否允许写入。";
					break;
				default:
					msg.Text = "<p class=p1>目前还没有与此相关的帮助信息。";
					break;
			}
			
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Page_Load runs through the Load handler that InitializeComponent adds.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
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
