/*
 * Form for adding a common-work entry. On first load the user-kind drop-down is filled from
 * TB_USERKIND. On a valid submit the field values go into a DTO and are inserted. The browser
 * moves on to the list page only when the insert returns 1, and an alert is shown otherwise.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
using Common;
namespace Admin.commonWorkManager
{
	/// <summary>
	/// CworkAdd 的摘要说明。
	/// </summary>
	public class CworkAdd : ParentPage
	{
	
	
	

		protected System.Web.UI.WebControls.TextBox txt_workName;

		protected System.Web.UI.WebControls.TextBox txt_SORT;

		protected System.Web.UI.WebControls.DropDownList ddl_userKind;

		protected System.Web.UI.HtmlControls.HtmlInputCheckBox Checkbox1;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;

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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			
			if(this.IsPostBack == false)
			{
				DataSet ds = new DAOWeb_TB_USERKIND().GetUK_IDFromTB_USERKIND();
				PublicMethod.DataBindDDL(ddl_userKind,ds,"UK_NAME","UK_ID");
			}
		}

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			if(Page.IsValid)
			{
				DTOWeb_TB_COMMONWORK dto = new DTOWeb_TB_COMMONWORK();

				DAOWeb_TB_COMMONWORK tbCWork = new DAOWeb_TB_COMMONWORK();

				dto.UK_ID = ddl_userKind.SelectedValue.ToString();
				
				dto.CW_NAME = txt_workName.Text.Trim();

				// The checkbox maps to CW_FLAG as 1 or 0.
				dto.CW_FLAG = Checkbox1.Checked?1:0;
				
				// The sort text must parse as a decimal, otherwise Convert.ToDecimal throws.
				dto.CW_SEQUENCE = System.Convert.ToDecimal(this.txt_SORT.Text.Trim());

				int insertResult = tbCWork.insertCWork(dto);
				
				if(insertResult == 1)
					this.RegisterStartupScript("gg","<script language=javascript>GoToNextPage('CworkAdd.aspx','CworkList.aspx');</script>");

				else
					AlertMessage("添加失败！");
			}
		}
		protected string SkinPath
		{
			get
			{
			
				// Simply exposes the inherited Skin value.
				return Skin;
			}
			set
			{
				Skin = value;
			}
		}




	}
}
