/*
 * Renders the referring-page statistics of an admin control as horizontal HTML bars, busiest
 * source first, after the same session permission check as the other counter controls. Tooltips
 * and captions pass through HtmlText before they are written.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;

namespace Admin.CounterInfo
{
	public class tj_where : System.Web.UI.UserControl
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
			{Response.Redirect("help.aspx?id=004&error=您没有查看访问者地区统计的权限。");}
		}

		//输出访问地区数据
		public string show_where_data()
		{
			string show_html="";
			string vwhere;
			string vallwchere;
			string tt="";
			int percent;
			DataSet ds=new DataSet();
			DataView dv=new DataView();
			// One row per distinct vwhere with its visit count.
			ds=SQLConn.ExecuteSqlForDataSet("select vwhere,count(id) as allwhere from CounterView group by vwhere order by count(id) DESC");
			dv=ds.Tables[0].DefaultView;
			dv.Table.AcceptChanges();
			int max=0;
			int allcounter=0;
			//输出一个最大值
			for(int i=0;i<dv.Count;i++)
			{
				if(int.Parse(dv[i].Row["allwhere"].ToString())>max)
				{max=int.Parse(dv[i].Row["allwhere"].ToString());}
				allcounter+=int.Parse(dv[i].Row["allwhere"].ToString());}
			//防止分母为0
			if(max==0)
			{max=1;}
			if(allcounter==0)
			{allcounter=1;}
            int x=0;
			for(int i=0;i<dv.Count;i++)
			{
				vwhere=dv[i].Row["vwhere"].ToString();
				vallwchere=dv[i].Row["allwhere"].ToString();
				// An empty source is shown as Main.aspx with a fixed direct-visit caption;
				// captions of 34 or more characters are cut to 33 plus "...".
				int l=vwhere.Length;
				if(l==0)
				{vwhere="Main.aspx";
				tt="通过收藏或直接输入网址访问";}
				if((l>0)&&(l<=33))
				{tt=vwhere;}
				if(l>=34)
				{tt=vwhere.Substring(0,33)+"...";}
				show_html=show_html+"<tr><td width='120' align=right><a title='"+HtmlText(vwhere)+"，访问"+vallwchere+"次，";
				percent=int.Parse(vallwchere.ToString())*1000/allcounter/10;
				show_html=show_html+percent+"%'>"+HtmlText(tt)+"</a>&nbsp;</td>";
				show_html=show_html+"<td width='230' background='images/tu_back_2.gif' align=left>";
				show_html=show_html+"<img style='BORDER-left: #000000 1px solid;' src='images/tu.gif'";
				// Bar length gives the largest count 183 pixels; percentages use the total of all
				// rows.
				show_html=show_html+" width='"+(int)(float.Parse(vallwchere.ToString())/max*183)+"' height='9' alt='"+HtmlText(vwhere)+"，访问"+vallwchere+"次，";
				show_html=show_html+percent+"%'> "+vallwchere+"</td></tr>";
				x=x+1;
                // Only the first 40 sources are listed.
                if(x>=(40))
				{break;}
			  }
			dv.Dispose();
			return show_html;
		}

		internal static string HtmlText(string s)
		{
			// HTML-encodes the text and turns apostrophes into &#39; for the single-quoted
			// attributes.
			return HttpUtility.HtmlEncode(s).Replace("'","&#39;");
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
