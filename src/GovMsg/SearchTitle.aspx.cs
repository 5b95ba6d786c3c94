/*
 * Sends a keyword search to one of five list pages. Page_Load clears the stored keyword on every
 * request. Because it runs before the click handler, butcongfa_Click can store the trimmed keyword
 * in session again and then redirect to the page chosen by ddlfrom, passing the keyword
 * URL-encoded as Search.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Admin;
using Lucene.Net.Index;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Beyondbit.CService.WebControls;

namespace Admin.GovMsg
{
	/// <summary>
	/// SearchTitle 的摘要说明。
	/// </summary>
	public class SearchTitle : ParentPage 
	{
		protected System.Web.UI.WebControls.Label labcongfa;

		protected string SkinPath
		{
			get{return this.Skin;}
			set{this.Skin=value;}
		}
		protected System.Web.UI.WebControls.Button butcongfa;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		protected System.Web.UI.WebControls.TextBox txtSearch;
		protected System.Web.UI.WebControls.DropDownList ddlfrom;
		protected System.Web.UI.HtmlControls.HtmlTableCell TD1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// This runs on postbacks too, so the keyword survives only a request in which the
			// search button is clicked.
			Session["txtSearch"]=null;
		}
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.butcongfa.Click += new System.EventHandler(this.butcongfa_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		

		private void butcongfa_Click(object sender, System.EventArgs e)
		{
			Session["txtSearch"]=txtSearch.Text.Trim().ToString();
			// Response.Redirect ends the response by default, so at most one branch takes effect.
			// A value outside "1" to "5" redirects nowhere, and the page simply renders again with
			// the keyword in session.
			if(ddlfrom.SelectedValue=="1")
				Response.Redirect("../layout/layoutlist.aspx?Search="+Server.UrlEncode(txtSearch.Text.Trim().ToString())+"");
			if(ddlfrom.SelectedValue=="2")
				Response.Redirect("../proclaim/ProclaimList.aspx?Search="+Server.UrlEncode(txtSearch.Text.Trim().ToString())+"");
			if(ddlfrom.SelectedValue=="3")
				Response.Redirect("../PublicService/publicServiceList.aspx?Search="+Server.UrlEncode(txtSearch.Text.Trim().ToString())+"");
			if(ddlfrom.SelectedValue=="4")
				Response.Redirect("../communique/communiqueList.aspx?ic_id=0&?Search="+Server.UrlEncode(txtSearch.Text.Trim().ToString())+"");
			if(ddlfrom.SelectedValue=="5")
				Response.Redirect("../Document/DocumentList.aspx?Search="+Server.UrlEncode(txtSearch.Text.Trim().ToString())+"");
		}
	}
}
