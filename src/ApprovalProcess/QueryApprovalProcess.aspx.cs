/*
 * Builds a filter condition from the posted search fields (bid date range, company name and
 * handling status) and passes it to the list page. It keeps the condition in session under
 * "ApprovalProcessWhere" and redirects to VindicateApprovalProcess.aspx. The query string only
 * flags that the stored condition should be used. Field values are read from Request.Form by name,
 * not from the control properties.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb; 
using System.Web; 
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.ApprovalProcess
{
	/// <summary>
	/// QueryApprovalProcess 的摘要说明。
	/// </summary>
	public class QueryApprovalProcess : ParentPage
	{
		protected System.Web.UI.WebControls.DropDownList TxtInfoType;
		protected System.Web.UI.WebControls.TextBox TxtNAME;
		protected System.Web.UI.WebControls.TextBox TxtAddress;
		protected System.Web.UI.WebControls.TextBox StartDateTime;
		protected System.Web.UI.WebControls.TextBox EndDateTime;
		protected System.Web.UI.WebControls.TextBox TxtCompanyName;
		protected System.Web.UI.WebControls.DropDownList TxtHandling;
		protected System.Web.UI.HtmlControls.HtmlInputButton Query;
		protected string SkinPath
		{
			get { return this.Skin;} 
			set { this.Skin=value;}
		}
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
			this.Query.ServerClick += new System.EventHandler(this.Query_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private static string EscapeSql(string value)
		{
			// Doubles each single quote so the value stays inside the quoted literals built below,
			// e.g. O'Neil becomes O''Neil; null passes through unchanged.
			return value == null ? null : value.Replace("'", "''");
		}

		private void Query_ServerClick(object sender, System.EventArgs e)
		{

			// The always-true seed lets each later condition be appended as " AND ..." whichever
			// ones are present.
			string whereClause = "1=1";
			
			string txtStartDate = EscapeSql(Request.Form["StartDateTime"]);
			string txtEndDate = EscapeSql(Request.Form["EndDateTime"]);

			string txtWorkerName = EscapeSql(Request.Form["TxtCompanyName"]);
			string ddlEduLevel = EscapeSql(Request.Form["TxtHandling"]);


			if (txtStartDate != ""  && txtStartDate !=null)
			{
				// Adding midnight makes the lower bound cover the whole start day.
				txtStartDate  +=" 0:0:0";
				whereClause = whereClause + " AND BidDate  >= '" + txtStartDate + "'";
			}
			if (txtEndDate != "" && txtEndDate != null)
			{
				// Adding the last second of the day makes the end date inclusive.
				txtEndDate += " 23:59:59";
				whereClause = whereClause + " AND BidDate   <= '" + txtEndDate + "'";
			}

			if (txtWorkerName != "" && txtWorkerName != null)
				whereClause = whereClause + " AND CompanyName like '%" + txtWorkerName + "%'";

			// Choosing the "全部" option adds no Handling condition.
			if (ddlEduLevel != "" && ddlEduLevel != "全部")
				whereClause = whereClause + " AND Handling = '" + ddlEduLevel + "'";

			// The condition travels in session rather than the URL, so the redirect carries only
			// the whereClause=1 flag.
			Session["ApprovalProcessWhere"] = whereClause;
			Response.Redirect("VindicateApprovalProcess.aspx?whereClause=1");
			Response.End();
		}
	}
}
