/*
 * Renders a ranked list of visited pages with links and horizontal bars. Page_Load loads the
 * CounterInfo settings into the static dv and redirects sessions that are not "master" with a
 * whatcan level below 2. show_page_data groups CounterView by vpage, most visits first, and emits
 * at most 40 table rows. Each link target passes through PageHref and is then HTML-encoded.
 */
namespace Admin.CounterInfo {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;


    public class tj_page : System.Web.UI.UserControl {
        /// <summary>
        /// Static, so shared by every request of this class; show_page_data declares a local dv
        /// that hides it.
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
            if (Session["master"].ToString() != "master" && int.Parse(Session["whatcan"].ToString()) < 2) Response.Redirect("help.aspx?id=004&error=您没有查看被访页面统计的权限。");
        }
        public string show_page_data() {
            string tj_page;
            string tj_page_url, tongitj_page_allpage;
            string tj_page_view = "";
            int tj_page_vbar;
            tj_page = "";
            System.Data.DataSet ds = new DataSet();
            System.Data.DataView dv = new DataView();
            ds = SQLConn.ExecuteSqlForDataSet("select vpage,count(id) as allpage from CounterView group by vpage order by count(id) DESC");
            dv = ds.Tables[0].DefaultView;
            dv.Table.AcceptChanges();
            int publicpage = 0, allpage = 0; //页面访问量之最和总访问量
            // The peak and total cover every page, not just the 40 shown, so percentages are
            // shares of all visits.
            for (int k = 0; k < dv.Count; k++) {
                if (int.Parse(dv[k].Row["allpage"].ToString()) > publicpage) publicpage = int.Parse(dv[k].Row["allpage"].ToString());
                allpage += int.Parse(dv[k].Row["allpage"].ToString());
            }
            if (publicpage == 0) publicpage = 1;
            if (allpage == 0) allpage = 1;//避免除0错出错
            int i = 0;
            for (int k = 0; k < dv.Count; k++) {
                tj_page_url = dv[k].Row["vpage"].ToString(); //被访页面url
                tongitj_page_allpage = dv[k].Row["allpage"].ToString(); //总访问次数                    		
                int tj_page_length = tj_page_url.Length; //url 长度	
                //如果url是0，内容为空
                if (tj_page_length == 0) {

                    tj_page_url = "Main.aspx";
                    tj_page_view = "通过收藏或直接输入网址访问";
                }
                //如果url是1-33间就直接显示
                if (tj_page_length > 0 && tj_page_length <= 33) tj_page_view = tj_page_url;
                //如果url大于33位，则截取0-33并加...
                if (tj_page_length >= 34) tj_page_view = tj_page_url.Substring(0, 33) + "...";
                string tj_page_href = HttpUtility.HtmlEncode(PageHref(tj_page_url));
                string tj_page_title = HttpUtility.HtmlEncode(tj_page_url);
                //为超级链接设置title属性
                tj_page = tj_page + "<tr><td width='220' align=right><a href='" + tj_page_href + "' target='_blank' title='" + tj_page_title + "，访问" + tongitj_page_allpage + "次，";
                //算出百分比，百分比放大了10倍
                tj_page_vbar = (int.Parse(tongitj_page_allpage.ToString()) * 1000 / allpage / 10);
                // tj_page_vbar is a whole percent rounded down: 7 of 30 visits gives 7000 / 30 =
                // 233, then 23.
                tj_page = tj_page + tj_page_vbar + "%'>" + HttpUtility.HtmlEncode(tj_page_view) + "</a>&nbsp;</td>";
                tj_page = tj_page + "<td width='230' background='images/tu_back_2.gif' align=left>";
                tj_page = tj_page + "<img style='BORDER-left: #000000 1px solid;' src='images/tu.gif'";
                // Bar width is at most 183 px, scaled to the busiest page: 50 visits against a
                // peak of 200 gives 45.75, truncated to 45.
                tj_page = tj_page + " width='" + (int)(float.Parse(tongitj_page_allpage.ToString()) / publicpage * 183) + "' height='9' alt='" + tj_page_title + "，访问" + tongitj_page_allpage + "次，";
                tj_page = tj_page + tj_page_vbar + "%'> " + tongitj_page_allpage + "</td></tr>";
                i++;
                // Rows are sorted by count, so the 40 kept are the busiest pages.
                if (i >= 40) break;
            }
            dv.Dispose();
            return tj_page;
        }

        /// <summary>
        /// Relative paths, strings that do not parse as absolute URIs, and absolute http or https
        /// URIs come back unchanged. Any other absolute scheme, such as mailto: or ftp:, yields
        /// "#".
        /// </summary>
        internal static string PageHref(string url) {
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps) return "#";
            return url;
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
