/*
 * Charts visits by month and lists visits per year. Page_Load loads the CounterInfo settings into
 * the static dv and redirects sessions that are not "master" whose whatcan is below 2.
 * show_month_data chooses the data by flag: flags up to 1 take the last twelve months, flag 4
 * builds a yearly bar list itself, and the rest take all-time totals per calendar month.
 * do_month_data runs the chosen query, folds it into twelve month slots and renders the cells.
 * Flags 0 and 2 fill y-axis labels, 1 and 3 return markup, and any other flag returns an empty
 * string.
 */
namespace Admin.CounterInfo {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    public class tj_month : System.Web.UI.UserControl {
        /// <summary>
        /// lbhigh1 to lbhigh4 are filled by flag 0 and lbhigh5 to lbhigh8 by flag 2. Each set shows
        /// the peak, three quarters, half and a quarter of it.
        /// </summary>
        protected System.Web.UI.WebControls.Label lbhigh1;

        protected System.Web.UI.WebControls.Label lbhigh2;

        protected System.Web.UI.WebControls.Label lbhigh3;

        protected System.Web.UI.WebControls.Label lbhigh4;

        protected System.Web.UI.WebControls.Label lbhigh5;

        protected System.Web.UI.WebControls.Label lbhigh6;

        protected System.Web.UI.WebControls.Label lbhigh7;

        protected System.Web.UI.WebControls.Label lbhigh8;

        /// <summary>
        /// Static, so shared by every request of this class. Both methods read adjtime from it, and
        /// a local dv in the yearly branch hides it.
        /// </summary>
        public static System.Data.DataView dv;

        private void Page_Load(object sender, System.EventArgs e) {
            // 在此处放置初始化页的用户代码
            System.Data.DataSet ds = new DataSet();
            ds = SQLConn.ExecuteSqlForDataSet("select * from CounterInfo");
            dv = ds.Tables[0].DefaultView;
            //如果session["master"]没值，则设为""
            if (Session["master"] == null) Session["master"] = "";
            //如果session["whatcan"]没值，则从数据库读取
            if (Session["whatcan"] == null) Session["whatcan"] = dv[0].Row["whatcan"].ToString();
            if (Session["master"].ToString() != "master" && int.Parse(Session["whatcan"].ToString()) < 2) Response.Redirect("help.aspx?id=004&error=您没有查看月统计的权限。");
        }

        public string show_month_data(int show_flag) {
            string strvsql; //=sql字串
            //读取全年统计
            if (show_flag <= 1) {
                DateTime E12MonthAgo;
                string str12Ago;
                // Going back eleven months and starting from the first day of that month covers
                // twelve calendar months, including the current one. The start is written in
                // year-month-1 00:00:00 form.
                E12MonthAgo = DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).AddMonths(-11);
                str12Ago = E12MonthAgo.Year + "-" + E12MonthAgo.Month + "-1 00:00:00"; //当月起始时间
                strvsql = "select vmonth,count(id) as allmonth from CounterView where vtime>='" + str12Ago + "' group by vmonth";
                return do_month_data(strvsql, show_flag);
            }
            //读取每年的统计
            if (show_flag == 4) {
                System.Data.DataSet ds = new DataSet();
                System.Data.DataView dv = new DataView();
                ds = SQLConn.ExecuteSqlForDataSet("select vyear,count(id) as allyear from CounterView group by vyear order by vyear DESC");
                dv = ds.Tables[0].DefaultView;
                dv.Table.AcceptChanges();
                string tj_year_show, tj_year_url, tj_year_allyear;
                tj_year_show = "";
                int tj_year_allyear_guess = 0, tj_year_alltop = 0;
                for (int k = 0; k < dv.Count; k++) {
                    if (int.Parse(dv[k].Row["allyear"].ToString()) > tj_year_allyear_guess) tj_year_allyear_guess = int.Parse(dv[k].Row["allyear"].ToString());
                    tj_year_alltop = tj_year_alltop + int.Parse(dv[k].Row["allyear"].ToString());
                }
                if (tj_year_allyear_guess == 0) tj_year_allyear_guess = 1;
                if (tj_year_alltop == 0) tj_year_alltop = 1;//避免除0错出错
                for (int k = 0; k < dv.Count; k++) {
                    tj_year_url = dv[k].Row["vyear"].ToString(); //年份
                    tj_year_allyear = dv[k].Row["allyear"].ToString(); //总访问次数
                    tj_year_show = tj_year_show + "<tr><td width='40' align=right><a title='" + tj_year_url + "年，访问" + tj_year_allyear + "次，";
                    //算出百分比，百分比放大了10倍
                    int tj_year_vbar = (int.Parse(tj_year_allyear.ToString()) * 1000 / tj_year_alltop / 10);
                    tj_year_show = tj_year_show + tj_year_vbar + "%'>" + tj_year_url + "</a>&nbsp;</td>";
                    tj_year_show = tj_year_show + "<td width='230' background='images/tu_back_2.gif' align=left>";
                    tj_year_show = tj_year_show + "<img style='BORDER-left: #000000 1px solid;' src='images/tu.gif'";
                    tj_year_show = tj_year_show + " width='" + (int)(float.Parse(tj_year_allyear.ToString()) / tj_year_allyear_guess * 183) + "' height='9' alt='" + tj_year_url + "年，访问" + tj_year_allyear + "次，";
                    tj_year_show = tj_year_show + tj_year_vbar + "%'> " + tj_year_allyear + "</td></tr>";

                }
                dv.Dispose();
                return tj_year_show;
            }
            // Reached by flags 2, 3 and anything above 4. do_month_data then keeps the slots in
            // January-to-December order, and flags above 4 still run the query but return an empty
            // string.
            strvsql = "select vmonth,count(id) as allmonth from CounterView group by vmonth";
            return do_month_data(strvsql, show_flag);
        }

        public string do_month_data(string strSql, int show_flag) {
            string tj_month;
            string tj_month1;
            tj_month = "";
            tj_month1 = "";
            //读取每月的统计
            System.Data.DataSet ds = new DataSet();
            System.Data.DataView dvmonth = new DataView();
            ds = SQLConn.ExecuteSqlForDataSet(strSql);
            dvmonth = ds.Tables[0].DefaultView;
            dvmonth.Table.AcceptChanges();
            //定义一个序数组，该数组对应月份，将访问数放在相应的位置上
            int[] vdaycon;
            vdaycon = new int[12];
            int vignfday = 0, vallday = 0;
            for (int k = 0; k < dvmonth.Count; k++) {
                // vmonth 1 to 12 maps to slots 0 to 11, and a month outside that range makes the
                // index throw. Months without rows stay 0.
                vdaycon[int.Parse(dvmonth[k].Row["vmonth"].ToString()) - 1] = int.Parse(dvmonth[k].Row["allmonth"].ToString());
                if (vdaycon[int.Parse(dvmonth[k].Row["vmonth"].ToString()) - 1] > vignfday) vignfday = vdaycon[int.Parse(dvmonth[k].Row["vmonth"].ToString()) - 1];
                vallday = vallday + vdaycon[int.Parse(dvmonth[k].Row["vmonth"].ToString()) - 1];
            }
            dvmonth.Dispose();
            // With no visits, the peak and total become 1 so the divisions below work, and every
            // bar and percent comes out 0.
            if (vignfday == 0) vignfday = 1;
            if (vallday == 0) vallday = 1;//避免除0错出错
            int k1;
            for (int k = 0; k < 12; k++) {
                //******读取12个月
                if (show_flag <= 1) {
                    // In rolling mode the slots start at the month after the current one and wrap
                    // past December, so the current month is drawn last. In month 5, k = 0 gives
                    // slot 5 (June), k = 7 gives 12 (wrapped to 0, January), and k = 11 gives 16
                    // (wrapped to 4, May).
                    k1 = int.Parse(DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Month.ToString()) + k;
                    if (k1 > 11) k1 = k1 - 12;
                } else k1 = k;

                tj_month = tj_month + "<td width=15 valign=bottom background='images/tu_back.gif' align=center><img style='BORDER-BOTTOM: #000000 1px solid' src='images/tu.gif'";
                // Bars are at most 100 px tall relative to the busiest month; labels show k1 + 1
                // as the month number.
                tj_month = tj_month + " height='" + (int)(float.Parse(vdaycon[k1].ToString()) / vignfday * 100) + "' width='9' alt='" + (k1 + 1) + "月";
                tj_month = tj_month + "，访问" + vdaycon[k1] + "次，";
                //算出百分比，百分比放大了10倍
                int publicday = int.Parse(vdaycon[k1].ToString()) * 1000 / vallday / 10;
                // publicday is a whole percent rounded down: 7 of 30 visits gives 7000 / 30 = 233,
                // then 23.
                tj_month = tj_month + publicday + "%'></td>";
                tj_month1 = tj_month1 + "<td width=20 align=center><a title='" + (k1 + 1) + "月，访问" + vdaycon[k1] + "次，" + publicday + "%'><font face='Arial' style='letter-spacing: -1'>" + (k1 + 1) + "</font></a></td>";
            }
            switch (show_flag) {
                case 0: //设置y轴坐标
                    // The first label uses integer arithmetic and equals the peak; the others keep
                    // one decimal, so a peak of 10 shows 10, 7.5, 5 and 2.5.
                    lbhigh1.Text = (int)(vignfday * 10 + 0.5) / 10 + "";
                    lbhigh2.Text = (int)(3f * vignfday * 10f / 4f + 0.5) / 10f + "";
                    lbhigh3.Text = (int)(vignfday * 10f / 2f + 0.5) / 10f + "";
                    lbhigh4.Text = (int)(vignfday * 10f / 4f + 0.5) / 10f + "";
                    return "";
                case 1:
                    return tj_month + "<td width=10><img src='images/tu_back_right.gif'></td><td width=10></td></tr><tr height='18'><td align=right><p style='line-height: 100%; margin-right: 2; margin-top: 0; margin-bottom: 0'><font face='Arial'>0</font></td><td width=10></td>" + tj_month1;
                case 2://设置y轴坐标
                    // Flag 2 fills the second label set from the same peak, which comes from
                    // whichever query the caller passed in.
                    lbhigh5.Text = (int)(vignfday * 10 + 0.5) / 10 + "";
                    lbhigh6.Text = (int)(3f * vignfday * 10f / 4f + 0.5) / 10f + "";
                    lbhigh7.Text = (int)(vignfday * 10f / 2f + 0.5) / 10f + "";
                    lbhigh8.Text = (int)(vignfday * 10f / 4f + 0.5) / 10f + "";
                    return "";
                case 3:
                    return tj_month + "<td width=10><img src='images/tu_back_right.gif'></td><td width=10></td></tr><tr height='18'><td align=right><p style='line-height: 100%; margin-right: 2; margin-top: 0; margin-bottom: 0'><font face='Arial'>0</font></td><td width=10></td>" + tj_month1;
                default:
                    return "";
            }
        }


        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e) {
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
        private void InitializeComponent() {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
