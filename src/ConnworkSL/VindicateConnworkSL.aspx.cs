/*
 * Lists interactive acceptance records in a paged grid for administrators, and lets them delete
 * checked rows or move to an advanced search. PageDataGrid builds the filter from the query string
 * into a SearchConnwork kept in ViewState. It then runs the paged query, binds the grid, and sets
 * the pager total and the heading. ItemDataBound rewrites the status cells and edit links row by
 * row. Page_Load binds only on the first request, while paging and deletion rebind through
 * PageDataGrid, and Session carries the return URL and the filter values handed to
 * SearchConnworkSL.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Beyondbit.CService.WebControls;
using DataAccess;
using DataCommon;
using DataCommon.SearchModel;

using Common;

using Admin;

namespace Admin.ConnworkSL
{
    /// <summary>
    /// 互动受理信息列表
    /// </summary>
    public class VindicateConnworkSL : ConnworkBase
    {
        protected System.Web.UI.WebControls.CheckBox SelectAll;
        protected System.Web.UI.WebControls.ImageButton SubjectDelete;
        protected System.Web.UI.WebControls.Label Msg;
        protected Beyondbit.CService.WebControls.TPager TPager1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        protected System.Web.UI.WebControls.DataGrid grdBusLine;
        protected System.Web.UI.WebControls.ImageButton imgBtnSearch;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidMailSortCode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
        protected System.Web.UI.HtmlControls.HtmlImage imgSubjectDelete;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidWd_ID;
        protected System.Web.UI.WebControls.Literal Literal1;

        /// <summary>
        /// Exposes the base page's Skin folder, from which every image path here is built as
        /// ../{Skin}/images/...; with Skin "blue" the delete icon resolves to
        /// ../blue/images/delete.gif.
        /// </summary>
        protected string SkinPath
        {
            get { return base.Skin; }
            set { base.Skin = value; }
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Runs on every request, postbacks included: the current URL is stored so other pages
            // can return here, and the Session sort code is cleared. A search click still sets it
            // again in the same postback, because control events fire after Load.
            Session["ConnworkSLUrlReferrer"] = Request.RawUrl;
            Session["MailSortCode"] = null;
            if (!IsPostBack)
            {
                // These steps run on the first request only: page size 20, the icons, the
                // client-side del() confirmation whose false result cancels the postback, and then
                // the first bind. Later requests rely on ViewState for the grid and the pager.
                this.TPager1.PageSize = 20;
                SubjectDelete.ImageUrl = "../" + SkinPath + "/images/delete.gif";
                imgBtnSearch.ImageUrl = "../" + SkinPath + "/images/query.gif";
                SubjectDelete.Attributes["onClick"] = "javascript:return del();";
                SetDeleteShow(grdBusLine, SubjectDelete, imgSubjectDelete);
                PageDataGrid();
            }
        }

        #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }
				
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            this.imgBtnSearch.Click += new System.Web.UI.ImageClickEventHandler(this.imgBtnSearch_Click);
            this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
            this.grdBusLine.SelectedIndexChanged += new System.EventHandler(this.grdBusLine_SelectedIndexChanged);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region 控件发生的事件
        /// <summary>
        /// Copies the select-all state onto the IsSelected checkbox of each row currently in the
        /// grid, so only the page being shown is affected.
        /// </summary>
        private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            if (SelectAll.Checked)
            {
                foreach (DataGridItem dgItem in grdBusLine.Items)
                {
                    HtmlInputCheckBox objTempCheckBox = new HtmlInputCheckBox();
                    objTempCheckBox = (HtmlInputCheckBox)dgItem.FindControl("IsSelected");
                    objTempCheckBox.Checked = true;
                }
            }
            else
            {
                foreach (DataGridItem dgItem in grdBusLine.Items)
                {
                    HtmlInputCheckBox objTempCheckBox = new HtmlInputCheckBox();
                    objTempCheckBox = (HtmlInputCheckBox)dgItem.FindControl("IsSelected");
                    objTempCheckBox.Checked = false;
                }
            }

        }

        /// <summary>
        /// Deletes every checked row on the current page by its grid key, then rebinds. iRtn keeps
        /// only the last Delete result, so the success alert appears when the last delete performed
        /// returns 1. With no row checked, iRtn stays 0 and no alert is written.
        /// </summary>
        private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            int iRtn = 0;
            try
            {
                DAOWeb_TB_CONNWORK oDAO = new DAOWeb_TB_CONNWORK();
                foreach (DataGridItem dgItem in grdBusLine.Items)
                {
                    HtmlInputCheckBox objTempCheckBox = new HtmlInputCheckBox();

                    // DataKeys is indexed like Items and holds each row's key value; it is
                    // converted for every row, checked or not.
                    int CW_ID = Convert.ToInt32(grdBusLine.DataKeys[dgItem.ItemIndex]);
                    objTempCheckBox = (HtmlInputCheckBox)dgItem.FindControl("IsSelected");
                    if (objTempCheckBox.Checked)
                    {
                        iRtn = oDAO.Delete(CW_ID);
                    }
                }

                //重新绑定列表
                PageDataGrid();
                // The grid has already been rebound at this point, so deleted rows are gone and
                // the pager total is updated before the alert script is written.
                if (iRtn == 1)//成功
                    Response.Write("<script language=javascript>alert('互动受理信息删除成功！');</script>");
            }
            catch (Exception ex)
            {
                // Any exception from the delete loop or the rebind lands here with a generic
                // failure alert; rows deleted before the exception stay deleted.
                Response.Write("<script language=javascript>alert('互动受理删除失败！');</script>");
            }
        }
        #endregion

        #region 绑定列表框
        /// <summary>
        /// Filters are only ever added here. A MailSortCode, status or wd_Code missing from the
        /// query string leaves the value already held in the ViewState search object, so earlier
        /// criteria persist across postbacks.
        /// </summary>
        public void PageDataGrid()
        {
            // Asks the query to also produce the total row count, which is read back from
            // search.RecordCount after the call.
            search.IsGetRecordCount = true;
            if ((Request.QueryString["MailSortCode"] != null) && (Request.QueryString["MailSortCode"].ToString() != ""))
            {
                search.MailSortCode = Request.QueryString["MailSortCode"].ToString();
                // The code is mirrored into the hidden field so that BindTypeName and the search
                // button can read it on later postbacks.
                hidMailSortCode.Value = search.MailSortCode;
            }
            if (Request.QueryString["status"] != null && Request.QueryString["status"].ToString() != "")
                search.CW_STATUS = decimal.Parse(Request.QueryString["status"].ToString());

            // A district code is resolved to its subject id and then to a warden record, whose
            // MailBox_CPID limits the list to that mailbox. With no warden record the method
            // throws, and this method does not catch it.
            if (Request.QueryString["wd_Code"] != null && Request.QueryString["wd_Code"] != "")
            {
                string code = Request.QueryString["wd_Code"];
                DAOWeb_Subject daoWd = new DAOWeb_Subject();
                DAO_TB_WARDEN daoTbWarden = new DAO_TB_WARDEN();
                string id = "";//区长id
                id = daoWd.GetIdByCode(code);
                hidWd_ID.Value = id;
                DTO_TB_WARDEN dto = daoTbWarden.GetModel(id, "");
                if (dto != null)
                    search.CP_ID = dto.MailBox_CPID.ToString();
                else
                    throw new Exception("请在互动受理维护中添加一条关联此区长的信箱");
            }

            search.commonWorkIDs = GetTYSQCommonWorkIDs();
            // TPager counts pages from 0 while the query takes a 1-based page number:
            // CurrentPageIndex 2 requests page 3.
            DataSet _ds = daoWeb_ConnWork.SelectViewByAdmin(this.TPager1.PageSize, this.TPager1.CurrentPageIndex + 1, this.search);
            int iCount = search.RecordCount; //获得记录总数

            // Msg is shown when the DataSet is null or its first table has no rows.
            if (_ds == null || _ds.Tables[0].Rows.Count == 0)
                Msg.Visible = true;
            else
                Msg.Visible = false;

            grdBusLine.DataSource = _ds;
            grdBusLine.DataBind();

            // A zero or negative count sets the pager total to 0.
            if (iCount > 0)
                TPager1.RecordCount = iCount;
            else
                TPager1.RecordCount = 0;
            // The heading is set last, after the hidden field may have been filled from the query
            // string above.
            BindTypeName();
        }
        #endregion

        #region 绑定区长、领导信息名称
        /// <summary>
        /// Chooses the heading from the hidden sort code, case-insensitively: QZXX or qzxx gives
        /// 区长信箱信息, and any unlisted value gives the general 互动受理信息 heading.
        /// </summary>
        private void BindTypeName()
        {
            switch (hidMailSortCode.Value.ToLower())
            {
                case "ldxx":
                    this.Literal1.Text = "领导信箱信息";
                    break;
                case "bmxfsl":
                    this.Literal1.Text = "网上信访信息";
                    break;
                case "bmtssl":
                    this.Literal1.Text = "网上投诉信息";
                    break;
                case "qzxx":
                    this.Literal1.Text = "区长信箱信息";
                    break;
                default:
                    this.Literal1.Text = "互动受理信息";
                    break;
            }
        }
        #endregion

        #region 列表框分页
        /// <summary>
        /// Each page change re-runs the full query with the pager's new index and the filter kept
        /// in ViewState.
        /// </summary>
        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            PageDataGrid();
        }
        #endregion

        #region 列表框Item改变时
        /// <summary>
        /// Only Item and AlternatingItem rows carry a DataRowView, so header, footer and pager rows
        /// are skipped.
        /// </summary>
        private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {


                DataRow dr = ((DataRowView)e.Item.DataItem).Row;
                int iOID = 0;
                // A null CW_ID falls back to 0, so that row's links point to ConnworkSL=0.
                if (!dr.IsNull("CW_ID")) iOID = Convert.ToInt32(dr["CW_ID"]);


                HtmlImage img = new HtmlImage();
                img = (HtmlImage)e.Item.FindControl("EditButton");
                img.Src = "../" + SkinPath + "/images/icon3.gif";
                img.Attributes["style"] = "cursor:hand";
                // The edit icon navigates in the browser to the edit page, passing the record id
                // in ConnworkSL.
                img.Attributes["onclick"] = "javascript:window.location='EditConnworkSL.aspx?ConnworkSL=" + iOID.ToString() + "'";

                //选中 全选按钮
                if (SelectAll.Checked)
                {
                    // With select-all on, rows bound afterwards, for example after paging, start
                    // out checked as well.
                    HtmlInputCheckBox objTempCheckBox = new HtmlInputCheckBox();
                    objTempCheckBox = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    objTempCheckBox.Checked = true;
                }

                // Column 1 becomes a coloured dot: text "0" gives green, and anything else,
                // including an empty cell, gives red; for example "2" turns red.
                if (e.Item.Cells[1].Text != "0" || e.Item.Cells[1].Text == "")
                    e.Item.Cells[1].Text = "<font color=red>●</font>";
                else
                    e.Item.Cells[1].Text = "<font color=#00cc66>●</font>";

                // Column 2 holds a status code: 0 becomes 待处理 with a 受理 link in column 6, 1
                // becomes 已处理 with 查看, and any other code shows 未知状态 with 查看. The cell indexes
                // follow the grid's column order, so reordering the columns shifts them.
                if (e.Item.Cells[2].Text == "0")
                {
                    e.Item.Cells[2].Text = "待处理";
                    e.Item.Cells[6].Text = "<a hrefx='[htmlPath]' href= 'EditConnworkSL.aspx?ConnworkSL=" + iOID.ToString() + "'>受理</a>";
                }
                else if (e.Item.Cells[2].Text == "1")
                {
                    e.Item.Cells[2].Text = "已处理";
                    e.Item.Cells[6].Text = "<a hrefx='[htmlPath]' href= 'EditConnworkSL.aspx?ConnworkSL=" + iOID.ToString() + "'>查看</a>";
                }
                else
                {
                    e.Item.Cells[2].Text = "未知状态";
                    e.Item.Cells[6].Text = "<a hrefx='[htmlPath]' href= 'EditConnworkSL.aspx?ConnworkSL=" + iOID.ToString() + "'>查看</a>";
                }
            }

        }

        private void grdBusLine_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }


        #endregion

        /// <summary>
        /// 复杂查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgBtnSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Hands the current sort code and district id to the search page through Session.
            // Server.Transfer then runs SearchConnworkSL.aspx within this same request, so the
            // browser URL stays on this page.
            Session["MailSortCode"] = this.hidMailSortCode.Value;
            Session["WD_ID"] = this.hidWd_ID.Value;
            Server.Transfer("SearchConnworkSL.aspx");
        }

        /// <summary>
        /// Created and stored on first access and kept in ViewState, so it survives postbacks on
        /// this page but not a fresh GET; being in ViewState, it must be serializable.
        /// </summary>
        private SearchConnwork search
        {
            get
            {
                if (this.ViewState["search"] == null)
                {
                    SearchConnwork _s = new SearchConnwork();
                    this.ViewState["search"] = _s;
                    return _s;
                }
                else
                    return this.ViewState["search"] as SearchConnwork;
            }
            set { this.ViewState["search"] = value; }
        }

        public DAOWeb_TB_CONNWORK daoWeb_ConnWork = new DAOWeb_TB_CONNWORK();
    }
}
