/*
 * On the first request it calls the RightImportService at the configured URL once and shows the
 * outcome in LabelInfo. It derives from Page directly rather than from ParentPage.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;

namespace Admin.InfoMrg
{
	public class SynchroData : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label LabelInfo;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				LabelInfo.Text = "正在同步栏目数据，请稍等...";
				synchroData();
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
		private void synchroData()
		{

			// The success text is set before the call and is replaced by the exception message
			// only if Import throws.
			LabelInfo.Text = "栏目同步成功！";
			mh.WebReference.RightImportService WebService = new mh.WebReference.RightImportService();
			WebService.Url = System.Configuration.ConfigurationSettings.AppSettings["RightImportWebServiceUrl"].ToString();
			try
			{
				//根节点同步程序.
				WebService.Import();
			}
			catch (Exception exp)
			{
				LabelInfo.Text = "数据同步产生错误，原因："+exp.Message; 
			}
		}
	}
}
