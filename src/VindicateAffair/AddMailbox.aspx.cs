/*
 * Creates a mailbox record in a category through DAOWeb_Mailbox. On first load, the category comes
 * from the query string into sbCategory. On OK, the client-side check() runs first and
 * IsInputValid then requires a category. ConstructMailbox builds the record from the form and Add
 * stores it, after which the browser goes to MailboxList.aspx for that category.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.VindicateAffair
{
	/// <summary>
	/// AddMailbox 的摘要说明。
	/// </summary>
	public class AddMailbox : AbstractPage
	{
		#region 添加到 OnInit 代码的自定义声明

		protected System.Web.UI.HtmlControls.HtmlInputHidden CategoryId;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox tbName;
		protected System.Web.UI.WebControls.RequiredFieldValidator validatorName;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton sbCategory;
		protected System.Web.UI.WebControls.Label lbCategoryIsNull;

		protected System.Web.UI.WebControls.Button btnOk;

		protected System.Web.UI.WebControls.Repeater rpList;
		protected System.Web.UI.WebControls.TextBox txtDeal_time;
		protected System.Web.UI.HtmlControls.HtmlTextArea txtMemo;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

		protected System.Web.UI.WebControls.RegularExpressionValidator orderValidator;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton sbCommonWork;
		public head head1;
		#endregion 添加到 OnInit 代码的自定义声明

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Added on every load, so the client-side check() gates each OK click; a false return
			// stops the postback.
			btnOk.Attributes.Add("onclick","return check();");
			//调用父窗体传来的参数
			if(!IsPostBack)
			{
				sbCategory.SelectedText = Request.QueryString["categoryName"];
				sbCategory.SelectedValue = Request.QueryString["categoryId"];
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
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				//检查输入的合法正
				if(!IsInputValid())
					return;

				// Copied to the hidden field so the redirect below can name the chosen category.
				CategoryId.Value = sbCategory.SelectedValue;
				DataCommon.DTOWeb_Mailbox mailbox = ConstructMailbox();
				
				// The result of Add is not tested; only an exception leads to the failure alert.
				mailboxDao.Add(mailbox);
				int maxId = mailboxDao.GetId();
				Response.Write("<script language=javascript>alert('新增邮箱成功！');location.href='MailboxList.aspx?categoryId=" + CategoryId.Value + "';</script>");
			}
			catch(Exception)
			{
				Response.Write("<script language=javascript>alert('新增邮箱失败！');</script>");
			}
		}
        
		private bool IsInputValid()
		{
			// A missing category shows lbCategoryIsNull and stops the save; a chosen category
			// hides that label again.
			if(sbCategory.SelectedValue == null || sbCategory.SelectedValue == string.Empty)
			{
				lbCategoryIsNull.Visible = true;
				return false;
			}

			lbCategoryIsNull.Visible = false;
			return true;
		}

		private DataAccess.DAOWeb_Mailbox mailboxDao = new DataAccess.DAOWeb_Mailbox();

		private DataCommon.DTOWeb_Mailbox ConstructMailbox()
		{
			// Convert.ToInt32 gives 0 for null, but IsInputValid has already ruled out null and
			// empty values.
			int CategoryId = Convert.ToInt32(sbCategory.SelectedValue);
			string commonWork = this.sbCommonWork.SelectedValue;
			DataCommon.DTOWeb_Mailbox mailbox = new DataCommon.DTOWeb_Mailbox();

			mailbox.MailUser = tbName.Text.Trim();
			mailbox.Dept = sbCommonWork.SelectedText;
			// int.Parse throws if sbCommonWork has no numeric value, and the click handler then
			// reports a failed add.
			mailbox.DeptId = int.Parse(sbCommonWork.SelectedValue);
			mailbox.MailSortId = CategoryId;//类别
			mailbox.Memo = txtMemo.Value.Trim();
			mailbox.CreateTime = DateTime.Now;
			// The same selector's value is also kept as text in commonWork, alongside the numeric
			// DeptId.
			mailbox.commonWork = commonWork;
			mailbox.deal_time = txtDeal_time.Text.Trim();
			return mailbox;
		}
        
	}
}
