/*
 * Lists IP range records page by page in a grid, lets the user narrow the list by department, open
 * a record for editing or delete the checked rows. The department choices come from an
 * organization web service, filtered to four parent units and bound into a dropdown with an empty
 * "all" item at the top. The search button turns the chosen department into a where-fragment kept
 * in ViewState. PageDataGrid reads that fragment together with the pager's page index on every
 * bind, so paging, searching and deleting all rebuild the grid through the same path.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
using System.Xml;
using obdeza.OrgService2;
using System.Configuration;

namespace Admin.IPRangeManage
{
    /// <summary>
    /// IPAddressRangeList 的摘要说明。
    /// </summary>
    public class IPRangeList : ParentPage
    {
        /// <summary>
        /// Data access object shared by PageDataGrid and the delete handler; a new one is built for
        /// each request along with the page.
        /// </summary>
        DAOWeb_IpLimit myDAOWeb_IpLimit = new DAOWeb_IpLimit();
        
        protected System.Web.UI.WebControls.CheckBox SelectAll;
        protected System.Web.UI.WebControls.ImageButton SubjectDelete;
        protected System.Web.UI.WebControls.ImageButton butAdd;
        protected System.Web.UI.WebControls.DataGrid grdBusLine;
        protected System.Web.UI.WebControls.Label Msg;
        protected Beyondbit.CService.WebControls.TPager TPager1;

        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        protected System.Web.UI.WebControls.DropDownList ddlDept;
        protected System.Web.UI.WebControls.Button btnSearch;








        #region 页面属性
        /// <summary>
        /// Passes through to the Skin value of ParentPage; image paths are built as "../" + skin +
        /// "/images/...".
        /// </summary>
        protected string SkinPath
        {
            get { return this.Skin; }
            set { this.Skin = value; }
        }

        #endregion

        #region
        /// <summary>
        /// IsSession runs on every request, postbacks included, before any control is set up. On
        /// first load the where-fragment must be stored as "" before PageDataGrid runs, because
        /// PageDataGrid calls ToString on it and a missing entry would be null.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            IsSession();
            if (!this.IsPostBack)
            {

                // The page size must be set before the first bind, since PageDataGrid passes it to
                // GetList.
                TPager1.PageSize = 20;
                //自动注册客户端事件
                SubjectDelete.ImageUrl = "../" + this.SkinPath + "/images/delete.gif";
                butAdd.ImageUrl = "../" + this.SkinPath + "/images/new.gif";
                // The result of the client-side del() decides whether the delete click posts back;
                // returning false cancels it.
                SubjectDelete.Attributes["onClick"] = "javascript:return del();";
                ddlDeptBind();
                ViewState["where"] = "";
                PageDataGrid();
            }
        }


        #endregion

        #region Web 窗体设计器生成的代码

        /// <summary>
        /// Handlers are wired in InitializeComponent before base.OnInit so they are in place when
        /// Load and the control events fire.
        /// </summary>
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
            this.btnSearch.Click += new System.EventHandler(this.Button1_Click);
            this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.butAdd.Click += new System.Web.UI.ImageClickEventHandler(this.butAdd_Click);
            this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);


        }

        /// <summary>
        /// Asks the organization service, at the URL from the OrgServiceUrlNew app setting, for the
        /// lower organizations under "1", and turns the returned XML into a DataSet through
        /// GetDsFromXml.
        /// </summary>
        private DataSet GetNEWDeptDs()
        {
            XmlDocument OrgXml = new XmlDocument();
            // With no resolver, LoadXml does not fetch external resources such as DTDs referenced
            // by the service's XML.
            OrgXml.XmlResolver = null;
            OrgService2 OrgService = new OrgService2();
            OrgService.Url = ConfigurationSettings.AppSettings["OrgServiceUrlNew"].ToString();
            OrgXml.LoadXml(OrgService.getLowerOrg("1", false).OuterXml);
            DataSet ds = Common.PublicMethod.GetDsFromXml(OrgXml.InnerXml);
            return ds;
        }
        /// <summary>
        /// Sets the filter on the first table's DefaultView and returns the same DataSet, so the
        /// filter only takes effect for callers that bind through that DefaultView, as ddlDeptBind
        /// does.
        /// </summary>
        private DataSet EditedDataView(DataSet ds)
        {
            DataView dv = ds.Tables[0].DefaultView;
            dv.RowStateFilter = DataViewRowState.CurrentRows;
            // Keeps only rows whose parentOrgDn is one of the four listed values; every other
            // department is left out of the dropdown.
            dv.RowFilter = "parentOrgDn =192 or  parentOrgDn =193 or parentOrgDn =194 or parentOrgDn =195";

            return ds;

        }
        public void ddlDeptBind()
        {


            DataSet ds = EditedDataView(this.GetNEWDeptDs());

            ddlDept.DataSource = ds.Tables[0].DefaultView;

            ddlDept.DataValueField = "dn";
            ddlDept.DataTextField = "name";
            ddlDept.DataBind();
            // Inserted after DataBind so the bound items do not replace it; its empty value is
            // what Button1_Click treats as no department filter.
            ddlDept.Items.Insert(0, new ListItem("查询所有", ""));
            // Clearing the DataSet does not empty the dropdown, since DataBind has already copied
            // each row into a ListItem.
            ds.Clear();
        }

        #endregion


        /// <summary>
        /// Sets every row's IsSelected checkbox to match SelectAll; this reaches only the rows of
        /// the current page, and grdBusLine_ItemDataBound repeats the checking when rows are
        /// rebound.
        /// </summary>
        private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            System.Web.UI.HtmlControls.HtmlInputCheckBox Selected;
            if (this.SelectAll.Checked)
            {
                foreach (DataGridItem myItem in this.grdBusLine.Items)
                {
                    Selected = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
                    Selected = (System.Web.UI.HtmlControls.HtmlInputCheckBox)myItem.FindControl("IsSelected");
                    Selected.Checked = true;
                }
            }
            else
            {
                foreach (DataGridItem myItem in this.grdBusLine.Items)
                {
                    Selected = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
                    Selected = (System.Web.UI.HtmlControls.HtmlInputCheckBox)myItem.FindControl("IsSelected");
                    Selected.Checked = false;
                }
            }
        }




        private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            int deleteflag = 0;

            try
            {
                foreach (DataGridItem myItem in this.grdBusLine.Items)
                {
                    System.Web.UI.HtmlControls.HtmlInputCheckBox Selected = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
                    // Each row's key is read from DataKeys by the row's ItemIndex and converted to
                    // int; a failed conversion or delete jumps to the catch, and rows deleted
                    // before that stay deleted.
                    int SubjectIDStr = Convert.ToInt32(grdBusLine.DataKeys[myItem.ItemIndex]);
                    Selected = (System.Web.UI.HtmlControls.HtmlInputCheckBox)myItem.FindControl("IsSelected");
                    if (Selected.Checked)
                        myDAOWeb_IpLimit.Delete(SubjectIDStr);
                }
                // Rebinding after the loop drops the deleted rows from the grid, keeping the same
                // page and filter.
                PageDataGrid();
                if (deleteflag == 1)
                    Response.Write("<script language=javascript>alert('删除成功！');</script>");
            }
            catch (Exception)
            {
                Response.Write("<script language=javascript>alert('删除失败！');</script>");
            }
        }

        /// <summary>
        /// The pager's index is zero-based while GetList takes a one-based page, so index 0 asks
        /// for page 1. The out record count goes to the pager, with zero or a negative count set to
        /// 0. Msg shows when no DataSet or no rows came back.
        /// </summary>
        public void PageDataGrid()
        {
            int recordNumber = 0;
            DataSet ds = myDAOWeb_IpLimit.GetList(TPager1.PageSize, TPager1.CurrentPageIndex + 1, out recordNumber, ViewState["where"].ToString());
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
            if (recordNumber > 0)
            {
                TPager1.RecordCount = recordNumber;
            }
            else
            {
                TPager1.RecordCount = 0;
            }
        }
        /// <summary>
        /// Paging only rebinds; the where-fragment in ViewState keeps the department filter across
        /// pages.
        /// </summary>
        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            PageDataGrid();
        }


        #region 方法1:指定页显示一条DataGridItem
        /// <summary>
        /// Only Item and AlternatingItem rows carry data, so header, footer and pager rows are
        /// skipped. A null ip_id leaves subID at 0, giving an edit link with str=0.
        /// </summary>
        private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {


                DataRow dr = ((DataRowView)e.Item.DataItem).Row;
                int subID = 0;
                if (!dr.IsNull("ip_id")) subID = Convert.ToInt32(dr["ip_id"]);

                HtmlImage EditButton = new HtmlImage();
                EditButton = (HtmlImage)e.Item.FindControl("EditButton");
                EditButton.Src = "../" + this.SkinPath + "/images/icon3.gif";
                EditButton.Attributes["style"] = "cursor:hand";
                // The edit link passes the row id as str, with opp=edit, to IPRangeInfo.aspx.
                EditButton.Attributes["onclick"] = "javascript:window.location='IPRangeInfo.aspx?str=" + subID.ToString() + "&opp=edit'";

                // Keeps boxes checked after a rebind, such as a page change, while SelectAll stays
                // on.
                if (this.SelectAll.Checked)
                {
                    HtmlInputCheckBox Selected = new HtmlInputCheckBox();
                    Selected = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    Selected.Checked = true;
                }

            }

        }

        #endregion

        private void butAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Response.Redirect("IPRangeInfo.aspx\t");
        }
        //根据查询条件检索
        private void Button1_Click(object sender, EventArgs e)
        {
            // The empty "查询所有" item clears the filter; any other value becomes a fragment such as
            // "and dept_id='ab'" for department ab, with any single quotes in the value doubled
            // first.
            string child_dept = ddlDept.SelectedValue;

            if (child_dept == "")
            {
                ViewState["where"] = "";
            }
            else
            {
                ViewState["where"] = "and dept_id='" + child_dept.Replace("'", "''") + "'";
            }
            // A new filter always opens on the first page.
            TPager1.CurrentPageIndex = 0;
            PageDataGrid();
        }




    }
}
