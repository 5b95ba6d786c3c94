/*
 * Collects an approval-process record from a form, parses the bid date, fills a DTOApprovalProcess
 * and inserts it through DAOWeb_ApprovalProcess when the success button is clicked. The outcome is
 * reported by writing a client script into the response: on success, a message and the page
 * VindicateApprovalProcess.aspx are passed to GoToNextPage; on failure, an alert is shown.
 */
using System;
using System.Web; 
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataCommon;
using DataAccess;

namespace Admin.ApprovalProcess
{
	/// <summary>
	/// AddApprovalProcess 的摘要说明。
	/// </summary>
	public class AddApprovalProcess : ParentPage
	{
		protected System.Web.UI.WebControls.TextBox TxtBidDate;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox TxtCompanyName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox TxtAddressee;
		protected System.Web.UI.WebControls.TextBox TxtAttn;
		protected System.Web.UI.WebControls.TextBox TxtTelephone;
		protected System.Web.UI.WebControls.DropDownList TxtHandling;
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		protected string SkinPath
		{
			get { return this.Skin;} 
			set { this.Skin=value;}
		}

		/// <summary>
		/// Does nothing on load; the form starts empty and all work happens in success_Click.
		/// </summary>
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
			this.success.Click += new System.EventHandler(this.success_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void success_Click(object sender, System.EventArgs e)
		{
			DTOApprovalProcess dto = new DTOApprovalProcess();

			try
			{
				// An unparseable date such as "abc" throws FormatException; the handler alerts and
				// returns before any insert is attempted.
				dto.BidDate = DateTime.Parse(TxtBidDate.Text);
			}
			catch (FormatException)
			{
				Response.Write("<script language=javascript>alert('添加失败！');</script>");
				return;
			}
			dto.CompanyName = TxtCompanyName.Text;
			dto.Addressee =TxtAddressee.Text;
			dto.Attn = TxtAttn.Text;
			dto.Telephone = TxtTelephone.Text;
			dto.Handling = TxtHandling.SelectedValue;

			DAOWeb_ApprovalProcess dao =new DAOWeb_ApprovalProcess();
			
			int result =dao.InsertApprovalProcess(dto);

			// Only a return of exactly 1 counts as success; 0 or any other value falls through to
			// the failure alert.
			if (result == 1)
				Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('添加成功！','VindicateApprovalProcess.aspx');</script>");
			else 
				Response.Write("<script language=javascript>alert('添加失败！');</script>");
		}
	}
}
