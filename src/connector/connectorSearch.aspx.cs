/*
 * Collects a department and name filter and trims both. It hands them to connectorList.aspx as a
 * SearchConnector stored in Session["SearchConnector"], which the list page moves into its own
 * ViewState.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;
using DataAccess;
namespace Admin.connector
{
	/// <summary>
	/// connectorSearch 的摘要说明。
	/// </summary>
	public class connectorSearch : ParentPage
	{
		protected System.Web.UI.HtmlControls.HtmlTableRow trSLBM;
		protected System.Web.UI.WebControls.TextBox txtDept;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;

		DAOWeb_TB_CONNECTOR daoTbConnector=new DAOWeb_TB_CONNECTOR();

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			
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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// 开始查询
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			DataCommon.SearchModel.SearchConnector search=new DataCommon.SearchModel.SearchConnector();
			search.Dept = txtDept.Text.Trim();;
			search.Name = txtName.Text.Trim();
			// connectorList removes this session entry after first use. A later visit without a
			// new search therefore shows the unfiltered list.
			Session["SearchConnector"]=search;

			// Server.Transfer runs connectorList.aspx within the same request, and the browser URL
			// stays on this page.
			Server.Transfer("connectorList.aspx");
		}
	}
}
