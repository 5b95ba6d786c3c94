/*
 * Lists work categories one page at a time and handles deleting and re-ordering them. PageDataGrid
 * is the shared rebind path, called on first load, on pager changes and after sequence saves. It
 * fetches one page for the grid and the full list for the pager's record count. While binding,
 * each row gets an edit link that carries its SW_ID to SortWorkModify.aspx. Delete and re-order
 * read each row's key from grdBusLine.DataKeys by item index, so they act on the rows currently in
 * the grid.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using Common;
using DataAccess;
using Beyondbit.CService.WebControls;

namespace Admin.SortWorkManager
{
	/// <summary>
	/// SortWorkList 的摘要说明。
	/// </summary>
	public class SortWorkList : ParentPage
	{
		protected string SkinPath
		{
			get{return  this.Skin;}
			set{this.Skin=value;}
		}
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.ImageButton SortAdd;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.ImageButton SortSEQUENCE;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack) 
			{
				TPager1.PageSize=10;
				SubjectDelete.ImageUrl="../"+SkinPath+"/images/delete.gif";
				// The return value of the client del() function decides the postback: returning
				// false cancels the click before it reaches SubjectDelete_Click.
				SubjectDelete.Attributes["onClick"]="javascript:return del();";
				PageDataGrid();
				

			}
		}
		
		/// <summary>
		/// Binds every category without paging and without the row-number column that PageDataGrid
		/// adds.
		/// </summary>
		public void grdDataBinder()
		{
			DAOWeb_TB_SORTWORK dao=new DAOWeb_TB_SORTWORK();
			Common.DataBindDataGrid.BindDg(grdBusLine,dao.GetAllSortDs());
		}
		/// <summary>
		/// Ticks or clears the IsSelected checkbox in every row currently in the grid to match
		/// SelectAll.
		/// </summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SelectAll.Checked==true)
			{
				foreach(DataGridItem DataGridI in grdBusLine.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox ck=new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					ck=(System.Web.UI.HtmlControls.HtmlInputCheckBox)DataGridI.FindControl("IsSelected");
					ck.Checked=true;
				}
			}
			else
			{
				foreach(DataGridItem DataGridI in grdBusLine.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox ck=new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					ck=(System.Web.UI.HtmlControls.HtmlInputCheckBox)DataGridI.FindControl("IsSelected");
					ck.Checked=false;
				}
			}
		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			
			// intFlag is overwritten for each checked row, so the message reflects the last
			// delete. With no row checked it stays 0 and the failure message shows. Any exception,
			// including a row without an IsSelected control, also ends in the failure message.
			int intFlag=0;
			try
			{
				DataAccess.DAOWeb_TB_SORTWORK daoSortWork = new DataAccess.DAOWeb_TB_SORTWORK();
				foreach(DataGridItem DataGridI in grdBusLine.Items)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox ck =new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					int Iid=Convert.ToInt32(grdBusLine.DataKeys[DataGridI.ItemIndex]);
					ck=(System.Web.UI.HtmlControls.HtmlInputCheckBox)DataGridI.FindControl("IsSelected");
					if(ck.Checked==true)
					{
						intFlag=daoSortWork.DeleteSortWork(Iid);				
						
					}
				}
				if(intFlag==1)
					AlertMessage("类别删除成功！","SortWorkList.aspx",false);		
				else
					AlertMessage("类别删除失败！");
			}
			catch(Exception)
			{
				AlertMessage("类别删除失败！");
			}
		}
		
		//自定义分页函数
		public void PageDataGrid()
		{
			DAOWeb_TB_SORTWORK daoSortWork = new DAOWeb_TB_SORTWORK();
			// The pager index is shifted by one before the call: CurrentPageIndex 0 with PageSize
			// 10 passes 10 and 1.
			DataSet ds=daoSortWork.SelectViewBySortID (TPager1.PageSize,TPager1.CurrentPageIndex+1);
			DataSet dsCount = daoSortWork.GetAllSortDs();
			
			// Msg is shown when the page query returns no data.
			if (PublicMethod.isDSExists(ds)==false)
				this.Msg.Visible=true;
			else
				this.Msg.Visible=false;
			// col numbers rows within the current page only, so every page starts again at 1, 2, 3
			// rather than showing each row's position in the whole list.
			ds.Tables[0].Columns.Add("col");
			for (int i=0;i<ds.Tables[0].Rows.Count;i++)
				ds.Tables[0].Rows[i]["col"]=(i+1).ToString();
			PublicMethod.DataBindGrid(grdBusLine,ds);
			// The record count comes from the full list so the pager can work out its page count;
			// with no data it is 0.
			if (PublicMethod.isDSExists(dsCount) == true) 
			{
				TPager1.RecordCount=dsCount.Tables[0].Rows .Count ; 
			} 
			else 
			{
				TPager1.RecordCount=0;
			}
		}

		protected Beyondbit.CService.WebControls.TPager TPager1;
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}

		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if((e.Item.ItemType==ListItemType.Item)||(e.Item.ItemType==ListItemType.AlternatingItem))
			{
				DataRow dr=((DataRowView)e.Item.DataItem).Row;
			
				int swId = 0;
				// A null SW_ID leaves swId at 0, and the edit link then points to swid=0.
				if(!(dr.IsNull("SW_ID")))
					swId=Convert.ToInt32(dr["SW_ID"]);
				System.Web.UI.HtmlControls.HtmlImage EditButton=new System.Web.UI.HtmlControls.HtmlImage();
				EditButton=(System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
				EditButton.Attributes["style"]="cursor:hand";
				EditButton.Attributes["onclick"]="javascript:window.location='SortWorkModify.aspx?swid="+swId.ToString()+"'";
				
				// Re-ticks the row while SelectAll is on, so the selection carries over a rebind
				// such as a page change.
				if (SelectAll.Checked) { 
					System.Web.UI.HtmlControls.HtmlInputCheckBox ck=new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					ck=(System.Web.UI.HtmlControls.HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					ck.Checked=true;
				}
				
			}
		}

		private void grdBusLine_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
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
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void SortSEQUENCE_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			DAOWeb_TB_SORTWORK daoSortWork = new DAOWeb_TB_SORTWORK();
			DataCommon.DTOWeb_TB_SORTWORK dtoSortWork=new DataCommon.DTOWeb_TB_SORTWORK();
			int intSortID;
			foreach(DataGridItem DataGridI in grdBusLine.Items)
			{
				//获取当前指定行的类别ID			
				intSortID=Convert.ToInt32(grdBusLine.DataKeys[DataGridI.ItemIndex]);
				// The same DTO is reused for every row, and both SW_ID and SW_SEQUENCE are set on
				// each pass before the update.
				dtoSortWork.SW_ID=intSortID;
				System.Web.UI.WebControls.TextBox tbx=(System.Web.UI.WebControls.TextBox)DataGridI.FindControl("txtSequence");
				// A row with non-numeric text is skipped.
				if(tbx!=null && tbx.Text!="" && !int.TryParse(tbx.Text, out int number))
					continue;
				// An empty box, or a row without txtSequence, saves 0. Text "12" saves 12, while
				// "99999999999" fails TryParse and is skipped above.
				dtoSortWork.SW_SEQUENCE=(tbx!=null && tbx.Text!="")?Convert.ToInt32(tbx.Text):0;
				daoSortWork.UpdateSortWorkSequence(dtoSortWork);
			}
			PageDataGrid();
		}
	}
}
