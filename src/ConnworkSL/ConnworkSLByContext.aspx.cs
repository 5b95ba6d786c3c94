/*
 * Lists connwork records one page at a time. The criteria sit in a SearchConnwork object in
 * ViewState, which is replaced by Session["SearchConnwork"] whenever that entry exists. On the
 * first request, Page_Load styles the buttons, applies the base class's delete visibility, binds
 * the grid through PageDataGrid and sets the heading. PageDataGrid applies the status and wd_Code
 * query values on the first request only. It then fetches one page and reads the total back from
 * search.RecordCount for the pager. Paging and deletion rebind the grid, and the search button
 * passes the mail sort code to SearchConnworkSL.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.ConnworkSL
{
    /// <summary>
    /// ConnectWork 的摘要说明。
    /// </summary>
    public class ConnworkSLByContext : Admin.ConnworkSL.ConnworkBase
    {
        protected System.Web.UI.WebControls.CheckBox SelectAll;
        protected System.Web.UI.WebControls.ImageButton SubjectDelete;
        protected System.Web.UI.WebControls.Label Msg;
        protected Beyondbit.CService.WebControls.TPager TPager1;
        /// <summary>
        /// Used by PageDataGrid on every bind; SubjectDelete_Click creates its own instance
        /// instead.
        /// </summary>
        public DataAccess.DAOWeb_TB_CONNWORK daoWeb_ConnWork = new DataAccess.DAOWeb_TB_CONNWORK();
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        protected System.Web.UI.WebControls.DataGrid grdBusLine;
        protected System.Web.UI.WebControls.ImageButton imgBtnSearch;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hidMailSortCode;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.HtmlControls.HtmlImage imgSubjectDelete;

        /// <summary>
        /// 存储查询条件
        /// </summary>
        private DataCommon.SearchModel.SearchConnwork search
        {
            // Creates and stores an empty criteria object on first read, so callers get a non-null
            // object. Changes to its fields are kept in ViewState across postbacks, which requires
            // the type to be serializable.
            get
            {
                if (this.ViewState["search"] == null)
                {
                    DataCommon.SearchModel.SearchConnwork search = new DataCommon.SearchModel.SearchConnwork();
                    this.ViewState["search"] = search;
                    return search;
                }
                else
                {
                    return this.ViewState["search"] as DataCommon.SearchModel.SearchConnwork;
                }
            }
            set { this.ViewState["search"] = value; }
        }
        protected string SkinPath
        {
            get { return Skin; }
            set { Skin = value; }
        }

        /// <summary>
        /// 绑定网上信访类型
        /// </summary>
        private void BindTypeName()
        {
            string r = "";
            // The query string takes precedence. Only when MailSortCode is absent or empty does
            // the code fall back to the session criteria, which it also copies into ViewState
            // through the search property.
            if (Request.QueryString["MailSortCode"] != null && Request.QueryString["MailSortCode"].ToString() != string.Empty)
            {
                r = Request.QueryString["MailSortCode"].ToString().ToLower();
            }
            else
            {
                if (Session["SearchConnwork"] != null)
                {
                    search = Session["SearchConnwork"] as DataCommon.SearchModel.SearchConnwork;
                    r = search.MailSortCode.ToLower();
                }
            }
            // Codes are compared in lower case, so "LDXX" and "ldxx" give the same heading. An
            // empty or unknown code falls through to the general heading.
            switch (r)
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
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!IsPostBack)
            {
                // These settings run on the first request only; on postbacks the controls keep
                // their state through ViewState.
                this.TPager1.PageSize = 20;
                this.SubjectDelete.ImageUrl = "../" + SkinPath + @"/images/delete.gif";
                this.imgBtnSearch.ImageUrl = "../" + SkinPath + @"/images/query.gif"; ;

                // Returning the script result from onClick lets the client cancel the delete
                // postback when del() returns false.
                this.SubjectDelete.Attributes.Add("onClick", "javascript:return del();");
                SetDeleteShow(this.grdBusLine, this.SubjectDelete, this.imgSubjectDelete);
                PageDataGrid();
                this.BindTypeName();

            }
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
            this.imgBtnSearch.Click += new System.Web.UI.ImageClickEventHandler(this.imgBtnSearch_Click);
            this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
            this.grdBusLine.SelectedIndexChanged += new System.EventHandler(this.grdBusLine_SelectedIndexChanged);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // Every grid item must contain an HtmlInputCheckBox with ID IsSelected. Otherwise
            // FindControl returns null and setting Checked throws.
            if (SelectAll.Checked)
            {
                foreach (DataGridItem dgi in grdBusLine.Items)
                {
                    HtmlInputCheckBox isCheckBox = new HtmlInputCheckBox();
                    isCheckBox = (HtmlInputCheckBox)dgi.FindControl("IsSelected");
                    isCheckBox.Checked = true;
                }
            }
            else
            {
                foreach (DataGridItem dgi in grdBusLine.Items)
                {
                    HtmlInputCheckBox isCheckBox = new HtmlInputCheckBox();
                    isCheckBox = (HtmlInputCheckBox)dgi.FindControl("IsSelected");
                    isCheckBox.Checked = false;
                }
            }
        }

        /// <summary>
        /// 删除网上信访信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // i keeps the return of the most recent Delete call only, so the success alert depends
            // on the last checked row. With nothing checked, i stays 0 and no message appears.
            int i = 0;
            try
            {
                DataAccess.DAOWeb_TB_CONNWORK daoConnWork = new DataAccess.DAOWeb_TB_CONNWORK();
                foreach (DataGridItem dgi in grdBusLine.Items)
                {
                    HtmlInputCheckBox isCheckBox = new HtmlInputCheckBox();
                    // The key comes from DataKeys by item index, so the grid's DataKeyField must
                    // hold a value that converts to an integer record id.
                    int key = System.Convert.ToInt32(grdBusLine.DataKeys[dgi.ItemIndex]);
                    isCheckBox = (HtmlInputCheckBox)dgi.FindControl("IsSelected");
                    if (isCheckBox.Checked)
                        i = daoConnWork.Delete(key);
                }

                // Rebinds after the loop so removed rows disappear. An exception anywhere in the
                // try block, including this rebind, shows the failure alert instead.
                PageDataGrid();
                if (i == 1)
                {
                    Response.Write("<script language=javascript>alert('互动受理信息删除成功！');</script>");
                }
            }
            catch (Exception)
            {
                Response.Write("<script language=javascript>alert('互动受理删除失败！');</script>");
            }
        }

        /// <summary>
        /// 页面数据绑定
        /// </summary>
        public void PageDataGrid()
        {
            this.search.IsGetRecordCount = true;
            // The session entry is not removed here, so it overrides the ViewState criteria on
            // every call while it exists.
            if (Session["SearchConnwork"] != null)
                this.search = Session["SearchConnwork"] as DataCommon.SearchModel.SearchConnwork;

            if (!IsPostBack)//传过来的参数仅当第一次查询时使用，所以加此判断
            {
                if (Request.QueryString["status"] != null && Request.QueryString["status"].ToString() != "")
                {
                    if (Session["SearchConnwork"] != null)
                        this.search = Session["SearchConnwork"] as DataCommon.SearchModel.SearchConnwork;
                    // decimal.Parse throws FormatException for a non-numeric status, and this
                    // method does not catch it.
                    search.CW_STATUS = decimal.Parse(Request.QueryString["status"].ToString()); //最新来信
                }
                if (Request.QueryString["wd_Code"] != null && Request.QueryString["wd_Code"] != "")
                {

                    string wd_Code = Request.QueryString["wd_Code"];
                    DataAccess.DAOWeb_Subject DaosubJect = new DataAccess.DAOWeb_Subject();
                    DataAccess.DAO_TB_WARDEN DaotbWarden = new DataAccess.DAO_TB_WARDEN();
                    string subjectSLBM = "";
                    // Resolves the code to a subject id, then looks up the warden record keyed by
                    // that id. That record's mailbox id becomes the CP_ID filter.
                    subjectSLBM = DaosubJect.GetIdByCode(wd_Code);



                    DataCommon.DTO_TB_WARDEN DtoTbWarden = DaotbWarden.GetModel(subjectSLBM, "");
                    if (DtoTbWarden != null)
                    {
                        search.CP_ID = DtoTbWarden.MailBox_CPID.ToString();  //区长id
                    }
                    else
                    {
                        // Not caught in PageDataGrid, so a wd_Code with no linked mailbox fails
                        // the request. The message asks for a mailbox tied to this district head
                        // to be added in the maintenance pages.
                        throw new Exception("请在互动受理维护中添加一条关联此区长的信箱");
                    }

                }

            }

            int count;
            // The pager index is passed plus one: CurrentPageIndex 0 with PageSize 20 requests
            // page 1. The total is read from search.RecordCount after this call rather than
            // returned.
            DataSet ds = daoWeb_ConnWork.SelectViewByAdmin(this.TPager1.PageSize, this.TPager1.CurrentPageIndex + 1, this.search);
            count = this.search.RecordCount;

            // The null test comes first, so an absent DataSet shows the empty message without
            // touching Tables.
            if ((ds == null) || (ds.Tables[0].Rows.Count == 0))
                this.Msg.Visible = true;
            else
                this.Msg.Visible = false;

            grdBusLine.DataSource = ds;
            grdBusLine.DataBind();

            // A count of zero or below resets the pager to 0 records.
            if (count > 0)
                TPager1.RecordCount = count;
            else
                TPager1.RecordCount = 0;
        }

        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            PageDataGrid();
        }

        private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Header, footer and pager rows have no data row behind them, so only item and
            // alternating rows are processed.
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                DataRow dr = (e.Item.DataItem as DataRowView).Row;
                int isMessageID = 0;
                // A null CW_ID falls back to 0, which then appears in the edit links.
                if (!dr.IsNull("CW_ID"))
                    isMessageID = System.Convert.ToInt32(dr["CW_ID"]);

                System.Web.UI.HtmlControls.HtmlImage imgEdit = new HtmlImage();
                imgEdit = (System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
                imgEdit.Src = "../" + SkinPath + "/images/icon3.gif";
                imgEdit.Attributes["style"] = "cursor:hand";
                imgEdit.Attributes["onclick"] = "javascript:window.location='EditConnworkSL.aspx?ConnworkSL=" + isMessageID.ToString() + "'";

                // Keeps rows checked after a rebind, such as a page change, while the select-all
                // box is on.
                if (SelectAll.Checked)
                {
                    HtmlInputCheckBox isCheckBox = new HtmlInputCheckBox();
                    isCheckBox = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    isCheckBox.Checked = true;
                }

                // Cell 1 holds a flag: any text other than "0" shows a red dot. So "2" or "" is
                // red, and "0" is green.
                if (e.Item.Cells[1].Text != "0" || e.Item.Cells[1].Text == "") e.Item.Cells[1].Text = "<font color=red>●</font>";
                else e.Item.Cells[1].Text = "<font color=#00cc66>●</font>";

                #region 办理状态绑定
                // Cell indexes follow the column order in the grid markup, so moving a column
                // changes which cells these branches read and write. Status "0" becomes pending
                // with an accept link in cell 7. Status "1" becomes handled with a view link, and
                // anything else becomes unknown with a view link. All three links open the same
                // edit page.
                if (e.Item.Cells[2].Text == "0")
                {
                    e.Item.Cells[2].Text = "待处理";
                    e.Item.Cells[7].Text = "<a hrefx='[htmlPath]' href= 'EditConnworkSL.aspx?ConnworkSL=" + isMessageID.ToString() + "'>受理</a>";
                }
                else if (e.Item.Cells[2].Text == "1")
                {
                    e.Item.Cells[2].Text = "已处理";
                    e.Item.Cells[7].Text = "<a hrefx='[htmlPath]' href= 'EditConnworkSL.aspx?ConnworkSL=" + isMessageID.ToString() + "'>查看</a>";
                }
                else
                {
                    e.Item.Cells[2].Text = "未知状态";
                    e.Item.Cells[7].Text = "<a hrefx='[htmlPath]' href= 'EditConnworkSL.aspx?ConnworkSL=" + isMessageID.ToString() + "'>查看</a>";
                }

                #endregion
            }
        }

        private void grdBusLine_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 查询网上信访信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgBtnSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Items.Add throws if the key is already present in this request. HttpContext.Items
            // survives Server.Transfer because the transfer runs within the same request.
            HttpContext.Current.Items.Add("MailSortCode", hidMailSortCode.Value);
            Server.Transfer("SearchConnworkSL.aspx");
        }
    }
}
