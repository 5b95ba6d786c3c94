/*
 * Creates a user account in two stores: a remote import-user web service first, then the local
 * user table through DAOWeb_TBUser. The save button's click handler rejects a nickname already in
 * use and passwords shorter than six characters. If the page validators then pass, it copies the
 * form into a DTOWeb_TBUSER, hashes the password, registers the user remotely to get its GUID and
 * finally inserts the local row. Page_Load only registers the AjaxPro proxy for
 * WebUI.Common.AjaxMethod, and it does so on every request.
 */
using System;
using System.Data;

namespace Admin.UserManager
{
	/// <summary>
	/// AddUser 的摘要说明。
	/// </summary>
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DataCommon;
	using DataAccess;
	using Common;
	public class AddUser : Admin.ParentPage
	{
		/// <summary>
		/// The data-access object and the DTO are created with each page instance, so each request
		/// fills a fresh user.
		/// </summary>
		DataAccess.DAOWeb_TBUser TBUser =new DataAccess.DAOWeb_TBUser();
		DataCommon.DTOWeb_TBUSER  user = new DataCommon.DTOWeb_TBUSER ();
		protected System.Web.UI.WebControls.TextBox txtUS_TEL;
		protected System.Web.UI.WebControls.TextBox txtUS_ADDRESS;
		protected System.Web.UI.WebControls.TextBox txtUS_ZIP;
		protected System.Web.UI.WebControls.TextBox txtUS_EMAIL;

		protected System.Web.UI.WebControls.TextBox txtUS_ISMOBILE;
		protected System.Web.UI.WebControls.TextBox txtUS_QUESTION;
		protected System.Web.UI.WebControls.TextBox txtUS_ANSWER;
		protected System.Web.UI.WebControls.TextBox txtUS_REGTIME;
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.TextBox txtUS_PWD;
		protected System.Web.UI.WebControls.RadioButtonList radUS_ISOK;
		protected System.Web.UI.WebControls.TextBox txtRePwd;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator7;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;

		protected System.Web.UI.WebControls.DropDownList ddluk;
		protected System.Web.UI.WebControls.TextBox txtUS_UID;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.TextBox txtUS_NAME;
		protected System.Web.UI.WebControls.TextBox txtUS_NICKNAME;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;

		protected System.Web.UI.WebControls.TextBox txtQYJGDM;
		protected System.Web.UI.WebControls.TextBox txtFRXM;
		protected System.Web.UI.WebControls.TextBox txtFRSFZ;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
		protected string SkinPath
		{
			get { return Skin; }
			set { Skin = value; }
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			//生成代理类
			AjaxPro.Utility.RegisterTypeForAjax(typeof(WebUI.Common.AjaxMethod));
			// 在此处放置用户代码以初始化页面
		
		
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
			this.success.Click += new System.EventHandler(this.success_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void success_Click(object sender, System.EventArgs e)
		{
			// Any row returned for the entered nickname counts as a duplicate, and the handler
			// writes an alert and stops before any other check.
			DataSet ds = TBUser.GetTB_ROWCOUNTByNICKNAME(txtUS_NICKNAME.Text);
			if(ds.Tables[0].Rows.Count>0)
			{
				Response.Write("<script language=javascript>alert('用户名不能相同请重新输入！');</script>");
				return ;
			}
			// Both boxes are measured separately, so a five-character entry in either one stops
			// the save with an alert.
			if(txtUS_PWD.Text.Length<6||txtRePwd.Text.Length<6)
			{
				Response.Write("<script language=javascript>alert('密码不能小于6位！');</script>");
				return ;
			}
			// Validators are consulted only after the two manual checks, so a duplicate nickname
			// is reported even when other fields are invalid.
			if(this.Page.IsValid)
			{
				user.UK_ID =ddluk.SelectedValue;
				user.US_UID =txtUS_UID.Text;
				user.US_PWD =txtUS_PWD.Text;
				user.US_NAME =txtUS_NAME.Text;
				user.US_TEL =txtUS_TEL.Text;
				user.US_ADDRESS =txtUS_ADDRESS.Text;
				user.US_ZIP =txtUS_ZIP.Text;
				// decimal.Parse throws if no radio option is selected, because SelectedValue is
				// then an empty string.
				user.US_ISOK =decimal.Parse(radUS_ISOK.SelectedValue);
				user.US_EMAIL =txtUS_EMAIL.Text;
				user.US_QUESTION =txtUS_QUESTION.Text;
				user.US_ANSWER =txtUS_ANSWER.Text;
				user.US_SEX =RadioButtonList2.SelectedValue;
				// The registration time is stored as text in the server's current culture format.
				user.US_REGTIME = DateTime.Now.ToString();
				user.US_NICKNAME = txtUS_NICKNAME.Text;
				user.US_CELLPHONENUMBER = txtUS_ISMOBILE.Text;
				user.US_ENTERPRISECODE = txtQYJGDM.Text;
				user.US_CORPORATIONNAME = txtFRXM.Text;
				user.US_CORPORATIONIDCARD = txtFRSFZ.Text;

				// The MD5 hash, returned as a 32-character uppercase hex string, replaces the
				// plain password before either store receives it.
				user.US_PWD=System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(user.US_PWD,"md5");

				// The service returns the new account's GUID, or "-1" when registration fails, and
				// that GUID is saved with the local row.
				obdeza.cn.sh.xh.hd.ImportUser proxy =WebUI.Common.WebServiceFactory.CreateImportUserService() ;
				//SSO生成GUID
				user.US_ADGUID = proxy.AddUserByParam(user.US_UID,user.US_PWD,user.US_NICKNAME,user.US_EMAIL,
					user.US_NAME,user.US_TEL,user.US_ZIP,user.US_CELLPHONENUMBER,user.US_REGTIME);

				if (user.US_ADGUID!="-1")
				{
					// InsertTBUser returns a count. One or more rows means success, and the client
					// script then moves on to VindicateUser.aspx.
					int result=TBUser.InsertTBUser(user);
					if (result>=1)
					{	Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('添加成功！','VindicateUser.aspx');</script>");
					}
					else
					{Response.Write("<script language=javascript>alert('添加失败！');</script>");}
				}
				else
				{
					// On a "-1" reply the remote account for this UID is deleted before the
					// failure alert is shown.
					proxy.DeleteUser(user.US_UID);
					Response.Write("<script language=javascript>alert('添加失败！');</script>");
				}
			}
		}
	}
}
