/*
 * Lists accounts from DAOWeb_TBUser in a paged grid, filtered by the query text boxes, and deletes
 * the checked rows. PageDataGrid builds a SQL condition from the filled boxes and asks for one
 * page, taking its size and index from TPager1; search, paging and deletion all rebind through it.
 * Deletion first calls the ImportUser web service for each checked row and removes the local
 * record only when that call does not answer "-1". The SelectAll box and ItemDataBound keep the
 * row checkboxes in line with it across binds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using obdeza.cn.sh.xh.hd;
using Common;

namespace Admin.UserManager
{
    /// <summary>
    /// VindicateUser 的摘要说明。
    /// </summary>
    public class VindicateUser : ParentPage
    {
        protected System.Web.UI.WebControls.CheckBox SelectAll;
        protected System.Web.UI.WebControls.ImageButton SubjectDelete;
        protected System.Web.UI.WebControls.Label Msg;

        protected Beyondbit.CService.WebControls.TPager TPager1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        protected System.Web.UI.WebControls.DataGrid grdBusLine;
        protected System.Web.UI.WebControls.TextBox TxtUser;
        protected System.Web.UI.WebControls.TextBox TxtName;
        protected System.Web.UI.WebControls.TextBox TxtAddress;
        protected System.Web.UI.WebControls.TextBox TxtEmail;
        protected System.Web.UI.WebControls.Button ButtonQuery;
        protected System.Web.UI.WebControls.TextBox TxtId;
        protected System.Web.UI.WebControls.TextBox TxtStart;
        protected System.Web.UI.WebControls.TextBox TxtEnd;
        protected System.Web.UI.WebControls.Label Label2;
        protected string SkinPath
        {
            set { Skin = value; }
            get { return Skin; }
        }

        /// <summary>
        /// Used by PageDataGrid for the paged query; the other handlers create their own DAO
        /// instances.
        /// </summary>
        public DAOWeb_TBUser daoWeb_User = new DAOWeb_TBUser();
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!Page.IsPostBack)
            {
                // Twenty rows per page, set before the first PageDataGrid call so that the first
                // query already uses it.
                TPager1.PageSize = 20;
                SubjectDelete.ImageUrl = "../" + SkinPath + "/images/delete.gif";
                // The client function del() runs first, and a false return cancels the postback,
                // so SubjectDelete_Click is reached only when del() allows it.
                this.SubjectDelete.Attributes["onClick"] = "javascript:return del();";
                PageDataGrid();
            }
        }

        /// <summary>
        /// Binds every account from GetAllUsersKind with no filter or paging; after a delete,
        /// PageDataGrid rebinds right away, so the filtered page is what appears.
        /// </summary>
        public void grdDataBinder()
        {
            DataSet ds = new DataSet();
            DAOWeb_TBUser dao = new DAOWeb_TBUser();
            ds = dao.GetAllUsersKind();
            this.grdBusLine.DataSource = ds;
            this.grdBusLine.DataBind();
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
            this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.ButtonQuery.Click += new System.EventHandler(this.ButtonQuery_Click);
            this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
            this.grdBusLine.SelectedIndexChanged += new System.EventHandler(this.grdBusLine_SelectedIndexChanged);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // Every row must contain an "IsSelected" checkbox; if FindControl returns null,
            // setting Checked throws.
            if (SelectAll.Checked)
            {
                foreach (DataGridItem item in grdBusLine.Items)
                {
                    System.Web.UI.HtmlControls.HtmlInputCheckBox IsSel = new HtmlInputCheckBox();
                    IsSel = (System.Web.UI.HtmlControls.HtmlInputCheckBox)item.FindControl("IsSelected");
                    IsSel.Checked = true;
                }
            }
            else
            {
                foreach (DataGridItem item in grdBusLine.Items)
                {
                    System.Web.UI.HtmlControls.HtmlInputCheckBox IsSel = new HtmlInputCheckBox();
                    IsSel = (System.Web.UI.HtmlControls.HtmlInputCheckBox)item.FindControl("IsSelected");
                    IsSel.Checked = false;
                }
            }
        }

        private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            int m = 0;
            try
            {
                DAOWeb_TBUser _Dao = new DAOWeb_TBUser();
                obdeza.cn.sh.xh.hd.ImportUser service = new obdeza.cn.sh.xh.hd.ImportUser();
                // Each row is handled on its own: the service receives the text of the labid
                // label, while the local delete uses the grid's DataKey for that row.
                foreach (DataGridItem item in grdBusLine.Items)
                {
                    System.Web.UI.HtmlControls.HtmlInputCheckBox IsSel = new HtmlInputCheckBox();
                    int _id = Convert.ToInt32(grdBusLine.DataKeys[item.ItemIndex]);
                    string nickName = (item.FindControl("lblNickName") as Label).Text;
                    string id = (item.FindControl("labid") as Label).Text;
                    IsSel = (System.Web.UI.HtmlControls.HtmlInputCheckBox)item.FindControl("IsSelected");
                    
                    if (IsSel.Checked)
                    {
                        string res = service.DeleteUser(id);
                        // Only a reply other than "-1" lets the local record be removed, so a
                        // refused remote delete leaves the row in place.
                        if (res != "-1")
                        {
                            // m is overwritten for each deleted row, so the success alert below
                            // depends on the count from the last local delete.
                            m = _Dao.DeleteUser(_id);
                        }
                    }                    
                }
                grdDataBinder();
                PageDataGrid();
                if (m >= 1)
                {
                    this.Response.Write("<script language=javascript>alert('用户信息删除成功！');</script>");
                }
            }
            catch (Exception)
            {
                // Any exception from the service, the conversions or the DAO ends the loop; rows
                // handled before it stay deleted.
                this.Response.Write("<script language=javascript>alert('用户信息删除失败！');</script>");
            }
        }

        public void PageDataGrid()
        {
            // Each filled box adds an " and ..." clause, so the DAO receives either an empty
            // string or a chain of conditions to append to its own. Single quotes are doubled so
            // the typed text stays inside the quoted literal; for example, ab'c becomes ab''c.
            string _strWhere = "";
            if (TxtUser.Text != "")
                _strWhere = _strWhere + " and tu.us_nickname like '%" + TxtUser.Text.Replace("'", "''") + "%' ";
            if (TxtName.Text != "")
                _strWhere = _strWhere + " and tu.us_name like '%" + TxtName.Text.Replace("'", "''") + "%' ";
            if (TxtEmail.Text != "")
                _strWhere = _strWhere + " and tu.us_email like '%" + TxtEmail.Text.Replace("'", "''") + "%' ";
            if (TxtAddress.Text != "")
                _strWhere = _strWhere + " and tu.us_address like '%" + TxtAddress.Text.Replace("'", "''") + "%' ";
            if (TxtId.Text != "")
                _strWhere = _strWhere + " and tu.us_uid like '%" + TxtId.Text.Replace("'", "''") + "%' ";

            // Dates get a time appended so the range covers whole days: a start value D gives
            // us_regtime >= 'D 0:0:0', and an end value D gives <= 'D 23:59:59'.
            if (TxtStart.Text != "")
                _strWhere = _strWhere + " and tu.us_regtime >= '" + TxtStart.Text.Replace("'", "''") + " 0:0:0' ";
            if (TxtEnd.Text != "")
                _strWhere = _strWhere + " and tu.us_regtime <= '" + TxtEnd.Text.Replace("'", "''") + " 23:59:59' ";

            int RecordCoun = 0;
            // The pager index is zero-based while the DAO takes a one-based page, so index 0 asks
            // for page 1; the total row count comes back through RecordCoun.
            DataSet ds = daoWeb_User.SelectViewBySortID(_strWhere, TPager1.PageSize, TPager1.CurrentPageIndex + 1, ref RecordCoun);
            // A null DataSet or an empty first table shows the Msg label in place of rows.
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            {
                Msg.Visible = true;
            }
            else
            {
                Msg.Visible = false;
            }
            grdBusLine.DataSource = ds;
            grdBusLine.DataBind();
            // Setting RecordCount after binding lets the pager size its page links from the full
            // total rather than from this page alone.
            this.TPager1.RecordCount = RecordCoun;
        }

        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            PageDataGrid();
        }

        private void grdBusLine_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                string usOISOK = ((DataRowView)e.Item.DataItem).Row["US_ISOK"].ToString();
                if (usOISOK != "0")
                    usOISOK = "激活";
                else
                    usOISOK = "未激活";
                DataRow dr = ((DataRowView)e.Item.DataItem).Row;
                int Id = 0;
                // A null US_ID falls back to 0, so the edit link then points at Userid=0.
                if (!dr.IsNull("US_ID"))
                    Id = Convert.ToInt32(dr["US_ID"]);

                System.Web.UI.HtmlControls.HtmlImage hi = new HtmlImage();
                hi = (System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
                hi.Src = "../" + SkinPath + "/images/icon3.gif";
                hi.Attributes["style"] = "cursor:hand";
                // Clicking the edit icon navigates to EditUser.aspx with this row's US_ID.
                hi.Attributes["onclick"] = "javascript:window.location='EditUser.aspx?Userid=" + Id.ToString() + "'";
                // Rows rebound while SelectAll is ticked come back checked, matching what
                // SelectAll_CheckedChanged did to the earlier rows.
                if (SelectAll.Checked)
                {
                    System.Web.UI.HtmlControls.HtmlInputCheckBox IsSel = new HtmlInputCheckBox();
                    IsSel = (System.Web.UI.HtmlControls.HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    IsSel.Checked = true;
                }
            }
        }

        private void grdBusLine_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        private void ButtonQuery_Click(object sender, System.EventArgs e)
        {
            // A new search starts at the first page, because the old index may exceed the page
            // count of the new result.
            TPager1.CurrentPageIndex = 0;
            PageDataGrid();
        }
    }
}
