/*
 * Lists site-exchange records a page at a time, links each row to EditSiteInfo.aspx and deletes
 * the rows whose checkboxes are ticked. PageDataGrid is the common refresh path: the first load,
 * the pager and the delete handler all call it. It fetches the current page plus the full list,
 * using the full list only to count rows for the pager. grdSiteExchange_ItemDataBound decorates
 * each bound row, and the SelectAll box both ticks current rows and keeps rebound rows ticked.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls;
using DataAccess;

namespace Admin.Site
{
	/// <summary>
	/// SiteList 的摘要说明。
	/// </summary>
	public class SiteList : ParentPage
	{
		protected string SkinPath
		{
			get
			{
				return this.Skin;
			}
			set{this.Skin = value;}
		}
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.Label Msg;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.DataGrid grdSiteExchange;
		/// <summary>
		/// Created with each page instance and shared by both queries in PageDataGrid.
		/// </summary>
		public DataAccess.DAOWeb_SitExchange daoWeb_SitExchange = new DAOWeb_SitExchange();//创建访问数据的对象

		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// Binds the full list first; PageDataGrid below then replaces the grid's source
				// with the first page.
				grdDataBinder();//列表页面
     	
				this.SubjectDelete.ImageUrl="../"+ SkinPath +"/images/delete.gif";
				// A false result from the client-side del() call cancels the image button's
				// postback, so SubjectDelete_Click runs only when it returns true.
				this.SubjectDelete.Attributes["onClick"] = "javascript:return del();";
				PageDataGrid();
			}
		}

		/// <summary>
		/// 分页的变化
		/// </summary>
		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			// The pager has already moved CurrentPageIndex when this fires, so the rebind reads
			// the newly chosen page.
			PageDataGrid();
		}

		///<summary>
		///删除站点信息
		///<summary>
		private void SubjectDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// ret holds only the result of the last DeleteSite call, so the success alert depends
			// on that one; with nothing ticked it stays 0 and no message appears.
			int ret = 0;
			try
			{
				DAOWeb_SitExchange dao = new DAOWeb_SitExchange();

				foreach(DataGridItem dgItem in grdSiteExchange.Items)
				{
					HtmlInputCheckBox checkbox= new HtmlInputCheckBox();
					// DataKeys is indexed by the item's position on the current page, so the key
					// matches the row whose checkbox is read next.
					int intId = Convert.ToInt32(grdSiteExchange.DataKeys[dgItem.ItemIndex]);
					checkbox = (HtmlInputCheckBox)dgItem.FindControl("IsSelected");
					if (checkbox.Checked)
					{
						ret = dao.DeleteSite(intId);
					}

				}
				// Rebinding before the alert makes the grid stop showing the deleted rows.
				PageDataGrid();
				if (ret==1)
				{
					Response.Write("<script language=javascript>alert('站点管理信息删除成功！');</script>");
				}
			}
			catch(Exception)
			{
				// Any exception, such as a row without an IsSelected checkbox, ends the loop and
				// shows this alert; rows already deleted stay deleted.
				Response.Write("<script language=javascript>alert('站点管理信息删除失败！');</script>");			
			}

		}


		///<summary>
		//继续全部选择或已全部选择不选状态进行删除不会被删除
		///<summary>
		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			// Also wired to the grid's SelectedIndexChanged below; it reads SelectAll.Checked
			// whatever the sender is.
			if(this.SelectAll.Checked)
			{
				foreach(DataGridItem dgItem in grdSiteExchange.Items)
				{
					HtmlInputCheckBox checkbox= new HtmlInputCheckBox();
					checkbox = (HtmlInputCheckBox)dgItem.FindControl("IsSelected");
					checkbox.Checked=true;
				}
			}
			else
			{
				foreach(DataGridItem dgItem in grdSiteExchange.Items)
				{
					HtmlInputCheckBox checkbox= new HtmlInputCheckBox();
					checkbox = (HtmlInputCheckBox)dgItem.FindControl("IsSelected");
					checkbox.Checked=false;
				}
			}
		}

		public void grdDataBinder()
		{
			System.Data.DataSet dataset = new System.Data.DataSet();//创建数据集

			DAOWeb_SitExchange dao = new DAOWeb_SitExchange();//创建数据句柄
			dataset = dao.GetAllSitExchange();//赋值

			grdSiteExchange.DataSource = dataset;
			grdSiteExchange.DataBind();
		}

		/// <summary>
		/// The pager index is zero-based and the DAO page number one-based, so index 0 requests
		/// page 1. RecordCount is the row count of the full list, or 0 when that list is null or
		/// empty.
		/// </summary>
		public void PageDataGrid()
		{
			//获站点管理存储过程中的值
			System.Data.DataSet dataset = daoWeb_SitExchange.SelectBySortId(TPager1.PageSize,TPager1.CurrentPageIndex+1);
			System.Data.DataSet dsRecord = daoWeb_SitExchange.GetAllSitExchange();
			//判断是否有信息，没有给出提示
			if(dataset==null || dataset.Tables[0].Rows.Count==0)
			{
				this.Msg.Visible=true;
			}
			else
			{
				this.Msg.Visible=false;
			}
			//设置数据源，并绑定
			grdSiteExchange.DataSource = dataset;
			grdSiteExchange.DataBind();
			//或取全部条的数量
			if(dsRecord!=null && dsRecord.Tables[0].Rows.Count>0)
			{
				TPager1.RecordCount=dsRecord.Tables[0].Rows.Count;

			}
			else
			{
				TPager1.RecordCount=0;
			}
		}

		private void grdSiteExchange_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{

			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				
				DataRow dataRow = ((DataRowView)e.Item.DataItem).Row;

					int ID = 0;
					// A null ID leaves 0, so that row's edit link points to Subject_ID=0.
					if(!dataRow.IsNull("ID"))
						ID = Convert.ToInt32(dataRow["ID"]);
				
				System.Web.UI.HtmlControls.HtmlImage LinkButton=new System.Web.UI.HtmlControls.HtmlImage();

				LinkButton=(System.Web.UI.HtmlControls.HtmlImage)e.Item.FindControl("EditButton");
           		LinkButton.Src="../"+ this.SkinPath +"/images/icon3.gif";
				LinkButton.Attributes["style"]="cursor:hand";
				// Subject_ID is the query key EditSiteInfo reads to load the record.
				LinkButton.Attributes["onclick"]="javascript:window.location='EditSiteInfo.aspx?Subject_ID="+ID.ToString()+"'";


				// Re-ticking rows during binding keeps select-all in effect after paging or
				// deleting rebinds the grid.
				if(this.SelectAll.Checked ==true)
				{
					System.Web.UI.HtmlControls.HtmlInputCheckBox hcb = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					hcb=(System.Web.UI.HtmlControls.HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					hcb.Checked = true;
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
