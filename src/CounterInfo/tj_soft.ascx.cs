/*
 * Renders the client-software statistics charts of an admin control as HTML table-cell strings.
 * Page_Load first loads the CounterInfo settings into the static dv and checks session
 * permissions. The markup then calls show_soft_data, show_os_data and show_width_data, which count
 * CounterView visits through howsoft, howOS or a grouped query. Each chart scales its bars against
 * the largest count and puts each count's share of the total into the tooltips.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;

namespace Admin.CounterInfo
{
	public class tj_soft : System.Web.UI.UserControl
	{
		
		protected System.Web.UI.WebControls.Label lbhigh1;
		protected System.Web.UI.WebControls.Label lbhigh2;
		protected System.Web.UI.WebControls.Label lbhigh3;
		protected System.Web.UI.WebControls.Label lbhigh4;
		protected System.Web.UI.WebControls.Label lbhigh5;
		protected System.Web.UI.WebControls.Label lbhigh6;
		protected System.Web.UI.WebControls.Label lbhigh7;
		protected System.Web.UI.WebControls.Label lbhigh8;
		/// <summary>
		/// Static, so every instance and request shares one view; Page_Load replaces it on each
		/// load with the CounterInfo rows.
		/// </summary>
		public static DataView dv;

		private void Page_Load(object sender, System.EventArgs e)
		{
			DataSet ds=new DataSet();
			ds=SQLConn.ExecuteSqlForDataSet("select * from CounterInfo");
			dv=ds.Tables[0].DefaultView;

			if(Session["master"]==null)
			{Session["master"]="";}
			// The level is copied from the first CounterInfo row only when the session has none,
			// so that table needs at least one row.
			if(Session["whatcan"]==null)
			{Session["whatcan"]=dv[0].Row["whatcan"].ToString();}

			// Access needs the master flag "master" or a whatcan level of at least 2, otherwise
			// the request is redirected to the help page; int.Parse throws if whatcan is not
			// numeric.
			if((Session["master"].ToString()!="master")&&(int.Parse(Session["whatcan"].ToString())<2))
			{Response.Redirect("help.aspx?id=004&error=您没有查看客户端软件统计的权限。");}
		}

		//输出浏览器统计数据
		public string show_soft_data(int show_flag)
		{
            // Each of the seven fixed browser names is counted by its own howsoft query, so every
            // call runs seven queries whatever show_flag is.
            string show_html = "";
			string show_html_2 = "";
            int percent;
			DataSet ds=new DataSet();
			DataView dv=new DataView();
			//浏览器数组,开始并不知道浏览器种类，统计个数设置为0
			string[,] all_software={{"NetCaptor","0"},{"MSIE 6.x","0"},{"MSIE 5.x","0"},{"MSIE 4.x","0"},{"Netscape","0"},{"Opera","0"},{"Other","0"}};
			//读取数据库统计各类浏览器个数
			for(int i=0;i<=6;i++)
			{all_software[i,1]=howsoft(all_software[i,0]);}
			//最大数设置
			int max=0;
			// Both are forced to 1 below when all counts are zero, so the bar and percentage
			// divisions never divide by zero.
			int allcounter=0;
			for(int j=0;j<=6;j++)
			{if(int.Parse(all_software[j,1].ToString())>max)
			 {max=int.Parse(all_software[j,1].ToString());}
			  allcounter+=int.Parse(all_software[j,1].ToString());}
			//防止分母为0
			if(max==0)
			{max=1;}
			//防止分母为0
			if(allcounter==0)
			{allcounter=1;}
			// Bar height is count/max*100, truncated: 37 visits with max 50 gives 74, and the
			// largest count gets 100.
			for(int i=0;i<=6;i++)
			{show_html=show_html+"<td width=45 valign=bottom background='images/tu_back.gif' align=center><img style='BORDER-BOTTOM: #000000 1px solid' src='images/tu.gif' height='"+(int)(float.Parse(all_software[i,1].ToString())/max*100)+"' width='9' alt='"+all_software[i,0]+"，访问"+all_software[i,1]+"次，";
			 show_html_2=show_html_2+"<td width=45 align=center><a title='"+all_software[i,0]+"，访问"+all_software[i,1]+"次，";
			 // Truncated integer percentage: 37 of 120 gives 37000/120 = 308, then 30; the shares
			 // need not add up to 100.
			 percent=int.Parse(all_software[i,1].ToString())*1000/allcounter/10;
			//数据百分比后台输出一部分，前台输出一部分
			 show_html=show_html+percent+"%'></td>";
			 show_html_2=show_html_2+percent+"%'>";
			 // "NetCaptor" is cut to "NetCap" in the caption, while the tooltip keeps the full
			 // name.
			 if(all_software[i,0].Length>6)
			 {show_html_2=show_html_2+all_software[i,0].Substring(0,6);}
			 else
			 {show_html_2=show_html_2+all_software[i,0];}
			 show_html_2=show_html_2+"</font></a></td>";}
			
			// Flag 0 only sets the axis labels and returns an empty string, 1 returns the bar row,
			// 2 the caption row.
			switch(show_flag)
			 {
				case 0 :
				  // Labels mark full, three-quarter, half and quarter of max to one decimal: max 7
				  // gives 7, 5.3, 3.5 and 1.8.
				  lbhigh1.Text=( (int)(max*10 +0.5)/10).ToString();
				  lbhigh2.Text=( (int)(max*10f*3/4 +0.5)/10f).ToString();
				  lbhigh3.Text=( (int)(max*10/2 +0.5)/10f).ToString();
				  lbhigh4.Text=( (int)(max*10f/4 +0.5)/10f).ToString();
				  return("");
				case 1:
				  return show_html;
				case 2:
				  return show_html_2;
				default:
				  return ("");
			  }

			}

		//输出操作系统统计数据
		public string show_os_data(int show_flag)
		{
			// Same scheme as show_soft_data over eight OS names counted by howOS, with its axis
			// labels in lbhigh5 to lbhigh8.
			string show_html="";
			string show_html_2="";
			int percent;
			DataSet ds=new DataSet();
			DataView dv=new DataView();
			//操作系统数组
			string[,] all_oss={{"Win2k","0"},{"WinXP","0"},{"Win2k3","0"},{"WinNT","0"},{"Win9x","0"},{"类Unix","0"},{"Mac","0"},{"Other","0"}};
			//读取数据库统计各类操作系统个数
			for(int i=0;i<=7;i++)
			{all_oss[i,1]=howOS(all_oss[i,0]);}
			int max=0;
			int allcounter=0;
			for(int j=0;j<=7;j++)
				
			{if(int.Parse(all_oss[j,1].ToString())>max)
			 {max=int.Parse(all_oss[j,1].ToString());}
			  allcounter+=int.Parse(all_oss[j,1].ToString());}
			//防止分母为0
			if(max==0)
			{max=1;}
			//防止分母为0
			if(allcounter==0)
			{allcounter=1;}
			for(int i=0;i<=7;i++)
			{show_html=show_html+"<td width=45 valign=bottom background='images/tu_back.gif' align=center><img style='BORDER-BOTTOM: #000000 1px solid' src='images/tu.gif' height='"+(int)(float.Parse(all_oss[i,1].ToString())/max*100)+"' width='9' alt='"+all_oss[i,0]+"，访问"+all_oss[i,1]+"次，";
			 show_html_2=show_html_2+"<td width=45 align=center><a title='"+all_oss[i,0]+"，访问"+all_oss[i,1]+"次，";
			 percent=int.Parse(all_oss[i,1].ToString())*1000/allcounter/10;
			 //数据百分比后台输出一部分，前台输出一部分
			 show_html=show_html+percent+"%'></td>";
			 show_html_2=show_html_2+percent+"%'>"+all_oss[i,0]+"</font></a></td>";}
			
			switch(show_flag)
			{
				case 0 :
					lbhigh5.Text=( (int)(max*10 +0.5)/10).ToString();
					lbhigh6.Text=( (int)(max*10f*3/4 +0.5)/10f).ToString();
					lbhigh7.Text=( (int)(max*10/2 +0.5)/10f).ToString();
					lbhigh8.Text=( (int)(max*10f/4 +0.5)/10f).ToString();
					return("");
				case 1:
					return show_html;
				case 2:
					return show_html_2;
				default:
					return ("");
			  }

			}
		//输出分辨率统计数据
		public string show_width_data()
			
		{    
			// Lists screen widths as horizontal bars, widest first; the query leaves out rows
			// whose vwidth is 0.
			string show_html="";
			string vwidth;
			string vallwidth;
			int percent;
			DataSet ds=new DataSet();
			DataView dv=new DataView();
			ds=SQLConn.ExecuteSqlForDataSet("select vwidth,count(id) as allwidth from CounterView where vwidth<>0 group by vwidth order by vwidth DESC");
			dv=ds.Tables[0].DefaultView;
			dv.Table.AcceptChanges();
			// The maximum and total cover every returned width, even rows past the 40 shown.
			int max=0;
			int allcounter=0;
			//输出一个最大值
			for(int i=0;i<dv.Count;i++)
			{
				if(int.Parse(dv[i].Row["allwidth"].ToString())>max)
				{max=int.Parse(dv[i].Row["allwidth"].ToString());}
				allcounter+=int.Parse(dv[i].Row["allwidth"].ToString());}
			//防止分母为0
			if(max==0)
			{max=1;}
			if(allcounter==0)
			{allcounter=1;}
			int x=0;
			for(int i=0;i<dv.Count;i++)
			{
				vwidth=dv[i].Row["vwidth"].ToString();
				vallwidth=dv[i].Row["allwidth"].ToString();	
				show_html=show_html+"<tr><td width='40' align=right><a title='"+vwidth+"，访问"+vallwidth+"次，";
				percent=int.Parse(vallwidth.ToString())*1000/allcounter/10;
				show_html=show_html+percent+"%'>"+vwidth+"</a>&nbsp;</td>";
				show_html=show_html+"<td width='230' background='images/tu_back_2.gif' align=left>";
				show_html=show_html+"<img style='BORDER-left: #000000 1px solid;' src='images/tu.gif'";
				// Bar length is scaled so that the largest count gets 183 pixels: 30 visits with
				// max 60 gives 91.
				show_html=show_html+" width='"+(int)(float.Parse(vallwidth.ToString())/max*183)+"' height='9' alt='"+vwidth+"，访问"+vallwidth+"次，";
				show_html=show_html+percent+"%'> "+vallwidth+"</td></tr>";
				x=x+1;
				if(x>=(40))
				{break;}
			  }
			dv.Dispose();
			return show_html;
			}

		//判断浏览器软件根据浏览器软件，查DB里的CounterView表，统计个数
		public string howsoft(string vsoft)
		{ 
			DataSet ds=new DataSet();
			DataView dv=new DataView();
			// Counts rows whose vsoft equals the name; null matches as empty, and single quotes
			// are doubled inside the literal.
			ds=SQLConn.ExecuteSqlForDataSet("Select count(id) as howsoft from CounterView where vsoft='"+(vsoft==null?"":vsoft.Replace("'","''"))+"'");
			dv=ds.Tables[0].DefaultView;
			dv.Table.AcceptChanges();
			// An empty result still yields "0" instead of failing.
			if(dv.Count>0)
			{return dv[0].Row["howsoft"].ToString();}
			else
			{dv.Dispose();
			return "0";}
		}
		//判断操作系统根据操作系统名，查DB里的CounterView表，统计个数
		public string howOS(string vOS)
		{ 
			DataSet ds=new DataSet();
			DataView dv=new DataView();
			// Same as howsoft, matched against the vOS column.
			ds=SQLConn.ExecuteSqlForDataSet("Select count(id) as howOS from CounterView where vOS='"+(vOS==null?"":vOS.Replace("'","''"))+"'");
			dv=ds.Tables[0].DefaultView;
			dv.Table.AcceptChanges();
			if(dv.Count>0)
			{return dv[0].Row["howOS"].ToString();}
			else
			{dv.Dispose();
			return "0";}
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
