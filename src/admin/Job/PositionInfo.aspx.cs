/*
 * Shows one job position for adding, editing or auditing. On a first load with an id query value,
 * the form is filled from the position's first data row. The submit button gathers every field
 * into a DTO, then updates the record when an id is in the query string or inserts a new one
 * otherwise. The two audit buttons write audit status "1" or "2" for the id, the same values the
 * position list uses for its approved and rejected tabs. With type=add the audit buttons are
 * hidden.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DataCommon;
using DataAccess;
using Common;
using Beyondbit.CService.WebControls;

namespace Admin.admin.Job
{
	/// <summary>
	/// PositionInfo 的摘要说明。
	/// </summary>
	public class PositionInfo : ParentPage
	{
		#region 定义
		public head Head1;
		
		protected System.Web.UI.WebControls.TextBox txtCompanyName;
		protected System.Web.UI.WebControls.TextBox txtPosition;
		protected System.Web.UI.WebControls.TextBox txtPersonCount;
		protected System.Web.UI.WebControls.TextBox txtAge;
		protected System.Web.UI.WebControls.DropDownList ddlEducation;
		protected System.Web.UI.WebControls.TextBox txtDomicile;
		protected System.Web.UI.WebControls.DropDownList ddlLanguageLevel;
		protected System.Web.UI.WebControls.TextBox txtCurrentAddress;
		protected System.Web.UI.WebControls.RadioButtonList rblSex;
		protected System.Web.UI.WebControls.DropDownList ddlJobType;
		protected System.Web.UI.WebControls.DropDownList ddlMarriage;
		protected System.Web.UI.WebControls.DropDownList ddlMonthlySalary;
		protected Kaiser.DateControl.CalendarControl txtReleaseDate;
		protected Kaiser.DateControl.CalendarControl txtCloseDate;
		protected System.Web.UI.WebControls.TextBox txtLinkman;
		protected System.Web.UI.WebControls.TextBox txtLinkPhone;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.TextBox txtWorkTime;
		protected System.Web.UI.WebControls.TextBox txtDemand;
		protected System.Web.UI.WebControls.Button btnSubmit;
		protected System.Web.UI.WebControls.TextBox txtCompanyInfo;
		protected System.Web.UI.WebControls.Button btnAuditNO;
		protected System.Web.UI.WebControls.Button btnAuditOK;
		/// <summary>
		/// Fallback for OType when the request has no type value.
		/// </summary>
		protected string _oType = string.Empty;
		/// <summary>
		/// Fallback for ID when the request has no id value; it stays -1 unless the setter is
		/// called.
		/// </summary>
		protected int _id = -1;

		#region 页面属性
		protected string SkinPath
		{
			get{return this.Skin;}
			set{this.Skin=value;}
		}

		/// <summary>
		/// Reads the type value from the request on each access and stores it in _oType; an absent
		/// or empty value returns the stored value, which starts as empty.
		/// </summary>
		public string OType
		{
			get{
				if(Request["type"] != null && Request["type"].ToString() != string.Empty) _oType = Request["type"].ToString();
				return _oType;
			}
		}

		/// <summary>
		/// A present id is parsed with int.Parse, so a non-numeric id throws FormatException; only
		/// when id is absent or empty does the value given to the setter, or -1, come back.
		/// </summary>
		public int ID
		{
			get
			{
				if(Request["id"] != null && Request["id"].ToString() != string.Empty)
					return int.Parse(Request["id"].ToString());
				else
					return _id;
			}
			set{_id=value;}
		}
		#endregion
		#endregion

		#region 页面加载
		private void Page_Load(object sender, System.EventArgs e)
		{
			string subject = string.Empty;
			string title = string.Empty;
			subject = "招聘信息管理";
			title = "岗位详情";
			Head1.SetTitle(subject,title);
			if (!Page.IsPostBack)
			{
				// "add" hides both audit buttons; "update" and any other or missing type leave
				// them as the markup set them.
				switch(OType)
				{
					case "add":
						btnAuditNO.Visible = false;
						btnAuditOK.Visible = false;
						break;
					case "update":
						break;
				}

				// The form is filled only on first load and only when there is an id, so on
				// postback the posted control values are kept.
				if(Request["id"]!=null && Request["id"].ToString()!="")
				{
					InitForm();
				}
				// The submit posts back only if the client-side CheckForm returns true.
				this.btnSubmit.Attributes.Add("onclick","return CheckForm();");
			}
		}

		#endregion

		#region 初始化窗体数据---更新
		
		/// <summary>
		/// Reads only the first row of the first table; with no rows the form stays empty. Text
		/// boxes take each column's string form, so a DBNull column gives "".
		/// </summary>
		private void InitForm()
		{
			DAOWeb_PositionInfo myDAOWeb_PositionInfo = new DAOWeb_PositionInfo();
			DataSet CurrentPositionInfo = myDAOWeb_PositionInfo.GetPositionListByID(Convert.ToInt32(Request["id"].ToString()));
			if(CurrentPositionInfo.Tables[0].Rows.Count>0)
			{
				txtCompanyName.Text			= CurrentPositionInfo.Tables[0].Rows[0]["CompanyName"].ToString();
				txtPosition.Text			= CurrentPositionInfo.Tables[0].Rows[0]["PositionName"].ToString();
				txtPersonCount.Text			= CurrentPositionInfo.Tables[0].Rows[0]["PersonCount"].ToString();
				txtAge.Text					= CurrentPositionInfo.Tables[0].Rows[0]["Age"].ToString();

				// List selections are set only for non-empty values so the default item stays
				// selected; a stored value that is not among the list items makes SelectedValue
				// throw.
				if(CurrentPositionInfo.Tables[0].Rows[0]["Education"].ToString() != "")
					ddlEducation.SelectedValue = CurrentPositionInfo.Tables[0].Rows[0]["Education"].ToString();

				txtDomicile.Text			= CurrentPositionInfo.Tables[0].Rows[0]["Domicile"].ToString();

				if(CurrentPositionInfo.Tables[0].Rows[0]["ForeignLanguage"].ToString() != "")
					ddlLanguageLevel.SelectedValue = CurrentPositionInfo.Tables[0].Rows[0]["ForeignLanguage"].ToString();
				
				txtCurrentAddress.Text		= CurrentPositionInfo.Tables[0].Rows[0]["CurrentAddress"].ToString();
				
				if(CurrentPositionInfo.Tables[0].Rows[0]["Sex"].ToString() != "")
					rblSex.SelectedValue = CurrentPositionInfo.Tables[0].Rows[0]["Sex"].ToString();

				if(CurrentPositionInfo.Tables[0].Rows[0]["JobType"].ToString() != "")
					ddlJobType.SelectedValue = CurrentPositionInfo.Tables[0].Rows[0]["JobType"].ToString();

				if(CurrentPositionInfo.Tables[0].Rows[0]["Marriage"].ToString() != "")
					ddlMarriage.SelectedValue	= CurrentPositionInfo.Tables[0].Rows[0]["Marriage"].ToString();

				if(CurrentPositionInfo.Tables[0].Rows[0]["MonthlySalary"].ToString() != "")
					ddlMonthlySalary.SelectedValue = CurrentPositionInfo.Tables[0].Rows[0]["MonthlySalary"].ToString();

				txtReleaseDate.Text			= CurrentPositionInfo.Tables[0].Rows[0]["ReleaseDate"].ToString();
				txtCloseDate.Text			= CurrentPositionInfo.Tables[0].Rows[0]["CloseDate"].ToString();
				txtLinkman.Text				= CurrentPositionInfo.Tables[0].Rows[0]["Linkman"].ToString();
				txtLinkPhone.Text			= CurrentPositionInfo.Tables[0].Rows[0]["LinkPhone"].ToString();
				txtEmail.Text				= CurrentPositionInfo.Tables[0].Rows[0]["Email"].ToString();
				txtWorkTime.Text			= CurrentPositionInfo.Tables[0].Rows[0]["WorkTime"].ToString();
				txtDemand.Text				= CurrentPositionInfo.Tables[0].Rows[0]["Demand"].ToString();
				txtCompanyInfo.Text			= CurrentPositionInfo.Tables[0].Rows[0]["CompanyInfo"].ToString();
			}
		}


		#endregion

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
			this.btnAuditOK.Click += new System.EventHandler(this.btnAuditOK_Click);
			this.btnAuditNO.Click += new System.EventHandler(this.btnAuditNO_Click);
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 提交操作

		/// <summary>
		/// Fields left empty or at their prompt item are not assigned, so the DTO keeps its own
		/// default for them.
		/// </summary>
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			DTOWeb_PositionInfo myDTOWeb_PositionInfo = new DTOWeb_PositionInfo();
			myDTOWeb_PositionInfo.CompanyName = txtCompanyName.Text;
			myDTOWeb_PositionInfo.PositionName = txtPosition.Text;
			// An empty count stays unset; a non-numeric count makes Convert.ToInt32 throw
			// FormatException, which nothing here catches.
			if(txtPersonCount.Text != "")
				myDTOWeb_PositionInfo.PersonCount = Convert.ToInt32(txtPersonCount.Text);
			myDTOWeb_PositionInfo.Age = txtAge.Text;
			
			// The prompt item is recognized because its value is the prompt text itself; choosing
			// it leaves Education unassigned, and the same test applies to the other dropdowns
			// below.
			if(ddlEducation.SelectedValue != "请选择学历")
				myDTOWeb_PositionInfo.Education	= ddlEducation.SelectedValue;
			
			myDTOWeb_PositionInfo.Domicile = txtDomicile.Text;
			
			if(ddlLanguageLevel.SelectedValue != "请选择外语要求")
				myDTOWeb_PositionInfo.ForeignLanguage = ddlLanguageLevel.SelectedValue;
			
			myDTOWeb_PositionInfo.CurrentAddress = txtCurrentAddress.Text;
			// Sex is always assigned, and is "" when no radio item is selected.
			myDTOWeb_PositionInfo.Sex = rblSex.SelectedValue;
			
			if(ddlJobType.SelectedValue != "请选择工作性质")
				myDTOWeb_PositionInfo.JobType = ddlJobType.SelectedValue;
			
			if(ddlMarriage.SelectedValue != "请选择婚姻状况")
				myDTOWeb_PositionInfo.Marriage = ddlMarriage.SelectedValue;
			
			if(ddlMonthlySalary.SelectedValue != "请选择薪金水平")
				myDTOWeb_PositionInfo.MonthlySalary = ddlMonthlySalary.SelectedValue;

			// Convert.ToDateTime parses with the current culture and throws on text it cannot
			// read.
			if(txtReleaseDate.Text != "")
				myDTOWeb_PositionInfo.ReleaseDate = Convert.ToDateTime(txtReleaseDate.Text);
			if(txtCloseDate.Text != "")
				myDTOWeb_PositionInfo.CloseDate = Convert.ToDateTime(txtCloseDate.Text);

			myDTOWeb_PositionInfo.Linkman = txtLinkman.Text;
			myDTOWeb_PositionInfo.LinkPhone = txtLinkPhone.Text;
			myDTOWeb_PositionInfo.Email = txtEmail.Text;
			myDTOWeb_PositionInfo.WorkTime = txtWorkTime.Text;
			myDTOWeb_PositionInfo.Demand = txtDemand.Text;
			myDTOWeb_PositionInfo.CompanyInfo = txtCompanyInfo.Text;
			
			DAOWeb_PositionInfo myDAOWeb_PositionInfo = new DAOWeb_PositionInfo();
			
			// An id in the query string selects an update of that record, otherwise an insert; the
			// same test decides whether Page_Load calls InitForm.
			if(Request["id"] != null && Request["id"].ToString() != "")
			{
				myDTOWeb_PositionInfo.ID = Convert.ToInt32(Request["id"].ToString());

				int UPDATERowCount = myDAOWeb_PositionInfo.UpdatePositionInfo(myDTOWeb_PositionInfo);

				// A positive row count alerts and then moves to PositionList.aspx; zero only
				// alerts and stays. Both register under the key "ex", so only one script is
				// emitted per request.
				if(UPDATERowCount>0)
					Page.RegisterStartupScript("ex","<script language=javascript>alert('修改成功!');window.location.href='PositionList.aspx'</script>");
				else
					Page.RegisterStartupScript("ex","<script language=javascript>alert('修改失败，请重试!');</script>");
			}
			else
			{
				int INSERTRowCount = myDAOWeb_PositionInfo.InsertPositionInfo(myDTOWeb_PositionInfo);

				if(INSERTRowCount>0)
					Page.RegisterStartupScript("ex","<script language=javascript>alert('添加成功!');window.location.href='PositionList.aspx'</script>");
				else
					Page.RegisterStartupScript("ex","<script language=javascript>alert('添加失败，请重试!');</script>");
			}
		}

		#endregion
	
		#region 审核

		/// <summary>
		/// Sets audit status "1" for the position from the ID property, which is -1 when the
		/// request has no id. A result below 1 alerts failure; otherwise a script sends the browser
		/// to the list.
		/// </summary>
		private void btnAuditOK_Click(object sender, System.EventArgs e)
		{
			DTOWeb_PositionInfo myDTO = new DTOWeb_PositionInfo();
			DAOWeb_PositionInfo myDAO = new DAOWeb_PositionInfo();

			myDTO.isAudit = "1";
			myDTO.ID = ID;
			
			int result = myDAO.UpdatePostionInfoAudit(myDTO);

			if(result < 1)
				Response.Write("<script language=javascript>alert('审核失败！');</script>");
			else
				Response.Write("<script language=javascript>location.href='PositionList.aspx';</script>");
		}

		/// <summary>
		/// Works like btnAuditOK_Click but writes status "2", which the list shows under its
		/// rejected tab.
		/// </summary>
		private void btnAuditNO_Click(object sender, System.EventArgs e)
		{
			DTOWeb_PositionInfo myDTO = new DTOWeb_PositionInfo();
			DAOWeb_PositionInfo myDAO = new DAOWeb_PositionInfo();

			myDTO.isAudit = "2";

			myDTO.ID = ID;
			
			int result = myDAO.UpdatePostionInfoAudit(myDTO);

			if(result < 1)
				Response.Write("<script language=javascript>alert('审核失败！');</script>");
			else
				Response.Write("<script language=javascript>location.href='PositionList.aspx';</script>");
		}
		#endregion
	}
}
