/*
 * Renders the weekly visit charts of an admin control as HTML table-cell strings. Page_Load loads
 * CounterInfo into the static dv and checks permissions. show_week_data reads the adjtime hour
 * offset from dv, so it needs Page_Load to have run. It builds two charts, daily counts for the
 * last seven days (one vdaycon query per day) and all-time totals per weekday. Its show_flag picks
 * either axis labels or markup for one of them.
 */
namespace Admin.CounterInfo
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.UI.WebControls;

    public class tj_week : System.Web.UI.UserControl
    {
        /// <summary>
        /// Shared by all instances; show_week_data takes adjtime from its first row.
        /// </summary>
        public static DataView dv;
        protected Label lbhigh1;
        protected Label lbhigh2;
        protected Label lbhigh3;
        protected Label lbhigh4;
        protected Label lbhigh5;
        protected Label lbhigh6;
        protected Label lbhigh7;
        protected Label lbhigh8;

        private void Page_Load(object sender, System.EventArgs e)
        {
            DataSet ds = new DataSet();
            ds = SQLConn.ExecuteSqlForDataSet("select * from CounterInfo");
            dv = ds.Tables[0].DefaultView;
            if (this.Session["master"] == null)
            {
                this.Session["master"] = "";
            }
            if (this.Session["whatcan"] == null)
            {
                this.Session["whatcan"] = dv[0].Row["whatcan"].ToString();
            }
            // Only a master session or a whatcan level of 2 or more may view the page, otherwise
            // it redirects to the help page.
            if ((this.Session["master"].ToString() != "master") && (int.Parse(this.Session["whatcan"].ToString()) < 2))
            {
                this.Response.Redirect("help.aspx?id=004&error=您没有查看周访问统计的权限。");
            }
        }

        public string show_week_data(int show_flag)
        {
            // Each call repeats every query below whatever show_flag is, returning one part per
            // flag.
            string show_html = "";
            string show_html_2 = "";
            string show_html_3 = "";
            string show_html_4 = "";
            string valltheday = "";
            int p = 0;
            int allcounter = 0;
            int percent = 0;
            DataSet ds = new DataSet();
            DataView dv = new DataView();
            string[] my_wday = new string[] { "日", "一", "二", "三", "四", "五", "六", "" };
            ds = new DataSet();
            dv = new DataView();
            // The earliest visit time decides how many days of history exist for the daily chart.
            ds = SQLConn.ExecuteSqlForDataSet("Select vtime as vfirst from CounterView order by vtime limit 1");
            dv = ds.Tables[0].DefaultView;
            dv.Table.AcceptChanges();
            if (dv.Count > 0)
            {
                valltheday = dv[0].Row["vfirst"].ToString();
            }
            else
            {
                // With no visits, the adjusted current time is used, which makes daycounter 0.
                valltheday = System.DateTime.Now.AddHours(int.Parse(Admin.CounterInfo.tj_week.dv[0].Row["adjtime"].ToString())).ToString();
            }
            dv.Dispose();
            // Whole days from the first visit to the adjusted now; TotalDays is truncated by the
            // cast.
            int daycounter = (int)System.DateTime.Now.AddHours(int.Parse(Admin.CounterInfo.tj_week.dv[0].Row["adjtime"].ToString())).Subtract(System.DateTime.Parse(valltheday)).TotalDays;
            int[,] day_temp_num = new int[7, 3];
            string[,] day_rel_num = new string[7, 3];
            for (int i = 0; i < 7; i++)
            {
                // Slot i holds the day i-6 days from the adjusted now, so slot 6 is today and slot
                // 0 six days ago. Slot 1 of each day keeps its day of month and slot 2 its
                // weekday, 0 for Sunday.
                day_temp_num[i, 0] = this.vdaycon(System.DateTime.Now.AddHours(int.Parse(Admin.CounterInfo.tj_week.dv[0].Row["adjtime"].ToString())).AddDays((double)(i - 6)).ToShortDateString());
                if (day_temp_num[i, 0] > p)
                {
                    p = day_temp_num[i, 0];
                }
                allcounter += day_temp_num[i, 0];
                day_temp_num[i, 1] = System.DateTime.Now.AddHours(int.Parse(Admin.CounterInfo.tj_week.dv[0].Row["adjtime"].ToString())).AddDays((double)(i - 6)).Day;
                day_temp_num[i, 2] = (int)System.DateTime.Now.AddHours(int.Parse(Admin.CounterInfo.tj_week.dv[0].Row["adjtime"].ToString())).AddDays((double)(i - 6)).DayOfWeek;
            }
            if (p == 0)
            {
                p = 1;
            }
            if (allcounter == 0)
            {
                allcounter = 1;
            }
            // A week or more of history shows all seven days as counted.
            if (daycounter >= 7)
            {
                for (int j = 0; j < 7; j++)
                {
                    day_rel_num[j, 0] = day_temp_num[j, 0].ToString();
                    day_rel_num[j, 1] = day_temp_num[j, 1].ToString();
                    day_rel_num[j, 2] = day_temp_num[j, 2].ToString();
                }
            }//end if
            else
            {
                for (int j = 0; j < 7; j++)
                {
                    // With less history the chart starts at the first visit day: daycounter 2 maps
                    // columns 0, 1 and 2 to slots 4, 5 and 6, which are today and the two days
                    // before.
                    if (j <= daycounter)
                    {
                        day_rel_num[j, 0] = day_temp_num[(j + 6) - daycounter, 0].ToString();
                        day_rel_num[j, 1] = day_temp_num[(j + 6) - daycounter, 1].ToString();
                        day_rel_num[j, 2] = day_temp_num[(j + 6) - daycounter, 2].ToString();
                    }//end if
                    else
                    {
                        // Trailing empty columns get count 0, a blank day and weekday 7, which
                        // picks the empty eighth name and the 'fonts' class.
                        day_rel_num[j, 0] = "0";
                        day_rel_num[j, 1] = "";
                        day_rel_num[j, 2] = "7";

                    }//end else
                }//end for
            }//end else
            for (int j = 0; j < 7; j++)
            {
                show_html += "<td width=15 valign=bottom background='images/tu_back.gif' align=center><img style='BORDER-BOTTOM: #000000 1px solid' src='images/tu.gif'";
                // Bar height is the day's count over the busiest day times 100: 12 with p 16 gives
                // 75.
                show_html = show_html + " height='" + (int)(float.Parse(day_rel_num[j, 0].ToString()) / p * 100) + "' width='9' alt='" + day_rel_num[j, 1] + "日，星期" + my_wday[int.Parse(day_rel_num[j, 2].ToString())];
                show_html = show_html + "，访问" + day_rel_num[j, 0] + "次，";

                percent = int.Parse(day_rel_num[j, 0].ToString()) * 1000 / allcounter / 10;
                //数据百分比后台输出一部分，前台输出一部分
                show_html = show_html + percent + "%'></td>";
                show_html_2 = show_html_2 + "<td width=15 align=center><a title='" + day_rel_num[j, 1] + "日，星期" + my_wday[int.Parse(day_rel_num[j, 2].ToString())];
                show_html_2 = show_html_2 + "，访问" + day_rel_num[j, 0] + "次，";
                show_html_2 = show_html_2 + percent + "%'>";
                // Sunday (0) and Saturday (6) captions are red.
                switch (day_rel_num[j, 2].ToString())
                {
                    case "0":
                        show_html_2 = show_html_2 + "<font face='Arial' style='letter-spacing: -1' color='red'>";
                        break;
                    case "6":
                        show_html_2 = show_html_2 + "<font face='Arial' style='letter-spacing: -1' color='red'>";
                        break;
                    case "7":
                        show_html_2 = show_html_2 + "<font face='Arial' style='letter-spacing: -1' class='fonts'>";
                        break;
                    default:
                        show_html_2 = show_html_2 + "<font face='Arial' style='letter-spacing: -1'>";
                        break;
                }//end switch
                show_html_2 = show_html_2 + my_wday[int.Parse(day_rel_num[j, 2].ToString())] + "</font></a></td>";

            }//end for

            // Totals per weekday over all recorded visits.
            ds = SQLConn.ExecuteSqlForDataSet("select vweek,count(id) as allweek from CounterView group by vweek");
            dv = ds.Tables[0].DefaultView;
            dv.Table.AcceptChanges();
            int max2 = 0;
            int allcounter2 = 0;
            int[] num = new int[7];
            for (int i = 0; i < dv.Count; i++)
            {
                // vweek is used as the array index, so values must be 0 to 6 or this throws;
                // weekdays with no rows stay 0.
                num[int.Parse(dv[i].Row["vweek"].ToString())] = int.Parse(dv[i].Row["allweek"].ToString());
                if (num[int.Parse(dv[i].Row["vweek"].ToString())] > max2)
                {
                    max2 = num[int.Parse(dv[i].Row["vweek"].ToString())];
                }
                allcounter2 += num[int.Parse(dv[i].Row["vweek"].ToString())];
            }
            //防止分母为0
            if (max2 == 0)
            {
                max2 = 1;
            }
            if (allcounter2 == 0)
            {
                allcounter2 = 1;
            }
            dv.Dispose();

            for (int i = 0; i < 7; i++)
            {
                show_html_3 = show_html_3 + "<td width=15 valign=bottom background='images/tu_back.gif' align=center><img style='BORDER-BOTTOM: #000000 1px solid;' src='images/tu.gif'";
                show_html_3 = show_html_3 + " height='" + (int)(float.Parse(num[i].ToString()) / max2 * 100) + "' width='9' alt='星期" + my_wday[i];
                show_html_3 = show_html_3 + "，访问" + num[i] + "次，";
                percent = int.Parse(num[i].ToString()) * 1000 / allcounter2 / 10;
                //数据百分比后台输出一部分，前台输出一部分
                show_html_3 = show_html_3 + percent + "%'></td>";
                show_html_4 = show_html_4 + "<td width=15 align=center><a title='星期" + my_wday[i];
                show_html_4 = show_html_4 + "，访问" + num[i] + "次，";
                show_html_4 = show_html_4 + percent + "%'><font face='Arial' style='letter-spacing: -1'>" + my_wday[i] + "</font></a></td>";
            }

            // Flag 0 sets the daily chart labels, 1 returns its bars and caption row, 2 sets the
            // weekday chart labels, 3 returns its bars and captions; others return empty.
            switch (show_flag)
            {
                case 0:
                    // Full, three-quarter, half and quarter of p to one decimal: p 7 gives 7, 5.3,
                    // 3.5, 1.8.
                    lbhigh1.Text = ((int)(p * 10 + 0.5) / 10).ToString();
                    lbhigh2.Text = ((int)(p * 10f * 3 / 4 + 0.5) / 10f).ToString();
                    lbhigh3.Text = ((int)(p * 10 / 2 + 0.5) / 10f).ToString();
                    lbhigh4.Text = ((int)(p * 10f / 4 + 0.5) / 10f).ToString();
                    return ("");
                case 1:
                    // The bar row is closed with a right-edge image and a new row holding the zero
                    // label before the captions.
                    return (show_html + "<td width=10><img src='images/tu_back_right.gif'></td><td width=10></td></tr><tr height='18'><td align=right><p style='line-height: 100%; margin-right: 2; margin-top: 0; margin-bottom: 0'><font face='Arial'>0</font></td><td width=10></td>" + show_html_2);
                case 2:
                    lbhigh5.Text = ((int)(max2 * 10 + 0.5) / 10).ToString();
                    lbhigh6.Text = ((int)(max2 * 10f * 3 / 4 + 0.5) / 10f).ToString();
                    lbhigh7.Text = ((int)(max2 * 10 / 2 + 0.5) / 10f).ToString();
                    lbhigh8.Text = ((int)(max2 * 10f / 4 + 0.5) / 10f).ToString();
                    return ("");
                case 3:
                    return (show_html_3 + "<td width=10><img src='images/tu_back_right.gif'></td><td width=10></td></tr><tr height='18'><td align=right><p style='line-height: 100%; margin-right: 2; margin-top: 0; margin-bottom: 0'><font face='Arial'>0</font></td><td width=10></td>" + show_html_4);
                default:
                    return ("");
            }
        }

        public int vdaycon(string theday)
        {
            // Day bounds are written with DateTime.ToString, so the query compares vtime with
            // strings in the server's date format.
            string theday_begin = System.DateTime.Parse(theday).ToString();
            string theday_end = System.DateTime.Parse(theday).AddDays(1.0).ToString();
            DataSet ds = new DataSet();
            DataView dv = new DataView();
            // Both bounds are inclusive, and an empty result returns 0.
            ds = SQLConn.ExecuteSqlForDataSet("Select count(id) as vdaycon from CounterView where vtime>='" + theday_begin + "' and vtime<='" + theday_end + "'");
            dv = ds.Tables[0].DefaultView;
            dv.Table.AcceptChanges();
            if (dv.Count > 0)
            {
                return int.Parse(dv[0].Row["vdaycon"].ToString());
            }
            else
            {
                dv.Dispose();
                return 0;
            }
        }
        protected override void OnInit(System.EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
