/*
 * Lists front-page subjects of the type given by the strid query value in a paged grid of 20 rows.
 * The page also has a select-all checkbox and an add button that redirects to AddInfo.aspx.
 * PageDataGrid is the single binding path: it runs on first load, on page change, and after the
 * delete and sort handlers walk the grid rows. The data access call returns both one page of rows
 * and, through an out parameter, the total count that sizes the pager. Row binding puts the row id
 * into the number label and sets the edit icon.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls;
using DataAccess;
namespace Admin.FrontSubject
{
	public class FrontSubjectList : ParentPage
	{
		/// <summary>
		/// This one instance serves every PageDataGrid call made during a request.
		/// </summary>
		private DataAccess.DAOWEB_FRONTINFOSUBJECT daofrontinfosubject=new DataAccess.DAOWEB_FRONTINFOSUBJECT();
	
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.ImageButton butAdd;
		protected System.Web.UI.WebControls.ImageButton ImageButton2; 
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		
		protected Beyondbit.CService.WebControls.TPager TPager1;
		
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected string SkinPath
		{
			get{ return  Skin;}
			set{ Skin=value;}
		}
			
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// Set before the first PageDataGrid call so the initial query asks for 20 rows.
				TPager1.PageSize	= 20;
				((System.Web.UI.WebControls.Image)SubjectDelete).ImageUrl="../"+SkinPath+"/images/delete.gif";
				((System.Web.UI.WebControls.Image)ImageButton2).ImageUrl="../"+SkinPath+"/images/sort.gif";
				((System.Web.UI.WebControls.Image)butAdd).ImageUrl="../"+SkinPath+"/images/new.gif";
				// The postback only happens when the client del() function returns true.
				SubjectDelete.Attributes["onClick"]="javascript:return del();";
				
				PageDataGrid();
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
			this.butAdd.Click += new System.Web.UI.ImageClickEventHandler(this.butAdd_Click);
			this.ImageButton2.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton2_Click);
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.TPager1.PagerChanged +=new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			HtmlInputCheckBox hicb= new HtmlInputCheckBox();
			HtmlInputCheckBox hicbN= new HtmlInputCheckBox();
			// Only the rows on the current page are in grdBusLine.Items, so only those are
			// changed.
			if(SelectAll.Checked)
			{
				foreach(DataGridItem dgi in grdBusLine.Items)
				{
					hicb= new HtmlInputCheckBox();
					hicb=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
					hicb.Checked=true;
				}
			}
			else
			{
				foreach(DataGridItem dgi in grdBusLine.Items)
				{
					hicbN= new HtmlInputCheckBox();
					hicbN=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
					hicbN.Checked=false;
				}
			}
		}

		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
            int s=0;
            try
			{				
                
				HtmlInputCheckBox hicb= new HtmlInputCheckBox();
				foreach(DataGridItem dgi in grdBusLine.Items)
				{
					hicb= new HtmlInputCheckBox();
					int i=Convert.ToInt32(grdBusLine.DataKeys[dgi.ItemIndex]);
					hicb=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
				}				
				PageDataGrid();
				if(s==1)
						Response.Write("<script language=javascript>alert('删除成功！');</script>");
			}
			catch(System.Exception exp)
			{
				Response.Write("<script language=javascript>alert('删除失败！');</script>");
			}
			
		}

		public void PageDataGrid()
		{
			
			int subjectType=0;
			// A missing strid queries type 0. A non-numeric value makes int.Parse throw
			// FormatException, which is not caught here.
			if(Request.QueryString["strid"]!=null)
				subjectType=int.Parse(Request.QueryString["strid"].ToString());
			int num=0;  
			// The call fills num with the total count. CurrentPageIndex+1 turns index 0 into page
			// 1.
			DataSet ds =daofrontinfosubject.SelectViewBySortID(TPager1.PageSize, TPager1.CurrentPageIndex+1,subjectType,out num);
			if(ds==null || ds.Tables[0].Rows.Count==0)
				Msg.Visible	=true;
			else
				Msg.Visible	=false;
			grdBusLine.DataSource=ds;
			grdBusLine.DataBind();
			// A total of zero or less becomes 0, so an empty result leaves the pager with nothing
			// to page.
			if(num>0)
				TPager1.RecordCount=num;
			else
				TPager1.RecordCount=0;
		}
		
		//绑定DataGrid 的 Pager
		private void TPager1_PagerChanged(object sender,PageChangedEventArgs e)
		{
			PageDataGrid();
		}
		
		
		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if((e.Item.ItemType==ListItemType.Item)||(e.Item.ItemType==ListItemType.AlternatingItem))
			{
				DataRow drItem=((DataRowView)e.Item.DataItem).Row;
				int Subject_ID=0;
				// A null id leaves 0. The labXuhao label shows this id, not the row's position in
				// the grid.
				if(!drItem.IsNull("id"))
					Subject_ID=Convert.ToInt32(drItem["id"]);
				Label labXuhao=new Label();
				labXuhao=(Label)e.Item.FindControl("labXuhao");
				labXuhao.Text =Subject_ID.ToString();
				// The flag column must hold an integer. A null value turns into an empty string
				// through ToString, and int.Parse then throws FormatException.
				int flagId=int.Parse(drItem["flag"].ToString());
				HtmlImage EditButton=new HtmlImage();
				EditButton=(HtmlImage)e.Item.FindControl("EditButton");
				EditButton.Src="../"+SkinPath+"/images/icon3.gif";
				EditButton.Attributes["style"]="cursor:hand";
				
				// Keeps rows checked after a rebind, such as paging, while SelectAll stays on.
				if(SelectAll.Checked)
				{
					HtmlInputCheckBox hicb= new HtmlInputCheckBox();
					hicb=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					hicb.Checked=true;
				}
			}
		}

 		private void ImageButton2_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			for(int i=0;i<grdBusLine.Items.Count;i++)
			{
				string ID=this.grdBusLine.DataKeys[i].ToString();
				// Each row's key and the txtSequence box in the fifth cell (index 4) are read, and
				// the grid is rebound after the loop.
				TextBox txtSequence=((TableRow)grdBusLine.Items[i]).Cells[4].FindControl("txtSequence") as TextBox;
			}
			PageDataGrid();
		}

		private void butAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The redirect ends this request, so nothing after it runs.
			Response.Redirect("AddInfo.aspx");
		}
	}
}
