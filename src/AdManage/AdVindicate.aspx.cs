/*
 * Lists bus line records in a paged grid, with an edit link per row and checkbox-based deletion.
 * On the first request the full list is bound, then PageDataGrid replaces it with the current page
 * and gives the pager the total row count. The select-all box sets every row checkbox. The delete
 * button removes each checked row by the grid's key and then binds the list again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;

namespace Admin.AdManage
{
	/// <summary>
	/// AdVindicate 的摘要说明。
	/// </summary>
	public class AdVindicate : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.DropDownList ddlApName;
		/// <summary>
		/// Used by PageDataGrid. The other methods create their own data access objects.
		/// </summary>
		public DAOWeb_BusLine daoWeb_BusLine = new DAOWeb_BusLine();
		protected string SkinPath 
		{
			set
			{
				this.Skin = value;
			}
			get
			{
				return this.Skin;
			}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// This full binding is replaced at once by the paged binding below.
				grdDataBinder();
				this.SubjectDelete.ImageUrl="../"+SkinPath+"/images/delete.gif";
				// The click posts back only when the client function del() does not return false.
				this.SubjectDelete.Attributes["onClick"]="javascript:return del();";
				this.PageDataGrid();
			}
			
		}
		public void grdDataBinder()
		{
			System.Data.DataSet ds = new System.Data.DataSet();
			DAOWeb_BusLine dWbBusLine = new DAOWeb_BusLine();
			ds = dWbBusLine.GetAllBusLine();
			grdBusLine.DataSource = ds;
			grdBusLine.DataBind();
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
			this.grdBusLine.SelectedIndexChanged += new System.EventHandler(this.grdBusLine_SelectedIndexChanged);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SelectAll.Checked)
			{
				foreach(DataGridItem item in grdBusLine.Items)
				{
					
					HtmlInputCheckBox CheckBoxInfo = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					// Each row must contain an HtmlInputCheckBox with id IsSelected; otherwise the
					// lookup yields null and setting Checked throws.
					CheckBoxInfo=(HtmlInputCheckBox)item.FindControl("IsSelected");
					CheckBoxInfo.Checked=true;
				}
			}
			else
			{
				foreach(DataGridItem  item in grdBusLine.Items)
				{
					HtmlInputCheckBox CheckBoxInfo = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					CheckBoxInfo=(HtmlInputCheckBox)item.FindControl("IsSelected");
					CheckBoxInfo.Checked=false;
				}
			}
		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int flag=0;
			try
			{
				DAOWeb_BusLine DAOWeb_BusLine= new DAOWeb_BusLine();

				foreach(DataGridItem item in grdBusLine.Items)
				{
					HtmlInputCheckBox CheckBoxInfo = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					// The grid's key at the row's item index is used as the bus line id.
					int ID=Convert.ToInt32(grdBusLine.DataKeys[item.ItemIndex]);
					CheckBoxInfo=(HtmlInputCheckBox)item.FindControl("IsSelected");
					// flag keeps only the last deletion's result. For example, if three checked
					// rows return 1, 1 and 0, no success message appears.
					if (CheckBoxInfo.Checked) flag=DAOWeb_BusLine.DeleteBusLine(ID);
				}
				grdDataBinder();		
				// Binding the page again after the full binding leaves the grid showing only the
				// current page.
				PageDataGrid();
				if(flag==1)
				{
					Response.Write("<script language=javascript>alert('公交线路信息删除成功！');</script>");
				}
			}
			catch(Exception)
			{
				// An exception stops the loop, but rows deleted before it stay deleted.
				Response.Write("<script language=javascript>alert('公交线路信息删除失败！');</script>");
			}
		}

		public void PageDataGrid()
		{
			// The pager index starts at zero and the query takes one-based page numbers, so index
			// 0 asks for page 1.
			System.Data.DataSet ds=daoWeb_BusLine.SelectBySortId(TPager1.PageSize,TPager1.CurrentPageIndex+1);
			System.Data.DataSet dsAll=this.daoWeb_BusLine.GetAllBusLine();
			if (ds==null||ds.Tables[0].Rows.Count==0) Msg.Visible=true;
			else this.Msg.Visible=false;
			grdBusLine.DataSource=ds;
			this.grdBusLine.DataBind();
			// The pager receives the count of all rows from a second full query; for example, 23
			// lines give RecordCount 23.
			if (dsAll!=null&&dsAll.Tables[0].Rows.Count>0) 
				TPager1.RecordCount=dsAll.Tables[0].Rows.Count;
			else
				TPager1.RecordCount=0;
			
		}



		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			this.PageDataGrid();
		}

		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only data rows get the edit link; header and footer rows are skipped.
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				System.Data.DataRow dr=((System.Data.DataRowView)e.Item.DataItem).Row;
				int sui=0;
				// A null ID produces a link with Subject_ID=0.
				if(!dr.IsNull("ID")) sui=System.Convert.ToInt32(dr["ID"]);
				HtmlImage HtmlImage = new HtmlImage();
				HtmlImage=(HtmlImage)e.Item.FindControl("EditButton");
				HtmlImage.Src="../"+SkinPath+"/images/icon3.gif";
				HtmlImage.Attributes["style"]="cursor:hand";
				HtmlImage.Attributes["onclick"]="javascript:window.location='../UserManager/EditBusLine.aspx?Subject_ID=" + sui.ToString() + "'";
				// While select-all is checked, rows bound after paging also come up checked.
				if(SelectAll.Checked)
				{
					HtmlInputCheckBox CheckBoxInfo = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					CheckBoxInfo=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					CheckBoxInfo.Checked=true;
				}  
			}
		}

		private void grdBusLine_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
