/*
 * Form that sends a date range to PublishInfoStat.aspx; on the first request it sets the shared
 * header's title from the Module and Menu query values.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls.SelectControl;

namespace Admin.InfoStatic
{
	/// <summary>
	/// PublishinfoStatQuery 的摘要说明。
	/// </summary>
	public class PublishInfoStatQuery : ParentPage
	{
		protected System.Web.UI.WebControls.TextBox StartDateTiem;
		protected System.Web.UI.HtmlControls.HtmlInputButton Query;
		protected System.Web.UI.WebControls.TextBox EndDateTime;
		public head Head1;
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
		#endregion
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				string strModule = string.Empty;
				string strMenu = string.Empty;
				strModule = Request.QueryString["Module"]==null?"":Request.QueryString["Module"].ToString();
				strMenu = Request.QueryString["Menu"]==null?"":Request.QueryString["Menu"].ToString();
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
			// Server.Transfer runs the target page within this request, so the browser address
			// stays on this form. The target reads the dates from the query string built here and
			// uses its own defaults when a box is left empty.
			Server.Transfer("PublishInfoStat.aspx?StartDateTime="+StartDateTiem.Text+"&EndDateTime="+EndDateTime.Text);
		}
	}
}
