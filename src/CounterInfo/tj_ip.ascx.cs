/*
 * Renders a ranked list of visitor IP addresses with horizontal bars. Page_Load loads the
 * CounterInfo settings into the static dv and redirects sessions that are not "master" with a
 * whatcan level below 2. show_ip_data groups CounterView by vip, most visits first, and emits one
 * table row per address, at most 40.
 */
namespace Admin.CounterInfo {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    public class tj_ip : System.Web.UI.UserControl {
        /// <summary>
        /// Static, so shared by every request of this class; show_ip_data declares a local dv that
        /// hides it.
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
            if (Session["master"].ToString() != "master" && int.Parse(Session["whatcan"].ToString()) < 2) Response.Redirect("help.aspx?id=004&error=您没有查看IP统计的权限。");
        }
        public string show_ip_data() {
            string tj_ip;
            string tj_ip_url, tongitj_ip_allip;
            string vip_view = "";
            int tj_ip_vbar;
            tj_ip = "";
            System.Data.DataSet ds = new DataSet();
            System.Data.DataView dv = new DataView();
            ds = SQLConn.ExecuteSqlForDataSet("select vip,count(id) as allip from CounterView group by vip order by count(id) DESC");
            dv = ds.Tables[0].DefaultView;
            dv.Table.AcceptChanges();
            int vippublic = 0, vallip = 0; //IP访问量之最和总访问量
            // The peak and total cover every address, not just the 40 shown, so percentages are
            // shares of all visits.
            for (int k = 0; k < dv.Count; k++) {
                if (int.Parse(dv[k].Row["allip"].ToString()) > vippublic) vippublic = int.Parse(dv[k].Row["allip"].ToString());
                vallip += int.Parse(dv[k].Row["allip"].ToString());
            }
            if (vippublic == 0) vippublic = 1;
            if (vallip == 0) vallip = 1;//避免除0错出错
            int i = 0;
            for (int k = 0; k < dv.Count; k++) {
                tj_ip_url = dv[k].Row["vip"].ToString(); //访问者IP
                tongitj_ip_allip = dv[k].Row["allip"].ToString(); //总访问次数                    		
                int tj_ip_length = tj_ip_url.Length; //url 长度	
                //如果url是0，内容为空
                if (tj_ip_length == 0) {
                    tj_ip_url = "Main.aspx";
                    vip_view = "通过收藏或直接输入网址访问";
                }
                //如果url是1-33间就直接显示
                if (tj_ip_length > 0 && tj_ip_length <= 33) vip_view = tj_ip_url;
                //如果url大于33位，则截取0-33并加...
                if (tj_ip_length >= 34) vip_view = tj_ip_url.Substring(0, 33) + "...";
                // The title and the visible text are HTML-encoded before going into the attribute
                // and the link body.
                string tj_ip_title = HttpUtility.HtmlEncode(tj_ip_url);
                tj_ip = tj_ip + "<tr><td width='120' align=right><a title='" + tj_ip_title + "，访问" + tongitj_ip_allip + "次，";
                // A whole percent rounded down: 7 of 30 visits gives 7000 / 30 = 233, then 23.
                tj_ip_vbar = (int.Parse(tongitj_ip_allip.ToString()) * 1000 / vallip / 10);
                tj_ip = tj_ip + tj_ip_vbar + "%'>" + HttpUtility.HtmlEncode(vip_view) + "</a>&nbsp;</td>";
                //改为百分比显示
                tj_ip = tj_ip + "<td width='230' background='images/tu_back_2.gif' align=left>";
                tj_ip = tj_ip + "<img style='BORDER-left: #000000 1px solid;' src='images/tu.gif'";

                // Bar width is at most 183 px, scaled to the busiest address: 50 visits against a
                // peak of 200 gives 45.75, truncated to 45.
                tj_ip = tj_ip + " width='" + (int)(float.Parse(tongitj_ip_allip.ToString()) / vippublic * 183) + "' height='9' alt='" + tj_ip_title + "，访问" + tongitj_ip_allip + "次，";
                tj_ip = tj_ip + tj_ip_vbar + "%'> " + tongitj_ip_allip + "</td></tr>";
                i++;
                // Rows are already sorted by count, so stopping at 40 keeps the busiest addresses.
                if (i >= 40) break;
            }
            dv.Dispose();
            return tj_ip;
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
