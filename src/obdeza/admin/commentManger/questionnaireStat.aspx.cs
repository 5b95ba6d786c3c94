/*
 * A questionnaire option statistics page that, as written, loads without doing anything: Page_Load
 * is empty, and InitializeComponent only subscribes it to the Load event before the base
 * initialisation runs.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;
using DataAccess;
using DataCommon;
using Beyondbit.CService;
using Beyondbit.CService.WebControls;

namespace obdeza.admin.commentManger
{
	/// <summary>
	/// 问卷选项统计页面
	/// </summary>
	public class questionnaireStat : Admin.ParentPage
    {
           
		#region 问卷选项统计页面加载
		private void Page_Load(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region
		/// <summary>
		/// Inherits the shared admin base page, so whatever that base class does during
		/// initialisation still applies.
		/// </summary>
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
