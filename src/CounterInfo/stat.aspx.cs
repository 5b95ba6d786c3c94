/*
 * Acts as a script source for counted pages. It checks the referrer against up to two allowed
 * prefixes from the CounterInfo row, then writes a JavaScript document.write statement that shows
 * the counter. When counting is allowed, it looks up the visitor's region in an IP range table,
 * applies a cookie refresh guard, and counts distinct recent IPs. It then inserts a CounterView
 * row, updates the totals in CountContent and reads them back for display. All times use the
 * server clock shifted by the adjtime hours from CounterInfo.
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
	/// stat 的摘要说明。
	/// </summary>
	public class stat : System.Web.UI.Page
	{
		public static DataView dv;

		#region page_load
		private void Page_Load(object sender, System.EventArgs e)
		{
			// An Expires value of 0 makes the response expire at once, so the browser fetches the
			// script again on each page view instead of reusing a cached count.
			Response.Expires=0;
			System.Collections.Specialized.NameValueCollection serverVariables = System.Web.HttpContext.Current.Request.ServerVariables;
			string referer;
			if(serverVariables["HTTP_REFERER"]!=null)
				referer = serverVariables["HTTP_REFERER"].ToString();
			else
				referer="";
			// Drops one trailing slash, so site/dir/ becomes site/dir before the prefix check. An
			// empty referrer stays empty.
			referer = ((referer!="")&&(referer.Substring(referer.Length-1, 1)=="/"))? referer.Substring(0, referer.Length-1): referer;
			
			DataSet ds = new DataSet();
			ds = SQLConn.ExecuteSqlForDataSet("select * from CounterInfo");
			dv = ds.Tables[0].DefaultView;

			// This is the cookie name for the per-visitor count; the refresh guard uses the same
			// name with echo appended.
			string cookname = dv[0].Row["myNameEn"].ToString();
			int len1 = dv[0].Row["onlythesite1"].ToString().Length;
			int len2 = dv[0].Row["onlythesite2"].ToString().Length;
			bool couldcounter = false;
			// If both prefixes are empty, every referrer counts. Otherwise the trimmed referrer
			// must start, by ordinal case-sensitive comparison, with one of the non-empty
			// prefixes. With only onlythesite1 set to site/a, site/a/page.aspx passes and site/b
			// does not.
			if(len1==0 && len2==0)
				couldcounter = true;
			else if(len1==0 && len2!=0 && referer.StartsWith(dv[0].Row["onlythesite2"].ToString(), StringComparison.Ordinal))
				couldcounter = true;
			else if(len1!=0 && len2==0 && referer.StartsWith(dv[0].Row["onlythesite1"].ToString(), StringComparison.Ordinal))
				couldcounter = true;
			else if(len1!=0 && len2!=0 && ( referer.StartsWith(dv[0].Row["onlythesite1"].ToString(), StringComparison.Ordinal) || referer.StartsWith(dv[0].Row["onlythesite2"].ToString(), StringComparison.Ordinal)) )
				couldcounter = true;

			if(couldcounter)
			{
				////////////////////记录添加部分开始
				string ip = serverVariables["REMOTE_ADDR"].ToString();
				
				string refer;
				if(Request.QueryString["referer"] != null)
					refer = Request.QueryString["referer"].ToString();
				else
					refer = "";
				refer = ((refer!="")&&(refer.Substring(refer.Length-1, 1)=="/"))? refer.Substring(0, refer.Length-1): refer;

				// adjtime must parse as a whole number of hours. With adjtime 8 and a server clock
				// of 20:00, the visit is stored as hour 4 of the next day.
				int today_year = int.Parse(DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Year.ToString());
				int today_month = int.Parse(DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Month.ToString());
				int today_day = int.Parse(DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Day.ToString());
				int today_hour = int.Parse(DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Hour.ToString());
				string today_time = DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).ToString();
				int today_int = (int)DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).DayOfWeek;

				string strAgent = serverVariables["HTTP_USER_AGENT"].ToString();
				string visitorBS = "Other";
				// Entries are tried in order and the first key found in the user agent wins; an
				// agent that matches no key is stored as Other.
				string[,] BS = {{"NetCaptor","NetCaptor"},{"MSIE 6","MSIE 6.x"},{"MSIE 5","MSIE 5.x"},{"MSIE 4","MSIE 4.x"},{"Netscape","Netscape"},{"Opera","Opera"}};
				for(int j=0;j<6;j++)
					if(strAgent.IndexOf(BS[j,0].ToString())>0)
					{
						visitorBS = BS[j,1];
						break;
					}
				string visitorOS = "Other";
				// The Windows NT 5.x keys come before the bare Windows NT key, so an agent
				// containing Windows NT 5.1 is stored as WinXP rather than WinNT.
				string[,] OS = {{"Windows NT 5.0","Win2k"},{"Windows NT 5.1","WinXP"},{"Windows NT 5.2","Win2k3"},{"Windows NT","WinNT"},{"Windows 9","Win9x"},{"unix","类Unix"},{"linux","类Unix"},{"SunOS","类Unix"},{"BSD","类Unix"},{"Mac","Mac"}};
				for(int j=0;j<10;j++)
					if(strAgent.IndexOf(OS[j,0].ToString())>0)
					{
						visitorOS = OS[j,1];
						break;
					}

				int screenwidth = 800;
				if(Request.QueryString["screenwidth"]!=null)
					screenwidth = int.Parse(Request.QueryString["screenwidth"].ToString());
				DataSet ds_ip = new DataSet();
				DataView dv_ip = new DataView();
                // The ip table stores address ranges as numbers from onip to offip, so the dotted
                // address is converted with getcip before the lookup.
                long cip = getcip(ip);
                ds_ip = SQLConn.ExecuteSqlForDataSet("select * from ip where (onip<="+cip+" and offip>="+cip+")");
				dv_ip = ds_ip.Tables[0].DefaultView;
				dv_ip.Table.AcceptChanges();
				string addr_CN="未知";
				string addr_OTHER="";
				// If no range row contains the visitor's number, addr_CN keeps its default label
				// and addr_OTHER stays empty; otherwise the first row's addj and addf are used.
				if(dv_ip.Count != 0) 
				{
					addr_CN = dv_ip[0].Row["addj"].ToString();
					addr_OTHER = dv_ip[0].Row["addf"].ToString();
				} 
				dv_ip.Dispose();

				string timelao="False";
				// Refresh guard: a visitor without an echo cookie marked True is logged and
				// receives one lasting 0.01 day, about 14.4 minutes. Views inside that window find
				// timelao True. The guard runs only when is_ipcheck is True.
				if(dv[0].Row["is_ipcheck"].ToString()=="True")
				{
					HttpCookie timecookie1 = Request.Cookies[cookname+"echo"];
					if (timecookie1 != null && timecookie1.Values["lao"] != null)
						timelao = timecookie1.Values["lao"].ToString();
					if(timelao!="True")
					{
						HttpCookie timecookie = new HttpCookie(cookname+"echo");
						timecookie.Expires = DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).AddDays(0.01);
						timecookie.Values.Add("lao", "True");
						Response.AppendCookie(timecookie);
					}
				}
				
				// The online count is the number of distinct vip values with vtime in the last 20
				// shifted minutes. It is taken before this visit is inserted, so a first-time
				// visitor is not in it yet.
				DateTime beforeonline = DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).AddMinutes(-20);
				ds_ip = SQLConn.ExecuteSqlForDataSet("select vip from CounterView where vtime >='" + beforeonline + "' group by vip");
				dv_ip = ds_ip.Tables[0].DefaultView;
				dv_ip.Table.AcceptChanges();
				int online = dv_ip.Count;
				dv_ip.Dispose();

				// Logging happens when is_online is False, or when it is True and the refresh
				// guard did not fire; any other is_online text logs nothing.
				if( (dv[0].Row["is_online"].ToString()=="True" && timelao!="True") || dv[0].Row["is_online"].ToString()=="False")
				{
					//记录添加到日志库
					string addcounterview;
					// This is a positional insert, so the values must follow CounterView's column
					// order. refer and referer have their single quotes doubled to keep them
					// inside their literals. The last three columns get 0.
					addcounterview = "insert into CounterView values('" + today_year+ "','";
					addcounterview += today_month + "','";
					addcounterview += today_day + "','";
					addcounterview += today_hour + "',N'";
                    addcounterview += today_time + "','";
					addcounterview += today_int + "',N'";
					addcounterview += ip + "',N'";
					addcounterview += addr_CN + "',N'";
					addcounterview += addr_OTHER + "',N'";
					addcounterview += refer.Replace("'", "''") + "',N'";
					addcounterview += referer.Replace("'", "''") + "',N'";
					addcounterview += visitorBS + "',N'";
					addcounterview += visitorOS + "','";
					addcounterview += screenwidth + "',0,0,0)";
					SQLConn.ExecuteSql(addcounterview);
				}

				DataView dv_count;

				if( ( (dv[0].Row["is_online"].ToString()=="True" && timelao!="True") || dv[0].Row["is_online"].ToString()=="False"))
				{

					//每日累计表更新
					ds=SQLConn.ExecuteSqlForDataSet("select * from CountContent");
					dv_count = ds.Tables[0].DefaultView;
					dv_count.Table.AcceptChanges();

					// With no row yet, it starts with today 1, yesterday 0, vtop 1 and vhigh 1,
					// plus the shifted date and time. The values follow the column order read in
					// the else branch.
					if(dv_count.Count==0)
					{
						//从来没有访问过
						dv_count.Dispose();
						string addCountContent;
						addCountContent = "insert into CountContent values('";
						addCountContent += 1 + "','";
						addCountContent += 0 + "','";
						addCountContent += DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Date.ToShortDateString() + "','";
						addCountContent += 1 + "','";
						addCountContent += DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).ToString() + "','";
						addCountContent += 1 + "','";
						addCountContent += DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Date.ToShortDateString() + "')";
						SQLConn.ExecuteSql(addCountContent);
					}
					else
					{
						int today = int.Parse(dv_count[0].Row["today"].ToString());
						int yesterday = int.Parse(dv_count[0].Row["yesterday"].ToString());
						String vdate = dv_count[0].Row["vdate"].ToString();
						int vtop = int.Parse(dv_count[0].Row["vtop"].ToString());
						String starttime = dv_count[0].Row["starttime"].ToString();
						int vhigh = int.Parse(dv_count[0].Row["vhigh"].ToString());
						String vhightime = dv_count[0].Row["vhightime"].ToString();
						dv_count.Dispose();
						// Whole days from vdate to the shifted now, truncated. At 15:00 on vdate
						// the span is 0.625, which gives 0, so today grows. A day later it gives 1
						// and today's count moves to yesterday. Larger or negative spans reset
						// yesterday to 0.
						switch((int)DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Subtract(DateTime.Parse(vdate)).TotalDays)
						{
							case 0: //今天访问过
								today++;
								break;
							case 1: //昨天访问过
								yesterday = today;
								today = 1;
								vdate = DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Date.ToShortDateString();
								break;
							default: //几天都没有访问
								yesterday=0;
								today=1;
								vdate = DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Date.ToShortDateString();
								break;
						}
						if(today > vhigh) //看是否值得记录一下
						{
							vhigh = today;
							vhightime = DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Date.ToShortDateString();
						}
						vtop++;

						string updateCountContent;
						updateCountContent = "update CountContent set ";
						updateCountContent += "today=" + today + ",";
						updateCountContent += "yesterday=" + yesterday + ",";
						updateCountContent += "vdate='" + vdate + "',";
						updateCountContent += "vtop=" + vtop + ",";
						updateCountContent += "vhigh=" + vhigh + ",";
						updateCountContent += "vhightime='" + vhightime + "'";
						SQLConn.ExecuteSql(updateCountContent);

					}
					////////////////////记录添加部分结束
				} //非刷新访问结束


				//输出部分开始
				ds=SQLConn.ExecuteSqlForDataSet("select * from CountContent");
				dv_count = ds.Tables[0].DefaultView;
				int outtoday   = int.Parse(dv_count[0].Row["today"].ToString());
				int outyesterday = int.Parse(dv_count[0].Row["yesterday"].ToString());
				// The displayed total adds old_count from CounterInfo, so vtop 120 with old_count
				// 1000 shows 1120.
				int outvtop    = int.Parse(dv_count[0].Row["vtop"].ToString()) + int.Parse(dv[0].Row["old_count"].ToString());
				int outvhigh   = int.Parse(dv_count[0].Row["vhigh"].ToString());
				string outvhightime   = DateTime.Parse(dv_count[0].Row["vhightime"].ToString()).Date.ToShortDateString();
				dv_count.Dispose();

				// The per-visitor count grows on every request that passes the referrer check,
				// refreshes included. Its cookie lasts CookieExpires days from the shifted clock.
				HttpCookie cookie1 = Request.Cookies[cookname];
				int lao;
				if (cookie1 != null && cookie1.Values["lao"] != null)
				{
					lao = int.Parse(cookie1.Values["lao"].ToString()) + 1;
				}
				else
					lao = 1;
				HttpCookie cookie = new HttpCookie(cookname);
				cookie.Expires = DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).AddDays(int.Parse(dv[0].Row["CookieExpires"].ToString()));
				cookie.Values.Add("lao", lao.ToString());
				Response.AppendCookie(cookie);

				string urlpath = serverVariables["URL"].ToString();
				urlpath = urlpath.Substring(0,urlpath.IndexOf("stat.aspx",0,urlpath.Length));
				urlpath = "http://" + serverVariables["HTTP_HOST"].ToString() + urlpath;

				string outputpath;
				if(Request.QueryString["style"]!=null)
					outputpath = Request.QueryString["style"].ToString();
				else 
					outputpath = "";

				string print_it="";
				// style picks the widget. counter scrolls all figures in a marquee, icon puts them
				// in an image link's title, and flash embeds count.swf with flash.aspx as cgi.
				// text writes only the total, and anything else writes an empty string.
				switch(outputpath)
				{
					case "counter":
						print_it = "<table width='88' border='0' cellspacing='0' cellpadding='0' height='31' background='" + urlpath + "images/stat_counter.gif'>";
						print_it += "<tr><td height='5' width='24'></td><td height='5' width='57'></td><td height='5' width='7'></td></tr>";
						print_it += "<tr><td height='16'></td><td height='16' align='center' valign='top'>";
						print_it += "<marquee behavior='loop' scrollDelay='100' scrollAmount='3' style='font-size: 12px; line-height=15px'>";
						print_it += "<a href='" + urlpath + "index.aspx' target='_blank' style='color: #ffffff; text-decoration: none'>";
						print_it += "<font face='Arial, Verdana, san-serif' color='#407526'>总访问量: " + outvtop + "&nbsp;最高访问量: " + outvhigh + "&nbsp;最高量日期: " + outvhightime + "&nbsp;今日访问: " + outtoday + " &nbsp;昨日访问: " + outyesterday + " &nbsp;您的访量: " + lao + "";
						if(dv[0].Row["is_online"].ToString()=="True") print_it += " &nbsp;在线人数: " + online;
						print_it += "</font></a>";
						print_it += "</marquee></td><td height='16'></td></tr>";
						print_it += "<tr><td height='10'></td><td height='10'></td><td height='10'></td></tr></table>";
						break;
					case "icon":
						// The doubled backslash emits \n into the script string, which JavaScript
						// turns into a line break inside the title.
						print_it = "<a href='" + urlpath + "index.aspx' title='" + dv[0].Row["programname"].ToString() + "\\n总量: " + outvtop + "\\n最高访问量: " + outvhigh + "\\n最高量日期: " + outvhightime + "\\n今日: " + outtoday + "\\n昨日: " + outyesterday + "\\n您的: " + lao;
						if(dv[0].Row["is_online"].ToString()=="True") print_it += "\\n在线: " + online;
						print_it += "' target='_blank'><img border='0' src='" + urlpath + "images/stat_icon.gif'></a>";
						break;
					case "flash":
						print_it = "<embed src='" + urlpath + "count.swf?cgi=" + urlpath + "flash.aspx' type='application/x-shockwave-flash' width='" + dv[0].Row["FlashWidth"].ToString() + "' height='" + dv[0].Row["FlashHeight"].ToString() + "'></embed>";						
						break;
					case "text":
						print_it = outvtop.ToString();
						break;
					default:
						print_it = "";
						break;
				}



				// The markup uses only single quotes, so it can sit inside this double-quoted
				// script string literal.
				string outtoHtml = "document.write(\"" + print_it + "\")";
				Response.Write(outtoHtml);

			}
			else
				Response.Write("document.write(非法调用)");
		}
			/// <summary>
			/// 获取 IP 对应的数字
			/// </summary>
			public long getcip(string orignip)
			{
				string ip=orignip;
                string[] array;
                long cip;
		    	int i;	
		    	char[] Splitchar={'.'}; 
		   		array = ip.Split(Splitchar);
		   		cip=0;
		   		for (i = 0; i <4 ; i++)
		   		{
		    		cip += (long)int.Parse(array[i]) * (long)System.Math.Pow(256, 3-i);
		   		}
		    	return cip;		
			}


		#endregion

		#region Web Form Designer generated code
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
