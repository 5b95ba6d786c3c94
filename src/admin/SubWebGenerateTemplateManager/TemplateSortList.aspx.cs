/*
 * Lists the template categories under one parent, ten per page, and lets the user re-sequence or
 * delete them. On first load the parent comes from the query string or the session and is kept in
 * hidden fields. The search criteria live in ViewState, so pager and button postbacks rebuild the
 * same query through PageDataGrid. Row binding points each edit button at TemplateSortInfo.aspx in
 * edit mode, and deletion first checks that a category has neither child categories nor templates.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Common;
using DataCommon;
using DataCommon.SearchModel;
using DataAccess;
namespace Admin.admin.SubWebGenerateTemplateManager
{
    /// <summary>
    /// TemplateSortList 的摘要说明。
    /// </summary>
    public class TemplateSortList : Admin.VindicateAffair.AbstractPage
    {
        protected CheckBox SelectAll;
        protected ImageButton SubjectSequence;
        protected ImageButton SubjectDelete;
        protected Label Msg;
        protected Beyondbit.CService.WebControls.TPager TPager1;
        protected HtmlInputHidden ParentId;
        protected DataGrid grdBusLine;
        protected HtmlInputHidden ParentName;
        protected HtmlGenericControl divPublish;
        
        #region 私有成员

        DAOWeb_TB_TemplateSort dao = new DAOWeb_TB_TemplateSort();
        /// <summary>
        /// 组合查询结构体
        /// </summary>
        private SearchTemplateSort search
        {
            get
            {
                // The criteria object is created on first read and stored in ViewState, so later
                // reads on this request and on postbacks return the saved criteria.
                if (this.ViewState["search"] == null)
                {
                    SearchTemplateSort s = new SearchTemplateSort();
                    this.ViewState["search"] = s;
                    return s;
                }
                else
                    return this.ViewState["search"] as SearchTemplateSort;
            }
            set { this.ViewState["search"] = value; }
        }
        #endregion

        #region 事件处理程序
        #region 页面载入
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!IsPostBack)
            {
                InitTemplateSort();
            }
        }
        #endregion

        /// <summary>
        /// 初始化模板分类列表
        /// </summary>
        private void InitTemplateSort()
        {
            // This matches search.PageSize in PageDataGrid, so the pager's page count agrees with
            // the query.
            TPager1.PageSize = 10;
            string parentId = Request.QueryString["parentId"];
            string parentName = Request.QueryString["parentName"];

            if (parentId != null && parentId.ToString() != "")
            {
                ParentId.Value = parentId;
            }            
            else
            {
                // Without a parentId the list uses the session's orgDn value, and a missing
                // session value throws here.
                ParentId.Value = Session["orgDn"].ToString();
            }
            // Only a parentId of exactly "0" hides divPublish; a missing parentId leaves it
            // visible.
            if (parentId == "0")
            {
                divPublish.Visible = false;
            }
            if (parentName != null && parentName != string.Empty)
            {
                ParentName.Value = parentName;
            }
            else
            {
                ParentName.Value = "示例网站模板管理";
            }
            // The delete postback goes ahead only if the page script del() returns true.
            SubjectDelete.Attributes["onClick"] = "javascript:return del();";
            PageDataGrid();
        }

        #region 初始化TemplateSort
        private void PageDataGrid()
        {
            // Each call rebuilds the criteria. The page number is the pager's zero-based index
            // plus one, the results are filtered to IsPublic "1" and the current parent, and a
            // total count is requested.
            search.IsGetRecordCount = true;
            search.CurrentPage = this.TPager1.CurrentPageIndex + 1;
            search.IsPagination = true;
            search.PageSize = 10;
            search.IsPublic = "1"; //前台编辑界面可用
            search.UpperID = ParentId.Value;
            DataSet ds = dao.GetTB_TemplateSortListPage(search);

            // The total is read back from the criteria object after GetTB_TemplateSortListPage has
            // run.
            Int32 RecordCount = search.RecordCount;

            PublicMethod.DataBindGrid(grdBusLine, ds);

            // With no records the empty message shows and the pager is reset to 0.
            if (RecordCount > 0)
            {
                this.Msg.Visible = false;
                this.TPager1.RecordCount = RecordCount;
            }
            else
            {
                this.Msg.Visible = true;
                this.TPager1.RecordCount = 0;
            }

        }

        #endregion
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
            this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            this.SubjectSequence.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectSequence_Click);
            this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        
        #region 排序
        private void SubjectSequence_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // One model is reused for every row, and each pass overwrites its id and sequence
            // before the update.
            DTOWeb_TB_TemplateSort model = new DTOWeb_TB_TemplateSort();
            foreach (DataGridItem objItem in this.grdBusLine.Items)
            {
                int templateSortId = Convert.ToInt32(this.grdBusLine.DataKeys[objItem.ItemIndex]);

                model.TemplateSortId = templateSortId;
                TextBox txtsequence = (TextBox)objItem.FindControl("txtSequence");

                // A blank sequence saves 0. Text that does not parse as a decimal skips that row
                // and leaves its stored sequence unchanged.
                if (txtsequence != null && txtsequence.Text != "")
                {
                    decimal sequence;
                    if (!decimal.TryParse(txtsequence.Text, out sequence)) { continue; }
                    model.SEQUENCE = sequence;
                }
                else
                { model.SEQUENCE = 0;  }

                dao.UpdateTB_TemplateSortSequence(model);
            }
            // Passes an empty message with the list URL for the same parent. The URL is encoded
            // first for the URL and then for a script string.
            this.AlertMessage("", "TemplateSortList.aspx?" + "parentId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(ParentId.Value)) + "&parentName=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(ParentName.Value)), false);
        }
        #endregion

        #region DataGrid项绑定
        private void DataGrid1_ItemDataBound(object sender,
            System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Header, footer and pager rows are skipped, so only data rows get an edit link.
            if (e.Item.ItemType == ListItemType.Item ||
                e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataRow r = ((DataRowView)e.Item.DataItem).Row;
                string sortId = string.Empty;
                // A null id leaves the edit link with an empty TemplateSortId.
                if (!r.IsNull("TemplateSortId"))
                    sortId = r["TemplateSortId"].ToString();

                HtmlImage EditButton = new HtmlImage();
                EditButton = (HtmlImage)e.Item.FindControl("EditButton");
                EditButton.Attributes["style"] = "cursor:hand";
                // type=2 opens the info page in edit mode.
                EditButton.Attributes["onclick"] = "javascript:window.location='TemplateSortInfo.aspx?" +
                    "TemplateSortId=" + sortId + "&parentId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(ParentId.Value)) + "&type=2'";

                // Rows bound while select-all is on, such as after a page change or a delete,
                // start checked.
                if (SelectAll.Checked)
                {
                    HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
                    IsSelected = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    IsSelected.Checked = true;
                }
            }
        }
        #endregion

        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            this.PageDataGrid();
        }

        #region 删除按钮

        private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            try
            {
                // Each checked row is deleted only if IsTemplateSortRemoved passes. Blocked rows
                // are skipped and the remaining rows are still processed.
                foreach (DataGridItem objItem in this.grdBusLine.Items)
                {
                    HtmlInputCheckBox htmlInput = (HtmlInputCheckBox)objItem.FindControl("IsSelected");
                    if (htmlInput.Checked)
                    {
                        int templateSortId = Convert.ToInt32(this.grdBusLine.DataKeys[objItem.ItemIndex]);

                        if (!IsTemplateSortRemoved(templateSortId))
                        {
                            continue;
                        }

                        dao.Delete(templateSortId);
                    }
                }
                // Rebinds from the saved criteria so the deleted rows disappear.
                PageDataGrid();
            }
            catch (Exception)
            {
                AlertMessage("分类删除失败！");
            }
        }

        /// <summary>
        /// 判断模板分类是否可以删除
        /// </summary>
        /// <param name="TemplateSortId">模板分类id</param>
        /// <returns>如果可以删除true,否则false</returns>
        private bool IsTemplateSortRemoved(int TemplateSortId)
        {
            // Child categories are checked before templates, so a category that has both reports
            // the child message. Any exception counts as not deletable.
            try
            {
                //是否有子节点
                if (IsTemplateSortHasChildTemplate(TemplateSortId))
                {
                    AlertMessage("分类存在子分类！请先删除子分类!");
                    return false;
                }
                //是否关联数据
                if (IsTemplateSortHasTemplate(TemplateSortId))
                {
                    AlertMessage("分类下存在模板！请先删除模板!");
                    return false;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool IsTemplateSortHasTemplate(int TemplateSortId)
        {
            // 检查该分类下是否存在模板
            DAOWeb_TB_SubWebSiteTemplate dao = new DAOWeb_TB_SubWebSiteTemplate();
            // This local dao reads templates and hides the category dao field.
            DataSet ds = dao.SelectByTemplateSortId(TemplateSortId);
            // Only a first table with zero rows means there are no templates. A DataSet with no
            // tables counts as having templates and blocks deletion, and a null DataSet throws
            // into the caller's catch.
            if ((ds.Tables.Count != 0) && (ds.Tables[0].Rows.Count == 0))
            {
                // 可以删除
                return false;
            }
            else
            {
                // 不能删除
                return true;
            }
        }

        /// <summary>
        /// 检查模板分类是否含有子分类
        /// </summary>
        /// <param name="TemplateSortId"></param>
        /// <returns></returns>
        private bool IsTemplateSortHasChildTemplate(int TemplateSortId)
        {
            // Follows the same rule as the template check, so a DataSet with no tables counts as
            // having children.
            DataSet ds = dao.SelectByParentId(TemplateSortId);
            if ((ds.Tables.Count != 0) && (ds.Tables[0].Rows.Count == 0))
            {
                // 可以删除
                return false;
            }
            else
            {
                // 不能删除
                return true;
            }

        }
        #endregion
    


        #region 全选按钮
        /// <summary>
        /// 全选按钮状态改变时发生
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            // Copies the select-all state to every row checkbox on the current grid page only.
            if (SelectAll.Checked)
            {
                foreach (DataGridItem objItem in this.grdBusLine.Items)
                {
                    HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
                    IsSelected = (HtmlInputCheckBox)objItem.FindControl("IsSelected");
                    IsSelected.Checked = true;

                }
            }
            else
            {
                foreach (DataGridItem objItem in this.grdBusLine.Items)
                {
                    HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
                    IsSelected = (HtmlInputCheckBox)objItem.FindControl("IsSelected");
                    IsSelected.Checked = false;

                }
            }
        }
        #endregion
         
    }
}
