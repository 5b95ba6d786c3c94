/*
 * Lists air-quality records in a paged DataGrid with an edit link on each row, a select-all
 * checkbox and bulk delete. PageDataGrid fetches one page through SelectBySortId. It gets the
 * pager's total by loading every record with SelectAllAirMass and counting the rows. The first
 * load, paging and deletes all end in PageDataGrid. Each row's edit image opens EditAirMass.aspx
 * with the row's AirMassID passed as Subject_ID, the parameter EditAirMass reads.
 */
using System;
using System.Data;using System.Text;using System.Security.Cryptography; 
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Common;
using DataCommon;
using DataAccess;
using Beyondbit.CService.WebControls;

namespace Admin.AirMass
{
	/// <summary>
	/// VindicateAirMass 的摘要说明。
	/// </summary>
	public class VindicateAirMass : ParentPage
	{
		/// <summary>
		/// PageDataGrid uses this shared instance; the other methods create their own
		/// DAOWeb_AirMass.
		/// </summary>
		public DAOWeb_AirMass daoWeb_AirMass=new DAOWeb_AirMass();
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.WebControls.DataGrid grdAirMass;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected string SkinPath
		{
			get{return Skin;}
			set{Skin=value;}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// grdDataBinder binds every record first. PageDataGrid then rebinds the grid with
				// a single page, so only the paged result reaches the response.
				grdDataBinder();
				this.SubjectDelete.ImageUrl = "../"+SkinPath+"/images/delete.gif";
				this.SubjectDelete.Attributes["onClick"] = "javascript:return del();";
				this.PageDataGrid();
			}
		}

		public void grdDataBinder()
		{

			DataSet ds=new DataSet();

			DAOWeb_AirMass DAOAirMass=new DAOWeb_AirMass();

			ds=DAOAirMass.SelectAllAirMass();

			this.grdAirMass.DataSource=ds;
			this.grdAirMass.DataBind();
		}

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
			this.grdAirMass.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdAirMass_ItemDataBound);
			this.grdAirMass.SelectedIndexChanged += new System.EventHandler(this.grdAirMass_SelectedIndexChanged);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SelectAll.Checked)
			{
				foreach(DataGridItem gridItem in grdAirMass.Items)
				{
					HtmlInputCheckBox chkUser= new HtmlInputCheckBox();
					chkUser=(HtmlInputCheckBox)gridItem.FindControl("IsSelected");
					chkUser.Checked=true;
				}
				

			}
			else
			{
				foreach(DataGridItem gridItem in grdAirMass.Items)
				{
					HtmlInputCheckBox chkUser= new HtmlInputCheckBox();
					chkUser=(HtmlInputCheckBox)gridItem.FindControl("IsSelected");
					chkUser.Checked=false;
				}
				
			}
		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int result=0;
			try
			{
				// A local DAO is used here, separate from the daoWeb_AirMass field.
				DAOWeb_AirMass	DaowebAirMass=new DAOWeb_AirMass();
				foreach(DataGridItem gridItem in grdAirMass.Items)
				{
					HtmlInputCheckBox chkUser= new HtmlInputCheckBox();
					// The key of the record shown in this row, found by its ItemIndex.
					int AirID=Convert.ToInt32(grdAirMass.DataKeys[gridItem.ItemIndex]);
					chkUser=(HtmlInputCheckBox)gridItem.FindControl("IsSelected");
					if(chkUser.Checked)
					{
						// result keeps only the return of the last DeleteAirMass call. With no row
						// checked it stays 0, and no alert is written.
						result=DaowebAirMass.DeleteAirMass(AirID);
					}
				}
				// After a delete the grid is rebound with the current page, and
				// the pager count is updated.
				PageDataGrid();
				if(result==1)
					Response.Write("<script language=javascript>alert('空气质量信息删除成功！');</script>");
			}
			catch(Exception)
			{
				// An exception stops the loop, and records deleted before it stay deleted.
				Response.Write("<script language=javascript>alert('空气质量信息删除失败！');</script>");				
			}
			
		}
		public void  PageDataGrid()
		{
			// Nothing in this file sets a page size, so the pager's own PageSize is used. Its
			// zero-based index is turned into a page number that starts at one.
			DataSet ds=daoWeb_AirMass.SelectBySortId(TPager1.PageSize,TPager1.CurrentPageIndex+1);
			// The full result set is loaded only to count its rows. With 35 records, RecordCount
			// becomes 35.
			DataSet dsAll=daoWeb_AirMass.SelectAllAirMass();
			if (ds == null || ds.Tables[0].Rows.Count == 0)    
				Msg.Visible = true; 
			else 
				Msg.Visible = false;
			grdAirMass.DataSource = ds;
			grdAirMass.DataBind();

			if (dsAll != null && dsAll.Tables[0].Rows.Count > 0)    
				TPager1.RecordCount = dsAll.Tables[0].Rows.Count;
			else
				TPager1.RecordCount=0;
		}
		
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid ();
		}

		private void grdAirMass_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				DataRow dr=((DataRowView)(e.Item.DataItem)).Row;
				int AirMassID=0;
			
				if(!dr.IsNull("AirMassID"))
					AirMassID=Convert.ToInt32(dr["AirMassID"]);

				HtmlImage img= new HtmlImage();
				img=(HtmlImage)e.Item.FindControl("EditButton");

				img.Src="../"+SkinPath+"/images/icon3.gif";					
				img.Attributes["style"]="cursor:hand";
				img.Attributes["onclick"]="javascript:window.location='EditAirMass.aspx?Subject_ID="+AirMassID.ToString()+"'";	
				// While SelectAll is checked, each row bound here is checked too, so rows reached
				// by paging also show as selected.
				if(SelectAll.Checked)
				{
					HtmlInputCheckBox chkUser= new HtmlInputCheckBox();
					chkUser=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					chkUser.Checked=true;
				}
			}
		}

		private void grdAirMass_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}



		
	}
}
