/*
 * Shows one grid row per distinct dt_id in tb_proceeding, each holding a nested grid of that
 * dt_id's counts, plus seven overall totals. The first request binds the outer grid and loads the
 * totals. Every request, postbacks included, then fills each row's nested DataGrid1 by running
 * BinderINfo with the row's data key. The Excel link gathers the same per-dt_id results into one
 * DataSet in the session and transfers to ExcelList.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace Admin.monitor
{
    /// <summary>
    /// ProceedSumList 的摘要说明。
    /// </summary>
    public class ProceedSumList : ParentPage
    {
        protected string SkinPath { set { Skin = value; } get { return Skin; } }

        protected string aaa = "你好啊";

        #region 类内变量
        protected System.Web.UI.WebControls.HyperLink HyperLink1;
        protected System.Web.UI.WebControls.LinkButton lbtnExcel;
        protected System.Web.UI.WebControls.DataGrid grdAdInfo;
        protected System.Web.UI.WebControls.Label Msg;
        protected Beyondbit.CService.WebControls.TPager TPager1;

        /// <summary>
        /// Overall totals filled by BinderProceed from columns 0 to 6 of the first summary row.
        /// They stay at zero on postbacks because BinderProceed runs only on the first request.
        /// </summary>
        protected int proNums = 0;
        protected int tabNums = 0;
        protected int guideNums = 0;
        protected int quNums = 0;
        protected int commNums = 0;
        protected int greenNums = 0;
        protected int accNums = 0;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {

            #region 初次装载
            if (!this.Page.IsPostBack)
            {
                Binder();

                BinderProceed();

            }
            #endregion


            // Runs outside the IsPostBack check, so the nested grids are requeried and rebound on
            // each request. On postbacks the outer grid's rows come back from view state.
            for (int i = 0; i < grdAdInfo.Items.Count; i++)
            {
                string id = grdAdInfo.DataKeys[i].ToString();
                DataGrid dg1 = grdAdInfo.Items[i].Cells[1].FindControl("DataGrid1") as DataGrid;
                // Rows whose second cell holds no DataGrid1 are skipped.
                if (dg1 != null)
                {
                    // Row 0 gets 'line-odd', row 1 'line-even', and so on alternately.
                    dg1.ItemStyle.CssClass = i % 2 == 0 ? "line-odd" : "line-even";
                    dg1.DataSource = BinderINfo(id);
                    dg1.DataBind();
                }
            }

        }

        private void Binder()
        {
            string sql = "select distinct dt_id from tb_proceeding order by dt_id";

            DataSet ds = DataAccess.DataAccessHelp.Query(sql);

            grdAdInfo.DataSource = ds;
            grdAdInfo.DataBind();
        }

        private DataSet BinderINfo(string id)
        {
            long idValue;
            // A key that does not parse as a long returns null instead of running a query.
            if (!long.TryParse(id, out idValue))
                return null;

            // Builds the same counts as ProceedQuery.BinderINfo: one row per dt_name of this
            // dt_id, each with the seven counts.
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
            return ds;
        }

        private void BinderProceed()
        {
            DataAccess.DAOWeb_TB_PROCEEDSUM daoProc = new DataAccess.DAOWeb_TB_PROCEEDSUM();
            DataSet ds = daoProc.GetProceedSUM();
            // Requires at least one row with seven columns. A DBNull cell becomes an empty string,
            // which Convert.ToInt32 rejects with FormatException.
            proNums = Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());
            tabNums = Convert.ToInt32(ds.Tables[0].Rows[0][1].ToString());
            guideNums = Convert.ToInt32(ds.Tables[0].Rows[0][2].ToString());
            quNums = Convert.ToInt32(ds.Tables[0].Rows[0][3].ToString());
            commNums = Convert.ToInt32(ds.Tables[0].Rows[0][4].ToString());
            greenNums = Convert.ToInt32(ds.Tables[0].Rows[0][5].ToString());
            accNums = Convert.ToInt32(ds.Tables[0].Rows[0][6].ToString());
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
            this.grdAdInfo.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdAdInfo_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion



        private void grdAdInfo_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {


            }
        }





        private void lbtnExcel_Click(object sender, System.EventArgs e)
        {

            // The export is produced by ExcelList.aspx from the departments' figures left in
            // Session["ExcelInfo"].
            DataSet ds = new DataSet();
            // Requeries each data key rather than reading the nested grids, merging every result
            // into ds. Server.Transfer then hands the request to ExcelList.aspx and stops this
            // page.
            for (int i = 0; i < grdAdInfo.Items.Count; i++)
                ds.Merge(BinderINfo(grdAdInfo.DataKeys[i].ToString()));
            Session["ExcelInfo"] = ds;
            Server.Transfer("ExcelList.aspx");

        }
    }
}
