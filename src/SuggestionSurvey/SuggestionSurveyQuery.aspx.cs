/*
 * Collects a date range, a name and a content filter for suggestion-survey entries and passes them
 * to SuggestionSurveyList.aspx as URL-encoded query-string values. On the first request Page_Load
 * sets the header title from the Module and Menu query values. The Query button's server click
 * checks the date order and then redirects.
 */
namespace Admin.SuggestionSurvey
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DataAccess;
	using DataCommon;
	using Common;
	using WebControls = Admin;

	/// <summary>
	/// SuggestionSurveyQuery 的摘要说明。
	/// </summary>
	public class SuggestionSurveyQuery : ParentPage
	{
		protected System.Web.UI.WebControls.TextBox StartDateTiem;
		protected System.Web.UI.WebControls.TextBox EndDateTime;
		protected System.Web.UI.HtmlControls.HtmlInputButton Query;
		protected System.Web.UI.WebControls.TextBox tbName;
		protected System.Web.UI.WebControls.TextBox tbContent;
		public WebControls.head Head1;
		protected string _Title;
		protected string SkinPath
		{
			get { return Skin; }
			set { Skin = value; }
		}
		public string Title
		{
			get { return _Title; }
			set { _Title = value; }
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// A missing Module or Menu value becomes an empty string, so SetTitle never
				// receives null.
				string strModule = Request.QueryString["Module"] == null ? "" : Request.QueryString["Module"].ToString(); 
				string strMenu = Request.QueryString["Menu"] == null ? "" : Request.QueryString["Menu"].ToString(); 
				Head1.SetTitle(strModule,strMenu);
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
			this.Query.ServerClick += new System.EventHandler(this.Query_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


		private void Query_ServerClick(object sender, System.EventArgs e)
		{
				// The order is checked only when both boxes are filled, so either side may be
				// blank and is passed on empty. Text that Convert.ToDateTime cannot parse throws a
				// FormatException here.
				if(StartDateTiem.Text!=string.Empty 
					&& EndDateTime.Text!=string.Empty && Convert.ToDateTime(EndDateTime.Text)<Convert.ToDateTime(StartDateTiem.Text))
					Response.Write("<script language=javascript>alert('结束时间不能小于开始时间');</script>");
				else
				{
					Response.Redirect("SuggestionSurveyList.aspx?StartDateTime="+Server.UrlEncode(StartDateTiem.Text)+"&EndDateTime="+Server.UrlEncode(EndDateTime.Text)+
						"&content="+Server.UrlEncode(tbContent.Text)+"&name="+Server.UrlEncode(tbName.Text));
				}
		}
	}
}
