/*
 * Lists login records for a time range in a paged grid. Page_Load first settles the range on every
 * request: a DTO left in Session["LoginTime"] takes priority and is moved into ViewState for later
 * postbacks, otherwise the ViewState copy or an empty range is used. The first request sets a page
 * size of 20 and binds. PageDataGrid loads one page from the DAO, stores the full result in
 * Session["ExcelInfo"] for the Excel transfer and sets the pager's record count.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.monitor
{
    /// <summary>
    /// sysLoginList 的摘要说明。
    /// </summary>
    public class sysLoginList : ParentPage
    {
        protected string SkinPath { set { Skin = value; } get { return Skin; } }
        protected System.Web.UI.WebControls.Label Msg;
        protected Beyondbit.CService.WebControls.TPager TPager1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        protected System.Web.UI.WebControls.DropDownList ddlApName;
        protected System.Web.UI.WebControls.LinkButton lbtnExcel;
        protected System.Web.UI.WebControls.DataGrid grdSysLogin;
        protected System.Web.UI.WebControls.HyperLink HyperLink1;

        protected DataSet ds = null;

        protected DataAccess.DAOWeb_JK_SYSLOGIN dao_sysLogin = new DataAccess.DAOWeb_JK_SYSLOGIN();

        protected DataCommon.DTOWeb_JK_SYSLOGIN dto_sysLogin = new DataCommon.DTOWeb_JK_SYSLOGIN();

        protected string logintime_start = "";

        protected string logintime_end = "";

        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置页面初始化用户代码

            if (Session["LoginTime"] == null)
                if (ViewState["LoginTimes"] == null)
                {
                    logintime_start = "";
                    logintime_end = "";
                }
                else
                {
                    this.dto_sysLogin = (DataCommon.DTOWeb_JK_SYSLOGIN)this.ViewState["LoginTimes"];
                    logintime_start = dto_sysLogin.LOGINTIME;
                    logintime_end = dto_sysLogin.LOGINTIME_END;
                }

            else
            {
                // The session value is used once: it is copied to ViewState and removed, so later
                // postbacks read the range from ViewState. Keeping the DTO in ViewState requires
                // its type to be serializable.
                dto_sysLogin = (DataCommon.DTOWeb_JK_SYSLOGIN)Session["LoginTime"];

                logintime_start = dto_sysLogin.LOGINTIME;
                logintime_end = dto_sysLogin.LOGINTIME_END;

                this.ViewState["LoginTimes"] = dto_sysLogin;		// 如果是第一次绑定的话保存起来

                Session.Remove("LoginTime");
            }

            if (!IsPostBack)
            {
                TPager1.PageSize = 20;
                grdSysLogin.PageSize = 20;
                // PageDataGrid runs last, so the grid ends up showing only the first page.
                BinderwebLogin(logintime_start, logintime_end);
                PageDataGrid();
            }
        }


        /// <summary>
        /// 绑定数量过多，不适合采用
        /// </summary>
        /// <param name="logingStartime"></param>
        /// <param name="loginEndTime"></param>
        public void BinderwebLogin(string logingStartime, string loginEndTime)
        {

            // Binds the full, unpaged result for the range.
            ds = dao_sysLogin.GetJK_SYSLOGINByLOGINTIME(logingStartime, loginEndTime);

            Common.DataBindDataGrid.BindDg(this.grdSysLogin, ds);

            Session["ExcelInfo"] = ds;  // 保存起来(website.config 中改 sessionstate 的mode 为 stateserver  sqlserver时,这个对象必须是可序列化的)

        }

        public void PageDataGrid()
        {

            // The pager index is zero-based and the DAO takes a one-based page number, so
            // CurrentPageIndex 0 asks for page 1.
            DataSet ds = dao_sysLogin.SelectByLOGINTIME(TPager1.PageSize, TPager1.CurrentPageIndex + 1, logintime_start, logintime_end);

            DataSet dsExcel = dao_sysLogin.GetJK_SYSLOGINByLOGINTIME(logintime_start, logintime_end);

            Session["ExcelInfo"] = dsExcel;  // 保存起来(website.config 中改 sessionstate 的mode 为 stateserver  sqlserver时,这个对象必须是可序列化的)

            // Msg is shown when the page query returns null or no rows.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                Msg.Visible = true;
            else
                Msg.Visible = false;

            this.grdSysLogin.DataSource = ds;

            grdSysLogin.DataBind();

            // The record count is the full result's row count; for example, 45 rows at 20 per page
            // give three pages.
            if (dsExcel != null && dsExcel.Tables[0].Rows.Count > 0)
                this.TPager1.RecordCount = dsExcel.Tables[0].Rows.Count;
            else
                this.TPager1.RecordCount = 0;


        }

        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            PageDataGrid();
        }

        private void lbtnExcel_Click(object sender, System.EventArgs e)
        {
            // The export relies on Session["ExcelInfo"] holding the full result from the latest
            // PageDataGrid call.
            Server.Transfer("ExcelList.aspx");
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
            this.lbtnExcel.Click += new System.EventHandler(this.lbtnExcel_Click);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
