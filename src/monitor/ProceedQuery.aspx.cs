/*
 * Shows a grid of counts about the proceedings of one dt_id taken from the request, headed by the
 * name from the request. On the first request, Page_Load reads the id and name and hands the id to
 * BinderINfo, which builds one SQL query of scalar subqueries and binds its result.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace Admin.monitor
{
    /// <summary>
    /// ProceedQuery 的摘要说明。
    /// </summary>
    public class ProceedQuery : ParentPage
    {
        protected string SkinPath { set { Skin = value; } get { return Skin; } }
        protected System.Web.UI.WebControls.HyperLink HyperLink1;
        protected System.Web.UI.WebControls.LinkButton lbtnExcel;
        protected System.Web.UI.WebControls.Label Msg;
        protected Beyondbit.CService.WebControls.TPager TPager1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.WebControls.DataGrid grdProceed;
        protected System.Web.UI.WebControls.Label lblProceedName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // Both id and name are expected in the request. Indexing a missing key returns
                // null, and ToString then throws.
                string id = Request["id"].ToString();
                string name = Request["name"].ToString();
                lblProceedName.Text = HttpUtility.HtmlEncode(name) + "相关信息";
                BinderINfo(id);

            }
        }

        private void BinderINfo(string id)
        {
            long idValue;
            // A non-numeric id leaves the grid unbound, so only a string that parses as a long is
            // placed in the SQL text.
            if (!long.TryParse(id, out idValue))
                return;

            // Each row repeats the same counts for the dt_id: all proceedings, their attachments,
            // those with dt_content, those with PR_SUMMARIZE, those marked pe_iscommon=1 in
            // tb_proceedingex, those with pr_isschedule=1 and those with pr_isaccept=1. Distinct
            // leaves one row per dt_name, and there are no rows if the dt_id has no proceedings.
            string sql = @"select distinct (dt_id),dt_name 
                            ,(select count(pr_id) num from tb_proceeding  where dt_id =" + id + ") proNum "
                            + ",(select count(pa_id) num from tb_proceedingattach where pr_id in (select pr_id from tb_proceeding where dt_id=" + id + ")"
                            + ")tabNum,(select count(pr_id) num from tb_proceeding where dt_content is not null and dt_id=" + id
                            + ")guideNum,(select count(pr_id) num from tb_proceeding where PR_SUMMARIZE is not null and dt_id=" + id + ")quNum"
                            + ",(select count(pr_id) num from tb_proceeding where dt_id=" + id
                            + " and pr_id in (select pr_id from tb_proceedingex where pe_iscommon=1))commNum"
                            + ",(select count(pr_id) num from tb_proceeding where dt_id=" + id + " and pr_isschedule=1)greenNum"
                            + ",(select count(pr_id) num from tb_proceeding where dt_id=" + id + " and pr_isaccept=1)accNum"
                            + " from tb_proceeding where dt_id=" + id;


            DataSet ds = DataAccess.DataAccessHelp.Query(sql);

            Common.DataBindDataGrid.BindDg(grdProceed, ds);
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
