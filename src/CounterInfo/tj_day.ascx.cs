// Code-behind of tj_day.ascx: visits per day, the last 31 days and all visits by day of the month.
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;

namespace Admin.CounterInfo
{
	/// <summary>
	/// User control for two charts: visits on each of the last 31 days, and total visits by day of
	/// the month; Page_Load fills the static dv whose adjtime the charts read.
	/// </summary>
	public class tj_day : System.Web.UI.UserControl
	{
		/// <summary>
		/// Scale labels of the two charts: lbhigh1 to lbhigh4 are set when show_flag is 0 (last 31
		/// days), and lbhigh5 to lbhigh8 when it is 2 (by day of the month). Each group of four
		/// holds the highest day count and then its 3/4, 1/2 and 1/4.
		/// </summary>
		protected Label lbhigh1;
		protected Label lbhigh2;
		protected Label lbhigh3;
		protected Label lbhigh4;
		protected Label lbhigh5;
		protected Label lbhigh6;
		protected Label lbhigh7;
		protected Label lbhigh8;

		/// <summary>
		/// Static, so one view is shared by every instance and request. Each Page_Load replaces it
		/// with the CounterInfo rows, and show_day_data reads adjtime from its first row, so
		/// Page_Load must have run first.
		/// </summary>
		public static DataView dv;
		/// <summary>
		/// Needs at least one CounterInfo row. A session without whatcan takes it from that row,
		/// and a session that is not master is sent to help.aspx when whatcan is below 2.
		/// </summary>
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
			{Response.Redirect("help.aspx?id=004&error=您没有查看日统计的权限。");}
		}

		//输出日统计数据，show_flag 0、1 为最近31天，2、3 为全部访问按日
		public string show_day_data(int show_flag)
		{
			string show_html="";
			string show_html_2="";
			int[] num=new int[31];
			string[] my_day=new string[31];
			string[] my_title=new string[31];
			int percent;
			DataSet ds=new DataSet();
			DataView dv=new DataView();
			// Today's date in the site's time: now moved by adjtime hours, then cut to midnight.
			// At 20:00 with an adjtime of 8 it is the next day.
			DateTime today=DateTime.Now.AddHours(int.Parse(Admin.CounterInfo.tj_day.dv[0].Row["adjtime"].ToString())).Date;
			if(show_flag<=1)
			{
				ds=SQLConn.ExecuteSqlForDataSet("select vyear,vmonth,vday,count(id) as allday from CounterView group by vyear,vmonth,vday");
				dv=ds.Tables[0].DefaultView;
				dv.Table.AcceptChanges();
				// Both dates are at midnight, so TotalDays is whole: a visit day two days before
				// today gives k = 28.
				for(int i=0;i<dv.Count;i++)
				{
					// Index 30 is today and index 0 thirty days ago; days before or after them are left out.
					int k=30-(int)today.Subtract(new DateTime(int.Parse(dv[i].Row["vyear"].ToString()),int.Parse(dv[i].Row["vmonth"].ToString()),int.Parse(dv[i].Row["vday"].ToString()))).TotalDays;
					if((k>=0)&&(k<=30))
					{num[k]=int.Parse(dv[i].Row["allday"].ToString());}
				}
				for(int k=0;k<31;k++)
				{
					// The labels run from thirty days ago to today, which can cross a month, so
					// the title carries the month too.
					my_day[k]=today.AddDays(k-30).Day.ToString();
					my_title[k]=today.AddDays(k-30).Month+"月"+my_day[k]+"日";
				}
			}
			else
			{
				// Counts are summed by day of the month over all months and years, so day 31 only
				// collects from months that have it.
				ds=SQLConn.ExecuteSqlForDataSet("select vday,count(id) as allday from CounterView group by vday");
				dv=ds.Tables[0].DefaultView;
				dv.Table.AcceptChanges();
				// vday 1 to 31 goes to index 0 to 30.
				for(int i=0;i<dv.Count;i++)
				{num[int.Parse(dv[i].Row["vday"].ToString())-1]=int.Parse(dv[i].Row["allday"].ToString());}
				for(int k=0;k<31;k++)
				{
					my_day[k]=(k+1).ToString();
					my_title[k]=my_day[k]+"日";
				}
			}
			dv.Dispose();
			int max=0;
			int allcounter=0;
			for(int k=0;k<31;k++)
			{
				if(num[k]>max)
				{max=num[k];}
				allcounter+=num[k];
			}
			//防止分母为0
			if(max==0)
			{max=1;}
			if(allcounter==0)
			{allcounter=1;}
			for(int k=0;k<31;k++)
			{
				// Integer math truncates to a whole percent: 7 visits of 30 gives 7000/30 = 233,
				// then 23.
				percent=num[k]*1000/allcounter/10;
				show_html=show_html+"<td width=15 valign=bottom background='images/tu_back.gif' align=center><img style='BORDER-BOTTOM: #000000 1px solid' src='images/tu.gif'";
				// The bar is 100 px for the busiest day; 5 visits with a max of 20 gives 25 px.
				show_html=show_html+" height='"+(int)(float.Parse(num[k].ToString())/max*100)+"' width='9' alt='"+my_title[k]+"，访问"+num[k]+"次，"+percent+"%'></td>";
				show_html_2=show_html_2+"<td width=20 align=center><a title='"+my_title[k]+"，访问"+num[k]+"次，"+percent+"%'><font face='Arial' style='letter-spacing: -1'>"+my_day[k]+"</font></a></td>";
			}

			// Each call queries again. Flags 0 and 2 only set the scale labels and return an empty
			// string. Flags 1 and 3 return the bar cells, an end cell, and a new row with the axis
			// label 0 and the day labels.
			switch(show_flag)
			{
				case 0:
					// The first label is max itself, since the integer division undoes the *10.
					// The others keep one decimal: for max 7 the 3/4 mark is 52.5 + 0.5 = 53,
					// shown as 5.3.
					lbhigh1.Text=((int)(max*10+0.5)/10).ToString();
					lbhigh2.Text=((int)(max*10f*3/4+0.5)/10f).ToString();
					lbhigh3.Text=((int)(max*10f/2+0.5)/10f).ToString();
					lbhigh4.Text=((int)(max*10f/4+0.5)/10f).ToString();
					return("");
				case 2:
					lbhigh5.Text=((int)(max*10+0.5)/10).ToString();
					lbhigh6.Text=((int)(max*10f*3/4+0.5)/10f).ToString();
					lbhigh7.Text=((int)(max*10f/2+0.5)/10f).ToString();
					lbhigh8.Text=((int)(max*10f/4+0.5)/10f).ToString();
					return("");
				case 1:
				case 3:
					return(show_html+"<td width=10><img src='images/tu_back_right.gif'></td><td width=10></td></tr><tr height='18'><td align=right><p style='line-height: 100%; margin-right: 2; margin-top: 0; margin-bottom: 0'><font face='Arial'>0</font></td><td width=10></td>"+show_html_2);
				default:
					return("");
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
