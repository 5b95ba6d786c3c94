/*
 * Edits an existing user, identified by the UserID query value, and keeps the remote import-user
 * service and the local user table in step. On the first request Page_Load binds the user-kind
 * list, loads the stored row into the form and wires Button1 to open RePwd.aspx for that user. The
 * save handler loads the current model, overlays the form values, updates the remote service and
 * then the local row. If the local update fails, it pushes the stored values back to the service.
 * Both password-reset paths pass the user ID through EncodeUserIdForScript before placing it in
 * script.
 */
using System;
using System.Data;

namespace Admin.UserManager
{
	/// <summary>
	/// EditUser 的摘要说明。
	/// </summary>
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DataAccess;
	using DataCommon;
	using Common;
	public class EditUser : Admin.ParentPage
	{
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.DropDownList ddluk;
		protected System.Web.UI.WebControls.TextBox txtUS_UID;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.TextBox txtUS_NAME;
		protected System.Web.UI.WebControls.TextBox txtUS_NICKNAME;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.RadioButtonList RadioButtonList2;

		protected System.Web.UI.WebControls.TextBox txtQYJGDM;
		protected System.Web.UI.WebControls.TextBox txtFRXM;
		protected System.Web.UI.WebControls.TextBox txtFRSFZ;
		protected System.Web.UI.WebControls.TextBox txtUS_QUESTION;
		protected System.Web.UI.WebControls.TextBox txtUS_ANSWER;


		protected System.Web.UI.WebControls.TextBox txtUS_EMAIL;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.TextBox txtUS_TEL;
		protected System.Web.UI.WebControls.TextBox txtUS_ADDRESS;
		protected System.Web.UI.WebControls.TextBox txtUS_ZIP;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.TextBox txtUS_ISMOBILE;
		protected System.Web.UI.WebControls.TextBox txtUS_REGTIME;
		protected System.Web.UI.WebControls.RadioButtonList radUS_ISOK;
		protected System.Web.UI.WebControls.Button btnResetPwd;
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		public int BusLineID;
		DataAccess.DAOWeb_TBUser daoTBUser = new DataAccess.DAOWeb_TBUser();
		protected System.Web.UI.WebControls.Label Label1;
		DataAccess.DAOWeb_TB_USERKIND daoTbUserKind = new DataAccess.DAOWeb_TB_USERKIND();
		protected System.Web.UI.HtmlControls.HtmlInputButton Button1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;

	
		protected string SkinPath
		{
			get { return Skin; }
			set { Skin = value; }
		}
		/// <summary>
		/// Fills ddluk from the user-kind table, using UK_NAME as the text and UK_ID as the value.
		/// </summary>
		private void InitUI()
		{
			Common.BindDropDownList.DataBindDropDownList(ddluk, daoTbUserKind.GetUK_IDFromTB_USERKIND(), "UK_NAME","UK_ID");
		}
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			AjaxPro.Utility.RegisterTypeForAjax(typeof(WebUI.Common.AjaxMethod));
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				DataSet ds = daoTBUser.GetTB_ROWCOUNTByNICKNAME(txtUS_NICKNAME.Text);
				if(ds.Tables[0].Rows.Count>0)
				{
					Response.Write("<script language=javascript>alert('用户名不能相同请重新输入！');</script>");
					return ;
				}
					// The list must be bound before the stored UK_ID is assigned to SelectedValue
					// below, because that value has to match an existing item.
					InitUI();
					if (Request.QueryString["UserID"]!=null&&Request.QueryString["UserID"].ToString()!="")
					{
						string userID=Request.QueryString["UserID"];
						DataSet ds1=new DataSet();

						ds1=daoTBUser.GetUserByUSID(userID);
						// The form is filled only when exactly one row matches; zero rows or
						// several rows leave it blank.
						if(ds1.Tables[0].Rows.Count == 1)
						{
							txtFRSFZ.Text=ds1.Tables[0].Rows[0]["US_CORPORATIONIDCARD"].ToString();
							txtFRXM.Text=ds1.Tables[0].Rows[0]["US_CORPORATIONNAME"].ToString();
							txtQYJGDM.Text=ds1.Tables[0].Rows[0]["US_ENTERPRISECODE"].ToString();
							txtUS_ADDRESS.Text = ds1.Tables[0].Rows[0]["US_ADDRESS"].ToString();
							txtUS_ANSWER.Text = ds1.Tables[0].Rows[0]["US_ANSWER"].ToString();
							txtUS_EMAIL.Text=ds1.Tables[0].Rows[0]["US_EMAIL"].ToString();
							txtUS_ISMOBILE.Text = ds1.Tables[0].Rows[0]["US_CELLPHONENUMBER"].ToString();
							txtUS_NAME.Text =ds1.Tables[0].Rows[0]["US_NAME"].ToString();
							txtUS_NICKNAME.Text = ds1.Tables[0].Rows[0]["US_NICKNAME"].ToString();
							txtUS_QUESTION.Text=ds1.Tables[0].Rows[0]["US_QUESTION"].ToString();
							txtUS_REGTIME.Text=ds1.Tables[0].Rows[0]["US_REGTIME"].ToString();
							txtUS_TEL.Text = ds1.Tables[0].Rows[0]["US_TEL"].ToString();
							txtUS_UID.Text=ds1.Tables[0].Rows[0]["US_UID"].ToString();
							
							txtUS_ZIP.Text=ds1.Tables[0].Rows[0]["US_ZIP"].ToString();
							ddluk.SelectedValue=ds1.Tables[0].Rows[0]["UK_ID"].ToString();
							// Any US_SEX value other than "1", including an empty one, selects
							// "0".
							if(ds1.Tables[0].Rows[0]["US_SEX"].ToString().Equals("1"))
								RadioButtonList2.SelectedValue="1";
							else
								RadioButtonList2.SelectedValue="0";
							radUS_ISOK.SelectedValue=ds1.Tables[0].Rows[0]["US_ISOK"].ToString();
							//弹出输入原密码的页面
							
						}
						// This line runs whenever a UserID is given, even if no row was found.
						Button1.Attributes.Add("onclick","winopen('RePwd.aspx?userid="+ EncodeUserIdForScript(userID)+"')");


					}
					// The label renders a script tag that calls the client function fun when the
					// page loads.
					Label1.Text="<script>fun()</script>";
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
			this.btnResetPwd.Click += new System.EventHandler(this.btnResetPwd_Click);
			this.success.Click += new System.EventHandler(this.success_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void success_Click(object sender, System.EventArgs e)
		{
			if(this.Page.IsValid)
			{
				DataAccess.DAOWeb_TBUser TBUser =new DataAccess.DAOWeb_TBUser();
				DataCommon.DTOWeb_TBUSER  user = new DataCommon.DTOWeb_TBUSER ();

					// A request without UserID throws here. GetModel then returns the stored
					// record, so columns the form does not show, such as the password hash, keep
					// their values.
					String userID=Request.QueryString["UserID"].ToString();
					user=(DataCommon.DTOWeb_TBUSER)TBUser.GetModel(userID);
					user.UK_ID =ddluk.SelectedValue;
					user.US_UID =txtUS_UID.Text;
					user.US_NAME =txtUS_NAME.Text;
					user.US_TEL =txtUS_TEL.Text;
					user.US_ADDRESS =txtUS_ADDRESS.Text;
					user.US_ZIP =txtUS_ZIP.Text;
					user.US_ISOK =decimal.Parse(radUS_ISOK.SelectedValue);
					user.US_EMAIL =txtUS_EMAIL.Text;
					user.US_QUESTION =txtUS_QUESTION.Text;
					user.US_ANSWER =txtUS_ANSWER.Text;
					user.US_SEX =RadioButtonList2.SelectedValue;
					user.US_NICKNAME = txtUS_NICKNAME.Text;
					user.US_CELLPHONENUMBER = txtUS_ISMOBILE.Text;
					user.US_ENTERPRISECODE = txtQYJGDM.Text;
					user.US_CORPORATIONNAME = txtFRXM.Text;
					user.US_CORPORATIONIDCARD = txtFRSFZ.Text;
				obdeza.cn.sh.xh.hd.ImportUser proxy =WebUI.Common.WebServiceFactory.CreateImportUserService() ;
				// The service replies with a numeric string, and int.Parse throws on anything
				// else. A value of -1 means the remote update failed, so the local row is left
				// alone.
				int result = int.Parse(proxy.UpdateUser(user.US_UID,user.US_NICKNAME,user.US_PWD,user.US_EMAIL,user.US_NAME,user.US_TEL,user.US_ZIP,user.US_CELLPHONENUMBER));
				if (result!=-1)
				{
					// UpdateUser returns a row count, and one or more counts as success.
					result = TBUser.UpdateUser(user);
					if(result>=1)
					{
						Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','VindicateUser.aspx');</script>");
					}
					else{
						// Reloading the unchanged local record and sending it to the service makes
						// the remote copy match the database again before the failure alert is
						// shown.
						user=(DataCommon.DTOWeb_TBUSER)TBUser.GetModel(userID);
						proxy.UpdateUser(user.US_UID,user.US_NICKNAME,user.US_PWD,user.US_EMAIL,user.US_NAME,user.US_TEL,user.US_ZIP,user.US_CELLPHONENUMBER);
						Response.Write("<script language=javascript>alert('修改失败！');</script>");
					}
				}
				else
				{
					Response.Write("<script language=javascript>alert('修改失败！');</script>");
				} 		
			}
		}

		private void btnResetPwd_Click(object sender, System.EventArgs e)
		{
			// This reads the same query value as above. The lookup ignores case, so "userID" and
			// "UserID" read the same key.
			String userID=Request.QueryString["userID"].ToString();
			// RegisterClientScriptBlock with the key "a" adds the block only once per page, near
			// the start of the form.
			this.Page.RegisterClientScriptBlock("a", "<script>winopen('RePwd.aspx?userid="+ EncodeUserIdForScript(userID)+"')</script>");
			
		}

		/// <summary>
		/// HttpUtility.UrlEncode leaves the apostrophe unescaped, so it is replaced with %27 to
		/// keep the ID from closing the single-quoted string in the onclick or the script block.
		/// For example, "a'b c" becomes "a%27b+c".
		/// </summary>
		private static string EncodeUserIdForScript(string userID)
		{
			return HttpUtility.UrlEncode(userID).Replace("'", "%27");
		}
	}
}
