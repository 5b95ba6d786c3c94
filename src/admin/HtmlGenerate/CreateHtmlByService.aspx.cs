/*
 * Saves a static copy of the service index. It fetches the HTML rendered at WebUrl +
 * "service/newIndex.aspx" and writes it as default.html in the folder made from WebDirPath +
 * ServicePath.
 */
namespace Admin.admin.HtmlGenerate
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Common.HtmlGenerate;
	using Common;
	using Common.HtmlCreateSerivice;

	public class CreateHtmlByService : ParentPage
	{
		protected System.Web.UI.WebControls.Button ButADD;
		private string WebUrl=string.Empty;
		private string UrlPath=string.Empty;
		private string ServicePath=string.Empty;
		private string WebDirPath=string.Empty;
		protected string SkinPath
		{
			set
			{
				Skin=value;
			}
			get
			{
				return Skin;
			}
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ButADD.Click += new System.EventHandler(this.ButADD_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void ButADD_Click(object sender, System.EventArgs e)
		{
			ServiceCreate();
		}
		private void ServiceCreate()
		{
			// Each key must exist in appSettings, since a missing key gives null and ToString then
			// throws. The values are joined by plain concatenation, so WebUrl must end with "/"
			// and WebDirPath with a path separator for the paths to join.
			WebDirPath=System.Configuration.ConfigurationSettings.AppSettings["WebDirPath"].ToString();
			ServicePath=System.Configuration.ConfigurationSettings.AppSettings["ServicePath"].ToString();
			WebUrl=System.Configuration.ConfigurationSettings.AppSettings["WebUrl"].ToString();
			UrlPath=WebUrl+"service/newIndex.aspx";
			string html=HtmlGenerateBaseService.getUrltoHtml(UrlPath);
			HtmlGenerateBaseService.WriteToFile(html,WebDirPath+ServicePath,"default.html");
			// The alert is registered only after the write returns; an exception while fetching or
			// writing skips it.
			RegisterStartupScript("","<script>alert('生成完毕');</script>");
			
		}
	}
}
