/*
 * Lists link records page by page from _dao_urlLinks and numbers each row. Every row links to
 * view_ref_of_url.aspx with the record's um_id and url. ViewState["where"] is set to empty on
 * first load and again on every page change, so paging always shows the unfiltered list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using Beyondbit.CService.WebControls;


namespace Admin.siteManage
{
	/// <summary>
	/// UrlError 的摘要说明。
	/// </summary>
	public class UrlError : ParentPage
	{
		DAOWeb_urlLinks _dao_urlLinks = new DAOWeb_urlLinks();

		protected string SkinPath
		{
			get { return Skin; }
			set { Skin = value; }
		}

		protected System.Web.UI.WebControls.DataGrid grdBusLine;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_Name;
		protected System.Web.UI.HtmlControls.HtmlInputHidden Subject_ID;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!IsPostBack)
			{
				this.ViewState["where"] ="";
				PageDataGrid();
			}
		}
		#region 绑定数据
		public void PageDataGrid()
		{
			int RecordCount = 0;
			// The page number is one-based, so pager index 2 requests page 3. RecordCount is
			// filled in by GetList.
			DataSet ds = _dao_urlLinks.GetList(TPager1.PageSize,TPager1.CurrentPageIndex+1,ref RecordCount,this.ViewState["where"].ToString());
			if (ds==null || ds.Tables[0].Rows.Count==0)
				Msg.Visible=true;
			else
				Msg.Visible=false;
			
			grdBusLine.DataSource = ds;
			grdBusLine.DataBind();
			if (RecordCount > 0)
				TPager1.RecordCount = RecordCount;
			else
				TPager1.RecordCount = 0;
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
			this.grdBusLine.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.grdBusLine_ItemDataBound);
			this.TPager1.PagerChanged +=new Beyondbit.CService.WebControls.TPager.PageChangedEventHandler(TPager1_PagerChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void grdBusLine_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if (e.Item.ItemType==ListItemType.AlternatingItem||e.Item.ItemType==ListItemType.Item)
			{
				DataRow _dr = ((DataRowView)(e.Item.DataItem)).Row;
				string um_id = null;
				string _url = null;
				um_id = _dr["um_id"].ToString();
				_url =  _dr["url"].ToString();

				// The number restarts at 1 on each page because ItemIndex counts only the rows
				// bound to this page.
				e.Item.Cells[0].Text = Convert.ToString(e.Item.ItemIndex+1);
				// Each item template must contain a HyperLink named hylinks.
				HyperLink _hylink = (System.Web.UI.WebControls.HyperLink)e.Item.FindControl("hylinks");
				_hylink.NavigateUrl = "view_ref_of_url.aspx?u="+um_id+"&url="+_url;
				
			}
		}

		private void TPager1_PagerChanged(object sender, Beyondbit.CService.WebControls.PageChangedEventArgs e)
		{
			// Page_Load does not bind on postback, so this handler is what rebinds the grid after
			// a page change.
			this.ViewState["where"] ="";
			PageDataGrid();
		}
	}
}
