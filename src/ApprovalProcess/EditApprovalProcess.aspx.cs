/*
 * Loads one approval-process record by the Subject_ID query value into a form on first display. On
 * submit, it rebuilds a DTOApprovalProcess from the form and updates that record through
 * DAOWeb_ApprovalProcess. Page_Load and success_Click share the record ID only through the query
 * string, because the AddApprovalProcessID field is set anew on each request. Results are reported
 * by script written into the response, with VindicateApprovalProcess.aspx passed to GoToNextPage
 * on success.
 */
using System;
using System.Web; 
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using DataAccess;
using DataCommon;

namespace Admin.ApprovalProcess
{
	/// <summary>
	/// EditApprovalProcess 的摘要说明。
	/// </summary>
	public class EditApprovalProcess : ParentPage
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
		/// Holds the record ID for the current request only; a new page object is built per
		/// request, so the value set in Page_Load is gone on postback.
		/// </summary>
		public int AddApprovalProcessID;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Fields are filled only on the first request, so a postback keeps what the user typed
			// instead of reloading stored values.
			if(!IsPostBack)
			{
				if(Request.QueryString["Subject_ID"] != null && Request.QueryString["Subject_ID"].ToString()!="")
				{
					string id = Request.QueryString["Subject_ID"];
					DAOWeb_ApprovalProcess dao = new DAOWeb_ApprovalProcess();
					// Convert.ToInt32 throws if Subject_ID is not numeric, for example "12a";
					// nothing here catches it.
					AddApprovalProcessID =Convert.ToInt32(id);
					System.Data.DataSet objDs = new System.Data.DataSet();
					objDs = dao.GetApprovalProcessByID(AddApprovalProcessID);
					// Fields are filled only when exactly one row comes back; zero rows leave the
					// form blank.
					if(objDs.Tables[0].Rows.Count ==1)
					{
						TxtCompanyName.Text = objDs.Tables[0].Rows[0]["CompanyName"].ToString();
						TxtBidDate.Text = Convert.ToDateTime(objDs.Tables[0].Rows[0]["BidDate"]).ToShortDateString();
						TxtAddressee.Text = objDs.Tables[0].Rows[0]["Addressee"].ToString();
						TxtAttn.Text = objDs.Tables[0].Rows[0]["Attn"].ToString();
						TxtTelephone.Text = objDs.Tables[0].Rows[0]["Telephone"].ToString();
						TxtHandling.SelectedValue = objDs.Tables[0].Rows[0]["Handling"].ToString();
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
			// The ID is read from the query string again because the field holds nothing from the
			// earlier request; if Subject_ID is absent or empty, dto.ID stays 0.
			if(Request.QueryString["Subject_ID"] != null && Request.QueryString["Subject_ID"].ToString()!="")
				AddApprovalProcessID =Convert.ToInt32(Request.QueryString["Subject_ID"]);
			DTOApprovalProcess dto = new DTOApprovalProcess();

			try
			{
				dto.BidDate = DateTime.Parse(TxtBidDate.Text);
			}
			catch (FormatException)
			{
				Response.Write("<script language=javascript>alert('修改失败！');</script>");
				return;
			}
			dto.CompanyName = TxtCompanyName.Text;
			dto.Addressee =TxtAddressee.Text;
			dto.Attn = TxtAttn.Text;
			dto.Telephone = TxtTelephone.Text;
			dto.Handling = TxtHandling.SelectedValue;
            dto.ID = AddApprovalProcessID;

			DAOWeb_ApprovalProcess dao =new DAOWeb_ApprovalProcess();
			
			int result =dao.UpdateApprovalProcess(dto);

			if (result == 1)
				Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','VindicateApprovalProcess.aspx');</script>");
			else 
				Response.Write("<script language=javascript>alert('修改失败！');</script>");
		}
	}
}
