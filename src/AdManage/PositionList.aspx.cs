/*
 * Lists ad positions ten per page in a DataGrid, with a pager, an edit link on each row, a
 * select-all checkbox and bulk delete. PageDataGrid fetches one page plus the total count through
 * SelectByPI_ID, binds the grid and sets the pager's RecordCount. The first load, pager changes
 * and deletes all end in a call to PageDataGrid. Delete walks the grid's rows, finds each record
 * key through DataKeys by item index, and deletes the rows whose IsSelected box is checked before
 * the grid is rebound.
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
using Beyondbit.CService.WebControls.TimeControl;
using Beyondbit.CService.WebControls;
using Common;
namespace Admin.AdManage
{
	/// <summary>
	/// PositionList 的摘要说明。
	/// </summary>
	public class PositionList : ParentPage
	{
		/// <summary>
		/// Only BinderPostion fills this field; PageDataGrid declares its own local DataSet with
		/// the same name.
		/// </summary>
		protected DataSet ds=null;
		protected System.Web.UI.WebControls.ImageButton AdInfoAdd;
		protected DataAccess.DAOWeb_TB_ADVFORM daoWeb_AdvForm=new DataAccess.DAOWeb_TB_ADVFORM();
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		/// <summary>
		/// dao_TB_Postion is used for deletes and daoWeb_tb_advpostion for reads; they are two
		/// separate instances of the same DAO type.
		/// </summary>
		protected DataAccess.DAOWeb_TB_Advposition dao_TB_Postion=new DataAccess.DAOWeb_TB_Advposition();
		protected DataAccess.DAOWeb_TB_Advposition daoWeb_tb_advpostion=new DataAccess.DAOWeb_TB_Advposition();
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.DataGrid grdPostion;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected string SkinPath
		{
			get{return Skin;}
			set{Skin=value;}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Binding and button setup run only on the first request, so postback handlers work on
			// the rows the grid already holds.
			if(!this.Page.IsPostBack)
			{
				PageDataGrid();
				this.AdInfoAdd.ImageUrl  = "../"+SkinPath+"/images/new.gif";
				this.SubjectDelete.ImageUrl = "../"+SkinPath+"/images/delete.gif";
				// The click posts back only when the client-side del() returns true; false cancels
				// it in the browser.
				this.SubjectDelete.Attributes["onClick"] = "javascript:return del();";

			}
		}
		private void BinderPostion()
		{
			ds=daoWeb_tb_advpostion.GetPostionInfo();
			DataBindDataGrid.BindDg(this.grdPostion,ds);
		}
		public void PageDataGrid()
		{
			// PageSize is set to 10 on every call, so any other value set on the pager is
			// overwritten before the fetch.
			TPager1.PageSize=10;
			int iCount=0;//记录总条数
			// The pager's index is zero-based and SelectByPI_ID takes a page number that starts at
			// one. Index 1, the second page, is therefore requested as page 2.
			DataSet ds=daoWeb_tb_advpostion.SelectByPI_ID(TPager1.PageSize,(TPager1.CurrentPageIndex+1),out iCount);
			
			// The null test comes first, so a null DataSet shows Msg without Tables[0] being read.
			if (ds == null || ds.Tables[0].Rows.Count == 0)    
				Msg.Visible = true; 
			else 
				Msg.Visible = false;
			grdPostion.DataSource = ds;
			grdPostion.DataBind();
			// A count of zero or less sets RecordCount to 0.
			if(iCount>0)
				TPager1.RecordCount=iCount;
			else
				TPager1.RecordCount=0;
		}
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid ();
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
			this.AdInfoAdd.Click += new System.Web.UI.ImageClickEventHandler(this.AdInfoAdd_Click);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.grdPostion.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdPostion_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged_1);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void grdPostion_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				DataRow dr=((DataRowView)(e.Item.DataItem)).Row;
				// AP_ID stays 0 when the column is null, so that row's edit link carries AP_ID=0.
				int AP_ID=0;
			
				if(!dr.IsNull("AP_ID"))
					AP_ID=Convert.ToInt32(dr["AP_ID"]);

				HtmlImage img= new HtmlImage();
				
				// The new HtmlImage is replaced at once by the row template's EditButton. The
				// lines that follow need that control to be present.
				img=(HtmlImage)e.Item.FindControl("EditButton");

				img.Src="../"+SkinPath+"/images/icon3.gif";					
				img.Attributes["style"]="cursor:hand";
				img.Attributes["onclick"]="javascript:window.location='EditPostion.aspx?AP_ID="+AP_ID.ToString()+"&type=update'";	

			}
		}

		private void AdInfoAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Passing false lets the current request finish instead of ending it when the redirect
			// is issued.
			Response.Redirect("EditPostion.aspx?type=add",false);			
		}

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			
			// This sets the server-side state of every row's IsSelected box in the current grid to
			// match SelectAll.
			if(SelectAll.Checked)
			{
				foreach(DataGridItem gridItem in grdPostion.Items)
				{
					HtmlInputCheckBox chkUser= new HtmlInputCheckBox();
					chkUser=(HtmlInputCheckBox)gridItem.FindControl("IsSelected");
					chkUser.Checked=true;
				}
				

			}
			else
			{
				foreach(DataGridItem gridItem in grdPostion.Items)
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
				foreach(DataGridItem gridItem in grdPostion.Items)
				{
					HtmlInputCheckBox chkUser= new HtmlInputCheckBox();
					// The key of the record bound to this row is found by ItemIndex. If the key is
					// not numeric, Convert.ToInt32 throws and control goes to the catch below.
					int Sub=Convert.ToInt32(grdPostion.DataKeys[gridItem.ItemIndex]);
					chkUser=(HtmlInputCheckBox)gridItem.FindControl("IsSelected");
					if(chkUser.Checked)
					{
						// result is overwritten for each checked row, so the success alert depends
						// on the return value of the last DeletePostion call. When no row is
						// checked, result stays 0 and no alert is written.
						result=dao_TB_Postion.DeletePostion(Sub.ToString());
					}
				}
				
				PageDataGrid();	
				if(result==1)
					Response.Write("<script language=javascript>alert('广告位置信息删除成功！');</script>");
			}
			catch(Exception)
			{
				// An exception stops the loop partway through, and rows deleted before it stay
				// deleted.
				Response.Write("<script language=javascript>alert('广告位置信息删除失败！');</script>");				
			}
		}

		private void TPager1_PagerChanged_1(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			this.PageDataGrid();
		}
	}
}
