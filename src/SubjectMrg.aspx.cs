/*
 * Sets the shared header's title from the Module and Menu query strings.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin
{
	/// <summary>
	/// Admin/admin/SubjectMrg/SubjectMrg.aspx 的摘要说明。
	/// </summary>
	public class SubjectMrg : ParentPage
	{
		public head Head1;
		//皮
		protected string SkinPath
		{
			get{return Skin;}
			set{Skin = value;}
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (!this.IsPostBack)
			{
				string module=string.Empty;
				string menu=string.Empty;
				
				//模块
				module = this.Request.QueryString["Module"]==null?"":this.Request.QueryString["Module"].ToString();         
				//菜单
				menu =this.Request.QueryString["Menu"]==null?"":this.Request.QueryString["Menu"].ToString();


				// Missing values are passed as empty strings. This runs only on first load, so
				// postbacks do not call SetTitle again.
				this.Head1.SetTitle(module,menu);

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
