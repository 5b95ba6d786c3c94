/*
 * Frame page that only sets its header control's title and subtitle from the query string on first
 * load.
 */
namespace Admin
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	public class ModuleMrg : ParentPage
	{
#region 控件声明
		public head Head1;
#endregion
		
		#region   Web   窗体设计器生成的代码	
	
		/// <summary>
		/// 需要页面皮肤
		/// </summary>
		protected string SkinPath
		{
			get
			{
				return Skin;
			}
			set
			{
				Skin=value;
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				string Title = "";
				string SubTitle = "";
				// Missing Module or Menu parameters become empty strings, so SetTitle always gets
				// non-null values.
				Title = Request.QueryString["Module"] == null ? "" : Request.QueryString["Module"].ToString();
				SubTitle = Request.QueryString["Menu"] == null ? "" : Request.QueryString["Menu"].ToString();
				//设置头文件标题
				Head1.SetTitle(Title,SubTitle);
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
		#endregion
	}
}
