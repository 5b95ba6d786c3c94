/*
 * Sets the header title from the Module and Menu query values through head1 on the first request,
 * passing an empty string for either value when it is absent.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Admin.MailManage;

namespace Admin.MailMrg
{
	public class CategoryManage : Admin.MailManage.AbstractPage
	{
		protected System.Web.UI.WebControls.Label Label1;
		public head head1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// The title is set only on the first request, and a postback does not call SetTitle.
			if( !IsPostBack)
			{
				string Module=(Request.QueryString["Module"]==null)?(""):(Request.QueryString["Module"].ToString());
				string Menu=(Request.QueryString["Menu"]==null)?(""):(Request.QueryString["Menu"].ToString());
				head1.SetTitle(Module,Menu);			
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
