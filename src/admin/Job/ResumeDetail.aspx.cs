/*
 * Shows one resume to an administrator for review and records the review outcome. On the first,
 * non-postback request that carries a non-empty ResumeID, ResumeDataBind reads the resume row,
 * then its work-experience and education rows, into the form's text boxes and drop-down lists. The
 * two buttons read the same ResumeID again on postback and set the resume's check status to 1
 * (pass) or 2 (no pass); these are the values ResumeList uses as its tab filters. On success the
 * response script alerts and sends the browser back to ResumeList.aspx, otherwise it only shows an
 * alert.
 */
using System;
using System.Data;
using Common ;
using DataAccess;

namespace Admin.admin.Job
{
	/// <summary>
	/// ResumeDetail 的摘要说明。
	/// </summary>
	public class ResumeDetail : ParentPage
	{
		#region 页面控件

		/// <summary>
		/// Controls below are matched by name to the page markup; the numbered groups (work 1–4,
		/// education 1–3) are fixed slots filled from the first rows of the experience queries in
		/// ResumeDataBind.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox txtRealName;
		protected System.Web.UI.WebControls.TextBox txtNationality;
		protected System.Web.UI.WebControls.TextBox txtAge;
		protected System.Web.UI.WebControls.DropDownList ddlNation;
		protected System.Web.UI.WebControls.TextBox txtDomicile;
		protected System.Web.UI.WebControls.TextBox txtHeight;
		protected System.Web.UI.WebControls.TextBox txtTelephone;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.TextBox txtAddress;
		protected System.Web.UI.WebControls.DropDownList ddlTalentType;
		protected System.Web.UI.WebControls.DropDownList ddlJobType;
		protected System.Web.UI.WebControls.TextBox txtApplyPosition;
		protected System.Web.UI.WebControls.TextBox txtWorkingLife;
		protected System.Web.UI.WebControls.TextBox txtPositionName;
		protected System.Web.UI.WebControls.TextBox txtHopeWorkAddress;
		protected System.Web.UI.WebControls.DropDownList ddlArrivedDate;
		protected System.Web.UI.WebControls.DropDownList ddlMonthlySalary;
		protected System.Web.UI.WebControls.TextBox txtWorkTime1;
		protected System.Web.UI.WebControls.TextBox txtCompany1;
		protected System.Web.UI.WebControls.TextBox txtPositionName1;
		protected System.Web.UI.WebControls.TextBox txtLeaveReason1;
		protected System.Web.UI.WebControls.TextBox txtWorkTime2;
		protected System.Web.UI.WebControls.TextBox txtCompany2;
		protected System.Web.UI.WebControls.TextBox txtPositionName2;
		protected System.Web.UI.WebControls.TextBox txtLeaveReason2;
		protected System.Web.UI.WebControls.TextBox txtWorkTime3;
		protected System.Web.UI.WebControls.TextBox txtCompany3;
		protected System.Web.UI.WebControls.TextBox txtPositionName3;
		protected System.Web.UI.WebControls.TextBox txtLeaveReason3;
		protected System.Web.UI.WebControls.TextBox txtWorkTime4;
		protected System.Web.UI.WebControls.TextBox txtCompany4;
		protected System.Web.UI.WebControls.TextBox txtPositionName4;
		protected System.Web.UI.WebControls.TextBox txtLeaveReason4;
		protected System.Web.UI.WebControls.TextBox txtSchool;
		protected System.Web.UI.WebControls.DropDownList ddlEducation;
		/// <summary>
		/// Calendar control whose Text receives the raw GraduateDate column string in
		/// ResumeDataBind.
		/// </summary>
		protected Kaiser.DateControl.CalendarControl txtGraduateDate;
		protected System.Web.UI.WebControls.TextBox txtProfessionalCategory;
		protected System.Web.UI.WebControls.TextBox txtProfessionalName;
		protected System.Web.UI.WebControls.TextBox txtEducateTime1;
		protected System.Web.UI.WebControls.TextBox txtSchoolName1;
		protected System.Web.UI.WebControls.TextBox txtProfessionName1;
		protected System.Web.UI.WebControls.TextBox txtCertificate1;
		protected System.Web.UI.WebControls.TextBox txtEducateTime2;
		protected System.Web.UI.WebControls.TextBox txtSchoolName2;
		protected System.Web.UI.WebControls.TextBox txtProfessionName2;
		protected System.Web.UI.WebControls.TextBox txtCertificate2;
		protected System.Web.UI.WebControls.TextBox txtEducateTime3;
		protected System.Web.UI.WebControls.TextBox txtSchoolName3;
		protected System.Web.UI.WebControls.TextBox txtProfessionName3;
		protected System.Web.UI.WebControls.TextBox txtCertificate3;
		protected System.Web.UI.WebControls.DropDownList ddlForeignLanguage;
		protected System.Web.UI.WebControls.DropDownList ddlLanguageLevel;
		protected System.Web.UI.WebControls.TextBox txtWorkAbility;
		protected System.Web.UI.WebControls.Button btnPass;
		protected System.Web.UI.WebControls.Button btnNoPass;
		protected System.Web.UI.WebControls.TextBox txtDetailIntro;

		#endregion

		public Admin.head Head1;//头文件(继承类)
		/// <summary>
		/// Passes reads and writes straight through to the inherited Skin member.
		/// </summary>
		protected string SkinPath
		{
			get
			{
				return Skin;
			}
			set
			{
				Skin = value;
			}
		}

		#region Load 事件
		/// <summary>
		/// Titles are set on every request, postbacks included, but resume data is bound only on
		/// the first load with a non-empty ResumeID; on postback the controls are restored by
		/// ASP.NET instead of being re-read, so the button handlers run without a reload.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			string pageTitle1 = string.Empty;//一级标题
			string pageTitle2 = string.Empty;//二级标题

			#region 头文件初始化

			pageTitle1 = "招聘信息管理";
			pageTitle2 = "个人简历详情";
			Head1.SetTitle(pageTitle1,pageTitle2) ;

			#endregion

			//取得简历信息
			if( !this.Page.IsPostBack && Request["ResumeID"]!=null && Request["ResumeID"].ToString()!="" )
				ResumeDataBind();
		}
		#endregion

		/// <summary>
		/// Fills the form from three queries keyed by the same ResumeID. If the resume query
		/// returns no row, nothing is filled and the experience and education queries are not run
		/// at all.
		/// </summary>
		private void ResumeDataBind()
		{
			DAOWeb_User_Resume DAOResume = new DAOWeb_User_Resume();
			// Page_Load checked that ResumeID is non-empty, not that it is numeric:
			// Convert.ToInt32 throws FormatException for text such as "abc" and OverflowException
			// past the Int32 range, before any query runs.
			DataSet ds = DAOResume.GetUserResumeByID( Convert.ToInt32(Request["ResumeID"].ToString()) );

			// Only row 0 of the first table is used; any further rows are ignored.
			if( ds.Tables[0].Rows.Count > 0 )
			{
				//基本信息
				txtRealName.Text = ds.Tables[0].Rows[0]["RealName"].ToString();
				txtNationality.Text = ds.Tables[0].Rows[0]["Nationality"].ToString();
				txtAge.Text = ds.Tables[0].Rows[0]["Age"].ToString();
				// A drop-down is set only when its column is non-empty; DBNull.ToString() returns
				// an empty string, so a null column leaves the list at its default item.
				if( ds.Tables[0].Rows[0]["Nation"].ToString()!="" )
					ddlNation.SelectedValue = ds.Tables[0].Rows[0]["Nation"].ToString();
				txtDomicile.Text = ds.Tables[0].Rows[0]["Domicile"].ToString();
				txtHeight.Text = ds.Tables[0].Rows[0]["Height"].ToString();
				txtTelephone.Text = ds.Tables[0].Rows[0]["Telephone"].ToString();
				txtEmail.Text = ds.Tables[0].Rows[0]["Email"].ToString();
				txtAddress.Text = ds.Tables[0].Rows[0]["Address"].ToString();

				if( ds.Tables[0].Rows[0]["TalentType"].ToString()!="" )
					ddlTalentType.SelectedValue = ds.Tables[0].Rows[0]["TalentType"].ToString();
				if( ds.Tables[0].Rows[0]["JobType"].ToString()!="" )
					ddlJobType.SelectedValue = ds.Tables[0].Rows[0]["JobType"].ToString();
				txtApplyPosition.Text = ds.Tables[0].Rows[0]["ApplyPosition"].ToString();
				txtWorkingLife.Text = ds.Tables[0].Rows[0]["WorkingLife"].ToString();
				txtPositionName.Text = ds.Tables[0].Rows[0]["PositionName"].ToString();
				txtHopeWorkAddress.Text = ds.Tables[0].Rows[0]["HopeWorkAddress"].ToString();
				if( ds.Tables[0].Rows[0]["ArrivedDate"].ToString()!="" )
					ddlArrivedDate.SelectedValue = ds.Tables[0].Rows[0]["ArrivedDate"].ToString();
				if( ds.Tables[0].Rows[0]["MonthlySalary"].ToString()!="" )
					ddlMonthlySalary.SelectedValue = ds.Tables[0].Rows[0]["MonthlySalary"].ToString();
				txtSchool.Text = ds.Tables[0].Rows[0]["SchoolName"].ToString();
				if( ds.Tables[0].Rows[0]["Education"].ToString()!="" )
					ddlEducation.SelectedValue = ds.Tables[0].Rows[0]["Education"].ToString();
				// If the column holds a date, ToString formats it with the server's current
				// culture, so the shown format follows that culture.
				txtGraduateDate.Text = ds.Tables[0].Rows[0]["GraduateDate"].ToString();

				//所学专业
				if( ds.Tables[0].Rows[0]["ProfessionalCategoryID"].ToString()!="" )
				{
					DAOWeb_DataDictionary DAODic = new DAOWeb_DataDictionary();

					// ProfessionalCategoryID holds a comma-separated list of dictionary IDs; each
					// one is looked up and its DataContent appended, so the box shows names
					// instead of IDs. Example: "3,7" where both IDs exist gives "name3,name7"; if
					// 7 has no dictionary row it is skipped and the box shows just "name3".
					string[] categoryId = ds.Tables[0].Rows[0]["ProfessionalCategoryID"].ToString().Split(',');

					for( int i=0; i<categoryId.Length; i++ )
					{
						// One dictionary query runs per ID, so n categories cost n round trips.
						DataSet dsDic = DAODic.GetDictionaryDataByID( Convert.ToInt32(categoryId[i]) );
						if( dsDic.Tables[0].Rows.Count > 0 )
						{
							// A comma goes before every name but the first, decided by whether the
							// box is still empty; this depends on the box starting empty, which
							// holds because binding runs only on the first load.
							if( txtProfessionalCategory.Text!="" )
								txtProfessionalCategory.Text = txtProfessionalCategory.Text + ",";

							txtProfessionalCategory.Text = txtProfessionalCategory.Text + dsDic.Tables[0].Rows[0]["DataContent"].ToString();
						}
					}
				}
				txtProfessionalName.Text = ds.Tables[0].Rows[0]["ProfessionalName"].ToString();

				//外语水平
				if( ds.Tables[0].Rows[0]["ForeignLanguage"].ToString()!="" )
					ddlForeignLanguage.SelectedValue = ds.Tables[0].Rows[0]["ForeignLanguage"].ToString();
				if( ds.Tables[0].Rows[0]["LanguageLevel"].ToString()!="" )
					ddlLanguageLevel.SelectedValue = ds.Tables[0].Rows[0]["LanguageLevel"].ToString();

				//工作才能
				txtWorkAbility.Text = ds.Tables[0].Rows[0]["WorkAbility"].ToString();

				//详细介绍
				txtDetailIntro.Text = ds.Tables[0].Rows[0]["DetailIntro"].ToString();

				//工作经历
				DAOWeb_User_WorkExperience DAOWorkExp = new DAOWeb_User_WorkExperience();
				DataSet dsWorkExp = DAOWorkExp.GetWorkExperienceByResumeID( Convert.ToInt32(Request["ResumeID"].ToString()) );

				// Experience rows fill four fixed slots in the order the query returns them; rows
				// past the fourth are not shown and missing rows leave their slots blank. Example:
				// three rows fill slots 1–3 and slot 4 stays empty.
				if( dsWorkExp.Tables[0].Rows.Count > 0 )
				{
					txtWorkTime1.Text = dsWorkExp.Tables[0].Rows[0]["WorkTime"].ToString();
					txtCompany1.Text = dsWorkExp.Tables[0].Rows[0]["CompanyName"].ToString();
					txtPositionName1.Text = dsWorkExp.Tables[0].Rows[0]["PositionName"].ToString();
					txtLeaveReason1.Text = dsWorkExp.Tables[0].Rows[0]["LeaveReason"].ToString();
				}

				if( dsWorkExp.Tables[0].Rows.Count > 1 )
				{
					txtWorkTime2.Text = dsWorkExp.Tables[0].Rows[1]["WorkTime"].ToString();
					txtCompany2.Text = dsWorkExp.Tables[0].Rows[1]["CompanyName"].ToString();
					txtPositionName2.Text = dsWorkExp.Tables[0].Rows[1]["PositionName"].ToString();
					txtLeaveReason2.Text = dsWorkExp.Tables[0].Rows[1]["LeaveReason"].ToString();
				}

				if( dsWorkExp.Tables[0].Rows.Count > 2 )
				{
					txtWorkTime3.Text = dsWorkExp.Tables[0].Rows[2]["WorkTime"].ToString();
					txtCompany3.Text = dsWorkExp.Tables[0].Rows[2]["CompanyName"].ToString();
					txtPositionName3.Text = dsWorkExp.Tables[0].Rows[2]["PositionName"].ToString();
					txtLeaveReason3.Text = dsWorkExp.Tables[0].Rows[2]["LeaveReason"].ToString();
				}

				if( dsWorkExp.Tables[0].Rows.Count > 3 )
				{
					txtWorkTime4.Text = dsWorkExp.Tables[0].Rows[3]["WorkTime"].ToString();
					txtCompany4.Text = dsWorkExp.Tables[0].Rows[3]["CompanyName"].ToString();
					txtPositionName4.Text = dsWorkExp.Tables[0].Rows[3]["PositionName"].ToString();
					txtLeaveReason4.Text = dsWorkExp.Tables[0].Rows[3]["LeaveReason"].ToString();
				}

				//教育经历
				DAOWeb_User_EducateExperience DAOEduExp = new DAOWeb_User_EducateExperience();
				DataSet dsEduExp = DAOEduExp.GetEducateExperienceByResumeID( Convert.ToInt32(Request["ResumeID"].ToString()) );

				// Education uses the same pattern with three slots; a fourth row or more is not
				// shown.
				if( dsEduExp.Tables[0].Rows.Count > 0 )
				{
					txtEducateTime1.Text = dsEduExp.Tables[0].Rows[0]["EducateTime"].ToString();
					txtSchoolName1.Text = dsEduExp.Tables[0].Rows[0]["SchoolName"].ToString();
					txtProfessionName1.Text = dsEduExp.Tables[0].Rows[0]["ProfessionName"].ToString();
					txtCertificate1.Text = dsEduExp.Tables[0].Rows[0]["Certificate"].ToString();
				}

				if( dsEduExp.Tables[0].Rows.Count > 1 )
				{
					txtEducateTime2.Text = dsEduExp.Tables[0].Rows[1]["EducateTime"].ToString();
					txtSchoolName2.Text = dsEduExp.Tables[0].Rows[1]["SchoolName"].ToString();
					txtProfessionName2.Text = dsEduExp.Tables[0].Rows[1]["ProfessionName"].ToString();
					txtCertificate2.Text = dsEduExp.Tables[0].Rows[1]["Certificate"].ToString();
				}

				if( dsEduExp.Tables[0].Rows.Count > 2 )
				{
					txtEducateTime3.Text = dsEduExp.Tables[0].Rows[2]["EducateTime"].ToString();
					txtSchoolName3.Text = dsEduExp.Tables[0].Rows[2]["SchoolName"].ToString();
					txtProfessionName3.Text = dsEduExp.Tables[0].Rows[2]["ProfessionName"].ToString();
					txtCertificate3.Text = dsEduExp.Tables[0].Rows[2]["Certificate"].ToString();
				}

			}
		}
		#region OnInit
		/// <summary>
		/// Page_Load and both button handlers run only through the subscriptions
		/// InitializeComponent makes here, before base.OnInit.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnPass.Click += new System.EventHandler(this.btnPass_Click);
			this.btnNoPass.Click += new System.EventHandler(this.btnNoPass_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Marks the resume as passed (status 1). The ID is read from the request again, so the
		/// postback URL must still carry ResumeID; if it is absent, Request["ResumeID"] is null and
		/// ToString() throws NullReferenceException.
		/// </summary>
		private void btnPass_Click(object sender, System.EventArgs e)
		{
			DAOWeb_User_Resume DAOResume = new DAOWeb_User_Resume();

			int rtn = DAOResume.UpdateCheckStatus( 1, Convert.ToInt32(Request["ResumeID"].ToString()) );

			// rtn is read as the affected row count: zero or less alerts failure and stays on the
			// page; one or more alerts success and navigates to ResumeList.aspx.
			if( rtn < 1 )
				Response.Write("<script language=javascript>alert('审核失败！');</script>");
			else
				Response.Write("<script language=javascript>alert('审核成功！');location.href='ResumeList.aspx';</script>");
		}

		/// <summary>
		/// Same flow as btnPass_Click but writes status 2, the value ResumeList shows under its
		/// third tab.
		/// </summary>
		private void btnNoPass_Click(object sender, System.EventArgs e)
		{
			DAOWeb_User_Resume DAOResume = new DAOWeb_User_Resume();

			int rtn = DAOResume.UpdateCheckStatus( 2, Convert.ToInt32(Request["ResumeID"].ToString()) );

			if( rtn < 1 )
				Response.Write("<script language=javascript>alert('审核失败！');</script>");
			else
				Response.Write("<script language=javascript>alert('审核成功！');location.href='ResumeList.aspx';</script>");
		}
		#endregion
	}
}
