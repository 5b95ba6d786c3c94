/*
 * Lists job positions by audit status in a paged grid, with three tabs for pending, approved and
 * rejected positions, and deletes the checked rows. The current status lives in the hidden
 * audit_status field, so it survives postbacks. The first load sets "0", a tab change sets "0",
 * "1" or "2" by tab index and restarts at page one, and a page change rebinds with whatever status
 * is stored. Each bind fetches one page from GetPositionList and hands its record count to the
 * pager. Rows link to PositionInfo.aspx in update mode with their id.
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
using Microsoft.Web.UI.WebControls;
using Beyondbit.CService.WebControls;

namespace Admin.admin.Job
{
    /// <summary>
    /// PositionList 的摘要说明。
    /// </summary>
    public class PositionList : ParentPage
    {
        #region 定义
        public head Head1;
        
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
        /// <summary>
        /// Holds the status string passed to GetPositionList; as a form field it is posted back
        /// with the page, unlike local variables.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden audit_status;

        protected System.Web.UI.WebControls.ImageButton SortSEQUENCE;

        protected System.Web.UI.WebControls.CheckBox SelectAll;
        protected System.Web.UI.WebControls.ImageButton SubjectDelete;
        
        protected System.Web.UI.WebControls.DataGrid grdPosition;
        protected System.Web.UI.WebControls.Label Msg;
        protected Beyondbit.CService.WebControls.TPager TPager1;

        protected Microsoft.Web.UI.WebControls.TabStrip TabStrip1;

        #region 页面属性
        protected string SkinPath
        {
            get{return this.Skin;}
            set{this.Skin=value;}
        }
        #endregion
        #endregion

        #region 页面加载
        /// <summary>
        /// The header title is set on every request; on first load the tabs are built before the
        /// first bind.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            string subject = string.Empty;
            string title = string.Empty;
            subject = "招聘信息管理";
            title = "招聘岗位列表";
            Head1.SetTitle(subject,title);
            if (!IsPostBack)
            {
                SetTabStrip();
                // Must be set before the first PageDataGrid, which reads it; "0" matches the first
                // tab.
                audit_status.Value = "0";
                //自动注册客户端事件
                PageDataGrid(audit_status.Value);
                SubjectDelete.ImageUrl = "../" + this.SkinPath + "/images/delete.gif";
                SubjectDelete.Attributes["onClick"] = "javascript:return del();";
            }
        }

        #endregion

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
            this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
            this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
            this.TabStrip1.SelectedIndexChange += new System.EventHandler(this.TabStrip1_SelectedIndexChange);
            this.grdPosition.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdPosition_ItemDataBound);
            this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region 全选
        /// <summary>
        /// Matches every row's IsSelected on the current page to SelectAll;
        /// grdPosition_ItemDataBound keeps this in place on rebinds.
        /// </summary>
        private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
        {
            HtmlInputCheckBox Selected;
            if (SelectAll.Checked)
            {
                foreach (DataGridItem myItem in this.grdPosition.Items)
                {
                    Selected = new HtmlInputCheckBox();
                    Selected = (HtmlInputCheckBox)myItem.FindControl("IsSelected");
                    Selected.Checked = true;
                }
            }
            else
            {
                foreach (DataGridItem myItem in this.grdPosition.Items)
                {
                    Selected = new HtmlInputCheckBox();
                    Selected = (HtmlInputCheckBox)myItem.FindControl("IsSelected");
                    Selected.Checked = false;
                }
            }
        }

        #endregion 

        #region 删除
        /// <summary>
        /// deleteflag takes the result of each delete call in turn, so only the last checked row's
        /// result picks the message: with three rows checked and the last call returning 1, success
        /// is shown. With nothing checked it stays 0 and the failure message appears. An exception
        /// after some deletes still reports failure, though the earlier rows are already gone.
        /// </summary>
        private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            int deleteflag = 0;

            try
            {
                DAOWeb_PositionInfo myDAOWeb_PositionInfo = new DAOWeb_PositionInfo();
				
                foreach (DataGridItem myItem in this.grdPosition.Items)
                {
                    HtmlInputCheckBox Selected = new HtmlInputCheckBox();
                    int PositionInfoIDStr = Convert.ToInt32(grdPosition.DataKeys[myItem.ItemIndex]);
                    Selected = (HtmlInputCheckBox)myItem.FindControl("IsSelected");
					
					if(Selected.Checked)
                        deleteflag = myDAOWeb_PositionInfo.DelPositionInfoByID(Convert.ToInt32(PositionInfoIDStr.ToString()));
                }
                // On success the list page is passed along with the message.
                if (deleteflag == 1)
                    AlertMessage("删除成功！","PositionList.aspx",false);
                else
                    AlertMessage("删除失败！");
            }
            catch (Exception)
            {
                AlertMessage("删除失败！");
            }
        }

        #endregion

        #region 设置导航
        /// <summary>
        /// Clearing first keeps repeated calls from adding duplicate tabs. Tabs are added in the
        /// order pending, approved, rejected, which is the index order
        /// TabStrip1_SelectedIndexChange maps to statuses "0", "1" and "2".
        /// </summary>
        public void SetTabStrip()
        {
            ///待审核
            Tab TabItemF = new Tab();
            ///审核通过
            Tab TabItemT = new Tab();
            ///审核不通过
            Tab TabItemN = new Tab();

            this.TabStrip1.Items.Clear();

            TabItemF.Text = "待审核";
            TabItemF.TabIndex = 0;
            TabItemF.ToolTip = "待审核";
            TabItemF.ID = "TabItemF";

            TabStrip1.Items.Add(TabItemF);

            TabItemT.Text = "审核通过";
            TabItemT.TabIndex = 1;
            TabItemT.ToolTip = "审核通过";
            TabItemT.ID = "TabItemT";

            TabStrip1.Items.Add(TabItemT);

            TabItemN.Text = "审核不通过";
            TabItemN.TabIndex = 2;
            TabItemN.ToolTip = "审核不通过";
            TabItemN.ID = "TabItemN";

            TabStrip1.Items.Add(TabItemN);

            TabStrip1.TabIndex = 0;
        }

        #endregion

        #region 绑定数据
        /// <summary>
        /// The pager index is zero-based and GetPositionList takes a one-based page, so index 0
        /// requests page 1. Msg shows when no DataSet or no rows came back, and the record count
        /// goes to the pager as returned.
        /// </summary>
        public void PageDataGrid(string isAudit)
        {
            DAOWeb_PositionInfo myDAOWeb_PositionInfo = new DAOWeb_PositionInfo();
            DataSet DS = null;
            int recordNumber = 0;

            DS = myDAOWeb_PositionInfo.GetPositionList(isAudit, TPager1.PageSize, TPager1.CurrentPageIndex + 1, out recordNumber);

            if (DS == null || DS.Tables[0].Rows.Count == 0)
                Msg.Visible = true;
            else
                Msg.Visible = false;

            grdPosition.DataSource = DS;
            grdPosition.DataBind();

            TPager1.RecordCount = recordNumber;
        }

        #endregion

        #region 翻页
        /// <summary>
        /// Rebinding with the stored status keeps the selected tab's filter while paging.
        /// </summary>
        private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
        {
            PageDataGrid(audit_status.Value);
        }
        #endregion

        /// <summary>
        /// Only Item and AlternatingItem rows hold data rows. A null id gives subID 0 and a link
        /// with id=0; type=update is the value PositionInfo reads through OType.
        /// </summary>
        private void grdPosition_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                DataRow dr = ((DataRowView)e.Item.DataItem).Row;
                int subID = 0;
                if (!dr.IsNull("id")) subID = Convert.ToInt32(dr["id"]);
                HtmlImage EditButton = new HtmlImage();
                EditButton = (HtmlImage)e.Item.FindControl("EditButton");
                EditButton.Attributes["style"] = "cursor:hand";
                EditButton.Attributes["onclick"] = "javascript:window.location='PositionInfo.aspx?id=" + subID.ToString() + "&type=update'";

                // Re-checks boxes on rebinds, such as page changes, while SelectAll stays on.
                if (this.SelectAll.Checked)
                {
                    HtmlInputCheckBox Selected = new HtmlInputCheckBox();
                    Selected = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    Selected.Checked = true;
                }
            }
        }

        #region 审核
        /// <summary>
        /// Each tab index sets its status and resets to the first page, since the old page number
        /// may not exist under the new status; an index outside 0 to 2 changes nothing.
        /// </summary>
        private void TabStrip1_SelectedIndexChange(object sender, System.EventArgs e)
        {
            if (TabStrip1.SelectedIndex == 0)
            {
                TPager1.CurrentPageIndex = 0;
                audit_status.Value = "0";
                PageDataGrid(audit_status.Value);
            }

            if (TabStrip1.SelectedIndex == 1)
            {
                TPager1.CurrentPageIndex = 0;
                audit_status.Value = "1";
                PageDataGrid(audit_status.Value);
            }

            if (TabStrip1.SelectedIndex == 2)
            {
                TPager1.CurrentPageIndex = 0;
                audit_status.Value = "2";
                PageDataGrid(audit_status.Value);
            }
        }

        #endregion
    }
}
