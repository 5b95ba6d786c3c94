/*
 * Collects mail search criteria and hands them to MailQuery.aspx through Session rather than the
 * query string. tbOK stores the five values and redirects, and MailQuery reads the same keys, so
 * the key names must match on both pages. btnReset only clears the form controls and leaves any
 * stored Session values unchanged. On the first request the header title is set from Module and
 * Menu.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.VindicateAffair
{
	/// <summary>
	/// MailQueryCondition 的摘要说明。
	/// </summary>
	public class MailQueryCondition : AbstractPage
	{
		protected System.Web.UI.WebControls.TextBox tbStartTIME;
		protected System.Web.UI.WebControls.TextBox tbEndTIME;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton sbMailCategory;
		protected System.Web.UI.WebControls.TextBox tbName;
		protected System.Web.UI.WebControls.TextBox tbKey;
		protected System.Web.UI.WebControls.Button btnReset;
		protected System.Web.UI.WebControls.Button tbOK;
		protected System.Web.UI.WebControls.Button btnOK;
		public head head1;

		#region 页面初始化事件
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				// A missing parameter becomes an empty string before it reaches SetTitle.
				string Module = Request.QueryString["Module"] == null ? "" : Request.QueryString["Module"].ToString();
				string Menu   = Request.QueryString["Menu"]   == null ? "" : Request.QueryString["Menu"].ToString();							
				head1.SetTitle(Module, Menu);				
			}
		}
		#endregion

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
			this.tbOK.Click += new System.EventHandler(this.tbOK_Click);
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 重置按钮事件
		private void btnReset_Click(object sender, System.EventArgs e)
		{
			tbStartTIME.Text = string.Empty;
			tbEndTIME.Text = string.Empty;
			// Both the value and the display text are cleared, so the selector shows no category.
			sbMailCategory.SelectedValue = string.Empty;
			sbMailCategory.SelectedText = string.Empty;
			tbName.Text = string.Empty;
			tbKey.Text = string.Empty;
		}
		#endregion

		#region 确定按钮事件
		private void tbOK_Click(object sender, System.EventArgs e)
		{
			// Key spellings differ in case ("tbStartTime" here, "tbEndTIME" next). MailQuery reads
			// these exact spellings, so a change must be made on both pages.
			Session["tbStartTime"] = tbStartTIME.Text;
			Session["tbEndTIME"] = tbEndTIME.Text;
			// The category's value, not its text, is stored, and MailQuery passes that value to
			// its query.
			Session["sbMailCategory"] = sbMailCategory.SelectedValue;
			Session["tbName"] = tbName.Text;
			Session["tbKey"] = tbKey.Text;
			// The redirect starts a fresh request, so MailQuery binds from Session in its
			// first-load path.
			Response.Redirect("MailQuery.aspx");
		}
		#endregion
	}
}
