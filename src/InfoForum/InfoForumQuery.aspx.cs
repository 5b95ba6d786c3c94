/*
 * Takes forum search criteria from a posted form and checks any date range. It then stores the
 * criteria in session state and redirects to the forum management page. The button click handler
 * wired in InitializeComponent does all the work, and page load does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace Admin.InfoForum
{
	public class QueryInfoForum : ParentPage
	{
		protected System.Web.UI.HtmlControls.HtmlTableCell TD1;
		protected System.Web.UI.WebControls.Button query;

		#region 属性
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;

		/// <summary>
		/// Passes reads and writes straight through to the inherited Skin member.
		/// </summary>
		protected string SkinPath 
		{
			get{return Skin;}
			set{Skin=value;}
		}
		#endregion

		
		protected System.Web.UI.WebControls.TextBox tbTitle;
		protected System.Web.UI.HtmlControls.HtmlInputText Title;

		protected System.Web.UI.HtmlControls.HtmlInputText user;
		protected System.Web.UI.HtmlControls.HtmlInputText IP;
		protected System.Web.UI.HtmlControls.HtmlInputText EndTime;
		protected System.Web.UI.HtmlControls.HtmlInputText StartTime;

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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.query.Click += new System.EventHandler(this.query_Click);

			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

	

		private void query_Click(object sender, System.EventArgs e)
		{
			//点击按钮开始查询
			string tbtitle = Request.Form["tbTitle"];
			// Values come from raw form fields by name, not from the declared controls, so the
			// input names must match these keys.
			string tbUser = Request.Form["tbUser"];
			string tbIP = Request.Form["tbIP"];
			string tbDataTimeStart = Request.Form["tbDataTimeStart"];
			string tbDataTimeEnd= Request.Form["tbDataTimeEnd"];

			

			// Dates are checked only when neither bound is an empty string; otherwise both go to
			// session unchecked.
			if(tbDataTimeStart != string.Empty && tbDataTimeEnd != string.Empty)
			{
				DateTime inTime, startTime;
				if(!DateTime.TryParse(tbDataTimeEnd, out inTime) || !DateTime.TryParse(tbDataTimeStart, out startTime))
				{
					// Returning here skips the session writes, so earlier stored criteria stay
					// unchanged.
					Response.Write("<script language=javascript>alert('日期格式不正确');</script>");
					return;
				}
				// Equal start and end times pass.
				if(inTime < startTime)
				{
					Response.Write("<script language=javascript>alert('结束时间不能小于开始时间');</script>");
					return;
				}

			}

			// These session keys carry the criteria to the redirected page.
			Session["tbTitle"]=tbtitle;
			Session["tbUser"]=tbUser;
			Session["tbIP"]=tbIP;
			Session["tbDataTimeStart"]=tbDataTimeStart;
			Session["tbDataTimeEnd"]=tbDataTimeEnd;
			
			Response.Redirect("ForumManage.aspx?operate=2&Conditon=1");

		}

		
	}
}
