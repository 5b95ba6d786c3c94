/*
 * Lists the child categories of one parent category in a paged grid and handles bulk reordering
 * and bulk deletion. The parent id comes from the parentId query value or, failing that, from
 * Session["orgDn"]; the parent name falls back to 信箱管理. DataGridBind runs a paged query to fill
 * the grid and an unpaged one only to count rows for TPager1. Deletion checks each ticked category
 * through CouldCategoryBeRemoved. Every handler that changes data ends by calling DataGridBind
 * again.
 */
namespace Admin.VindicateAffair
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DataAccess;
	using DataCommon;

	/// <summary>
	/// 分类管理列表页面类。
	/// </summary>
	public class CategoryList : AbstractPage
	{
		// 控件声明区
		#region Web Controls

		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectSequence;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Msg;
		protected HtmlInputHidden ParentId;
		protected HtmlInputHidden ParentName;
		
		#endregion
		/// <summary>
		/// Supplies PageSize and a zero-based CurrentPageIndex; raising PagerChanged rebinds the
		/// grid.
		/// </summary>
		protected Beyondbit.CService.WebControls.TPager TPager1;
		#region Private Fields
		/// <summary>
		/// Serves listing, child lookups, sequence updates and deletes.
		/// </summary>
		private DAOWeb_PubTypeDict pubTypeDictDao = new DAOWeb_PubTypeDict();
		private DAOWeb_Mailbox mailboxDao = new DAOWeb_Mailbox();
		#endregion

		#region Page Event Handlers

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
				InitialCustomer();
		}

		private void InitialCustomer()
		{
            string parentId = Request.QueryString["parentId"];
            string parentName = Request.QueryString["parentName"];
            // The session fallback must hold a numeric id, because DataGridBind converts ParentId
            // with Convert.ToInt32.
            if (parentId != null && parentId.ToString() != "")
                ParentId.Value = parentId;
            else
                ParentId.Value = Session["orgDn"].ToString(); 

            if (parentName != null && parentName != string.Empty)
                ParentName.Value = parentName;
            else
                ParentName.Value = "信箱管理";

            // Image paths go one folder up into the skin folder; for example, SkinPath "skin1"
            // gives "../skin1/images/sort.gif".
            SubjectSequence.ImageUrl = "../" + SkinPath+"/images/sort.gif";
            SubjectDelete.ImageUrl = "../" + SkinPath + "/images/delete.gif";
            // Runs the client function del() first; if it returns false, the delete postback is
            // cancelled.
            SubjectDelete.Attributes["onClick"] = "javascript:return del();";
            DataGridBind();
		}

		private void DataGridBind()
		{
			// The page number passed is one-based: CurrentPageIndex 0 asks for page 1.
			DataSet dataSet = pubTypeDictDao.SelectByParentId(Convert.ToInt32(ParentId.Value),TPager1.PageSize,TPager1.CurrentPageIndex+1);
			// Fetches all children only to count them for the pager's RecordCount.
			DataSet ds = pubTypeDictDao.SelectByParentId(Convert.ToInt32(ParentId.Value));

			// Shows the empty-list message when the current page has no rows.
			if (dataSet == null || dataSet.Tables[0].Rows.Count == 0)
				Msg.Visible = true;
			else
				Msg.Visible = false;

			DataGrid1.DataSource = dataSet;
			DataGrid1.DataBind();
			if (ds != null && ds.Tables[0].Rows.Count > 0)
				TPager1.RecordCount = ds.Tables[0].Rows.Count;
			else
				TPager1.RecordCount = 0;
		}

		/// <summary>
		/// Writes an alert and returns false when the category has children or mailboxes. An
		/// exception during these checks also returns false, but without any alert.
		/// </summary>
		private bool CouldCategoryBeRemoved(int categoryId)
		{
			try 
			{
				if (IsCategoryHasChildCategory(categoryId))
				{
					Response.Write("<script language=javascript>alert('分类存在子分类！不允许删除。');</script>");
					return false;
				}

				if (IsCategoryHasMailbox(categoryId))
				{
					Response.Write("<script language=javascript>alert('分类下存在邮箱！不允许删除。');</script>");
					return false;
				}

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns false only when the first table exists and has zero rows. A result with no
		/// tables counts as having mailboxes, so deletion is blocked.
		/// </summary>
		private bool IsCategoryHasMailbox(int categoryId)
		{
			DataSet types = mailboxDao.SelectBySortId(categoryId);
			if ((types.Tables.Count != 0) && (types.Tables[0].Rows.Count == 0))
				return false;
			else
				return true;
		}

        /// <summary>
        /// Same rule as the mailbox check: a result with no tables counts as having children.
        /// </summary>
        private bool IsCategoryHasChildCategory(int categoryId)
        {
            DataSet types = pubTypeDictDao.SelectByParentId(categoryId);
            if ((types.Tables.Count != 0) && (types.Tables[0].Rows.Count == 0))
                return false;
            else
                return true;
        }
		#endregion

		#region Web Form Designer generated code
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
			this.DataGrid1.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DataGrid1_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Ticks or unticks the IsSelected box on each row of the current page to match SelectAll.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if (SelectAll.Checked)
			{
				foreach (DataGridItem item in DataGrid1.Items)
				{
					HtmlInputCheckBox cb;
					cb = (HtmlInputCheckBox)item.FindControl("IsSelected");
					cb.Checked = true;
				}		
			}
			else
			{
				foreach (DataGridItem item in DataGrid1.Items)
				{
					HtmlInputCheckBox cb;
					cb = (HtmlInputCheckBox)item.FindControl("IsSelected");
					cb.Checked = false;
				}
			}
		}

		private void SubjectSequence_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try 
			{
				// Rows are saved one at a time, keyed by DataKeys[ItemIndex]. A non-numeric box
				// stops the loop at that row, after the earlier rows are already saved, and shows
				// the failure alert.
				foreach (DataGridItem item in DataGrid1.Items)
				{
					int itemKeyId = (int)DataGrid1.DataKeys[item.ItemIndex];
					TextBox tb;
					tb = (TextBox)item.FindControl("TXT_SEQUENCE");
					// An empty sequence box saves 999.
					int defultValue = (tb!=null && tb.Text!="") ? Convert.ToInt32(tb.Text) : 999;
					pubTypeDictDao.UpdateSequence(itemKeyId, defultValue);				
				}
				DataGridBind();
				Response.Write("<script language=javascript>alert('排序更新成功！');</script>");
			}
			catch (Exception)
			{
				Response.Write("<script language=javascript>alert('排序更新失败！');</script>");
			}
		}

		/// <summary>
		/// Unticked rows are skipped. A blocked category writes its own alert and is skipped while
		/// the other ticked rows are still deleted.
		/// </summary>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			try 
			{
				foreach (DataGridItem item in DataGrid1.Items)
				{
					HtmlInputCheckBox cb = (HtmlInputCheckBox)item.FindControl("IsSelected"); 
					if (!cb.Checked) 
						continue;

					int categoryId = Convert.ToInt32(DataGrid1.DataKeys[item.ItemIndex]);
					if (!CouldCategoryBeRemoved(categoryId))
						continue;
					
					pubTypeDictDao.Delete(categoryId);
				}
				DataGridBind();
			}
			catch (Exception)
			{
				Response.Write("<script language=javascript>alert('分类删除失败！');</script>");
			}
		}

		/// <summary>
		/// Builds each data row's edit link. For example, id 5 under parent 3 gives
		/// EditCategory.aspx?Id=5&amp;parentId=3&amp;type=2. A null ID gives id 0.
		/// </summary>
		private void DataGrid1_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                DataRow dr = ((DataRowView)e.Item.DataItem).Row;
                int id = 0;
                if (!dr.IsNull("ID"))
                    id = Convert.ToInt32(dr["id"]);

                HtmlImage editButton = (HtmlImage)e.Item.FindControl("EditButton");
                editButton.Src = "../" + SkinPath + "/images/icon3.gif";
                editButton.Attributes["style"] = "cursor:hand";
                editButton.Attributes["onclick"] = "javascript:window.location='EditCategory.aspx?Id=" + id.ToString() +
                                                   "&parentId=" + Convert.ToInt32(ParentId.Value).ToString() + "&type=2'";
                // Keeps rows ticked when the grid is rebound while SelectAll is on, such as after
                // a page change.
                if (SelectAll.Checked)
                {
                    HtmlInputCheckBox cb;
                    cb = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    cb.Checked = true;
                }
            }
		}

		/// <summary>
		/// The pager has already moved its page index, so rebinding loads the new page.
		/// </summary>
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			DataGridBind();
		}
}
}
