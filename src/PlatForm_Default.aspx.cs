/*
 * On first load picks the pages shown in two frame elements from the action query value: the main
 * frame always gets first.aspx, and contents gets the organization, application or user tree. Both
 * URLs are built on the VerifyUrl app setting. The user case, any unknown action and a missing
 * action all lead to the user tree.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin
{
	/// <summary>
	/// PlatForm_Default.
	/// </summary>
	/// 

	public class PlatForm_Default : ParentPage
	{
		protected System.Web.UI.HtmlControls.HtmlGenericControl contents;
		protected System.Web.UI.HtmlControls.HtmlGenericControl main;
		public head Head1;

		#region property
			protected string SkinPath
		{
		get
		{
			return Skin ;
		}
		set
		{
			this.Skin = value ;
		}
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				string action = Request.QueryString["action"];
				// ToString on the app setting throws when the VerifyUrl key is absent.
				string _url = System.Configuration.ConfigurationSettings.AppSettings["VerifyUrl"].ToString();

				switch(action)
				{
					case "dept":
					{
						
						main.Attributes.Add("src" ,_url+ "first.aspx");
						contents.Attributes.Add("src" ,_url+ "orgmanager/LeftTreeOrg.aspx");
						break;
					}

					case "app":
					{
						main.Attributes.Add("src",_url+ "first.aspx");
						contents.Attributes.Add("src",_url+ "application/app/left.aspx");
						break;
					}

					case "user":
					default:
					{
						main.Attributes.Add("src",_url+ "first.aspx");
						contents.Attributes.Add("src",_url+ "usermanager/LeftTreeUser.aspx");
						break;
					}
				}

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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
