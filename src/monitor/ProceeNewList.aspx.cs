/*
 * Shows a grid of departments with five per-department work counts, optionally limited by a begin
 * and end date, and a footer of column totals. The first request fills the department drop-down
 * and binds all departments with empty dates. The query button copies the dates and department
 * into fields, rebinds, and echoes the filter in labmsg. ItemDataBound passes each row's dn, label
 * ID and the date fields to GetCountByJK and adds each count to a running field that the footer
 * prints. The Excel link writes the rendered grid and ends the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.monitor
{
    /// <summary>
    /// ProceeNewList 的摘要说明。
    /// </summary>
    public class ProceeNewList : ParentPage
    {
        protected System.Web.UI.WebControls.Label labmsg;
        protected System.Web.UI.WebControls.LinkButton lbtnExcel;
        protected System.Web.UI.WebControls.DataGrid grdZFOpenList;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        protected System.Web.UI.WebControls.DropDownList ddl_dept;
        protected System.Web.UI.WebControls.Button btnQuery;
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpBegin;
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpEnd;

        DataAccess.DAOWeb_TB_WORK dao = new DataAccess.DAOWeb_TB_WORK();
        /// <summary>
        /// Date filter used by every GetCountByJK call. It stays empty until QueryBind copies the
        /// pickers' text, which happens before DataBind so that the row handlers see it.
        /// </summary>
        protected string BeginTime = string.Empty;
        protected string EndTime = string.Empty;
        /// <summary>
        /// Running totals for footer cells 5 to 9, one per count label. They reset to zero per
        /// request and grow with each bound row.
        /// </summary>
        protected int contnt5 = 0;
        protected int contnt6 = 0;
        protected int contnt7 = 0;
        protected int contnt8 = 0;
        protected int contnt9 = 0;
        #region 页面加载
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置页面初始化用户代码
            if (!IsPostBack)
            {
                //DropDownList bind
                Common.PublicMethod.DataBindDDL(ddl_dept, DeptDs(string.Empty), "name", "dn");

                ddl_dept.Items.Insert(0, "全部");
                PageDataGrid();
            }
        }
        #endregion

        #region 取DataSet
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
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            this.grdZFOpenList.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdZFOpenList_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        #endregion

        private void grdZFOpenList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {

            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataRow row = ((DataRowView)e.Item.DataItem).Row;
                string dn = row["dn"].ToString();
                // Labels are found by ID, and that ID is the count key given to GetCountByJK, so
                // the label IDs in the template decide which counts appear.
                Label GreenAlleywayCount = e.Item.FindControl("GreenAlleywayCount") as Label;
                Label weiqianshouCount = e.Item.FindControl("weiqianshouCount") as Label;
                Label yiqianshouCount = e.Item.FindControl("yiqianshouCount") as Label;
                Label yichuliCount = e.Item.FindControl("yichuliCount") as Label;
                Label yituijianCount = e.Item.FindControl("yituijianCount") as Label;

                GreenAlleywayCount.Text = dao.GetCountByJK(dn, GreenAlleywayCount.ID, BeginTime, EndTime);
                // A count that is not an integer string makes int.Parse throw FormatException. For
                // example, GreenAlleywayCount values 2 and 4 on two rows leave contnt5 at 6.
                contnt5 += int.Parse(GreenAlleywayCount.Text);
                weiqianshouCount.Text = dao.GetCountByJK(dn, weiqianshouCount.ID, BeginTime, EndTime);
                contnt6 += int.Parse(weiqianshouCount.Text);
                yiqianshouCount.Text = dao.GetCountByJK(dn, yiqianshouCount.ID, BeginTime, EndTime);
                contnt7 += int.Parse(yiqianshouCount.Text);
                yichuliCount.Text = dao.GetCountByJK(dn, yichuliCount.ID, BeginTime, EndTime);
                contnt8 += int.Parse(yichuliCount.Text);
                yituijianCount.Text = dao.GetCountByJK(dn, yituijianCount.ID, BeginTime, EndTime);
                contnt9 += int.Parse(yituijianCount.Text);
            }

            if (e.Item.ItemType == ListItemType.Footer)
            {
                // The footer is bound after all rows, so the totals are final here. Cells 5 to 9
                // have to line up with the five label columns.
                e.Item.Cells[5].Text = contnt5.ToString();
                e.Item.Cells[6].Text = contnt6.ToString();
                e.Item.Cells[7].Text = contnt7.ToString();
                e.Item.Cells[8].Text = contnt8.ToString();
                e.Item.Cells[9].Text = contnt9.ToString();
            }
        }

        private void ClearQuery()
        {
            // Selecting by the value '全部' works because that is the value of the item inserted at
            // index 0. The grid is not rebound here.
            ddl_dept.SelectedValue = "全部";
            dpBegin.Text = string.Empty;
            dpEnd.Text = string.Empty;
        }

        private void QueryBind()
        {
            // '全部' maps to an empty dn, which DeptDs treats as all departments.
            string Dept_DN = ddl_dept.SelectedValue.Trim() == "全部" ? string.Empty : ddl_dept.SelectedValue.Trim();

            BeginTime = this.dpBegin.Text;
            EndTime = this.dpEnd.Text;

            grdZFOpenList.DataSource = DeptDs(Dept_DN);
            grdZFOpenList.DataBind();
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
            // Shows the begin text, end text and selected department text joined by '--',
            // HTML-encoded so that typed date text is shown literally.
            labmsg.Text = HttpUtility.HtmlEncode(BeginTime + "--" + EndTime + "--" + ddl_dept.SelectedItem.Text);
        }
    }

}
