/*
 * Gathers the headline figures of the visit counter into public fields during Load. Page_Load
 * reads the CounterInfo settings and redirects sessions that are not "master" when whatcan is
 * below 1. It also redirects with a not-started message when CountContent has no row or vtop is 0.
 * It then queries online visitors, today and yesterday, this year and this month, derives days
 * running, the daily average and a forecast for today, and reads the local visit count from a
 * cookie. Every "now" is DateTime.Now shifted by the adjtime hours.
 */
namespace Admin.CounterInfo {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    public class tj_main1 : System.Web.UI.UserControl {
        public static System.Data.DataView dv;
        public static System.Data.DataView dv1;
        /// <summary>
        /// Name of the cookie read at the end of Page_Load, taken from myNameEn.
        /// </summary>
        public static string mNameEn; //数据库名称
        public int intvtotal;//总访问
        public int intold_count;//最原始访问量
        public System.String strvfirst;//最初访问日期
        public int intvonline;//当前在线
        public int intvtoday;//今日访问
        public int intvyesterday;//昨日访问
        public int intvthisyear;//本年访问
        public int intvthismonth;//本月访问
        public double dblvdays;//日历天数
        public double dblvdayavg;//平均访问
        public int intvguess;//预测今日
        public int intvuser;//本地访问用户
        public int inthigh;//最高记录
        public string strhightime;//最高记录时间



        private void Page_Load(object sender, System.EventArgs e) {
            // 在此处放置初始化页的用户代码
            //如果session["master"]没值，则设为""
            if (Session["master"] == null) Session["master"] = "";
            System.Data.DataSet ds = new DataSet();
            ds = SQLConn.ExecuteSqlForDataSet("select * from CounterInfo");
            dv = ds.Tables[0].DefaultView;
            mNameEn = dv[0].Row["myNameEn"].ToString();
            intold_count = int.Parse(dv[0].Row["old_count"].ToString());
            //如果session["whatcan"]没值，则从数据库读取
            if (Session["whatcan"] == null) Session["whatcan"] = dv[0].Row["whatcan"].ToString();
            if (Session["master"].ToString() != "master" && int.Parse(Session["whatcan"].ToString()) < 1) Response.Redirect("help.aspx?id=004&error=本统计系统管理员不允许访客查看任何信息。");

            System.Data.DataSet ds1 = new DataSet();
            System.Data.DataView dv1;
            ds1 = SQLConn.ExecuteSqlForDataSet("select vtop,starttime,vhigh,vhightime from CountContent");
            dv1 = ds1.Tables[0].DefaultView;
            dv1.Table.AcceptChanges();
            // Redirect ends the response, so the figures below are computed only when a
            // CountContent row exists and vtop is not 0.
            if (dv1.Count == 0) {
                Response.Redirect("help.aspx?id=007&error=统计系统还没有启用，尚不能查看统计报告。");
            } else {
                intvtotal = int.Parse(dv1[0].Row["vtop"].ToString());
                strvfirst = dv1[0].Row["starttime"].ToString();
                if (intvtotal == 0) Response.Redirect("help.aspx?id=007&error=统计系统还没有启用，尚不能查看统计报告。");
                inthigh = int.Parse(dv1[0].Row["vhigh"].ToString());
                // Only the date part of vhightime is kept, in short date form.
                strhightime = DateTime.Parse(dv1[0].Row["vhightime"].ToString()).Date.ToShortDateString(); //记录时间
                dv1.Dispose();
                //'得到20分钟以内在线人数
                DateTime tj_vtime = DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).AddMinutes(-20);
                // Online means distinct IP addresses seen in the last 20 adjusted minutes;
                // grouping by vip makes the row count equal that number.
                ds1 = SQLConn.ExecuteSqlForDataSet("select vip from CounterView where vtime >='" + tj_vtime + "' group by vip");
                dv1 = ds1.Tables[0].DefaultView;
                dv1.Table.AcceptChanges();
                intvonline = dv1.Count;

                dv1.Dispose();
                ds1 = SQLConn.ExecuteSqlForDataSet("Select today,yesterday from CountContent");
                dv1 = ds1.Tables[0].DefaultView;
                dv1.Table.AcceptChanges();
                if (dv1.Count != 0) {
                    intvtoday = int.Parse(dv1[0].Row["today"].ToString());//今日
                    intvyesterday = int.Parse(dv1[0].Row["yesterday"].ToString());//昨日
                } else {
                    intvtoday = 0;//今日
                    intvyesterday = 0;//昨日
                }
                dv1.Dispose();

                ds1 = SQLConn.ExecuteSqlForDataSet("Select vyear from CounterView where vyear=" + int.Parse(DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Year.ToString()));
                dv1 = ds1.Tables[0].DefaultView;
                dv1.Table.AcceptChanges();
                // The year and month totals are the number of matching rows fetched, counted in
                // memory.
                intvthisyear = dv1.Count;
                dv1.Dispose();
                //本月访问
                ds1 = SQLConn.ExecuteSqlForDataSet("Select vmonth from CounterView where vyear=" + int.Parse(DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Year.ToString()) + " and vmonth=" + int.Parse(DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Month.ToString()));
                dv1 = ds1.Tables[0].DefaultView;
                dv1.Table.AcceptChanges();
                intvthismonth = dv1.Count;
                dv1.Dispose();

                // Fractional days since starttime; the daily average is vtop divided by this.
                dblvdays = DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Subtract(DateTime.Parse(strvfirst)).TotalDays;//计算出开天数
                dblvdayavg = (double)intvtotal / dblvdays;
                //下面按设定的精度对天数和平均访问数四舍五入
                double intvheji = System.Math.Pow(10, (double)int.Parse(dv[0].Row["mPrecision"].ToString()));
                dblvdays = (int)(dblvdays * intvheji + 0.5) / (intvheji * 1.0);
                dblvdayavg = (int)(dblvdayavg * intvheji + 0.5) / (intvheji * 1.0);


                double strvjintian;
                // The fraction of the adjusted day already elapsed, for example 0.25 at 06:00.
                strvjintian = DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Subtract(DateTime.Now.AddHours(int.Parse(dv[0].Row["adjtime"].ToString())).Date).TotalDays;  //求出今天经过了几天

                // The forecast averages today's count, extrapolated to a full day, with
                // yesterday's count. 50 visits at 0.25 extrapolates to 200, and with 100 yesterday
                // gives 150. If the result falls below today's count so far, extrapolation alone
                // is used: 50 at 0.9 with 10 yesterday gives 33, so the forecast becomes 56.
                intvguess = (int)((intvtoday / strvjintian + intvyesterday) / 2 + 0.5);
                if (intvguess < intvtoday) intvguess = (int)(intvtoday / strvjintian + 0.5);//预测计算
                // intvuser comes from the "lao" value of that cookie, or 0 when the cookie or
                // value is absent; the value must parse as an integer.
                HttpCookie cookie = Request.Cookies[mNameEn];
                if (cookie != null && cookie.Values["lao"] != null) {
                    intvuser = int.Parse(cookie.Values["lao"].ToString());
                } else {
                    intvuser = 0;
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
