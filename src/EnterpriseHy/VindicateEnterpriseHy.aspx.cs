/*
 * Shows enterprise entries in a paged grid with checkbox selection and deletion, and each row's
 * edit icon links to the edit page. On the first request Page_Load binds the full list through
 * grdDataBinder. PageDataGrid then rebinds the same grid with one page of rows, and that binding
 * is the one displayed. PageDataGrid gets the page of rows from SelectBySortId and the pager total
 * from the row count of the full list. Deletion walks the current grid items, deletes each checked
 * key, then rebinds before writing its alert.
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
namespace Admin.EnterpriseHy
{
	public class VindicateEnterpriseHy : ParentPage
	{

        /// <summary>
        /// PageDataGrid uses this shared instance, while SubjectDelete_Click creates its own local
        /// one.
        /// </summary>
        public DataAccess.DAOWeb_EnterpriseHy daoWeb_EnterpriseHy = new DataAccess.DAOWeb_EnterpriseHy();
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
	
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.DataGrid grdEnterpriseHy;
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
                // The grid is bound here with every entry and then bound again by PageDataGrid
                // below, whose page of rows replaces this binding.
                grdDataBinder();
				((System.Web.UI.WebControls.Image)SubjectDelete).ImageUrl="../"+SkinPath+"/images/delete.gif";
				// A false return from the client del() function cancels the postback, so the
				// delete handler does not run.
				SubjectDelete.Attributes["onClick"]="javascript:return del();";
				
				PageDataGrid();
			}
			
		}
		public void grdDataBinder()
		{
			DataSet ds = new DataSet();
			DataAccess.DAOWeb_EnterpriseHy daoEnterpriseHy = new DataAccess.DAOWeb_EnterpriseHy();
		    ds = daoEnterpriseHy.GetAllEnterpriseHy();
			grdEnterpriseHy.DataSource=ds;
			grdEnterpriseHy.DataBind();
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
			this.grdEnterpriseHy.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdEnterpriseHy_ItemDataBound);
			this.TPager1.PagerChanged +=new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			HtmlInputCheckBox hicb= new HtmlInputCheckBox();
			HtmlInputCheckBox hicbN= new HtmlInputCheckBox();
			// Only the items on the current page are checked or cleared.
			if(SelectAll.Checked)
			{
				foreach(DataGridItem dgi in grdEnterpriseHy.Items)
				{
					hicb= new HtmlInputCheckBox();
					hicb=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
					hicb.Checked=true;
				}
			}
			else
			{
				foreach(DataGridItem dgi in grdEnterpriseHy.Items)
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
                DataAccess.DAOWeb_EnterpriseHy daoWeb_EnterpriseHy = new DataAccess.DAOWeb_EnterpriseHy();
				HtmlInputCheckBox hicb= new HtmlInputCheckBox();
				foreach(DataGridItem dgi in grdEnterpriseHy.Items)
				{
					hicb= new HtmlInputCheckBox();
					// The row's key comes from DataKeys by item index. A non-numeric key throws
					// and falls to the catch.
					int i=Convert.ToInt32(grdEnterpriseHy.DataKeys[dgi.ItemIndex]);
					hicb=(HtmlInputCheckBox)dgi.FindControl("IsSelected");
					if(hicb.Checked)
					{
						// s holds only the latest delete result, so the success alert depends on
						// the last checked row. With no checked rows, no alert appears.
						s=daoWeb_EnterpriseHy.DeleteEnterpriseHy(i);
					}					
				}
				// The rebind runs inside the try, so an exception while reloading also shows the
				// failure alert.
				PageDataGrid();
				if(s==1)
						Response.Write("<script language=javascript>alert('企业黄页信息删除成功！');</script>");
			}
			catch(System.Exception exp)
			{
				Response.Write("<script language=javascript>alert('企业黄页信息删除失败！');</script>");
			}
			
		}

		public void PageDataGrid()
		{
			// PageSize is not set in this class, so the pager's own setting from markup or its
			// default is used.
			DataSet ds =daoWeb_EnterpriseHy.SelectBySortId(TPager1.PageSize, TPager1.CurrentPageIndex+1);
			// The full list is loaded only to count it. For example, 45 rows give a RecordCount of
			// 45, and a null or empty result gives 0.
			DataSet  ds1 =daoWeb_EnterpriseHy.GetAllEnterpriseHy();
			if(ds==null || ds.Tables[0].Rows.Count==0)
				Msg.Visible	=true;
			else
				Msg.Visible	=false;
			grdEnterpriseHy.DataSource=ds;
			grdEnterpriseHy.DataBind();
			if(ds1!=null && ds1.Tables[0].Rows.Count>0)
				TPager1.RecordCount=ds1.Tables[0].Rows.Count;
			else
				TPager1.RecordCount=0;
		}
		//绑定DataGrid 的 Pager
		private void TPager1_PagerChanged(object sender,PageChangedEventArgs e)
		{
			PageDataGrid();
		}
		
		
		private void grdEnterpriseHy_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if((e.Item.ItemType==ListItemType.Item)||(e.Item.ItemType==ListItemType.AlternatingItem))
			{
				DataRow drItem=((DataRowView)e.Item.DataItem).Row;
				int ID=0;
				// A null ID leaves 0, so that row's edit link opens Subject_ID=0.
				if(!drItem.IsNull("ID"))
					ID=Convert.ToInt32(drItem["ID"]);
				HtmlImage EditButton=new HtmlImage();
				EditButton=(HtmlImage)e.Item.FindControl("EditButton");
				EditButton.Src="../"+SkinPath+"/images/icon3.gif";
				EditButton.Attributes["style"]="cursor:hand";
				// Clicking the icon navigates on the client straight to the edit page with this
				// row's ID.
				EditButton.Attributes["onclick"]="javascript:window.location='EditEnterpriseHy.aspx?Subject_ID="+ID+"'";
				
				// Keeps rebound rows checked while SelectAll is on, for example after changing
				// page.
				if(SelectAll.Checked)
				{
					HtmlInputCheckBox hicb= new HtmlInputCheckBox();
					hicb=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					hicb.Checked=true;
				}
			}
		}

	}
}
