// Code-behind of tj_come.ascx: the referrer statistics, visits per referring site and per referring page.
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;

namespace Admin.CounterInfo
{
	/// <summary>
	/// User control that lists the referring sites and the referring pages (vcome, the referrer
	/// stat.aspx records) by visit count, most visits first, up to 40 rows each.
	/// </summary>
	public class tj_come : System.Web.UI.UserControl
	{

		public static DataView dv;
		private void Page_Load(object sender, System.EventArgs e)
		{
			DataSet ds=new DataSet();
			ds=SQLConn.ExecuteSqlForDataSet("select * from CounterInfo");
			dv=ds.Tables[0].DefaultView;
			if(Session["master"]==null)
			{Session["master"]="";}
			if(Session["whatcan"]==null)
			{Session["whatcan"]=dv[0].Row["whatcan"].ToString();}
			if((Session["master"].ToString()!="master")&&(int.Parse(Session["whatcan"].ToString())<2))
			{Response.Redirect("help.aspx?id=004&error=您没有查看来路统计的权限。");}
		}

		//输出来路数据，show_flag 0 为来路网站，1 为来路页面
		public string show_come_data(int show_flag)
		{
			string show_html="";
			string vcome;
			string vallcome;
			string tt;
			string href;
			int percent;
			DataSet ds=new DataSet();
			DataView dv=new DataView();
			// A referring site is the referrer up to its third "/": http://a.example/x/y counts for http://a.example.
			if(show_flag==0)
			{ds=SQLConn.ExecuteSqlForDataSet("select substring_index(vcome,'/',3) as vcome,count(id) as allcome from CounterView group by substring_index(vcome,'/',3) order by count(id) DESC");}
			else
			{ds=SQLConn.ExecuteSqlForDataSet("select vcome,count(id) as allcome from CounterView group by vcome order by count(id) DESC");}
			dv=ds.Tables[0].DefaultView;
			dv.Table.AcceptChanges();
			int max=0;
			int allcounter=0;
			//输出一个最大值
			for(int i=0;i<dv.Count;i++)
			{
				if(int.Parse(dv[i].Row["allcome"].ToString())>max)
				{max=int.Parse(dv[i].Row["allcome"].ToString());}
				allcounter+=int.Parse(dv[i].Row["allcome"].ToString());}
			//防止分母为0
			if(max==0)
			{max=1;}
			if(allcounter==0)
			{allcounter=1;}
			int x=0;
			for(int i=0;i<dv.Count;i++)
			{
				vcome=dv[i].Row["vcome"].ToString();
				vallcome=dv[i].Row["allcome"].ToString();
				// No referrer: the visitor came from a bookmark or typed the address, and there is no link.
				href="";
				if(vcome.Length==0)
				{vcome="通过收藏或直接输入网址访问";}
				else
				{href=" href='"+tj_where.HtmlText(tj_page.PageHref(vcome))+"' target='_blank'";}
				//长于33个字符的截取前33个并加...
				tt=(vcome.Length>=34)?vcome.Substring(0,33)+"...":vcome;
				show_html=show_html+"<tr><td width='220' align=right><a"+href+" title='"+tj_where.HtmlText(vcome)+"，访问"+vallcome+"次，";
				percent=int.Parse(vallcome.ToString())*1000/allcounter/10;
				show_html=show_html+percent+"%'>"+tj_where.HtmlText(tt)+"</a>&nbsp;</td>";
				show_html=show_html+"<td width='230' background='images/tu_back_2.gif' align=left>";
				show_html=show_html+"<img style='BORDER-left: #000000 1px solid;' src='images/tu.gif'";
				show_html=show_html+" width='"+(int)(float.Parse(vallcome.ToString())/max*183)+"' height='9' alt='"+tj_where.HtmlText(vcome)+"，访问"+vallcome+"次，";
				show_html=show_html+percent+"%'> "+vallcome+"</td></tr>";
				x=x+1;
				if(x>=(40))
				{break;}
			}
			dv.Dispose();
			return show_html;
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
