/*
 * Lists every department, or one chosen department, in a grid with seven per-department counts
 * from the proceedings DAO and a footer row of column totals. The first request fills the
 * department drop-down and binds all departments. The query button rebinds the grid through DeptDs
 * with the selected department. While the grid binds, ItemDataBound fetches each row's counts by
 * department dn, shows them in that row's labels and adds them to running fields, which the footer
 * then prints. The Excel link writes the rendered grid as the response and ends it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.monitor
{
    /// <summary>
    /// ProcSunNewList 的摘要说明。
    /// </summary>
    public class ProcSunNewList : ParentPage
    {


        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.WebControls.DataGrid grdZFOpenList;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        protected System.Web.UI.WebControls.LinkButton lbtnExcel;
        protected System.Web.UI.WebControls.DropDownList ddl_dept;
        protected System.Web.UI.WebControls.Button btnQuery;

        DataAccess.DAOWeb_TB_PROCEEDING dao = new DataAccess.DAOWeb_TB_PROCEEDING();
        /// <summary>
        /// Running totals for the seven count columns, contnt2 through contnt8, matching footer
        /// cells 2 to 8. They start at zero on each request and only hold correct sums when the
        /// grid is bound once per request, since every bound row adds to them.
        /// </summary>
        protected int contnt2 = 0;
        protected int contnt3 = 0;
        protected int contnt4 = 0;
        protected int contnt5 = 0;
        protected int contnt6 = 0;
        protected int contnt7 = 0;
        protected int contnt8 = 0;
        #region 页面加载
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置页面初始化用户代码
            if (!IsPostBack)
            {
                //DropDownList bind
                Common.PublicMethod.DataBindDDL(ddl_dept, DeptDs(string.Empty), "name", "dn");

                // The inserted first item has '全部' as both text and value, and QueryBind turns
                // that into an empty dn so that DeptDs returns all departments.
                ddl_dept.Items.Insert(0, "全部");
                PageDataGrid();
            }
        }
        #endregion

        #region 取DataSet
        /// <summary>
        /// An empty dn calls GetAllDept() and any other value is passed to GetAllDept(dn). The rows
        /// must carry the 'dn' column that ItemDataBound reads and the 'name' column shown in the
        /// drop-down.
        /// </summary>
        private DataSet DeptDs(string dn)
        {
            DataAccess.DAOWeb_Subject daoSubject = new DataAccess.DAOWeb_Subject();
            DataSet ds = null;

            if (dn != string.Empty)
                ds = daoSubject.GetAllDept(dn);
            else
                ds = daoSubject.GetAllDept();


            return ds;
        }
        #endregion

        #region 页面数据GridView绑定
        private void PageDataGrid()
        {
            grdZFOpenList.DataSource = DeptDs(string.Empty);
            grdZFOpenList.DataBind();
        }
        #endregion

        private void QueryBind()
        {
            string Dept_DN = ddl_dept.SelectedValue.Trim() == "全部" ? string.Empty : ddl_dept.SelectedValue.Trim();

            grdZFOpenList.DataSource = DeptDs(Dept_DN);
            grdZFOpenList.DataBind();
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
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            this.lbtnExcel.Click += new System.EventHandler(this.lbtnExcel_Click);
            this.grdZFOpenList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdZFOpenList_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        #endregion

        private void grdZFOpenList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {

            // Header, footer and separator items have no data row, so counting happens only for
            // Item and AlternatingItem.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataRow row = ((DataRowView)e.Item.DataItem).Row;
                string dn = row["dn"].ToString();
                // Each label's ID is also the count key sent to GetCountByModel, so renaming a
                // label in the markup changes which count it shows.
                Label procCount = e.Item.FindControl("procCount") as Label;
                Label attchCount = e.Item.FindControl("attchCount") as Label;
                Label DT_CONTENTCount = e.Item.FindControl("DT_CONTENTCount") as Label;
                Label PR_SUMMARIZECount = e.Item.FindControl("PR_SUMMARIZECount") as Label;
                Label PE_ISCOMMONCount = e.Item.FindControl("PE_ISCOMMONCount") as Label;
                Label PR_ISSCHEDULECount = e.Item.FindControl("PR_ISSCHEDULECount") as Label;
                Label PROCEEDLAWCount = e.Item.FindControl("PROCEEDLAWCount") as Label;


                procCount.Text = dao.GetCountByModel(dn, procCount.ID);
                // Each count string is parsed and added to its total, and a result that is not an
                // integer string throws FormatException. For example, procCount values 3 and 5 on
                // two rows make contnt2 equal 8.
                contnt2 += int.Parse(procCount.Text);
                attchCount.Text = dao.GetCountByModel(dn, attchCount.ID);
                contnt3 += int.Parse(attchCount.Text);
                DT_CONTENTCount.Text = dao.GetCountByModel(dn, DT_CONTENTCount.ID);
                contnt4 += int.Parse(DT_CONTENTCount.Text);
                PR_SUMMARIZECount.Text = dao.GetCountByModel(dn, PR_SUMMARIZECount.ID);
                contnt5 += int.Parse(PR_SUMMARIZECount.Text);
                PE_ISCOMMONCount.Text = dao.GetCountByModel(dn, PE_ISCOMMONCount.ID);
                contnt6 += int.Parse(PE_ISCOMMONCount.Text);
                PR_ISSCHEDULECount.Text = dao.GetCountByModel(dn, PR_ISSCHEDULECount.ID);
                contnt7 += int.Parse(PR_ISSCHEDULECount.Text);
                PROCEEDLAWCount.Text = dao.GetCountByModel(dn, PROCEEDLAWCount.ID);
                contnt8 += int.Parse(PROCEEDLAWCount.Text);
            }

            if (e.Item.ItemType == ListItemType.Footer)
            {
                // The footer is bound after all items, so the totals are complete here. Cells 2 to
                // 8 have to be the columns holding the seven labels, in the same order.
                e.Item.Cells[2].Text = contnt2.ToString();
                e.Item.Cells[3].Text = contnt3.ToString();
                e.Item.Cells[4].Text = contnt4.ToString();
                e.Item.Cells[5].Text = contnt5.ToString();
                e.Item.Cells[6].Text = contnt6.ToString();
                e.Item.Cells[7].Text = contnt7.ToString();
                e.Item.Cells[8].Text = contnt8.ToString();
            }
        }


        private void lbtnExcel_Click(object sender, System.EventArgs e)
        {
            string temp = Common.CreateExcel.StringWriterInfo(this.grdZFOpenList, this.Page);
            Response.Write(temp.ToString());
            Response.End();
        }


        private void btnQuery_Click(object sender, System.EventArgs e)
        {
            QueryBind();
        }
    }
}
