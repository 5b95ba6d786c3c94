/*
 * Lists company records in a paged grid filtered by audit state, and lets an administrator delete
 * checked rows or save per-row sort numbers. The hidden field audit_status carries the current
 * filter ("0", "1" or "2") across postbacks. The tab strip sets that filter and resets the pager.
 * Every rebind goes through PageDataGrid, which asks GetSubjectBySTID for one page plus the total
 * count. Row binding adds an edit link per company and reapplies the select-all state, so checked
 * boxes survive paging.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.IO; //文件处理用的命名空间
using Microsoft.Web.UI.WebControls;

namespace Admin.CompanyInfoManager
{
	/// <summary>
	/// companyList 的摘要说明。
	/// </summary>
	public class companyList : ParentPage
	{
		protected System.Web.UI.WebControls.ImageButton SortSEQUENCE;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
	
		protected Beyondbit.CService.WebControls.TPager TPager1;

		/// <summary>
		/// Each handler replaces this instance with a fresh one before use, so no data-access state
		/// carries between calls.
		/// </summary>
		DataAccess.DAOWeb_CompanyInfo companyDAO = new  DataAccess.DAOWeb_CompanyInfo();
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.HtmlControls.HtmlInputHidden audit_status;
		protected Microsoft.Web.UI.WebControls.TabStrip TabStrip1;

		protected string SkinPath
		{
			// Wraps Skin from ParentPage; Page_Load uses it to build the delete button's image
			// path, e.g. a skin of "blue" gives "../blue/images/delete.gif".
			get{return Skin;}
			set{Skin=value;}
		}

		#region SelectAll.CheckedChanged
		private void SelectAll_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// Runs on postback and only touches rows already in the grid; rows bound later get the
			// same state in grdBusLine_ItemDataBound.
			if(SelectAll.Checked)
			{
				foreach(DataGridItem ditem in grdBusLine.Items)
				{
					HtmlInputCheckBox IsSelected=new HtmlInputCheckBox();
					IsSelected=(HtmlInputCheckBox)ditem.FindControl("IsSelected");
					IsSelected.Checked=true;
				}
			}
			else
			{
				foreach(DataGridItem ditem in grdBusLine.Items)
				{
					HtmlInputCheckBox IsSelected=new HtmlInputCheckBox();
					IsSelected=(HtmlInputCheckBox)ditem.FindControl("IsSelected");
					IsSelected.Checked=false;
				}
			}
		}
		#endregion

		#region SubjectDelete_Click
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int Result=0;
			try
			{
				companyDAO = new  DataAccess.DAOWeb_CompanyInfo();
				foreach(DataGridItem ditem in grdBusLine.Items)
				{
					HtmlInputCheckBox IsSelected=new HtmlInputCheckBox();
					// DataKeys is indexed by the row's position on the current page, so only rows
					// of the visible page can be deleted.
					int ID=Convert.ToInt32(grdBusLine.DataKeys[ditem.ItemIndex]);
					IsSelected=(HtmlInputCheckBox)ditem.FindControl("IsSelected");
					if(IsSelected.Checked)
						Result=companyDAO.DeleteCompanyInfoByID(ID.ToString());
				}
				// Result holds only the value returned for the last checked row; with nothing
				// checked it stays 0 and the failure alert is shown.
				if(Result==1)
				

					AlertMessage("删除成功！","CompanyList.aspx",false);
				

				else
					AlertMessage("删除失败！");
			}
			
				catch(System.Exception)
			{
				AlertMessage("删除失败！");
			}
		}
		#endregion

		#region TPager.PagerChanged
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			// Reloads the page the pager now points to, keeping the filter stored in the hidden
			// field.
			PageDataGrid(this.audit_status.Value);	
		}
		#endregion
	
		#region grdBusLine_ItemDataBound
		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Header, footer and separator rows carry no data item, so only data rows are handled.
			if(e.Item.ItemType==ListItemType.AlternatingItem || e.Item.ItemType==ListItemType.Item)
			{
				DataRow _row=((DataRowView)e.Item.DataItem).Row;

				int _id=0;
				
				// A null id leaves 0, so the edit link then points at
				// companyInfo.aspx?id=0&type=update.
				if(!_row.IsNull("id"))
					_id=Convert.ToInt32(_row["id"]);
		
				HtmlImage edit_button1=new HtmlImage();
				edit_button1=(HtmlImage)e.Item.FindControl("EditButton");
				edit_button1.Attributes["style"] = "cursor:hand";
				edit_button1.Attributes["onclick"]="javascript:window.location='companyInfo.aspx?id="+_id.ToString()+"&type=update'";
				// Keeps select-all in effect after a rebind, such as a page change, since freshly
				// bound rows start unchecked.
				if (SelectAll.Checked)
				{
					HtmlInputCheckBox IsSelected=new HtmlInputCheckBox();
					IsSelected=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					IsSelected.Checked=true;
				}
			}
		}
		#endregion

		#region Page_Load
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Setup runs only on the first request; on postbacks the tabs and grid come from view
			// state and the filter from the hidden field.
			if(!IsPostBack)
			{
				SetTabStrip();
				this.audit_status.Value="0";
				this.PageDataGrid(this.audit_status.Value);
				SubjectDelete.ImageUrl="../"+SkinPath+"/images/delete.gif";
				// The client-side del() result decides whether the delete postback happens;
				// returning false cancels it.
				SubjectDelete.Attributes["onClick"]="javascript:return del();";
			}
		}
	
        public void PageDataGrid(string isAudit)
		{
			companyDAO = new DataAccess.DAOWeb_CompanyInfo();
			DataSet _ds=null;
			int count = 0;
			// TPager1 counts pages from 0 while the data call takes a 1-based index, so the first
			// page is requested as 1; count comes back holding the total matching records for the
			// pager.
			_ds=this.GetSubjectBySTID(isAudit,this.TPager1.PageSize,this.TPager1.CurrentPageIndex+1, ref count);
			this.grdBusLine.DataSource=_ds;
			this.grdBusLine.DataBind();
			this.TPager1.RecordCount=count;
		}

		public DataSet GetSubjectBySTID(string isAudit,int pageSize,int pageIndex, ref int count)
		{
			companyDAO = new DataAccess.DAOWeb_CompanyInfo();
			DataSet ds=companyDAO.GetCompanyByID(isAudit,pageSize,pageIndex, ref count);
			// A missing data set or an empty first table shows the Msg label instead of rows.
			if(ds==null || ds.Tables[0].Rows.Count==0)
			{
				this.Msg.Visible=true;
			}
			else
			{
				this.Msg.Visible=false;
			}
		
			return ds;
		}
		#endregion

		#region TabStrip事件处理
		public void SetTabStrip()
		{
			Tab ItemF=new Tab();
			Tab ItemT=new Tab();
			Tab ItemN=new Tab();
			
			
			// Clearing first keeps the three tabs from piling up if this is called again.
			this.TabStrip1.Items.Clear();
		
			ItemF.Text="待审核";
			ItemF.TabIndex=0;
			ItemF.ToolTip="待审核";
			ItemF.ID="TabItemF";
			TabStrip1.Items.Add(ItemF);

			ItemT.Text="审核通过";
			ItemT.TabIndex=1;
			ItemT.ToolTip="审核通过";
			ItemT.ID="TabItemT";
			TabStrip1.Items.Add(ItemT);
			
			ItemN.Text="审核不通过";
			ItemN.TabIndex=2;
			ItemN.ToolTip="审核不通过";
			ItemN.ID="TabItemN";
			TabStrip1.Items.Add(ItemN);
			
			TabStrip1.TabIndex=0;
		}


		
		#endregion

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches every event handler, including Page_Load, so it has to run
		/// during Init before the later page events fire.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// 不要使用代码编辑器修改此调用。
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
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.TabStrip1.SelectedIndexChange += new System.EventHandler(this.TabStrip1_SelectedIndexChange);
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}


		#endregion

		#region SortSEQUENCE排序处理
		private void SortSEQUENCE_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// One DTO instance is reused, with each row overwriting its ID and sequence before the
			// update call.
			DataCommon.DTOWeb_CompanyInfo info=new DataCommon.DTOWeb_CompanyInfo();
			companyDAO = new DataAccess.DAOWeb_CompanyInfo();
			
			foreach(DataGridItem ditem in grdBusLine.Items)
			{
				int ID=Convert.ToInt32(grdBusLine.DataKeys[ditem.ItemIndex]);
				info.ID=ID;
				TextBox txtSequence=(TextBox)ditem.FindControl("txtSequence");
				// A missing or blank sequence box stores 0; a row with non-numeric text is skipped.
				if(txtSequence!=null && txtSequence.Text!="" && !int.TryParse(txtSequence.Text, out int number))
					continue;
				info.sequence=(txtSequence!=null && txtSequence.Text!="")?Convert.ToInt32(txtSequence.Text):0;
				companyDAO.UpdateCompanyInfoSequence(info);
			}
			
			// Rebinding shows the new order under the same filter.
			PageDataGrid(this.audit_status.Value);
		}
		#endregion

		#region TabStrip选中事件
		private void TabStrip1_SelectedIndexChange(object sender, System.EventArgs e)
		{
			// Tabs 0, 1 and 2 map to filter values "0", "1" and "2"; each change returns to the
			// first page so the pager cannot point past the end of the new list.
			if(TabStrip1.SelectedIndex==0)
			{
				this.TPager1.CurrentPageIndex=0;
				this.audit_status.Value="0";
				this.PageDataGrid(this.audit_status.Value);
			}
			else if(TabStrip1.SelectedIndex==1)
			{
				this.TPager1.CurrentPageIndex=0;
				this.audit_status.Value="1";
				this.PageDataGrid(this.audit_status.Value);
			}
			else if(TabStrip1.SelectedIndex==2)
			{
				this.TPager1.CurrentPageIndex=0;
				this.audit_status.Value="2";
				this.PageDataGrid(this.audit_status.Value);
			}
		}
		#endregion
	
	}
}
