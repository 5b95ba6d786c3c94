/*
 * Base class for the admin pages: on every load it sets the skin from configuration and checks
 * that the login session is still intact, ending the response with a relogin script if not. It
 * also gives pages an admin test against a configured user list, and AlertMessage helpers that
 * emit client script with message text escaped by EncodeScriptString.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Text;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Admin
{
	/// <summary>
	/// ParentPage 的摘要说明。
	/// </summary>
	public class ParentPage : System.Web.UI.Page
	{
		public  string Skin
		{
			get{return _Skin;}
			set{_Skin=value;}
		}

		DataAccess.DAOWeb_TB_CONNECTOR daoConnector = new DataAccess.DAOWeb_TB_CONNECTOR();
		DataAccess.DAOWeb_JK_COUNTCLICK JK = new DataAccess.DAOWeb_JK_COUNTCLICK();
        /// <summary>
        /// 记录系统登录日志
        /// </summary>
        DataAccess.DAOWeb_JK_SYSLOGIN daoJKSYSTEM = new DataAccess.DAOWeb_JK_SYSLOGIN();
        /// <summary>
        /// Default skin path; OnLoad replaces it with the AdminSkin setting.
        /// </summary>
        public string _Skin="skin/skin1";
        /// <summary>
        /// Never reassigned in this class, so CheckGWYRight redirects whenever its session
        /// conditions hold.
        /// </summary>
        private bool _isOpenCivilianFunction = true;
		public ParentPage()
		{
		}
		/// <summary>
		/// 判断Session是否存
		/// </summary>
		public void IsSession()
		{
			// Sends users without an orgDn in session back to the login index.
			if(Session["orgDn"] == null )
			{
				Response.Redirect("../index.aspx");
			}
		}

		/// <summary>
		/// 判断DataSet是否存
		/// </summary>
		public bool CheckDataSetIsNull( DataSet ds )
		{
			// True only when the first table has at least one row; any other tables are ignored.
			if( ds.Tables.Count  >  0  &&  ds.Tables[0].Rows.Count  >  0  )
				return true;
			else
				return false;
		}

		/// <summary>
		/// 判断是否是管理员
		/// </summary>
		public bool IsAdmin()
		{
			// Compares the session's _username with each entry of the comma-separated AdminUsers
			// setting, exactly and case-sensitively with no trimming: for "u1,u2" user u2 matches,
			// but for "u1, u2" the entry is " u2" and does not. A missing or empty session name or
			// an empty setting gives false.
			string[] admin;
			string adminUsers = System.Configuration.ConfigurationSettings.AppSettings["AdminUsers"].ToString();
			string username="";
			bool isAdmin=false;
			if (Session["_username"]!=null && Session["_username"].ToString()!="")
			{
				username = Session["_username"].ToString();

				if (adminUsers!="")
				{
					admin = adminUsers.Split(',');

					foreach (string temp in admin)
					{
						if (temp == username)
							isAdmin = true;
					}
				}
			}
			
			return isAdmin;
		}

		/// <summary>
		/// 提示信息
		/// </summary>
		/// <param name="str"></param>
		protected void AlertMessage(string str)
		{
			// All three overloads register under the same key "alert", and a key registered twice
			// on a page is emitted once, so only the first alert of a request appears.
			System.Text.StringBuilder scriptstring = new   System.Text.StringBuilder();

			scriptstring.Append("<script language = 'javascript'>");
			scriptstring.Append("alert('");
			scriptstring.Append(EncodeScriptString(str) + "')");
			scriptstring.Append("</script>");
				   
			Page.RegisterClientScriptBlock("alert",scriptstring.ToString());
		}
		
		protected void AlertMessage(string str,string method)
		{
			System.Text.StringBuilder scriptstring = new   System.Text.StringBuilder();

			scriptstring.Append("<script language = 'javascript'>");
			// An empty message skips the alert, so only the method or redirect runs, e.g.
			// AlertMessage("", "GoToNextPage(...)").
			if (str != "")
			{
				scriptstring.Append("alert('");
				scriptstring.Append(EncodeScriptString(str) + "');");
			}
			// Method text is written into the script as given, without escaping.
			if(method!="")
			scriptstring.Append( method + ";");
			
			scriptstring.Append("</script>");
				   
			Page.RegisterClientScriptBlock("alert",scriptstring.ToString());
		}

		protected void AlertMessage(string str,string url,bool isframe)
		{
			System.Text.StringBuilder scriptstring = new   System.Text.StringBuilder();

			scriptstring.Append("<script language = 'javascript'>");
			if (str != "")
			{
				scriptstring.Append("alert('");
				scriptstring.Append(EncodeScriptString(str) + "');");
			}
			// isframe chooses parent.location, which moves the outer frame, over window.location,
			// which moves only this page.
			if(isframe==false)
			scriptstring.Append("window.location='");
			else
			scriptstring.Append("parent.location='");
			scriptstring.Append(url + "'");
			scriptstring.Append("</script>");
				   
			Page.RegisterClientScriptBlock("alert",scriptstring.ToString());
		}

		/// <summary>
		/// Escapes text for a single-quoted JavaScript string inside a script block: quotes,
		/// backslashes and line breaks get backslash escapes, and angle brackets become \x3c and
		/// \x3e so text like "&lt;/script&gt;" cannot end the block. E.g. It's &lt;b&gt; becomes
		/// It\'s \x3cb\x3e; null gives an empty string.
		/// </summary>
		private static string EncodeScriptString(string value)
		{
			if (value == null)
				return string.Empty;
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '\'': sb.Append("\\'"); break;
					case '"': sb.Append("\\\""); break;
					case '\r': sb.Append("\\r"); break;
					case '\n': sb.Append("\\n"); break;
					case '<': sb.Append("\\x3c"); break;
					case '>': sb.Append("\\x3e"); break;
					// U+2028 and U+2029 end lines inside JavaScript strings, so they are escaped
					// like \n.
					case '\u2028': sb.Append("\\u2028"); break;
					case '\u2029': sb.Append("\\u2029"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}
		/// <summary>
		/// Blanks and then drops every session value and abandons the session. It writes a script
		/// that alerts and sends the parent window to the CentralismCookieClear URL with
		/// CurrentPage set to the LogonOutRedirectPage setting.
		/// </summary>
		private void TimeOut()
		{
			Session["result"]="";
			Session["username"] = "";
			Session["ldapStr"]="";
			Session["UserRight"]="";
			Session["orgDn"]="";
			Session["UserName"]="";
			Session["DeptName"]="";
			Session.RemoveAll();
			Session.Abandon();

            string CurrentPage = ConfigurationSettings.AppSettings["LogonOutRedirectPage"].ToString();
            string centralismurl = ConfigurationSettings.AppSettings["CentralismCookieClear"].ToString();
            string urlStr = centralismurl + "?CurrentPage=" + CurrentPage;
			
			StringBuilder scriptstring = new   StringBuilder();

			scriptstring.Append("<script language = 'javascript'>");
			scriptstring.Append("alert('");
			scriptstring.Append("服务器连接超时，请重新登录！')");
			scriptstring.Append(";parent.location.href='" + urlStr + "'");
			scriptstring.Append("</script>");
			
			Response.Write(scriptstring.ToString());
		}

		/// <summary>
		/// 判断是否超时
		/// </summary>
        protected void CheckIsTimeOut()
        {
            // Any one of five session keys being missing triggers TimeOut, and Response.End stops
            // the page so no later code reads the missing values.
            if (Session["result"] == null)
            {
                TimeOut();
                Response.End();
            }
            else if (Session["ldapStr"] == null)
            {
                TimeOut();
                Response.End();
            }
            else if (Session["UserRight"] == null)
            {
                TimeOut();
                Response.End();
            }
            else if (Session["orgDn"] == null)
            {
                TimeOut();
                Response.End();
            }
            else if (Session["DeptName"] == null)
            {
                TimeOut();
                Response.End();
            }
        }

        /// <summary>
        /// 检查是否登录
        /// </summary>
        private void CheckGWYRight()
        {
            // Applies only when AppCode is gwymh, compared trimmed and lower-case. Without the
            // login flag it saves RawUrl in session and redirects to VerifyGWY.aspx under
            // AdminUrl, passing the current absolute URL.
            if (Session["AppCode"] != null && Session["AppCode"].ToString().ToLower().Trim() == "gwymh")
            {
                if (Session["GWY_ISLOGIN_OK"] != null)
                {
                    return;
                }
                else
                {
                    if (_isOpenCivilianFunction)
                    {
                        //没有登录
                        string admnurl = ConfigurationSettings.AppSettings["AdminUrl"];
                        Session["CurrentPage"] = Request.RawUrl;
                        Response.Redirect(admnurl + "/VerifyGWY.aspx?CurrentPage=" + this.Request.Url.AbsoluteUri);
                    }
                }
            }
        }

		/// <summary>
		/// Runs before base.OnLoad raises Load, so a derived page's Page_Load never runs after the
		/// session check has ended the response.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			Skin = ConfigurationSettings.AppSettings["AdminSkin"].ToString();
			CheckIsTimeOut();
			base.OnLoad (e);
		}
	}
}
