/*
 * Shows records in a paged, checkbox-selectable grid and deletes the checked ones. Every refresh
 * goes through PageDataGrid, which fills a ViewState-held search object from the pager, queries
 * the DAO, binds the grid and updates the pager's record count. First load, page changes and the
 * delete handler all call it. Each bound row gets an edit icon linking to AddInfo.aspx with
 * Status=2 and an ID taken from the row's VE_ID column.
 */
namespace Admin.VirescenceRjry
{
    using Beyondbit.CService.WebControls;
    using DataAccess;
    using DataCommon.LhjModel.SearchModel;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    /// <summary>
	/// 模块设置
	/// </summary>
	public class InfoList : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.Label Msg;
        protected TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidMailSortCode;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
		protected System.Web.UI.HtmlControls.HtmlImage imgSubjectDelete;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidWd_ID;
        /// <summary>
        /// Used by PageDataGrid; the delete handler creates a separate instance.
        /// </summary>
        public DataAccess.DAO_LHJ_RJRY daoLhjRJRY = new DataAccess.DAO_LHJ_RJRY();

		#region 页面属性
		protected string SkinPath
		{
			get { return this.Skin; }
			set { this.Skin = value; }
		}

		#endregion 
	
		#region 事件处理

		#region 窗体初始化
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The page size of 20 is applied once on first load and is then what PageDataGrid
			// copies into the query.
			if (!IsPostBack)
			{
				//分页控件初始化
				this.TPager1.PageSize = 20;

				//删除图片指定路径
				this.SubjectDelete.ImageUrl = "../" + this.SkinPath + "/images/delete.gif";
                // The client del() result controls whether the delete postback is sent, since a
                // false return cancels it.
                this.SubjectDelete.Attributes["onClick"] = "javascript:return del();";
                
				//数据初始化列表
				PageDataGrid();
			}
		}

		#endregion 窗体初始化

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
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.grdBusLine.SelectedIndexChanged += new System.EventHandler(this.grdBusLine_SelectedIndexChanged);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 全选中事件
		/// <summary>
		/// Applies the SelectAll state to the checkboxes of the rows now in the grid; rows bound
		/// afterwards are forced checked only by grdBusLine_ItemDataBound.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			HtmlInputCheckBox hidCheck = new HtmlInputCheckBox();
			//全选中
			if (this.SelectAll.Checked == true)//如果该checkbox"选中"
			{
				//循环选中所有列
				foreach (DataGridItem dgi in grdBusLine.Items)
				{
					hidCheck = new HtmlInputCheckBox();
					// The cast assumes each row holds an HtmlInputCheckBox named IsSelected;
					// without one, the next line throws NullReferenceException.
					hidCheck = (HtmlInputCheckBox)dgi.FindControl("IsSelected");
					hidCheck.Checked = true;
				}
			}
			else//取消选中
			{
				foreach (DataGridItem dgi in grdBusLine.Items)
				{
					hidCheck = new HtmlInputCheckBox();
					hidCheck = (HtmlInputCheckBox)dgi.FindControl("IsSelected");
					hidCheck.Checked = false;
				}
			}
		}
		#endregion
		
		#region 批量删除事件
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Only the return value of the last delete that ran is kept, so success is reported
			// when that call returned 1; if no box is checked, nothing is reported.
			int iRes = 0;
			try
			{
                DataAccess.DAO_LHJ_RJRY dao = new DataAccess.DAO_LHJ_RJRY();
				HtmlInputCheckBox hidCheck;
				int id;
				foreach (DataGridItem dgi in grdBusLine.Items)
				{
					hidCheck = new HtmlInputCheckBox();

					// Keys come from the grid's DataKeys in row order and must convert to int.
					id = Convert.ToInt32(this.grdBusLine.DataKeys[dgi.ItemIndex]);
					hidCheck = (HtmlInputCheckBox)dgi.FindControl("IsSelected");

					// Each checked row is deleted separately; an exception stops the loop and
					// leaves earlier deletions in place.
					if (hidCheck.Checked)
                        iRes = dao.DeleteLHJ_RJRY(id.ToString());
				}

				// Rebinding after deletion refreshes both the rows and the pager's total.
				PageDataGrid();
				if (iRes == 1)
					Response.Write("<script language=javascript>alert('信息删除成功！');</script>");
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('信息删除失败！');</script>");
			}
		}

		#endregion 
		
		#region 列表初始化操作
		/// <summary>
		/// 列表初始化操作
		/// </summary>
		public void PageDataGrid()
		{
            search.IsGetRecordCount = true;
			search.PageSize = this.TPager1.PageSize;
			// Converts the pager's zero-based index to the query's one-based page; for example,
			// index 2 asks for page 3.
			search.CurrentPage = this.TPager1.CurrentPageIndex + 1;
            DataSet ds = daoLhjRJRY.SelectViewByEnity(search);
			// Read after the query, from the same search object that was passed to it.
			int iCount = search.RecordCount;

			// An empty or null result shows Msg, but the grid is still bound, so it empties too.
			if (ds == null || ds.Tables[0].Rows.Count == 0)
			{
				this.Msg.Visible = true;
			}
			else
			{
				this.Msg.Visible = false;
			}

			this.grdBusLine.DataSource = ds;
			this.grdBusLine.DataBind();

			if (iCount > 0)
				this.TPager1.RecordCount = iCount;
			else
				this.TPager1.RecordCount = 0;
		}

		#endregion 

		#region 页码变动——更改每页页数之后的处理
		private void TPager1_PagerChanged(object sender, PageChangedEventArgs e)
		{
			PageDataGrid();
		}
		
		#endregion 

		#region 用户列表项绑定事件处理
		/// <summary>
		/// 用户列表项绑定事件
		/// </summary>
		private void grdBusLine_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				DataRow dr = ((DataRowView)e.Item.DataItem).Row;
                int iID = 0;
                // The key column is VE_ID here as well; a null value yields ID=0 in the edit link.
                if (!dr.IsNull("VE_ID"))
                    iID = Convert.ToInt32(dr["VE_ID"]);
								
				HtmlImage img = new HtmlImage();
				img = (HtmlImage)e.Item.FindControl("EditButton");
				img.Src = "../" + this.SkinPath + "/images/icon3.gif";
				img.Attributes["style"] = "cursor:hand";

                // Uses the ID parameter name, which is the one AddInfo.aspx in this folder reads.
                img.Attributes["onclick"] = "javascript:window.location='AddInfo.aspx?Status=2&ID=" + iID.ToString() + "'";

				// Re-checks rows on rebinding while SelectAll stays checked, for example after a
				// page change.
				if (this.SelectAll.Checked == true)//如果该checkbox"选中"
				{
					HtmlInputCheckBox hidCheck = new HtmlInputCheckBox();
					hidCheck = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					hidCheck.Checked = true;
				}
			}
		}

		#endregion

		#region 选中行改变时的事件处理
		private void grdBusLine_SelectedIndexChanged(object sender, System.EventArgs e)
		{  
             
        }
        #endregion
        #endregion

        #region 私有方法

        #region 查询实体
        /// <summary>
        /// 查询实体
        /// </summary>
        private SearchLHJ_RJRY search
        {
            get
            {
                // Created lazily and stored at once, so the instance that PageDataGrid modifies is
                // the one saved in view state.
                if (ViewState["search"] == null)
                {
                    SearchLHJ_RJRY search = new SearchLHJ_RJRY();
                    ViewState["search"] = search;
                    return search;
                }
                else
                    return ViewState["search"] as SearchLHJ_RJRY;
            }
            set
            {
                ViewState["search"] = value;
            }
        }
        #endregion   
        
        private void imgBtnSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Session["MailSortCode"] = this.hidMailSortCode.Value;
            Session["WD_ID"] = this.hidWd_ID.Value;
            Server.Transfer("SearchConnworkSL.aspx");
        }

        #endregion
    }
}
