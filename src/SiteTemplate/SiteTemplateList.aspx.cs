/*
 * Lists site templates in a paged grid, with an edit link on each row and bulk delete driven by
 * checkboxes. On first load the grid is bound twice: first with all templates, then with the
 * current page. The delete button also gets its skin image and a client del() hook at that point.
 * Paging, deleting and the select-all checkbox each rebind the grid or walk its items. The pager's
 * record count comes from a separate fetch of every template, so the pager can size itself while
 * the grid holds only one page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls; 
namespace Admin.SiteTemplate
{
	/// <summary>
	/// SiteTemplateList 的摘要说明。
	/// </summary>
	public class SiteTemplateList : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.DataGrid grdSiteExchange;
		/// <summary>
		/// Data-access object shared by PageDataGrid; a new one is created with each page instance.
		/// </summary>
		public DataAccess.DAOWeb_SitTemplateExchange daoWeb_SitTemplateExchang = new DataAccess.DAOWeb_SitTemplateExchange();
 
		protected string SkinPath
		{
			get {return Skin;}
			set {Skin=value;}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				grdDataBinder();
				// The image path is relative to the parent folder, e.g. skin "skin1" gives
				// "../skin1/images/delete.gif".
				SubjectDelete.ImageUrl="../" + SkinPath + "/images/delete.gif";
				// When the client del() function returns false, the browser cancels the click and
				// no delete postback happens.
				SubjectDelete.Attributes["onClick"]="javascript:return del();";
				PageDataGrid();
			}
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			// The pager has already changed CurrentPageIndex, so rebinding fetches the newly
			// chosen page.
			PageDataGrid(); 
		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int flg = 0;
			try
			{
				DataAccess.DAOWeb_SitTemplateExchange theDAOWeb_SitTemplateExchange = new DataAccess.DAOWeb_SitTemplateExchange();

				// Each row's key comes from DataKeys at the row's item index, and only checked
				// rows are deleted. flg holds only the result of the last delete call, so the
				// success alert reflects the last checked row alone. With nothing checked, flg
				// stays 0 and no message is shown.
				foreach(DataGridItem nextItem in grdSiteExchange.Items)
				{
					HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
					int id=Convert.ToInt32(grdSiteExchange.DataKeys[nextItem.ItemIndex]);
					IsSelected = (HtmlInputCheckBox) nextItem.FindControl("IsSelected");
					if(IsSelected.Checked)
					{
						flg =  theDAOWeb_SitTemplateExchange.DeleteSiteTemplate(id);
					} 
				}

				// Rebinds the current page so the deleted rows disappear from the grid.
				this.PageDataGrid();
				if(flg ==1)
					Response.Write("<script language=javascript>alert('模版管理信息删除成功！');</script>");
			}
			catch(Exception)
			{
				// Any exception ends the loop early. Rows deleted before the exception stay
				// deleted, and the grid is not rebound.
				Response.Write("<script language=javascript>alert('模版管理信息删除失败！');</script>");
			}

		}

		/// <summary>
		/// Sets every row's checkbox to match SelectAll. The same handler is also wired to the
		/// grid's SelectedIndexChanged event.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SelectAll.Checked)
			{
				foreach(DataGridItem nextItem in grdSiteExchange.Items)
				{
					HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
					IsSelected = (HtmlInputCheckBox) nextItem.FindControl("IsSelected");
					IsSelected.Checked=true;				
				}
			}
			else
			{
				foreach(DataGridItem nextItem in grdSiteExchange.Items)
				{
					HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
					IsSelected = (HtmlInputCheckBox) nextItem.FindControl("IsSelected");
					IsSelected.Checked=false;				
				}
			}
		}



		/// <summary>
		/// 绑定项目信息到网页显示
		/// </summary>
		public void grdDataBinder()
		{
			DataSet ds=new DataSet();
			DataAccess.DAOWeb_SitTemplateExchange theDAOWeb_SitTemplateExchange = new DataAccess.DAOWeb_SitTemplateExchange();
			ds = theDAOWeb_SitTemplateExchange.GetAllSitTemplateExchange();
			this.grdSiteExchange.DataSource     = ds;
			this.grdSiteExchange.DataBind(); 
		}

		/// <summary>
		/// 绑定项目信息到网页显示
		/// </summary>
		public void PageDataGrid()
		{
			// The pager index is zero-based and the data access expects a one-based page, so index
			// 0 requests page 1.
			DataSet ds = daoWeb_SitTemplateExchang.SelectBySortId(TPager1.PageSize, TPager1.CurrentPageIndex+1);
			DataSet dsSum = daoWeb_SitTemplateExchang.GetAllSitTemplateExchange();   
			if((null==ds)||(ds.Tables[0].Rows.Count==0))
			{       
				this.Msg.Visible=true; 
			}
			else
			{        
				this.Msg.Visible=false; 
			}     
			this.grdSiteExchange.DataSource =ds  ;
			this.grdSiteExchange.DataBind();
			// The total comes from the full list's row count, e.g. 23 templates with a page size
			// of 10 gives 3 pages.
			if ((null!=dsSum)&&(dsSum.Tables[0].Rows.Count>0))
				this.TPager1.RecordCount =dsSum.Tables[0].Rows.Count;
			else
				this.TPager1.RecordCount =0;
		}
		 
		private void grdSiteExchange_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// Only data rows are handled; header, footer and pager rows have no DataRowView.
			if((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
			{
				DataRow dr=((DataRowView)e.Item.DataItem).Row;
				int intAirid=0;

				if (!dr.IsNull("ID"))
					intAirid=Convert.ToInt32(dr["ID"]);
 
			 
				HtmlImage EditButton= new HtmlImage();
				EditButton=(HtmlImage)e.Item.FindControl("EditButton");
	
				EditButton.Src=("../" + SkinPath +"/images/icon3.gif");
				EditButton.Attributes ["style"]="cursor:hand";
				// A null ID falls back to 0, giving a link of
				// EditSiteTemplateInfo.aspx?Subject_ID=0.
				EditButton.Attributes ["onclick"]="javascript:window.location='EditSiteTemplateInfo.aspx?Subject_ID="+intAirid.ToString()+"'";
				// Keeps rebound rows checked while SelectAll is on, so changing the page does not
				// clear the selection.
				if(this.SelectAll.Checked)
				{
					//插入HMTL元素来选中CheckBoxing
					HtmlInputCheckBox IsSelected = new HtmlInputCheckBox();
					IsSelected=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					IsSelected.Checked=true;
				}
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
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.grdSiteExchange.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdSiteExchange_ItemDataBound);
			this.grdSiteExchange.SelectedIndexChanged += new System.EventHandler(this.SelectAll_CheckedChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

	}
}
