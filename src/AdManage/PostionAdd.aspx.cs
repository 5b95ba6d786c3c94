/*
 * Declares the controls of an ad entry form: name, type, dates, link, priority, memo, script and a
 * save button. Only the empty Page_Load is wired, so nothing on this page reads or saves the
 * fields.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;

namespace Admin.AdManage
{
	/// <summary>
	/// PostionAdd 的摘要说明。
	/// </summary>
	public class PostionAdd : ParentPage
	{
		protected System.Web.UI.WebControls.DropDownList ddlApName;
		protected System.Web.UI.WebControls.DropDownList ddlAT_NAME;
		protected System.Web.UI.WebControls.TextBox StartDateTiem;
		protected System.Web.UI.WebControls.TextBox EndDateTime;
		protected System.Web.UI.WebControls.DropDownList ddlAI_ISLINK;
		protected System.Web.UI.WebControls.TextBox txtAI_URLLINK;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker DatePicker1;
		protected System.Web.UI.WebControls.RadioButtonList adaAI_ISOK;
		protected System.Web.UI.WebControls.DropDownList ddlAI_PRI;
		protected System.Web.UI.HtmlControls.HtmlInputText txtAI_NAME;
		protected System.Web.UI.HtmlControls.HtmlTextArea txtAI_MEMO;
		protected System.Web.UI.HtmlControls.HtmlTextArea txtAI_SCRIPT;
		/// <summary>
		/// InitializeComponent attaches no server-side Click handler to Save.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputButton Save;


		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent runs before base.OnInit, so the Load handler is attached before the
		/// Load event is raised.
		/// </summary>
		protected override void OnInit(EventArgs e)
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
