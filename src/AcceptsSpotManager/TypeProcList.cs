/*
 * Shows a paged grid of accept-proc types, ten per page, with select-all, bulk delete and editable
 * sort sequences. The search criteria are created on the first request and kept in ViewState
 * through the search property, so paging and sorting postbacks reuse the same filter. PageDataGrid
 * asks the DAO for one page plus the total count and passes that count to TPager1. Deleting a type
 * also deletes the procs that reference it, inside a transaction.
 */
using System.Data;
using Common;
using DataAccess;
using DataBase;
using System;
using DataCommon;
using DataCommon.SearchModel;
using Beyondbit.CService.WebControls;
using AjaxPro;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.AcceptsSpotManager
{
	/// <summary>
	/// 受理事项类别列表
	/// </summary>
	public class TypeProcList : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.ImageButton SortSEQUENCE;
		protected System.Web.UI.HtmlControls.HtmlTableCell adminVisble;

		/// <summary>
		/// 加载页
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// This must match search.PageSize in PageDataGrid; if they differ, the pager's page
			// count no longer matches the rows actually returned.
			TPager1.PageSize = 10;			
			// The client-side del() function decides whether the delete postback happens; when it
			// returns false, the postback is cancelled.
			SubjectDelete.Attributes["onClick"] = "javascript:return del();";
            
			if(!IsPostBack) 
			{
				SearchProcType Search=new SearchProcType();
				//模式为0 系统管理员或数据超级维护员 则取符合条件的全部数据
				if(!IsAdmin()) Search.DT_ID= Convert.ToInt32(Session["orgDn"]);
				// Assigning the search criteria stores them in ViewState, which is how later
				// postbacks keep the same filter.
				this.search=Search;
				PageDataGrid();
			}
		}

		private void IsVisble(bool IsVisble)
		{
			adminVisble.Visible=IsVisble;
			// Columns are addressed by fixed position, so reordering the grid template changes
			// which columns this hides.
			grdBusLine.Columns[4].Visible=IsVisble;
			grdBusLine.Columns[3].Visible=IsVisble;
		}

		/// <summary>
		/// 加载mygrade
		/// </summary>
		private void PageDataGrid()
		{
			DAOWeb_TB_ACCEPTPROCTYPE dao = new DAOWeb_TB_ACCEPTPROCTYPE();
			search.IsGetRecordCount = true;
			// The pager index is zero-based and the DAO page is one-based; pager index 0 requests
			// page 1, and index 2 requests page 3.
			search.CurrentPage = TPager1.CurrentPageIndex + 1;
			search.IsPagination = true;
			search.PageSize = 10;
			DataSet ds = dao.GetTB_ACCEPTPROCTYPEListPage(search);
			// RecordCount is filled by the DAO call above because IsGetRecordCount is set, so it
			// must be read after that call.
			int RecordCount = search.RecordCount;
			PublicMethod.DataBindGrid(grdBusLine, ds);

			if (RecordCount > 0)
			{
				Msg.Visible = false;
				TPager1.RecordCount = RecordCount;
			}
			else
			{
				// With no records, the empty-list message appears and the pager count is reset to
				// 0, so no page links are offered.
				Msg.Visible = true;
				TPager1.RecordCount = 0;
			}
		}

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if (SelectAll.Checked==true)
			{
				foreach(DataGridItem oItem in grdBusLine.Items)
				{
					HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
					// Each grid row template must contain an HtmlInputCheckBox with the ID
					// IsSelected; otherwise the cast yields null and the next line throws.
					IsSelected = (HtmlInputCheckBox)oItem.FindControl("IsSelected"); 
					IsSelected.Checked = true; 
				}
			}
			else
			{
				foreach(DataGridItem oItem in grdBusLine.Items)
				{
					HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
					IsSelected = (HtmlInputCheckBox)oItem.FindControl("IsSelected"); 
					IsSelected.Checked = false; 
				}}
		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// One transaction executive is shared across the loop, and Execute is called once per
			// selected row.
			ISQLTransactionExecutive tranCon = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			DAOWeb_TB_ACCEPTPROCTYPE dao = new DAOWeb_TB_ACCEPTPROCTYPE();
			DAOWeb_TB_ACCEPTPROC procdao=new DAOWeb_TB_ACCEPTPROC();
			try
			{
				foreach(DataGridItem oItem in grdBusLine.Items)
				{
					HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
					IsSelected=(HtmlInputCheckBox)oItem.FindControl("IsSelected"); 
					int myKey=Convert.ToInt32(grdBusLine.DataKeys[oItem.ItemIndex]);
					if (IsSelected.Checked==true)
					{
						// For each selected type, its procs are queued for deletion before the
						// type itself so that no proc is left pointing at a removed type.
						tranCon.AddCommand(procdao.DeleteTB_ACCEPTPROCByAP_TypeTran(myKey));
						tranCon.AddCommand(dao.DeleteTB_ACCEPTPROCTYPEByAT_IDTran(myKey));
						// The first failed Execute throws and stops the loop; rows processed
						// before it are not rolled back by this code.
						if(!tranCon.Execute()) throw new Exception("删除类别失败，请重试");
					}
				}
				// Reloading the list page rebuilds the grid so that the deleted types disappear.
				this.AlertMessage("","TypeProcList.aspx",false);
			}
			catch (System.Exception ex)
			{
				this.AlertMessage(ex.Message);
			}
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			// The pager has already moved to the new index, and PageDataGrid reads
			// TPager1.CurrentPageIndex to fetch that page.
			PageDataGrid();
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
			this.SortSEQUENCE.Click += new System.Web.UI.ImageClickEventHandler(this.SortSEQUENCE_Click);
			this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
			this.SubjectDelete.Click+=new ImageClickEventHandler(SubjectDelete_Click);
			this.grdBusLine.ItemDataBound +=new DataGridItemEventHandler(grdBusLine_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		
	
		/// <summary>
		/// 给listgrid数据集绑定枚举
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void grdBusLine_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// Header, footer and separator rows have no data row, so only item and alternating
			// rows are processed.
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				System.Data.DataRow dr = ((System.Data.DataRowView)e.Item.DataItem).Row;
				string s_id = string.Empty;
				// When AT_ID is null, the edit link is built with an empty AT_ID, which opens
				// TypeProcOperat in add mode.
				if(!dr.IsNull("AT_ID")) s_id = dr["AT_ID"].ToString();
				HtmlImage EditButton = new HtmlImage();
				EditButton = (HtmlImage)e.Item.FindControl("EditButton");
				EditButton.Attributes["style"] = "cursor:hand";
				EditButton.Attributes["onclick"] = "javascript:window.location='TypeProcOperat.aspx?AT_ID="+s_id+"'";
				
				//引用了外部CHECKBOX选择所有所有的事项
				if (this.SelectAll.Checked==true)
				{
					HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
					IsSelected = (HtmlInputCheckBox)e.Item.FindControl("IsSelected"); 
					IsSelected.Checked = true; 
				}
			}
		}

		/// <summary>
		/// 排序
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SortSEQUENCE_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DAOWeb_TB_ACCEPTPROCTYPE dao=new DAOWeb_TB_ACCEPTPROCTYPE();
			// One model instance is reused for every row; each pass overwrites AT_ID and
			// AT_SEQUENCE before saving.
			DTOWeb_TB_ACCEPTPROCTYPE model=new DTOWeb_TB_ACCEPTPROCTYPE();
			foreach(DataGridItem oItem in grdBusLine.Items)
			{
				int key=Convert.ToInt32(grdBusLine.DataKeys[oItem.ItemIndex]);
				model.AT_ID=key;
				TextBox txtSequence = (TextBox)oItem.FindControl("txtSequence");
				try
				{
					// A missing or blank sequence box saves 0; for example, "" becomes 0 and "12"
					// becomes 12.
					model.AT_SEQUENCE=((txtSequence!=null) && (txtSequence.Text!="") )?Convert.ToInt32(txtSequence.Text):0;
				}
				catch(FormatException)
				{
					// A row whose text is not numeric, or is too large for an int, is skipped and
					// keeps its stored sequence.
					continue;
				}
				catch(OverflowException)
				{
					continue;
				}
				dao.UpdateTYPESequence(model);
			}
			// The grid is rebound after all updates so that the new order shows on the current
			// page.
			this.PageDataGrid();
		}

		/// <summary>
		/// 查询条件
		/// </summary>
		private DataCommon.SearchModel.SearchProcType search
		{
			get
			{
				// When nothing is stored yet, a new criteria object is created and put into
				// ViewState; changes later made to that object, such as the page number, are saved
				// with the page's ViewState.
				if(this.ViewState["search"]==null)
				{
					DataCommon.SearchModel.SearchProcType o = new DataCommon.SearchModel.SearchProcType();
					this.ViewState["search"]= o;
					return o;
				}
				else return this.ViewState["search"] as DataCommon.SearchModel.SearchProcType;
			}
			set
			{
				this.ViewState["search"] =value;
			}
		}
	}
}
