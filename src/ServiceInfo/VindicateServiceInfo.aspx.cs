/*
 * Lists service-information entries a page at a time, filtered by query-string parameters, and
 * lets the user edit or delete them. Each request starts strWhereClause at "1=1" and appends one
 * AND condition per present parameter, and PageDataGrid passes the result to both the paged query
 * and the count query. On first load the grid is bound to all entries and then rebound to the
 * filtered page, while paging and deletion call PageDataGrid again. Row binding points each row's
 * edit icon at EditServiceInfo with the row's ID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls;
using DataAccess;

namespace Admin.ServiceInfo
{
    /// <summary>
    /// VindicateServiceInfo 的摘要说明。
    /// </summary>
    public class VindicateServiceInfo : ParentPage
    {
        #region 定义变量
        /// <summary>
        /// Used by PageDataGrid; the delete handler and grdDataBinder create their own instances.
        /// </summary>
        public DataAccess.DAOWeb_ServiceInfo daoWeb_ServiceInfo = new DataAccess.DAOWeb_ServiceInfo();
        protected System.Web.UI.WebControls.CheckBox SelectAll;
        protected System.Web.UI.WebControls.ImageButton SubjectDelete;
        protected System.Web.UI.WebControls.Label Msg;
        protected Beyondbit.CService.WebControls.TPager TPager1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        protected System.Web.UI.WebControls.DataGrid grdServiceInfo;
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
        /// <summary>
        /// Starts with a condition that always holds, so each filter can be appended with a leading
        /// AND without checking whether it is first; for example, InfoType=X and NAME=Y give "1=1
        /// AND InfoType = 'X' AND NAME like '%Y%'".
        /// </summary>
        public string strWhereClause = "1=1";   //查询条件
        #endregion

        #region 页面构造
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Filters are rebuilt on every request, postbacks included, because the field is reset
            // with each page object.
            if (Request.QueryString["InfoType"] != null)
                strWhereClause += " AND InfoType = '" + Request.QueryString["InfoType"].Replace("'", "''") + "'";
            if (Request.QueryString["NAME"] != null)
                strWhereClause += " AND NAME like '%" + Request.QueryString["NAME"].Replace("'", "''") + "%'";
            if (Request.QueryString["Address"] != null)
                strWhereClause += " AND Address like '%" + Request.QueryString["Address"].Replace("'", "''") + "%'";

            if (!IsPostBack)
            {
                // grdDataBinder binds all entries, and PageDataGrid then rebinds the grid, so the
                // rows that end up shown are the filtered page.
                grdDataBinder();
                SubjectDelete.ImageUrl = "../" + SkinPath + "/images/delete.gif";
                // The click posts back only if the client-side del() returns true.
                SubjectDelete.Attributes["onClick"] = "javascript:return del();";
                PageDataGrid();
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        public void grdDataBinder()
        {
            // Fetches every entry with no filter and no paging.
            DataSet ds = new DataSet();
            DataAccess.DAOWeb_ServiceInfo daoWeb_ServiceInfo = new DataAccess.DAOWeb_ServiceInfo();

            ds = daoWeb_ServiceInfo.GetAllServiceInfo();
            this.grdServiceInfo.DataSource = ds;
            this.grdServiceInfo.DataBind();
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.grdServiceInfo.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdServiceInfo_ItemDataBound);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region 操作事件
        #region 删除操作
        /// <summary>
        /// Sets every IsSelected box on the current page's rows to match the header box.
        /// </summary>
        private void SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            HtmlInputCheckBox willCheck;

            if (SelectAll.Checked)
            {
                foreach (DataGridItem ItemX in grdServiceInfo.Items)
                {
                    willCheck = new HtmlInputCheckBox();
                    willCheck = (HtmlInputCheckBox)ItemX.FindControl("IsSelected");
                    willCheck.Checked = true;
                }
            }
            else
            {
                foreach (DataGridItem ItemX in grdServiceInfo.Items)
                {
                    willCheck = new HtmlInputCheckBox();
                    willCheck = (HtmlInputCheckBox)ItemX.FindControl("IsSelected");
                    willCheck.Checked = false;
                }
            }
        }


        /// <summary>
        /// Deletes each ticked row by its data key, then reloads the grid before writing the alert;
        /// an exception in either step shows the failure alert instead.
        /// </summary>
        private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            int successCout = 0;
            try
            {

                DataAccess.DAOWeb_ServiceInfo daoWeb_ServiceInfo = new DataAccess.DAOWeb_ServiceInfo();
                HtmlInputCheckBox willDelete;
                int DataKey;
                foreach (DataGridItem ItemX in grdServiceInfo.Items)
                {

                    willDelete = new HtmlInputCheckBox();
                    // DataKeys is indexed by the row's ItemIndex, giving the key stored for that
                    // row at the last bind.
                    DataKey = Convert.ToInt32(this.grdServiceInfo.DataKeys[ItemX.ItemIndex]);
                    willDelete = (HtmlInputCheckBox)ItemX.FindControl("IsSelected");
                    if (willDelete.Checked)
                        successCout = daoWeb_ServiceInfo.DeleteServiceInfo(DataKey);
                }
                PageDataGrid();
                if (successCout == 1)
                    Response.Write("<script language=javascript>alert('便民信息删除成功！');</script>");
            }
            catch (Exception ex1)
            {
                this.Response.Write("<script language=javascript>alert('便民信息删除失败！');</script>");
            }
        }

        #endregion

        #region 翻页函数
        /// <summary>
        /// 分面取数据
        /// </summary>
        public void PageDataGrid()
        {
            // The paged query takes a one-based page number; the pager total comes from a second
            // query that returns every matching row, so 45 matches set RecordCount to 45 whichever
            // page is shown.
            DataSet ds = daoWeb_ServiceInfo.SelectByInfoId(TPager1.PageSize, TPager1.CurrentPageIndex + 1, strWhereClause);
            DataSet ds1 = daoWeb_ServiceInfo.GetServiceInfoByWhere(strWhereClause);

            // The empty-result message shows when no data set comes back or the page has no rows.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
                Msg.Visible = true;
            else
                Msg.Visible = false;
            this.grdServiceInfo.DataSource = ds;
            this.grdServiceInfo.DataBind();
            // A null result or no rows gives a record count of 0.
            if (ds1 != null && ds1.Tables[0].Rows.Count > 0)
                TPager1.RecordCount = ds1.Tables[0].Rows.Count;
            else
                TPager1.RecordCount = 0;
        }


        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            this.PageDataGrid();
        }
        #endregion

        #region itemDataBind
        private void grdServiceInfo_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            //判断列是否是绑定模板。
            if ((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.Item))
            {
                DataRow dr = ((DataRowView)e.Item.DataItem).Row;
                int iid = 0;
                // A null ID leaves iid at 0, so the edit link then points to Subject_ID=0.
                if (!dr.IsNull("ID"))
                    iid = Convert.ToInt32(dr["ID"]);

                HtmlImage editBtn;
                editBtn = (HtmlImage)e.Item.FindControl("EditButton");
                editBtn.Src = "../" + SkinPath + "/images/icon3.gif";
                editBtn.Attributes["style"] = "cursor:hand";
                // The edit page reads Subject_ID from this query string to load the entry.
                editBtn.Attributes["onclick"] = "javascript:window.location='EditServiceInfo.aspx?Subject_ID=" + iid.ToString() + "'";

                // Keeps newly bound rows ticked while the header box is checked, for example after
                // changing page.
                if (SelectAll.Checked)
                {
                    HtmlInputCheckBox willCheck;
                    willCheck = new HtmlInputCheckBox();
                    willCheck = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    willCheck.Checked = true;
                }


            }
        }

        #endregion
        #endregion
    }

}
