/*
 * Lists green-channel work items in a grid of 10 rows per page, with the active filter kept in
 * ViewState through the search property so paging and export reuse it. On the first request the
 * filter comes from the first source available. That is a SearchGreenchannl left in Session by the
 * search page, then a status taken from the query string, then an empty filter; in the last two
 * cases non-admins are limited to their session orgDn. PageDataGrid asks the DAO for one page plus
 * a total count, adds a row-number column and binds the grid, and ItemDataBound turns status codes
 * into text and action links. Delete removes attachments and then work records for checked rows,
 * and export hands the full result set to an Excel page through Session.
 */
using System;
using System.Data;
using Common;
using System.Collections.Generic;
using DataCommon;
namespace Admin.GreenChannelManager
{
    /// <summary>
    /// WebForm2 的摘要说明。
    /// </summary>
    public class greenchannelList : ParentPage
    {
        protected System.Web.UI.WebControls.ImageButton SubjectDelete;
        protected System.Web.UI.WebControls.DataGrid grdBusLine;
        protected System.Web.UI.WebControls.Label Msg;
        protected Beyondbit.CService.WebControls.TPager TPager1;
        protected System.Web.UI.WebControls.HyperLink hpl_All;
        protected System.Web.UI.WebControls.HyperLink hpl_None;
        protected System.Web.UI.WebControls.HyperLink hpl_Done;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        protected System.Web.UI.WebControls.ImageButton imgbtn_createxcel;
        protected System.Web.UI.WebControls.CheckBox SelectAll;

        protected string SkinPath
        {
            get
            {
                return Skin;
            }
            set
            {
                Skin = value;
            }
        }



        private void Page_Load(object sender, System.EventArgs e)
        {
            // Runs on every request, postbacks included, so non-admins never see the delete
            // button.
            if (!IsAdmin())
                SubjectDelete.Visible = false;
            if (!Page.IsPostBack)
            {
                // The search page stores this object and then transfers here. It is removed at
                // once so that a later plain visit does not reuse old criteria, and its DT_ID is
                // used exactly as the search page set it.
                if (Session["greenchanelSearch"] != null)
                {
                    DataCommon.SearchModel.SearchGreenchannl p_search = new DataCommon.SearchModel.SearchGreenchannl();
                    p_search = (DataCommon.SearchModel.SearchGreenchannl)Session["greenchanelSearch"];
                    Session.Remove("greenchanelSearch");
                    this.search = p_search;
                    PageDataGrid();
                }
                else
                    if (Request.QueryString["status"] != null && Request.QueryString["status"] != "")
                    {
                        DataCommon.SearchModel.SearchGreenchannl p_search = new DataCommon.SearchModel.SearchGreenchannl();
                        p_search.WO_STATUS = Request.QueryString["status"].ToString();
                        // A non-admin must have orgDn in Session; ToString on a missing value
                        // throws NullReferenceException.
                        if (!IsAdmin())
                            p_search.DT_ID = Session["orgDn"].ToString(); ;
                        this.search = p_search;
                        PageDataGrid();
                    }
                    else
                    {
                        DataCommon.SearchModel.SearchGreenchannl p_search = new DataCommon.SearchModel.SearchGreenchannl();
                        if (!IsAdmin())
                            p_search.DT_ID = Session["orgDn"].ToString();
                        this.search = p_search;
                        PageDataGrid();
                    }
            }
            // The click runs del() on the client first, and a false return from it cancels the
            // postback to SubjectDelete_Click.
            SubjectDelete.ImageUrl = "../" + SkinPath + "/images/delete.gif";
            SubjectDelete.Attributes["onClick"] = "javascript:return del();";
        }



        #region Web 窗体设计器生成的代码



        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 此调用是 ASP.NET Web 窗体设计器所必需的。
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
            this.imgbtn_createxcel.Click += new System.Web.UI.ImageClickEventHandler(this.imgbtn_createxcel_Click);
            this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Sets the IsSelected box on each row currently in the grid; rows bound later are checked
        /// in grdBusLine_ItemDataBound instead.
        /// </summary>
        private void SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            System.Web.UI.HtmlControls.HtmlInputCheckBox myCheck;
            if (SelectAll.Checked == true)
            {
                foreach (System.Web.UI.WebControls.DataGridItem DGI in grdBusLine.Items)
                {
                    myCheck = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
                    // Each grid item must contain an HtmlInputCheckBox with id IsSelected, or the
                    // cast result is null and the next line throws; the instance created just
                    // above is discarded.
                    myCheck = (System.Web.UI.HtmlControls.HtmlInputCheckBox)DGI.FindControl("IsSelected");
                    myCheck.Checked = true;
                }
            }
            else
            {
                foreach (System.Web.UI.WebControls.DataGridItem DGI in grdBusLine.Items)
                {
                    myCheck = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
                    myCheck = (System.Web.UI.HtmlControls.HtmlInputCheckBox)DGI.FindControl("IsSelected");
                    myCheck.Checked = false;
                }
            }
        }

        private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            int id = 0;
            try
            {
                DataAccess.DAOWeb_TB_WORKATTACH workatDAO = new DataAccess.DAOWeb_TB_WORKATTACH();
                DataAccess.DAOWeb_TB_WORK workDAO = new DataAccess.DAOWeb_TB_WORK();
                foreach (System.Web.UI.WebControls.DataGridItem DGI in grdBusLine.Items)
                {
                    System.Web.UI.HtmlControls.HtmlInputCheckBox myCheck = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
                    // Reads the grid's data key for this row by its item index; that key is passed
                    // to both delete calls.
                    int delKey = System.Convert.ToInt32(grdBusLine.DataKeys[DGI.ItemIndex]);
                    myCheck = (System.Web.UI.HtmlControls.HtmlInputCheckBox)DGI.FindControl("IsSelected");
                    if (myCheck.Checked == true)
                    {
                        // The row's attachments are deleted before the work record itself.
                        id = workatDAO.DeleteTB_WORKATTACH_ByWO_ID(delKey);
                        id = workDAO.DeleteTB_WORKByWO_ID(delKey);
                    }
                }
                // id holds only the result of the last delete run. With no row checked it stays 0
                // and the failure message is shown, and any exception in the loop also ends in
                // failure.
                if (id == 1)
                    AlertMessage("删除成功！", "greenchannelList.aspx",false);
                else
                    AlertMessage("删除失败！");
            }
            catch (Exception)
            {
                AlertMessage("删除失败！");
            }
        }

        #region 页面数据绑定



        /// <summary>
        /// Fills the grid with the page that TPager1 points at. Its index is zero-based while the
        /// search model's is one-based, so pager index 2 asks for page 3. The settings are made on
        /// the object returned by search.
        /// </summary>
        public void PageDataGrid()
        {
            DataAccess.DAOWeb_TB_WORK workDAO = new DataAccess.DAOWeb_TB_WORK();
            TPager1.PageSize = 10;

            search.IsGetRecordCount = true;
            search.CurrentPage = TPager1.CurrentPageIndex + 1;
            search.IsPagination = true;
            search.PageSize = 10;
            int recordCount;
            DataSet ds = workDAO.SelectViewPage(search);
            // SelectViewPage fills RecordCount on the search object it was given, so the count is
            // read only after that call.
            recordCount = search.RecordCount;
            if (PublicMethod.isDSExists(ds))
                Msg.Visible = false;
            else
                Msg.Visible = true;
            // The added "col" column numbers rows within the current page only, so the second page
            // shows 1 to 10, not 11 to 20.
            ds.Tables[0].Columns.Add("col");
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)//添加标号列值
            {
                ds.Tables[0].Rows[i]["col"] = (i + 1).ToString();
            }
            PublicMethod.DataBindGrid(grdBusLine, ds);
            // A zero or negative count leaves the pager with 0 records.
            if (recordCount > 0)
                TPager1.RecordCount = recordCount;
            else TPager1.RecordCount = 0;
        }

        /// <summary>
        /// The filter is kept in ViewState so it survives postbacks from paging, select-all, delete
        /// and export. The first read stores a new empty filter, and later reads return the stored
        /// object, which therefore must be serializable.
        /// </summary>
        private DataCommon.SearchModel.SearchGreenchannl search
        {
            get
            {
                if (this.ViewState["search"] == null)
                {
                    DataCommon.SearchModel.SearchGreenchannl h_search = new DataCommon.SearchModel.SearchGreenchannl();
                    this.ViewState["search"] = h_search;
                    return h_search;
                }
                else
                {
                    return this.ViewState["search"] as
                            DataCommon.SearchModel.SearchGreenchannl;
                }
            }
            set
            {
                this.ViewState["search"] = value;
            }
        }
        #endregion

        /// <summary>
        /// Runs the query again for the new page with the stored filter unchanged.
        /// </summary>
        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            PageDataGrid();
        }

        private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Only data rows are handled; header, footer and pager items are skipped.
            if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)
            {
                DataRow mSelectRow = (e.Item.DataItem as DataRowView).Row;
                int wo_id = 0;
                // A null WO_ID leaves wo_id at 0, so the action link points to wo_id=0.
                if (!mSelectRow.IsNull("WO_ID"))
                    wo_id = System.Convert.ToInt32(mSelectRow["WO_ID"]);
                System.Web.UI.WebControls.Label lbl_WO_STATUS = (System.Web.UI.WebControls.Label)e.Item.FindControl("lblWO_STATUS");
                System.Web.UI.WebControls.HyperLink hpl_CaoZuo = (System.Web.UI.WebControls.HyperLink)e.Item.FindControl("hplCaoZuo");
                
                // Uses the rendered text of the third cell: "1" gives a red dot, and any other
                // text, including empty or "0", gives a green dot.
                switch (e.Item.Cells[2].Text)
                {
                    case null:
                        e.Item.Cells[2].Text = "<font color=#00cc66>●</font>";//未签收
                        break;
                    case "0":
                        e.Item.Cells[2].Text = "<font color=#00cc66>●</font>";//未签收
                        break;
                    case "1":
                        e.Item.Cells[2].Text = "<font color=red>●</font>";//已签收
                        break;
                    default:
                        e.Item.Cells[2].Text = "<font color=#00cc66>●</font>";//未签收
                        break;
                }
                // The label text must be an integer, or Convert.ToInt32 throws. Codes 0 to 3 each
                // set a status text and a link to greenchannelInfo.aspx; any other code shows "未知"
                // and leaves the link's NavigateUrl unchanged.
                switch (Convert.ToInt32(lbl_WO_STATUS.Text))
                {
                    case 0:
                        lbl_WO_STATUS.Text = "未签收";
                        hpl_CaoZuo.Text = "签收";
                        hpl_CaoZuo.NavigateUrl = "greenchannelInfo.aspx?wo_id=" + wo_id;
                        break;
                    case 1:
                        lbl_WO_STATUS.Text = "已签收";
                        hpl_CaoZuo.Text = "处理";
                        hpl_CaoZuo.NavigateUrl = "greenchannelInfo.aspx?wo_id=" + wo_id;
                        break;
                    case 2:
                        lbl_WO_STATUS.Text = "已处理";
                        hpl_CaoZuo.Text = "查看";
                        hpl_CaoZuo.NavigateUrl = "greenchannelInfo.aspx?wo_id=" + wo_id;
                        break;
                    case 3:
                        lbl_WO_STATUS.Text = "已退件";
                        hpl_CaoZuo.Text = "查看";
                        hpl_CaoZuo.NavigateUrl = "greenchannelInfo.aspx?wo_id=" + wo_id;
                        break;
                    default:
                        lbl_WO_STATUS.Text = "未知";
                        hpl_CaoZuo.Text = "未知";
                        break;
                }
                // Rows bound while SelectAll is checked start out checked, so paging keeps every
                // row selected.
                if (SelectAll.Checked == true)
                {
                    System.Web.UI.HtmlControls.HtmlInputCheckBox myCheck;
                    myCheck = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
                    myCheck = (System.Web.UI.HtmlControls.HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    myCheck.Checked = true;
                }
            }

        }

        #region 导出Excel
        /// <summary>
        /// Export uses the same stored filter, but GetAllDsFromExcel is not given the paging
        /// settings. The DataSet goes to ExcelList.aspx through Session["ExcelInfo"] and a
        /// server-side transfer.
        /// </summary>
        private void imgbtn_createxcel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            DataAccess.DAOWeb_TB_WORK workDAO = new DataAccess.DAOWeb_TB_WORK();
            DataSet outds = workDAO.GetAllDsFromExcel(search);
            Session["ExcelInfo"] = outds;
            Server.Transfer("../monitor/ExcelList.aspx");
        }
        #endregion
    }
}
