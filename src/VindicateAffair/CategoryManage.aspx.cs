/*
 * On first load, passes the Module and Menu query values to the head control's SetTitle.
 */
namespace Admin.VindicateAffair
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// 分类管理首页类。
	/// </summary>
	public class CategoryManage : AbstractPage
	{
		// 控件声明区
		#region Web Controls
		protected System.Web.UI.WebControls.Label Label1;
		public head head1;
		#endregion

		#region Page Event Handlers

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
                // A missing query value becomes an empty string, so SetTitle always receives
                // non-null strings.
                string strClearPIC = (Request.QueryString["Module"] == null) ? "" : Request.QueryString["Module"].ToString();
                string strType = (Request.QueryString["Menu"] == null) ? "" : Request.QueryString["Menu"].ToString();

                head1.SetTitle(strClearPIC, strType);
			}
		}

		#endregion

		#region Web Form Designer generated code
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
