/*
 * On first load, the page either sends the browser to the external app's auto-login address,
 * carrying the session user name and password and this page's address, or, when isLogin is
 * present, points its contents and main elements at that app's pages. It stops without output when
 * either session value is missing, and takes the external root from the NetEventRootUrl app
 * setting.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace Admin
{
	/// <summary>
	/// netevent.
	/// </summary>
	public class netevent : ParentPage
	{

		protected System.Web.UI.HtmlControls.HtmlGenericControl contents;
		protected System.Web.UI.HtmlControls.HtmlGenericControl main;

		public head Head1;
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
	
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				String _action = Request.QueryString["action"];
				String _isLogin = Request.QueryString["isLogin"];
				if(Session["_UserName"]==null) return;
				if(Session["_PassWord"]==null)return ;
				String _uid = Session["_UserName"].ToString();
				String _pwd = Session["_PassWord"].ToString();


				String url = Request.Url.ToString(); 
				// Drops the query string, so netevent.aspx?action=x becomes netevent.aspx.
				if(url.IndexOf("?")>=0) url = url.Substring(0,url.IndexOf("?"));
				String rootPath = System.Configuration.ConfigurationSettings.AppSettings["NetEventRootUrl"].ToString();
				// Only a missing isLogin triggers the redirect; any value, even empty, takes the
				// else branch.
				if(_isLogin==null){
					// Each value is URL-encoded, then the whole address is JavaScript-encoded to
					// fit inside the single-quoted literal.
					Response.Write("<script>location.href='"+HttpUtility.JavaScriptStringEncode(rootPath+ "system/app/autologin.jsp?url="+HttpUtility.UrlEncode(url)+"&pwd="+HttpUtility.UrlEncode(_pwd)+"&uid="+HttpUtility.UrlEncode(_uid))+"';</script>");
				}else{
					contents.Attributes.Add("src" ,rootPath+ "system/app/left1.jsp");
					main.Attributes.Add("src" ,rootPath+ "system/app/system_main.htm");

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
		/// Page_Load runs only because it is attached here.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
