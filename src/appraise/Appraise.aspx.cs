/*
 * Shows appraisal counts for each unit in a paged grid, twenty rows per page, filtered by a unit
 * chosen from a drop-down. The drop-down is filled from GetDdlAppraiseDept, with an empty-valued
 * first item that matches the empty Dt_id used on first load. PageDataGrid pages through
 * SelectViewBySortID using the filter held in daoappraisedept.Dt_id. As each row binds, it shows
 * the begintime and endtime session values, adds a link to Suggest.aspx carrying ad_id and that
 * period, and fills three labels with GetCountByDTID counts.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;
 

namespace Admin.appraise
{
	/// <summary>
	/// Appraise 的摘要说明。
	/// </summary>
	public class Appraise : ParentPage
	{
		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;

		protected System.Web.UI.WebControls.Label labbegin;
		protected System.Web.UI.WebControls.Label labend;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		/// <summary>
		/// Dt_id on this instance is the filter that SelectViewBySortID applies.
		/// </summary>
		private DataAccess.DAOWeb_TB_APPRAISEDEPT daoappraisedept=new DataAccess.DAOWeb_TB_APPRAISEDEPT();
		private DataAccess.DAOWeb_TB_APPRAISE daoappraise=new DataAccess.DAOWeb_TB_APPRAISE();
		protected string SkinPath
		{
			get{return Skin;}
			set{Skin=value;}
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// The page size and the empty filter are set only on the first request.
				TPager1.PageSize=20;
				daoappraisedept.Dt_id="";
				ddlbind();
				PageDataGrid();
			}
		}
		public void ddlbind()
		{
			DataSet ds=daoappraise.GetDdlAppraiseDept();
			DropDownList1.DataSource=ds;
			DropDownList1.DataTextField="ad_name";
			DropDownList1.DataValueField="ad_id";
			DropDownList1.DataBind();
			// The placeholder is inserted after DataBind, so binding does not clear it and it
			// stays at index 0.
			DropDownList1.Items.Insert(0,new ListItem("请选择单位",""));	
	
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
			this.DropDownList1.SelectedIndexChanged += new System.EventHandler(this.DropDownList1_SelectedIndexChanged);
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.TPager1.PagerChanged += new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(this.TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		public void PageDataGrid()
		{
			int iCount=0;//记录总条数
			// The pager's zero-based index becomes a page number that starts at one. iCount
			// returns the total row count for the pager.
			DataSet ds=daoappraisedept.SelectViewBySortID(TPager1.PageSize,(TPager1.CurrentPageIndex+1),out iCount);
			
			if (ds == null || ds.Tables[0].Rows.Count == 0)    
				Msg.Visible = true; 
			else 
				Msg.Visible = false;
			grdBusLine.DataSource = ds;
			grdBusLine.DataBind();
			if(iCount>0)
				TPager1.RecordCount=iCount;
			else
				TPager1.RecordCount=0;
		}


		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			// Without this line, paging would fetch with whatever Dt_id the new DAO instance
			// starts with, not the unit selected in the list.
			daoappraisedept.Dt_id=DropDownList1.SelectedValue.ToString();
			PageDataGrid ();
		}



		private void grdBusLine_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			// The period is read from session for every item, headers and footers included, before
			// the item type is checked. When a key is absent, Begin or End is left unchanged.
			if(Session["begintime"]!=null)
				daoappraise.Begin=Session["begintime"].ToString();
			if(Session["endtime"]!=null)
				daoappraise.End=Session["endtime"].ToString();
			// Convert.ToString gives an empty string when the session value is null.
			labbegin.Text=Convert.ToString(Session["begintime"]);
			labend.Text=Convert.ToString(Session["endtime"]);
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				DataRow dr=((DataRowView)(e.Item.DataItem)).Row;
				string ad_id=dr["ad_id"].ToString();
				
				HtmlImage img= new HtmlImage();
				
				img=(HtmlImage)e.Item.FindControl("EditButton");

				img.Src="../"+SkinPath+"/images/icon3.gif";					
				img.Attributes["style"]="cursor:hand";
				// The link carries the row's ad_id together with the Begin and End values current
				// at binding time.
				img.Attributes["onclick"]="javascript:window.location='Suggest.aspx?ad_id="+ad_id.ToString()+"&begin="+daoappraise.Begin+"&end="+daoappraise.End+"'";	

				Label labmanyi= (Label)e.Item.FindControl("labmanyi");
				// Each row makes three GetCountByDTID calls, for codes 1, 2 and 3, so a full page
				// of 20 rows makes 60 calls.
				labmanyi.Text=daoappraise.GetCountByDTID(ad_id,"1");
				Label labyiban= (Label)e.Item.FindControl("labyiban");
				labyiban.Text=daoappraise.GetCountByDTID(ad_id,"2");
				Label labbumanyi= (Label)e.Item.FindControl("labbumanyi");
				labbumanyi.Text=daoappraise.GetCountByDTID(ad_id,"3");
			}
		}

		private void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Dt_id is set on a new DAO instance each request, so it holds only during this
			// postback. The pager sets it again from the list before it fetches.
			daoappraisedept.Dt_id=DropDownList1.SelectedValue.ToString();
			PageDataGrid();
		}


	}
}
