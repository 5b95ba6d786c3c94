/*
 * Builds HTML bar charts of visits per clock hour. Page_Load loads the CounterInfo settings into
 * the static dv and redirects any session that is not "master" and whose whatcan level is below 2.
 * Every show_hour_data call computes two charts: a rolling last-24-hours chart built from vhourcon
 * counts, and an all-time chart grouped by hour. Its flag picks what to emit, with even flags
 * filling y-axis labels and odd flags returning table cells. Both methods read dv, and every "now"
 * is DateTime.Now shifted by the adjtime hours.
 */
namespace Admin.CounterInfo {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    public class tj_hour : System.Web.UI.UserControl {
        /// <summary>
        /// lbhigh1 to lbhigh4 label the y axis of the last-24-hours chart (flag 0), and lbhigh5 to
        /// lbhigh8 label the all-time chart (flag 2). Each set shows the peak, three quarters, half
        /// and a quarter of it.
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
        /// Static, so one view is shared by every request of this class and is replaced by each
        /// Page_Load; it supplies whatcan and adjtime.
        /// </summary>
        public static System.Data.DataView dv;
        private void Page_Load(object sender, System.EventArgs e) {
            // 在此处放置初始化页的用户代码
            System.Data.DataSet ds = new DataSet();
            // dv[0] below needs at least one CounterInfo row; an empty table makes the indexer
            // throw.
            ds = SQLConn.ExecuteSqlForDataSet("select * from CounterInfo");
            dv = ds.Tables[0].DefaultView;
            //如果session["master"]没值，则设为""
            if (Session["master"] == null) Session["master"] = "";
            //如果session["whatcan"]没值，则从数据库读取
            if (Session["whatcan"] == null) Session["whatcan"] = dv[0].Row["whatcan"].ToString();
            // whatcan must parse as an integer. Redirect ends the response, so nothing after it
            // runs for a refused visitor.
            if (Session["master"].ToString() != "master" && int.Parse(Session["whatcan"].ToString()) < 2) Response.Redirect("help.aspx?id=004&error=您没有查看24小时访问统计的权限。");
        }




        //读取24小时访问统计
        public string show_hour_data(int show_flag) {
            string x;
            string x1;
            string y;
            string y1;
            int x2, y2, k2;
            int[] vhourcount; //24小时访问统计
            int vhignconk = 0, vallhour = 0;
            x = "";
            x1 = "";
            y = "";
            y1 = "";

            //从数据库中读出最近24小时每小时的访问数
            vhourcount = new int[24];
            // Runs one vhourcon query per clock hour, 24 in all. vhourcount is indexed by the hour
            // itself, and the peak and total feed bar heights and percentages.
            for (k2 = 0; k2 < 24; k2++) {
                vhourcount[k2] = vhourcon(k2);
                if (vhourcount[k2] > vhignconk) vhignconk = vhourcount[k2];
                vallhour = vallhour + vhourcount[k2];
            }
            // With no visits, the peak and total become 1 so the divisions below still work, and
            // every bar and percent comes out 0.
            if (vhignconk == 0) vhignconk = 1;
            if (vallhour == 0) vallhour = 1;//避免除0错出错
            //显示图形
            for (int k1 = 0; k1 < 24; k1++) {
                //由k1转化为时
                x2 = int.Parse(DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Hour.ToString()) + k1 + 1;
                if (x2 > 23) x2 = x2 - 24; //注意超出23时

                // The bar is at most 100 px tall, scaled to the peak: 30 visits against a peak of
                // 60 gives height 50.
                x = x + "<td width=15 valign=bottom background='images/tu_back.gif' align=center><img style='BORDER-BOTTOM: #000000 1px solid;' src='images/tu.gif'	height='" + (int)(float.Parse(vhourcount[x2].ToString()) / vhignconk * 100) + "' width='9' alt='" + x2 + "时，访问" + vhourcount[x2] + "次，";
                //算出百分比，百分比放大了10倍
                y2 = int.Parse(vhourcount[x2].ToString()) * 1000 / vallhour / 10;
                // y2 is a whole percent rounded down by integer division: 7 of 30 visits gives
                // 7000 / 30 = 233, then 233 / 10 = 23.
                x = x + y2 + "%'></td>";
                x1 = x1 + "<td width=15 align=center><a title='" + x2 + "时，访问" + vhourcount[x2] + "次，" + y2 + "%'><font face='Arial' style='letter-spacing: -1'>" + x2 + "</font></a></td>";
            }

            //显示统计数据
            DataSet ds = new DataSet();
            DataView dvhour = new DataView();
            // All-time totals per hour of day, regardless of date; hours with no rows keep their
            // zero in vhourcon1.
            ds = SQLConn.ExecuteSqlForDataSet("select vhour,count(id) as allhour from CounterView group by vhour");
            dvhour = ds.Tables[0].DefaultView;
            dvhour.Table.AcceptChanges();

            int[] vhourcon1;
            vhourcon1 = new int[24];
            int vhignconk1 = 0, vallhour1 = 0;
            for (int x3 = 0; x3 < dvhour.Count; x3++) {
                // vhour is used directly as the array index, so it must lie in 0 to 23 or the
                // assignment throws.
                vhourcon1[int.Parse(dvhour[x3].Row["vhour"].ToString())] = int.Parse(dvhour[x3].Row["allhour"].ToString());
                if (vhourcon1[int.Parse(dvhour[x3].Row["vhour"].ToString())] > vhignconk1) vhignconk1 = vhourcon1[int.Parse(dvhour[x3].Row["vhour"].ToString())];
                vallhour1 = vallhour1 + vhourcon1[int.Parse(dvhour[x3].Row["vhour"].ToString())];
            }
            dvhour.Dispose();

            if (vhignconk1 == 0) vhignconk1 = 1;
            if (vallhour1 == 0) vallhour1 = 1;//避免除0错出错
            //显示图形
            for (int k3 = 0; k3 < 24; k3++) {

                // Unlike the rolling chart, this one runs in fixed order from hour 0 to hour 23.
                y = y + "<td width=15 valign=bottom background='images/tu_back.gif' align=center><img style='BORDER-BOTTOM: #000000 1px solid;' src='images/tu.gif'	height='" + (int)(float.Parse(vhourcon1[k3].ToString()) / vhignconk1 * 100) + "' width='9' alt='" + k3 + "时，访问" + vhourcon1[k3] + "次，";
                //算出百分比，百分比放大了10倍
                y2 = int.Parse(vhourcon1[k3].ToString()) * 1000 / vallhour1 / 10;
                y = y + y2 + "%'></td>";
                y1 = y1 + "<td width=15 align=center><a title='" + k3 + "时，访问" + vhourcon1[k3] + "次，" + y2 + "%'><font face='Arial' style='letter-spacing: -1'>" + k3 + "</font></a></td>";
            }

            switch (show_flag) {
                case 0: //设置y轴坐标
                    // The first label uses integer arithmetic and equals the peak; the others keep
                    // one decimal. With a peak of 10, 3 * 10 * 10 / 4 + 0.5 = 75.5 truncates to 75
                    // and shows 7.5, and the others show 5 and 2.5.
                    lbhigh1.Text = (int)(vhignconk * 10 + 0.5) / 10 + "";
                    lbhigh2.Text = (int)(3f * vhignconk * 10f / 4f + 0.5) / 10f + "";
                    lbhigh3.Text = (int)(vhignconk * 10f / 2f + 0.5) / 10f + "";
                    lbhigh4.Text = (int)(vhignconk * 10f / 4f + 0.5) / 10f + "";
                    return "";
                case 1:
                    // Closes the bar row with a right-edge cell, then starts the label row with a
                    // cell showing the axis zero, followed by the hour labels.
                    return x + "<td width=10><img src='images/tu_back_right.gif'></td><td width=10></td></tr><tr><td align=right><p style='line-height: 100%; margin-right: 2; margin-top: 0; margin-bottom: 0'><font face='Arial'>0</font></td><td width=10></td>" + x1;
                case 2://设置y轴坐标
                    lbhigh5.Text = (int)(vhignconk1 * 10 + 0.5) / 10 + "";
                    lbhigh6.Text = (int)(3f * vhignconk1 * 10f / 4f + 0.5) / 10f + "";
                    lbhigh7.Text = (int)(vhignconk1 * 10f / 2f + 0.5) / 10f + "";
                    lbhigh8.Text = (int)(vhignconk1 * 10f / 4f + 0.5) / 10f + "";
                    return "";
                case 3:
                    return y + "<td width=10><img src='images/tu_back_right.gif'></td><td width=10></td></tr><tr><td align=right><p style='line-height: 100%; margin-right: 2; margin-top: 0; margin-bottom: 0'><font face='Arial'>0</font></td><td width=10></td>" + y1;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Counts visits in one clock hour of the last 24 hours. For the current adjusted hour it
        /// counts only today's rows for that hour; for any other hour it counts rows with that
        /// vhour and a vtime later than one day ago. At 14:20, hour 15 therefore gets all of
        /// yesterday's 15 o'clock visits.
        /// </summary>
        public int vhourcon(int thehour) {
            System.Data.DataSet ds = new DataSet();
            System.Data.DataView dv1 = new DataView();
            //若是当前时间则从当前时间开始计时
            if (thehour == int.Parse(DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Hour.ToString())) {
                ds = SQLConn.ExecuteSqlForDataSet("Select count(id) as vhourcon from CounterView where vhour=" + int.Parse(DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Hour.ToString()) + " and vday=" + int.Parse(DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Day.ToString()) + " and vmonth=" + int.Parse(DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Month.ToString()) + " and vyear=" + int.Parse(DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Year.ToString()));
                dv1 = ds.Tables[0].DefaultView;
                dv1.Table.AcceptChanges();
                if (dv1.Count > 0) return int.Parse(dv1[0].Row["vhourcon"].ToString());
                else {
                    dv1.Dispose();
                    return 0;
                }
            } else {
                //不是当前时间则从当前时间之前24小时计时
                ds = SQLConn.ExecuteSqlForDataSet("Select count(id) as vhourcon from CounterView where vhour=" + thehour + " and vtime>'" + DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).AddDays(-1) + "'");
                dv1 = ds.Tables[0].DefaultView;
                dv1.Table.AcceptChanges();
                if (dv1.Count > 0) return int.Parse(dv1[0].Row["vhourcon"].ToString());
                else {
                    dv1.Dispose();
                    return 0;
                }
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
