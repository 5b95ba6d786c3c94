/*
 * Menu user control for the statistics pages. Each link button posts back, and its handler
 * redirects the browser to CountPage.aspx with an Action value that CountPage maps to the
 * statistics control it loads. The redirect turns the click into a fresh GET, so the chosen view
 * comes from the query string rather than from postback state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Admin.CounterInfo
{
	/// <summary>
	///	网站访问统计菜单的用户控件counterMenu 的摘要说明。
	/// </summary>
	public class counterMenu : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.LinkButton lkb_tjmain;
		protected System.Web.UI.WebControls.LinkButton lkb_tjall;
		protected System.Web.UI.WebControls.LinkButton lkb_tjhour;
		protected System.Web.UI.WebControls.LinkButton lkb_tjweek;
		protected System.Web.UI.WebControls.LinkButton lkb_tjmonth;
		protected System.Web.UI.WebControls.LinkButton lkb_tjcome1;
		protected System.Web.UI.WebControls.LinkButton lkb_tjpage;
		protected System.Web.UI.WebControls.LinkButton lkb_tjip;
		protected System.Web.UI.WebControls.LinkButton lkb_tjsoft;
		protected System.Web.UI.WebControls.LinkButton lkb_tjwhere;
		protected System.Web.UI.WebControls.LinkButton lkb_tjday;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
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
			this.lkb_tjmain.Click += new System.EventHandler(this.lkb_tjmain_Click);
			this.lkb_tjall.Click += new System.EventHandler(this.lkb_tjall_Click);
			this.lkb_tjhour.Click += new System.EventHandler(this.lkb_tjhour_Click);
			this.lkb_tjday.Click += new System.EventHandler(this.lkb_tjday_Click);
			this.lkb_tjweek.Click += new System.EventHandler(this.lkb_tjweek_Click);
			this.lkb_tjmonth.Click += new System.EventHandler(this.lkb_tjmonth_Click);
			this.lkb_tjcome1.Click += new System.EventHandler(this.lkb_tjcome1_Click);
			this.lkb_tjpage.Click += new System.EventHandler(this.lkb_tjpage_Click);
			this.lkb_tjip.Click += new System.EventHandler(this.lkb_tjip_Click);
			this.lkb_tjsoft.Click += new System.EventHandler(this.lkb_tjsoft_Click);
			this.lkb_tjwhere.Click += new System.EventHandler(this.lkb_tjwhere_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// tj_main is the one value CountPage maps to a differently named control, tj_main1.ascx.
		/// Response.Redirect ends the current response by default, so nothing after it in this
		/// postback runs.
		/// </summary>
		private void lkb_tjmain_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("CountPage.aspx?Action=tj_main");
		}

		private void lkb_tjall_Click(object sender, System.EventArgs e)
		{
				Response.Redirect("CountPage.aspx?Action=tj_all");
		}

		private void lkb_tjhour_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("CountPage.aspx?Action=tj_hour");
		}

		private void lkb_tjday_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("CountPage.aspx?Action=tj_day");
		}

		private void lkb_tjweek_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("CountPage.aspx?Action=tj_week");
		}

		private void lkb_tjmonth_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("CountPage.aspx?Action=tj_month");
		}

		/// <summary>
		/// Sends Action=tj_come, which is the value CountPage maps to tj_come.ascx.
		/// </summary>
		private void lkb_tjcome1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("CountPage.aspx?Action=tj_come");
		}

		private void lkb_tjpage_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("CountPage.aspx?Action=tj_page");
		}

		private void lkb_tjip_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("CountPage.aspx?Action=tj_ip");
		}

		

		private void lkb_tjsoft_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("CountPage.aspx?Action=tj_soft");
		}

		private void lkb_tjwhere_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("CountPage.aspx?Action=tj_where");
		}

		
		
		
	}
}
