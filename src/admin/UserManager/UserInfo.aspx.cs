/*
 * Adds or edits a user through DAOWeb_UserInfo, with the mode taken from the type request value.
 * In update mode, InitForm fills the name and e-mail from the record named by id. DAO_UserInfo
 * then builds the record from the form, hashing the password with GetMd5Str, for InsertUserInfo or
 * UpdateUserInfo. A successful save sends the browser to UserList.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Text;
using System.Security.Cryptography;

namespace Admin.admin.UserManager
{
	/// <summary>
	/// UserInfo 的摘要说明。
	/// </summary>
	public class UserInfo : ParentPage
	{
		#region 添加到 OnInit 代码的自定义声明

		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtPwd;
		protected System.Web.UI.WebControls.TextBox txtConfirmPwd;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.RadioButtonList rbtSex;
		protected Kaiser.DateControl.CalendarControl txtBirthday;
		protected System.Web.UI.WebControls.Button btnAdd;
		protected System.Web.UI.WebControls.Button btnModify;
		protected System.Web.UI.WebControls.Label lblPswMsg;
		protected System.Web.UI.WebControls.Label lblConfirmPswMsg;

		protected string _oType=string.Empty;
        public head Head1;
		protected string SkinPath
        {
            set { Skin = value; }
            get { return Skin; }
        }

		#endregion 添加到 OnInit 代码的自定义声明


		/// <summary>
		/// Reads type from the request on each get; when it is missing or empty, the field keeps
		/// its current value, which is an empty string by default.
		/// </summary>
		public string OType
		{
			get
			{
				if(Request["type"] != null && Request["type"].ToString()!=string.Empty)
					_oType = Request["type"].ToString();
				return _oType;
			}		
		}
		private void Page_Load(object sender, System.EventArgs e)
		{		
			string subtitle= string.Empty;
			string title=string.Empty;
			
			subtitle="用户管理";
			title="个人用户信息";
			Head1.SetTitle(subtitle,title);

			if(!IsPostBack)
			{
				btnAdd.Attributes.Add("onclick","return CheckForm();");
				btnModify.Attributes.Add("onclick","return CheckForm();");

				// Only "add" and "update" are handled; any other value leaves both buttons visible
				// and the form empty.
				switch (OType)
				{
					case "add":
						btnModify.Visible = false;
						lblConfirmPswMsg.Visible = false;
						lblPswMsg.Visible = false;
						break;
					case "update":
						btnAdd.Visible = false;
						InitForm();
						break;
				}
			}
		}

		private void InitForm()
		{
			DataAccess.DAOWeb_UserInfo _Dao=new DataAccess.DAOWeb_UserInfo();
			// Convert.ToInt32 throws if id is absent or not a number; a missing record leaves the
			// fields blank.
			DataSet dsInfo=_Dao.GetUserInfoByID(Convert.ToInt32(Request["id"].ToString())); 
			if(dsInfo.Tables[0].Rows.Count>0)
			{	
				txtName.Text=dsInfo.Tables[0].Rows[0]["name"].ToString();
				txtEmail.Text=dsInfo.Tables[0].Rows[0]["Email"].ToString();
			}
		}
		/// <summary>
		/// 生成UserInfo对象
		/// </summary>
		/// <returns></returns>
		private DataCommon.DTOWeb_UserInfo DAO_UserInfo()
		{
			DataCommon.DTOWeb_UserInfo _sInfo=new DataCommon.DTOWeb_UserInfo();
			_sInfo.NAME=txtName.Text.Trim();
			
			// The hash is first taken from the raw text, then replaced by the hash of the trimmed
			// text when the box is not empty. With an empty box, the record carries the hash of an
			// empty string.
			_sInfo.PWD = GetMd5Str(txtPwd.Text);
			_sInfo.EMAIL = txtEmail.Text;

			if(txtPwd.Text!="")
				_sInfo.PWD=GetMd5Str(txtPwd.Text.Trim());
			// ID is set only when an id came in, so an add leaves it at its default value.
			if(Request["id"]!=null && Request["id"].ToString()!="")
				_sInfo.ID=Convert.ToInt32(Request["id"].ToString());

			return _sInfo;
		}

		public string GetMd5Str(string ConvertString)
		{

			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();

			// ComputeHash yields 16 bytes, and the arguments 4 and 8 keep bytes 4 to 11 as
			// dash-separated hex. Those 8 bytes give 23 characters, which become 16 uppercase hex
			// digits once the dashes are removed. UTF8Encoding.Default is Encoding.Default, the
			// system's default code page, so that setting decides which bytes are hashed.
			string t2 = BitConverter.ToString(md5.ComputeHash(UTF8Encoding.Default.GetBytes(ConvertString)),4,8);

			t2 = t2.Replace("-","");

			return t2;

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
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// An add needs a non-blank password; blank input only shows an alert.
			if(txtPwd.Text.Trim()=="")
			{
				
				this.Page.RegisterStartupScript("ex","<script>alert('请输入密码！')</script>");
			}
			else
			{
				DataAccess.DAOWeb_UserInfo _Dao=new DataAccess.DAOWeb_UserInfo();
				int num=_Dao.InsertUserInfo(DAO_UserInfo());
				if(num > 0)
				{
					this.Page.RegisterStartupScript("ex","<script language=javascript>alert('添加成功!');window.location.href='UserList.aspx'</script>");
				}
				else
				{
					this.Page.RegisterStartupScript("ex","<script language=javascript>alert('添加失败，请重试!');</script>");
				}
			}
		}
		
		private void btnModify_Click(object sender, System.EventArgs e)
		{
			DataAccess.DAOWeb_UserInfo _Dao=new DataAccess.DAOWeb_UserInfo();
			int num=_Dao.UpdateUserInfo(DAO_UserInfo());
			if(num > 0)
			{
				// A non-blank password is written again through UpdateUserPsd, using the same hash
				// that DAO_UserInfo produced.
				if(txtPwd.Text.Trim()!="")
					_Dao.UpdateUserPsd(Convert.ToInt32(Request["id"].ToString()),GetMd5Str(txtPwd.Text.Trim()));
				this.Page.RegisterStartupScript("ex","<script language=javascript>alert('添加成功!');window.location.href='UserList.aspx'</script>");
				
			}
			else
			{
				this.Page.RegisterStartupScript("ex","<script language=javascript>alert('添加失败，请重试!');</script>");
			}
		}
	}
}
