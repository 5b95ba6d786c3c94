/*
 * Lets the user pick a begin and end date, both defaulting to today, and hands them to
 * Appraise.aspx through session state. butAdd_Click stores the two date texts under "begintime"
 * and "endtime" and then redirects. The values must be stored before Response.Redirect, because
 * the redirect ends the request. Button1_Click resets both pickers to today.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Microsoft.Web.UI.WebControls; 
using System.Data.SqlClient;
using DataAccess;
using DataCommon;
namespace Admin.appraise
{
	/// <summary>
	/// AppraiseSearch 的摘要说明。
	/// </summary>
	public class AppraiseSearch : ParentPage
	{
		protected  System.Web.UI.WebControls.Label labcongfa;
		protected System.Web.UI.WebControls.Button butAdd;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE ; 
		protected string SkinPath
		{
			get { return this.Skin;} 
			set { this.Skin=value;}
		}
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker DPdatebegin;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker DPdateend;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlTableCell TD1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Defaults are set only on first load, so the chosen dates survive postbacks.
			if ( !IsPostBack )
			{
				DPdatebegin.Text = DateTime.Now.ToShortDateString();
				DPdateend.Text = DateTime.Now.ToShortDateString();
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
			this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void butAdd_Click(object sender, System.EventArgs e)
		{
			// Values are stored as the pickers' text in the current culture's short date form, not
			// as DateTime.
			Session["begintime"] = DPdatebegin.Text.ToString();
			Session["endtime"] = DPdateend.Text.ToString();


			Response.Redirect("Appraise.aspx");
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			DPdatebegin.Text = DateTime.Now.ToShortDateString();
			DPdateend.Text = DateTime.Now.ToShortDateString();

		}
	}
}
