// The start page: signs a user in against the directory and opens the main window.
using System;
using System.Collections;
using System.Configuration;
using System.Web.UI.WebControls;
using System.Xml;

namespace Admin
{
	/// <summary>
	/// Account and password form. A right pair fills the session keys the pages read (result, ldapStr,
	/// UserRight, orgDn, DeptName, username, _username, UserName, _PassWord), notes the sign-in in the log and opens
	/// skin/skin1/default.aspx; a wrong pair stays here with a message.
	/// </summary>
	public class index : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtAccount;
		protected System.Web.UI.WebControls.TextBox txtPassword;
		protected System.Web.UI.WebControls.Button btnLogin;
		protected System.Web.UI.WebControls.Label lblMessage;

		/// <summary>
		/// Checks the account with the directory's user service; returns the session values of the user,
		/// or null when the account or the password is wrong.
		/// </summary>
		public static Hashtable SignIn(string account, string password)
		{
			obdeza.centralism.UserService service = new obdeza.centralism.UserService();
			service.Url = ConfigurationSettings.AppSettings["CentralismUrl"];
			XmlNode user = service.checkUser(account, password);
			if (user == null)
				return null;
			string dn = user.Attributes["dn"].Value;
			Hashtable values = new Hashtable();
			values["result"] = "";
			values["ldapStr"] = dn;
			values["UserRight"] = service.getUserRight("mhweb", dn, true, "").OuterXml;
			values["orgDn"] = user.Attributes["orgDn"].Value;
			values["DeptName"] = user.Attributes["company"].Value;
			values["username"] = user.Attributes["realName"].Value;
			values["_username"] = user.Attributes["uid"].Value;
			values["UserName"] = user.Attributes["realName"].Value;
			values["_PassWord"] = password;
			return values;
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
				txtAccount.Focus();
		}

		private void btnLogin_Click(object sender, System.EventArgs e)
		{
			string account = txtAccount.Text.Trim();
			if (account == "" || txtPassword.Text == "")
			{
				lblMessage.Text = "请输入用户名和密码！";
				return;
			}
			Hashtable values = SignIn(account, txtPassword.Text);
			if (values == null)
			{
				lblMessage.Text = "用户名或密码错误，请重新输入！";
				return;
			}
			Session.RemoveAll();
			foreach (DictionaryEntry item in values)
				Session[(string)item.Key] = item.Value;
			new DataAccess.DAOWeb_JK_SYSLOGIN().Add((string)values["ldapStr"], (string)values["_username"], (string)values["UserName"], (string)values["DeptName"], Request.UserHostAddress);
			Response.Redirect("skin/skin1/default.aspx");
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
