/*
 * Search form for users: it checks the date inputs and then redirects to OrderMessage.aspx with
 * the name and dates URL-encoded in the query string.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.SubscibeManage
{
	/// <summary>
	/// QuerySubscibe 的摘要说明。
	/// </summary>
	public class QuerySubscibe : ParentPage
	{
		protected System.Web.UI.WebControls.Button query;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		protected System.Web.UI.HtmlControls.HtmlTableCell TD1;
		#region 皮肤
		/// <summary>
		/// 皮肤路径设置。由BasePage进行初始化。
		/// </summary>
		protected string SkinPath 
		{
			get{return this.Skin;}
			set{this.Skin = value;}
		}
		#endregion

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
			this.query.Click += new System.EventHandler(this.query_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void query_Click(object sender, System.EventArgs e)
		{
			string strUserName=Request.Form["tbUser"];
			string strDataTimeStart=Request.Form["tbDataTimeStart"];
			string strDataTimeEnd=Request.Form["tbDataTimeEnd"];
			DateTime endTime = DateTime.MinValue, startTime = DateTime.MinValue;
			// Dates are checked only when both fields are non-empty. The end is parsed first, and
			// because || short-circuits the start is parsed only when the end parses.
			if(strDataTimeStart!=string.Empty && strDataTimeEnd!=string.Empty && (!DateTime.TryParse(strDataTimeEnd, out endTime) || !DateTime.TryParse(strDataTimeStart, out startTime)))
			{
				Response.Write("<script language=javascript>alert('日期格式不正确');</script>");
			}
			else if(strDataTimeStart!=string.Empty && strDataTimeEnd!=string.Empty && endTime<startTime)
			{
				Response.Write("<script language=javascript>alert('结束时间不能小于开始时间');</script>");
			}
			else
			{	
				// When one date is empty no check runs here; OrderMessage parses the other one and
				// throws on a bad value.
				Response.Redirect("OrderMessage.aspx?tbUser="+Server.UrlEncode(strUserName)
					+"&tbDataTimeStart="+Server.UrlEncode(strDataTimeStart)
					+"&tbDataTimeEnd="+Server.UrlEncode(strDataTimeEnd));
			}
		}
	}
}
