/*
 * Lists the records linked to the as_id query value in a paged grid, with a per-row edit link and
 * batch delete. Page_Load checks as_id and, on the first request, stores the search criteria in
 * ViewState through the search property, then calls PageDataGrid. Pager changes call PageDataGrid
 * again with the same stored criteria. ItemDataBound points each row's edit image at the edit
 * page, and SubjectDelete_Click deletes the checked rows one at a time, then reloads this page.
 */
#region

using System;
using System.Data;
using System.Data.SqlTypes;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Beyondbit.CService.WebControls;
using Common;
using DataAccess;
using DataCommon;
using DataCommon.SearchModel;

#endregion

namespace Admin.AcceptsSpotManager
{
	public partial class ProcAcceptInfo : ParentPage
	{
		
		protected CheckBox SelectAll;
		protected ImageButton SubjectDelete;
		protected DataGrid grdBusLine;
		protected Label Msg;
		protected TPager TPager1;
		protected HtmlTableCell adminVisble;
		protected Label lblAccepSortName;
		private void Page_Load(object sender, EventArgs e)
		{
         
			if(Request.QueryString["as_id"]!=null && Request.QueryString["as_id"].ToString()!="")
			{
				TPager1.PageSize=10;
				// The client-side del() must return true for the delete postback to happen.
				SubjectDelete.Attributes["onClick"] = "javascript:return del();";

				if(!IsPostBack)
				{
                    // The heading uses the name looked up by as_id.
                    lblAccepSortName.Text = GetAcceptNameByAs_ID() + "网下受理点：";

					SearchAcceptProc  SearchPara = new SearchAcceptProc();
					if(IsAdmin())
                    {
                        SearchPara.DT_ID = Session["orgDn"].ToString();
                        SearchPara.S_AS_ID =Request.QueryString["as_id"].ToString().Trim();
                    }
                    else
					{
                        SearchPara.DT_ID = Session["orgDn"].ToString();
                        SearchPara.S_AS_ID = Request.QueryString["as_id"].ToString().Trim();
					}
					// Kept in ViewState so later pager postbacks reuse the same criteria.
					search = SearchPara;
					PageDataGrid();
				}
			}
			else
				AlertMessage("非法访问", "AcceptsSpotList.aspx",false);

		}
		#region IsVisble
		
		private void IsVisble(bool IsVisble)
		{
            adminVisble.Visible = IsVisble;
            grdBusLine.Columns[4].Visible = IsVisble;
		}

		#endregion
        //根据as_id查询受理点名称 实现标题和事项标题一致
        private string GetAcceptNameByAs_ID()
        {
            DAOWeb_TB_ACCEPTSSPOT dao = new DAOWeb_TB_ACCEPTSSPOT();
            DTOWeb_TB_ACCEPTSSPOT model = dao.GetTB_ACCEPTSSPOTModel(Convert.ToInt32(Request.QueryString["as_id"]));
            return model.AS_Name;
        }


		#region PageDataGrid
		/// <summary>
		/// Creates and stores empty criteria when none exist, so the getter never returns null for
		/// a fresh page. The criteria type must be serializable to round-trip through ViewState.
		/// </summary>
		private SearchAcceptProc search
		{
			get
			{
				if(ViewState["search"] == null)
				{
					SearchAcceptProc SearchModel = new SearchAcceptProc();
					ViewState["search"] = SearchModel;
					return SearchModel;
				}
				return ViewState["search"] as SearchAcceptProc;
			}
			set
			{
			
				ViewState["search"] = value;
			}

		}
		private void PageDataGrid()
		{
			DAOWeb_TB_ACCEPTPROC dao = new DAOWeb_TB_ACCEPTPROC();
			search.IsGetRecordCount   = true;
			// The pager index is zero-based and the query page is one-based, so index 0 requests
			// page 1.
			search.CurrentPage        = TPager1.CurrentPageIndex + 1;
			search.IsPagination       = true;			
			search.PageSize			  = 10;
            search.S_AS_ID = Request.QueryString["as_id"].ToString(); 
			DataSet ds		 = dao.GetTB_ACCEPTPROC_ListPage(search);
			// RecordCount is read only after the list query has run with IsGetRecordCount set.
			int recordCount  = search.RecordCount;

			Common.PublicMethod.DataBindGrid(grdBusLine,ds);
			
			if(recordCount > 0)
			{
				Msg.Visible          = false;
				TPager1.RecordCount  = recordCount;
			}
			else
			{	
				Msg.Visible			 = true;
				TPager1.RecordCount  = 0;
			}

		}
		#endregion

        //全选
		private void SelectAll_CheckedChanged(object sender, EventArgs e)
		{
			// Sets or clears every row checkbox. ItemDataBound reapplies the checked state when
			// the grid is bound again.
			if(SelectAll.Checked)
			{
				foreach(DataGridItem item in grdBusLine.Items)
				{
					HtmlInputCheckBox cb = new HtmlInputCheckBox();
					cb = (HtmlInputCheckBox)item.FindControl("IsSelected");
					cb.Checked = true;
				}
			}
			else
			{
				foreach(DataGridItem item in grdBusLine.Items)
				{
					HtmlInputCheckBox cb = new HtmlInputCheckBox();
					cb = (HtmlInputCheckBox)item.FindControl("IsSelected");
					cb.Checked = false;
				}
			}
		}

        //批量删除
		private void SubjectDelete_Click(object sender, ImageClickEventArgs e)
		{
            int i = 0; 
            int as_id = Convert.ToInt32(Request.QueryString["as_id"]);
			try
			{
				DAOWeb_TB_ACCEPTPROC daobuss= new DAOWeb_TB_ACCEPTPROC ();
				// Deletes checked rows in grid order and stops at the first result other than 1.
				// Rows deleted before that stay deleted.
				foreach(DataGridItem item in grdBusLine.Items)
				{
					HtmlInputCheckBox cb=new HtmlInputCheckBox();
					int BusId=Convert.ToInt32(grdBusLine.DataKeys[item.ItemIndex]);
					cb=(HtmlInputCheckBox)item.FindControl("IsSelected");
					if(cb.Checked==true)
                    {
                        i = daobuss.DeleteTB_ACCEPTPROC(BusId);
						if(i!=1)
							throw new Exception("删除失败");
                    }
				}
				// Redirecting to this page reloads the list without the deleted rows.
				AlertMessage("", "ProcAcceptInfo.aspx?as_id=" + as_id, false);
			}
			catch(Exception Ex)
			{
				AlertMessage(Ex.Message);
			}
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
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
			this.SelectAll.CheckedChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

        //写数据
		private void grdBusLine_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
            // Only data rows get an edit link; header and footer rows are skipped.
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                DataRow dr = ((DataRowView)e.Item.DataItem).Row;
                string ap_id = string.Empty;
                if (!dr.IsNull("AP_ID"))
                    ap_id = dr["AP_ID"].ToString();

                HtmlImage hi = new HtmlImage();
                hi = (HtmlImage)e.Item.FindControl("EditButton");
                hi.Attributes["style"] = "cursor:hand";
                // A null AP_ID gives an empty AP_ID parameter. Both values are encoded so they are
                // safe to place inside the single-quoted script.
                hi.Attributes["onclick"] = @"javascript:window.location='ProcAcceptsAdd.aspx?AP_ID=" + UrlParam(ap_id) + "&AS_ID=" + UrlParam(Request.QueryString["as_id"].ToString()) + "'";
               
                if (SelectAll.Checked)
                {
                    HtmlInputCheckBox cb = new HtmlInputCheckBox();
                    cb = (HtmlInputCheckBox)e.Item.FindControl("IsSelected");
                    cb.Checked = true;
                }
            }

        }

        //编码URL参数值
        private static string UrlParam(string value)
        {
            if (value == null)
                return "";
            return HttpUtility.UrlEncode(value).Replace("'", "%27");
        }
	}
}
