/*
 * Edits one common-work entry. On the first request it fills the user-kind list and, when cwid is
 * present and non-empty, loads that entry's name, sequence, user kind and flag into the form. On
 * submit, if the page validators pass, it writes the form back under the cwid id. It then either
 * sends the client to CworkList.aspx through GoToNextPage or shows a failure alert.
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

namespace Admin.commonWorkManager
{
	public class CworkModify : ParentPage
	
	{
		
		protected DropDownList ddl_userKind;
		
		protected TextBox txt_workName;
		
		protected TextBox txt_SORT;
		
		protected HtmlInputCheckBox Checkbox1;
		
		protected HtmlInputButton Submit1;
		
		protected string SkinPath{ 
			get
			{return this.Skin;}
			set
			{this.Skin=value;}
																
		}

		#region Web 窗体设计器生成的代码

		
		private void Page_Load(object sender, System.EventArgs e)
		
		{
			// 在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
				
			{
				
				DataAccess.DAOWeb_TB_USERKIND dao = new DataAccess.DAOWeb_TB_USERKIND();
				
				DataSet ds = dao.GetUK_IDFromTB_USERKIND();
				
				// UK_NAME is shown and UK_ID is the value, which the stored UK_ID selects below.
				Common.PublicMethod.DataBindDDL(ddl_userKind,ds,"UK_NAME","UK_ID");
				
				//EDIT PAGE
				
				if(Request.QueryString ["cwid"] != null && Request.QueryString ["cwid"].ToString() != "")
					
				{
					
					string CWID = Request.QueryString ["cwid"];
					
					DataAccess.DAOWeb_TB_COMMONWORK dao2 = new DataAccess.DAOWeb_TB_COMMONWORK();
					
					DataSet CWdataSet = new DataSet();
					
					CWdataSet = dao2.GetCWorkByCW_ID(CWID);
					
					// Fields are filled only when isDSExists reports data; otherwise the form
					// stays blank.
					if(Common.PublicMethod.isDSExists(CWdataSet))
						
					{
						
						this.txt_workName.Text = CWdataSet.Tables[0].Rows[0]["CW_NAME"].ToString();
						
						this.txt_SORT.Text = CWdataSet.Tables[0].Rows[0]["CW_SEQUENCE"].ToString();
						
						ddl_userKind.SelectedValue = CWdataSet.Tables[0].Rows[0]["UK_ID"].ToString();
						
						// A CW_FLAG of '0' clears the box; any other value, including an empty
						// one, ticks it.
						this.Checkbox1.Checked=(CWdataSet.Tables[0].Rows[0]["CW_FLAG"].ToString() == "0")?false:true;
						
						
					}
					
				}
				
			}
			
		}

		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		
		{
			
			if(Page.IsValid)
				
			{
				
				DataCommon.DTOWeb_TB_COMMONWORK dto = new DataCommon.DTOWeb_TB_COMMONWORK();
				
				DataAccess.DAOWeb_TB_COMMONWORK dao = new DataAccess.DAOWeb_TB_COMMONWORK();
				
				// Unlike Page_Load, submit requires cwid; int.Parse throws if it is missing or not
				// a whole number.
				string w_id = Request.QueryString ["cwid"].ToString();
				
				dto.CW_ID = int.Parse(w_id);
				
				dto.CW_NAME = txt_workName.Text.Trim();
				
				// The sequence is parsed as a decimal, so '2.5' is kept as 2.5.
				dto.CW_SEQUENCE = Convert.ToDecimal(txt_SORT.Text.Trim());
				
				dto.UK_ID = ddl_userKind.SelectedValue;
				
				dto.CW_FLAG = Checkbox1.Checked?1:0;
				
				int result = dao.UpdateCWork(dto);
				// Only a result of 1 writes the success script, which goes straight into the
				// response and runs on window load.
				if(result==1)
					Response.Write( "<script language=javascript  for=window event=onload>GoToNextPage('修改成功！','CworkList.aspx');</script>");
				else AlertMessage("修改失败！");
				
			}
			
		}
		
	}
}
