/*
 * Edits one template record, chosen by the "modeid" query value, and redirects to
 * TitleModeList.aspx when that value is missing or empty. First load fills the parent dropdown
 * plus the name, code and sequence. On save the stored record is reread and those fields and the
 * parent are overwritten, with TM_DELETEFLAG set to "1". A template chosen as its own parent is
 * rejected, and Update must report one row for success.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using DataAccess;
using DataCommon;

namespace Admin.GovMsg
{
	/// <summary>
	/// editTitleModel 的摘要说明。
	/// </summary>
	public class EditTitleModel : Admin.ParentPage
	{
		protected System.Web.UI.WebControls.Button success;
		protected System.Web.UI.WebControls.TextBox txtModeName;
		protected System.Web.UI.WebControls.TextBox txtSequence;
		protected System.Web.UI.WebControls.TextBox txtCode;
		protected System.Web.UI.WebControls.DropDownList ddlUpper;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;

		private DAOWeb_TB_TITLEMODEL daotitlemode = new DAOWeb_TB_TITLEMODEL();

		protected string SkinPath
		{
			get { return Skin; }
			set { Skin = value; }
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{    
				titleMode();	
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

		protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
		public void titleMode()
		{
			if(Request.QueryString["modeid"]!=null && Request.QueryString["modeid"].ToString()!="")
			{
				//绑定下拉列表
				DataSet ds=daotitlemode.insertDropDownList();
				ddlUpper.DataSource=ds.Tables[0];
				ddlUpper.DataValueField="tm_id";
				ddlUpper.DataTextField="tm_name";
				ddlUpper.DataBind();

 				DTOWeb_TB_TITLEMODEL dto=daotitlemode.GetModel(int.Parse(Request.QueryString["modeid"].ToString()));
				//绑定数据
				txtModeName.Text=dto.TM_NAME.ToString();
				txtCode.Text=dto.TM_CODE.ToString();
				txtSequence.Text=dto.TM_SEQUENCE.ToString();
				
				int cc=0;
				// Only a positive parent id is preselected; 0 or less leaves the list's first item
				// selected.
				if(dto.TM_UPPERID>cc)
					ddlUpper.SelectedValue=dto.TM_UPPERID.ToString();


			}
			else
			{
				Response.Redirect("TitleModeList.aspx");
			}
					
		}

		private void success_Click(object sender, System.EventArgs e)
		{
			if (IsValid)
			{
				// Rereading the stored record keeps fields the form does not edit at their saved
				// values.
				DTOWeb_TB_TITLEMODEL dto=daotitlemode.GetModel(int.Parse(Request.QueryString["modeid"].ToString()));
				dto.TM_NAME=txtModeName.Text;
				dto.TM_UPPERID=int.Parse(ddlUpper.SelectedValue);
				dto.TM_CODE=txtCode.Text;
				dto.TM_SEQUENCE=int.Parse(txtSequence.Text);
				dto.TM_DELETEFLAG="1";
						
				// For example, with modeid=5, choosing parent 5 alerts and returns before Update,
				// so nothing is saved.
				if(int.Parse(ddlUpper.SelectedValue)==int.Parse(Request.QueryString["modeid"].ToString()))
				{
					Response.Write("<script language=javascript>alert('你选择的上级模板和修改的模板相同！');</script>");
					return;
				}

				int cnt = daotitlemode.Update(dto);

				if (cnt==1)
					Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','TitleModeList.aspx');</script>");
				else
					Response.Write("<script language=javascript>alert('修改失败！');</script>");
			}
		}

	}
}
