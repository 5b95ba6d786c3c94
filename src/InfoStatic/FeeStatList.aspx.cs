/*
 * Shows a paged grid of fee statistics for a date range and a set of author ids. On the first
 * request Page_Load copies StartDateTime, EndDateTime and ids from the query string into the
 * session, sets the title and binds. Paging postbacks skip that and rebind from TPager1's Load
 * handler, so the session values carry the filter from page to page. BindData queries once for
 * every matching row, to get the pager's record count, and once for the current page only.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;

namespace Admin.InfoStatic
{
	/// <summary>
	/// FeeStatList 的摘要说明。
	/// </summary>
	public class FeeStatList : ParentPage
	{
		FeeStatDao feeDao = new FeeStatDao();
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Label Msg;
		protected Beyondbit.CService.WebControls.TPager TPager1;
		protected System.Web.UI.WebControls.Label lblTitle;
		#region 界面属性
		protected string SkinPath
		{
			get
			{
				return Skin;
			}
			set
			{
				Skin = value;
			}
		}
		protected string _Title;
		public string Title
		{
			get
			{
				return _Title;
			}
			set
			{
				_Title = value;
			}
		}
		#endregion
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(IsPostBack) 
			{
				return;
			}
			// These keys belong to the whole session, so a later query in the same session
			// replaces them for this page as well.
			Session["beginTime"] = Request.QueryString["StartDateTime"];
			Session["endTime"] = Request.QueryString["EndDateTime"];
			Session["authorIds"] = Request.QueryString["ids"];
			SetTitle(Request.QueryString["StartDateTime"],Request.QueryString["EndDateTime"]);
			BindData();
		}

		private void SetTitle(string beginTime,string endTime)
		{
			// The query values are HTML-encoded because they come straight from the URL and the
			// label writes its text into the page as-is.
			lblTitle.Text = "稿费统计 "+HttpUtility.HtmlEncode(beginTime)+"---"+HttpUtility.HtmlEncode(endTime);
		}
		private void BindData()
		{
			string begin = string.Empty;
			string end = string.Empty;
			string authorIds = string.Empty;
			if(Session["beginTime"] != null)
				begin = Session["beginTime"].ToString();
			if(Session["endTime"] != null)
				end = Session["endTime"].ToString();
			if(Session["authorIds"] != null)
				authorIds = Session["authorIds"].ToString();

			// Every matching row comes back here, but only the row count is used, for RecordCount.
			DataSet ds = feeDao.Select(begin,end,authorIds);
			// The pager index is zero-based and is passed as a one-based page number, so index 0
			// asks for page 1.
			DataSet ds1 = feeDao.Select(begin,end,authorIds,TPager1.PageSize,TPager1.CurrentPageIndex+1);
			if(ds1 ==null || ds1.Tables[0].Rows.Count == 0)
				Msg.Visible = true;
			else
				Msg.Visible = false;
			DataGrid1.DataSource = ds1;
			DataGrid1.DataBind();
			//设置pager中参数
			if(ds != null && ds.Tables[0].Rows.Count > 0)
				TPager1.RecordCount = ds.Tables[0].Rows.Count;
			else
				TPager1.RecordCount = 0;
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
			this.TPager1.Load += new System.EventHandler(this.TPager1_Load);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void TPager1_Load(object sender, System.EventArgs e)
		{
			BindData();
		}
	}
}
