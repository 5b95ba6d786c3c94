/*
 * Sets up the wizard page's header title from the Module and Menu query values on first load.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace Admin.infoopen
{
	/// <summary>
	/// 向导页面
	/// </summary>
	public class infoMgr : ParentPage
	{
		/// <summary>
		/// The header control; its SetTitle receives the module and menu ids.
		/// </summary>
		public head Head1;
		//皮肤
		protected string SkinPath
		{
			// Reads and writes the inherited Skin.
			get{return this.Skin;}
			set{this.Skin=value;}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				//得到模块和菜单
				
				string ModuleId=string.Empty;
				string MenuId=string.Empty;

				// A missing Module or Menu value becomes an empty string, so SetTitle never
				// receives null from here.
				ModuleId=Request.QueryString["Module"]== null ?"": Request.QueryString["Module"].ToString();
				MenuId=Request.QueryString["Menu"]== null ?"": Request.QueryString["Menu"].ToString();
				
				Head1.SetTitle(ModuleId,MenuId);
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
