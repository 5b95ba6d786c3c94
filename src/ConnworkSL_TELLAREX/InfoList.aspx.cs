/*
 * Shows a paged admin list of collected interaction records, with multi-row delete and per-row
 * edit links to AddInfo.aspx. PageDataGrid puts the page size and the 1-based page number into a
 * SearchConnwork kept in ViewState. It then runs SelectViewByEnity, binds the grid and sets the
 * pager total. The pager event and the delete handler both rebind through it, while Page_Load
 * binds only on the first request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls;
using DataAccess;
using DataCommon;
using DataCommon.TellarexModel;
using DataCommon.TellarexModel.SearchModel;


namespace Admin.ConnworkSL_TELLAREX
{
    /// <summary>
    /// 网页名:InfoList.cs
    /// 描  述:互动采集信息列表
    /// </summary>
    public class InfoList : ParentPage
    {
        public DAO_TELLAREX_CONNWORK daoObject = new DAO_TELLAREX_CONNWORK();

        protected System.Web.UI.WebControls.CheckBox SelectAll;
        protected System.Web.UI.WebControls.ImageButton SubjectDelete;
        protected System.Web.UI.WebControls.Label Msg;
        protected Beyondbit.CService.WebControls.TPager TPager1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        protected System.Web.UI.WebControls.DataGrid grdBusLine;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidMailSortCode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
        protected System.Web.UI.HtmlControls.HtmlImage imgSubjectDelete;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidWd_ID;

        #region 属性
        /// <summary>
        /// The base page's skin folder, used to build the delete and edit icon paths.
        /// </summary>
        protected string SkinPath
        {
            get { return base.Skin; }
            set { base.Skin = value; }
        }

        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // These steps run on the first request only: 20 rows per page, the delete icon,
                // and the client-side del() confirmation, whose false result cancels the postback.
                this.TPager1.PageSize = 20;
                SubjectDelete.ImageUrl = "../" + SkinPath + "/images/delete.gif";
                SubjectDelete.Attributes["onClick"] = "javascript:return del();";
                PageDataGrid();
            }
        }

        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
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
            SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
            this.grdBusLine.SelectedIndexChanged += new System.EventHandler(this.grdBusLine_SelectedIndexChanged);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region 控件发生的事件
        /// <summary>
        /// Copies the select-all state onto each row's IsSelected box on the page currently shown;
        /// rows on other pages are not touched.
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
        /// Deletes each checked row by its grid key, passed as a string. Only the last delete's
        /// return value decides the success alert, and no alert appears when nothing was checked.
        /// An exception shows the failure alert, and rows already deleted stay deleted.
        /// </summary>
        private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            int iRtn = 0;
            try
            {

                foreach (DataGridItem dgItem in grdBusLine.Items)
                {
                    HtmlInputCheckBox objTempCheckBox = new HtmlInputCheckBox();

                    // DataKeys follows the order of Items; the key is read for every row, even
                    // unchecked ones.
                    int CW_ID = Convert.ToInt32(grdBusLine.DataKeys[dgItem.ItemIndex]);
                    objTempCheckBox = (HtmlInputCheckBox)dgItem.FindControl("IsSelected");
                    if (objTempCheckBox.Checked)
                        iRtn = daoObject.DeleteTELLAREX_CONNWORK(CW_ID.ToString());
                }

                //重新绑定列表
                PageDataGrid();
                if (iRtn == 1)//成功
                    Response.Write("<script language=javascript>alert('信息删除成功！');</script>");
            }
            catch (Exception ex)
            {
                Response.Write("<script language=javascript>alert('信息删除失败！');</script>");
            }
        }
        #endregion

        #region 绑定列表框
        /// <summary>
        /// Unlike the ConnworkSL list, the paging values go into the search object itself, and no
        /// query-string filters are applied.
        /// </summary>
        public void PageDataGrid()
        {
            search.IsGetRecordCount = true;
            search.PageSize = this.TPager1.PageSize;
            // The pager index is 0-based and the query page is 1-based, so index 0 asks for page
            // 1.
            search.CurrentPage = this.TPager1.CurrentPageIndex + 1;
            DataSet _ds = daoObject.SelectViewByEnity(search);
            // Read after the query, which IsGetRecordCount has asked to fill it in.
            int iCount = search.RecordCount; //获得记录总数

            // Msg shows when there is no DataSet or its first table is empty.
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
        }
        #endregion

        #region 列表框分页
        /// <summary>
        /// Re-queries on every page change, using the new index and the filter kept in ViewState.
        /// </summary>
        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            PageDataGrid();
        }
        #endregion

        #region 列表框Item改变时
        /// <summary>
        /// Only data rows carry a DataRowView, so header and footer rows are skipped.
        /// </summary>
        private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {


                DataRow dr = ((DataRowView)e.Item.DataItem).Row;
                int iOID = 0;
                // The key column is lhco_ID; a null key gives 0.
                if (!dr.IsNull("lhco_ID")) iOID = Convert.ToInt32(dr["lhco_ID"]);


                HtmlImage img = new HtmlImage();
                img = (HtmlImage)e.Item.FindControl("EditButton");
                img.Src = "../" + SkinPath + "/images/icon3.gif";
                img.Attributes["style"] = "cursor:hand";
                // Status=2 with the row id opens AddInfo.aspx in edit mode for this record.
                img.Attributes["onclick"] = "javascript:window.location='AddInfo.aspx?Status=2&ID=" + iOID.ToString() + "'";

                //选中 全选按钮
                if (SelectAll.Checked)
                {
                    // With select-all on, rows bound later, for example after paging, arrive
                    // already checked.
                    HtmlInputCheckBox objTempCheckBox = new HtmlInputCheckBox();
                    objTempCheckBox = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    objTempCheckBox.Checked = true;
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
            Session["MailSortCode"] = this.hidMailSortCode.Value;
            Session["WD_ID"] = this.hidWd_ID.Value;
            Server.Transfer("SearchConnworkSL.aspx");
        }

        /// <summary>
        /// Created lazily in ViewState so that the paging values and the record count persist
        /// across postbacks; it must be serializable to be stored there.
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

    }
}
