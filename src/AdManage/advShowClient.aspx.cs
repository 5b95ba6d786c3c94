/*
 * Exposes GetFileInfo to client script through AjaxPro on every request. On the first request it
 * asks ShowAdv for the advertisement output keyed "home_float" and stores it HTML-decoded in the
 * protected field aaa.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Admin.AdManage.MyFile;
using Common;

namespace Admin.AdManage
{
	/// <summary>
	/// advShowClient 的摘要说明。
	/// </summary>
	public class advShowClient : ParentPage
	{
		protected System.Web.UI.WebControls.Label qq;
		protected string aaa;
		private void Page_Load(object sender, System.EventArgs e)
		{
			AjaxPro.Utility.RegisterTypeForAjax(typeof(Admin.AdManage.MyFile.GetFileInfo));
			if(!this.Page.IsPostBack)
			{
			ShowAdv showad=new ShowAdv();
			string test=showad.ShowAdvInfo("home_float");
			// Decoding turns entity text back into markup; for example, "&lt;div&gt;" becomes
			// "<div>".
			aaa=Server.HtmlDecode(test);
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
