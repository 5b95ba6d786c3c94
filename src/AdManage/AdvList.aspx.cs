/*
 * Lists advertisement records in a grid paged 10 at a time, with edit links, checkbox deletion, an
 * add button and a position list. On the first request the grid is bound in full and then replaced
 * by the current page from SelectByAI_ID, and the pager gets the total count from GetAllAdvinfoSp.
 * Deleting walks the rows, removes each checked record through DeleteAdvInfo and binds again. The
 * add button redirects to AdAdd.aspx.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.UI.HtmlControls;
using DataAccess;
using Common;

namespace Admin.AdManage
{
	/// <summary>
	/// AdvList 的摘要说明。
	/// </summary>
	public class AdvList : ParentPage
	{
		protected System.Web.UI.WebControls.CheckBox SelectAll;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.WebControls.ImageButton AdInfoAdd;
		protected System.Web.UI.WebControls.DataGrid grdAdInfo;
		protected System.Web.UI.WebControls.ImageButton SubjectDelete;
		protected System.Web.UI.WebControls.DropDownList ddlApName;
		protected System.Data.DataSet ds=null;
		public DAOWeb_BusLine daoWeb_BusLine = new DAOWeb_BusLine();
		protected DAOWeb_TB_ADVINFO daoWeb_Advinfo=new DAOWeb_TB_ADVINFO();
		protected DAOWeb_TB_Advposition daoWeb_Postion=new DAOWeb_TB_Advposition();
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
				// Pager and grid page sizes are set before any binding, so PageDataGrid asks for
				// 10 rows per page.
				TPager1.PageSize=10;
				this.grdAdInfo.PageSize=10;
				grdDataBinder();
				this.AdInfoAdd.ImageUrl="../"+SkinPath+"/images/new.gif";
				this.SubjectDelete.ImageUrl="../"+SkinPath+"/images/delete.gif";
				this.SubjectDelete.Attributes["onClick"]="javascript:return del();";
				this.PageDataGrid();
				this.AdvpositionBinder();
			}
		}
		public void grdDataBinder()
		{
			System.Data.DataSet ds = new System.Data.DataSet();
			
			ds = daoWeb_Advinfo.GetAllAdvinfoSp();
			DataBindDataGrid.BindDg(grdAdInfo,ds);

		}
		/// <summary>
		/// Only the exact text "True" counts as published; "true", an empty string or anything else
		/// maps to the unpublished label.
		/// </summary>
		protected string getAI_ISOK(string aiIsok)
		{
			
			if(aiIsok=="True")
				return "已发布";
			else
				return "未发布";
			
		}
		public void AdvpositionBinder()
		{
			ds = daoWeb_Postion.GetPostionName();
			
			BindDropDownList.DataBindDropDownList(this.ddlApName,ds,"AP_NAME","AP_ID");
			// The blank entry goes in after binding so that it stays first.
			ddlApName.Items.Insert(0,new System.Web.UI.WebControls.ListItem("- -选择所有位置- -",""));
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
			this.AdInfoAdd.Click += new System.Web.UI.ImageClickEventHandler(this.AdInfoAdd_Click);
			this.SubjectDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SubjectDelete_Click);
			this.grdAdInfo.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void SelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(SelectAll.Checked)
			{
				foreach(DataGridItem item in grdAdInfo.Items)
				{
					
					HtmlInputCheckBox CheckBoxInfo = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					CheckBoxInfo=(HtmlInputCheckBox)item.FindControl("IsSelected");
					CheckBoxInfo.Checked=true;
				}
			}
			else
			{
				foreach(DataGridItem  item in grdAdInfo.Items)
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
				foreach(DataGridItem item in grdAdInfo.Items)
				{
					HtmlInputCheckBox CheckBoxInfo = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					int ID=Convert.ToInt32(grdAdInfo.DataKeys[item.ItemIndex]);
					CheckBoxInfo=(HtmlInputCheckBox)item.FindControl("IsSelected");
					// The id is parsed as an integer from the grid key, then passed back as text.
					if (CheckBoxInfo.Checked) flag=daoWeb_Advinfo.DeleteAdvInfo(ID.ToString());
				}
				grdDataBinder();		
				PageDataGrid();
				// As in the bus line page, only the last checked row's return value decides
				// whether the success alert appears.
				if(flag==1)
				{
					Response.Write("<script language=javascript>alert('广告信息删除成功！');</script>");
				}
			}
			catch(Exception)
			{
				// Records deleted before the exception remain deleted.
				Response.Write("<script language=javascript>alert('广告信息删除失败！');</script>");
			}
		}

		public void PageDataGrid()
		{
			// Zero-based pager index plus one gives the one-based page number, so index 2 requests
			// page 3.
			System.Data.DataSet ds=daoWeb_Advinfo.SelectByAI_ID(TPager1.PageSize,TPager1.CurrentPageIndex+1);
			System.Data.DataSet dsAll=this.daoWeb_Advinfo.GetAllAdvinfoSp();
			if (ds==null||ds.Tables[0].Rows.Count==0) this.Msg.Visible=true;
			else this.Msg.Visible=false;
			grdAdInfo.DataSource=ds;
			this.grdAdInfo.DataBind();
			if (dsAll!=null&&dsAll.Tables[0].Rows.Count>0) 
				TPager1.RecordCount=dsAll.Tables[0].Rows.Count;
			else
				TPager1.RecordCount=0;
			
		}



		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			this.PageDataGrid();
		}

		/// <summary>
		/// This handler is attached to grdAdInfo. A null AI_ID makes the edit link target AI_ID=0.
		/// </summary>
		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				System.Data.DataRow dr=((System.Data.DataRowView)e.Item.DataItem).Row;
				int sui=0;
				if(!dr.IsNull("AI_ID")) sui=System.Convert.ToInt32(dr["AI_ID"]);
				HtmlImage HtmlImage = new HtmlImage();
				HtmlImage=(HtmlImage)e.Item.FindControl("EditButton");
				HtmlImage.Src="../"+SkinPath+"/images/icon3.gif";
				HtmlImage.Attributes["style"]="cursor:hand";
				HtmlImage.Attributes["onclick"]="javascript:window.location='EditAdvInfo.aspx?AI_ID=" + sui.ToString() + "'";
				if(SelectAll.Checked)
				{
					HtmlInputCheckBox CheckBoxInfo = new System.Web.UI.HtmlControls.HtmlInputCheckBox();
					CheckBoxInfo=(HtmlInputCheckBox)e.Item.FindControl("IsSelected");
					CheckBoxInfo.Checked=true;
				}  
			}
		}

		private void AdInfoAdd_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// false lets the response complete without aborting the thread.
			Response.Redirect("AdAdd.aspx",false);
		}
	}
}
