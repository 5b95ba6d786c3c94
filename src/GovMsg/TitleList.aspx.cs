/*
 * Admin list of titles under one parent, with paging, select-all, delete, reorder and add.
 * PageDataGrid turns the id query parameter into a ti_upperid filter. It fetches one page with
 * SelectViewBySortID and the total with GetAllCount, binds grdBusLine and sets the pager's record
 * count. Page_Load, page changes, reorder and delete all end by calling it.
 * grdBusLine_ItemDataBound points each row's edit icon at EditTitle.aspx with the row's ti_id, and
 * ticks the row's checkbox while SelectAll is checked.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DataAccess;
using Common;
using DataCommon;
using AjaxPro;

using Lucene.Net.Analysis;
using System.Xml.Serialization;
using System.Security.Cryptography;


namespace Admin.GovMsg
{
	public class titleList : ParentPage
	{
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.ImageButton ImageButton2;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton butAdd;
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;

		/// <summary>
		/// Used for listing and counting. daowebtitle below is the same DAO type and serves the
		/// reorder saves.
		/// </summary>
		public DataAccess.DAOWeb_TB_Title tbt=new DataAccess.DAOWeb_TB_Title();
		private DataAccess.DAOWeb_TB_Title daowebtitle=new DataAccess.DAOWeb_TB_Title() ;
		

		#region 页面事件
	protected string SkinPath
		{
			get
			{
				return Skin ;
			}
			set
			{
				this.Skin = value ;
			}
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			
			//是否已经从数据库读出数据
			if (!IsPostBack)
			{
				// The page size and icon URLs are set only on the first request, and later
				// postbacks keep what the controls hold.
				TPager1.PageSize =20;
				((System.Web.UI.WebControls.Image)SubjectDelete).ImageUrl="../"+SkinPath+"/images/delete.gif";
				((System.Web.UI.WebControls.Image)ImageButton2).ImageUrl="../"+SkinPath+"/images/sort.gif";
				((System.Web.UI.WebControls.Image)butAdd).ImageUrl="../"+SkinPath+"/images/new.gif";
	
				// The click posts back only if the client-side del() returns true. Returning false
				// cancels the delete.
				SubjectDelete.Attributes["onClick"] = "javascript:return del();";
				PageDataGrid();
			}
		}

			
		#region 翻页控件
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			PageDataGrid();
		}
		#endregion
		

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
			this.butAdd.Click += new System.Web.UI.ImageClickEventHandler(this.butAdd_Click);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 绑定DateGrid
		public void PageDataGrid()
		{
			string sqlwhere="";
			int upperId;
			// Only a value that parses as an int is added to the filter. A missing or non-numeric
			// id lists top-level rows with ti_upperid 0. For example, ?id=12 gives "and
			// ti_upperid=12", and ?id=abc gives "and ti_upperid=0".
			if(Request.QueryString["id"] != null && int.TryParse(Request.QueryString["id"].ToString(), out upperId))
				sqlwhere = "and ti_upperid="+upperId.ToString();
			else
				sqlwhere = "and ti_upperid=0";

			// The pager's index is zero-based and the DAO is given index+1, so the first page is
			// requested as 1. The count uses the same filter so that the pager's total matches the
			// rows listed.
			System.Data.DataSet ds=tbt.SelectViewBySortID(TPager1.PageSize,TPager1.CurrentPageIndex+1,sqlwhere);
			int dscount=tbt.GetAllCount(sqlwhere);
			// Msg is shown for a null DataSet or an empty first table. A DataSet with no tables
			// throws here.
			if(ds == null || ds.Tables[0].Rows.Count == 0)			
				Msg.Visible=true;
			else
				Msg.Visible=false;
		
			this.grdBusLine.DataSource=ds;
			this.grdBusLine.DataBind();
			// A zero or negative count sets RecordCount to 0.
			if(dscount>0)				
				TPager1.RecordCount = dscount;
			else
				TPager1.RecordCount =0;
		}
		#endregion

		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Row i's DataKeys entry is paired with the txtSequence box in its cell 4, and each
			// row is saved in its own UpdateOrder call. Rebinding afterwards shows the new order.
			for(int i=0;i<grdBusLine.Items.Count;i++)
			{
				string intID=grdBusLine.DataKeys[i].ToString();
				System.Web.UI.WebControls.TextBox textBylf = grdBusLine.Items[i].Cells[4].FindControl("txtSequence") as System.Web.UI.WebControls.TextBox;
				daowebtitle.UpdateOrder(intID,textBylf.Text);
			}
			PageDataGrid();
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("LitleInfo.aspx");
		}

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{

			// Sets every bound row's IsSelected box to match SelectAll. Rows bound later follow
			// SelectAll through grdBusLine_ItemDataBound.
			if(SelectAll.Checked == true)
			{
				foreach (DataGridItem dgi in grdBusLine.Items)
				{
					HtmlInputCheckBox hic=new HtmlInputCheckBox();
					hic=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
					hic.Checked = true;
				}
			}	
			else
			{
				foreach (DataGridItem dgi in grdBusLine.Items)
				{
					HtmlInputCheckBox hic=new HtmlInputCheckBox();
					hic=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
					hic.Checked = false;
				}
			}

		}

		/// <summary>
		/// Deletes every checked row by its DataKeys id and then rebinds. k keeps the value
		/// returned by the most recent DeleteTitle call, and the success alert is written only when
		/// that value is 1.
		/// </summary>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int k=0;
			
			try
			{
				DataAccess.DAOWeb_TB_Title tbt=new DataAccess.DAOWeb_TB_Title();
				foreach (DataGridItem dgi in grdBusLine.Items)
				{
						HtmlInputCheckBox hic=new HtmlInputCheckBox();
						// The id is read for every row before the checkbox is tested, so a row
						// without a numeric key throws even when it is unchecked.
						int id=System.Convert.ToInt32(grdBusLine.DataKeys[dgi.ItemIndex]);
						hic=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
						//删除栏目
						if(hic.Checked==true)
						{
							k=tbt.DeleteTitle(id);
						}				
				}
				PageDataGrid();
				if(k==1)
				{
					Response.Write("<script language=javascript>alert('删除成功！');</script>");
				}
			}
			catch(Exception)
			{
				// Any exception ends the loop, and only the failure alert is written.
				Response.Write("<script language=javascript>alert('删除失败！');</script>");
			}
		
		}

		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{			
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				DataRow drc=((System.Data.DataRowView)e.Item.DataItem).Row;
				int id=0;
				// A null ti_id leaves id at 0, so that row's edit link carries str=0.
				if (!drc.IsNull("ti_id"))
				{
					id=System.Convert.ToInt32(drc["ti_id"]);
				}
				HtmlImage EditButton=new HtmlImage();
				EditButton=(System.Web.UI.HtmlControls.HtmlImage)(e.Item.FindControl("EditButton"));
				EditButton.Src="../"	+SkinPath+"/images/icon3.gif";
				EditButton.Attributes["style"]="cursor:hand";
                // Editing is reached on the client: clicking the icon navigates to EditTitle.aspx
                // with the row's id in str.
                EditButton.Attributes["onclick"] = "javascript:window.location='EditTitle.aspx?str=" + id.ToString() + "'";

				// Rows bound while SelectAll is checked, for example after paging, come out
				// pre-ticked.
				if(SelectAll.Checked)
				{
					HtmlInputCheckBox hic=new HtmlInputCheckBox();
					hic=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					hic.Checked = true;
				}

		
			}
		}

		private void butAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("AddTitle.aspx");
		}
	}
}
