// Code-behind of tj_all.ascx: the overall visit statistics, a table of all visits by year and month.
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;

namespace Admin.CounterInfo
{
	/// <summary>
	/// User control for the overall report: one row per year with its visits in each month and in
	/// all, the last row the totals of every year.
	/// </summary>
	public class tj_all : System.Web.UI.UserControl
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
			{Response.Redirect("help.aspx?id=004&error=您没有查看综合统计的权限。");}
		}

		//输出按年、月的综合统计数据
		public string show_all_data()
		{
			string show_html="";
			int[] allmonth=new int[12];
			int allcounter=0;
			DataSet ds=new DataSet();
			DataView dv=new DataView();
			ds=SQLConn.ExecuteSqlForDataSet("select vyear,vmonth,count(id) as allmonth from CounterView group by vyear,vmonth order by vyear DESC");
			dv=ds.Tables[0].DefaultView;
			dv.Table.AcceptChanges();
			for(int i=0;i<dv.Count;)
			{
				string vyear=dv[i].Row["vyear"].ToString();
				int[] num=new int[12];
				int allyear=0;
				// The rows of one year come together; vmonth 1 to 12 goes to index 0 to 11.
				for(;(i<dv.Count)&&(dv[i].Row["vyear"].ToString()==vyear);i++)
				{
					int k=int.Parse(dv[i].Row["vmonth"].ToString())-1;
					num[k]=int.Parse(dv[i].Row["allmonth"].ToString());
					allmonth[k]+=num[k];
					allyear+=num[k];
				}
				allcounter+=allyear;
				show_html=show_html+"<tr><td>"+vyear+"年</td>"+month_cells(num)+"<td align=right><b>"+allyear+"</b></td></tr>";
			}
			dv.Dispose();
			show_html=show_html+"<tr><td>合计</td>"+month_cells(allmonth)+"<td align=right><b>"+allcounter+"</b></td></tr>";
			return show_html;
		}

		//输出12个月的单元格
		private static string month_cells(int[] num)
		{
			string show_html="";
			for(int k=0;k<12;k++)
			{show_html=show_html+"<td align=right>"+num[k]+"</td>";}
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
