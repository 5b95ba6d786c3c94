/*
 * Lets a user set a new password for the account named by the UserID query value. On the button
 * click, the account is loaded through DAOWeb_TBUser and the new password is MD5-hashed. The hash
 * is then sent to the ImportUser web service, and the local record is updated only when the
 * service does not answer -1. The outcome is reported with a client-side alert.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
using System.Web.Security;
using obdeza.cn.sh.xh.hd;

namespace Admin.UserManager
{
	public class RePwd : ParentPage
	{
		protected System.Web.UI.WebControls.TextBox txtOldPwd;
		protected System.Web.UI.WebControls.TextBox txtNewPwd;
		protected System.Web.UI.WebControls.Button btnUpdatePwd;
		protected string SkinPath
        {
            set { Skin = value; }
            get { return Skin; }
        }

		private DataAccess.DAOWeb_TBUser TBUser = new DataAccess.DAOWeb_TBUser();
		private DataCommon.DTOWeb_TBUSER user = new DataCommon.DTOWeb_TBUSER();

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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnUpdatePwd.Click += new System.EventHandler(this.btnUpdatePwd_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.TextBox txtRePwd;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		private void btnUpdatePwd_Click(object sender, System.EventArgs e)
		{
			// QueryString lookups ignore key case, so the userId read below finds the same value
			// as the UserID checked here.
			if (Request.QueryString["UserID"] != null && Request.QueryString["UserID"].ToString() != "")
			{
				string strUserNo =Request.QueryString["userId"].ToString();
				user = TBUser.GetModel(strUserNo);
				// The new and repeated entries must both be at least six characters long; a
				// shorter one shows an alert and stops before any hashing or update.
				if(txtNewPwd.Text.Length < 6 || txtRePwd.Text.Length < 6)
				{
					this.Page.RegisterClientScriptBlock("a","<script language=javascript>alert('密码不能小于6位！');</script>");
				}
				else
				{
					user.US_PWD = txtNewPwd.Text;

					// 对用户口令进行MD5加密
					user.US_PWD 
						= FormsAuthentication.HashPasswordForStoringInConfigFile(user.US_PWD, "md5");

					ImportUser WS=WebUI.Common.WebServiceFactory.CreateImportUserService();
					// The service reply is a string parsed to int, and a non-numeric reply throws
					// because nothing here catches it. A reply of -1 leaves the local record
					// untouched and shows no message.
					int k = int.Parse(WS.UpdatePassword(user.US_UID,user.US_PWD));
					if(k != -1)
					{
						int r = TBUser.UpdateUser(user);
						// UpdateUser returns an affected-row count; one or more counts as success,
						// which shows an alert and closes the window.
						if(r >= 1)
						{
							System.Text.StringBuilder Script = new System.Text.StringBuilder();
							Script.Append("<script>");
							Script.Append("alert('修改密码成功');");
							Script.Append("window.close();");
							Script.Append("</script>");
							this.RegisterClientScriptBlock("a",Script.ToString());	
						}
						else
							Response.Write("<script language=javascript>alert('修改密码失败！');</script>");
					}
				}
			}
		}
	}
}
