/*
 * Edits one record through a form. A Status query value of 1 shows the insert button. A value of
 * 2, with a VE_ID, loads that stored record into the text boxes and shows the update button. On
 * submit, CreateEntity copies the form fields onto a DTO, the DAO inserts or updates it, and
 * AlertMessage is given the outcome together with InfoList.aspx. The record key survives postbacks
 * in ViewState, but Status does not, so Status is only set on the first request.
 */
namespace Admin.VirescenceEaa
{
    using Beyondbit.CService.WebControls.TimeControl;
    using DataAccess;
    using DataCommon.LhjModel;
    using System;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    /// <summary>
	/// 模块设置
	/// </summary>
	public class AddInfo : ParentPage
	{
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox txtVE_Title;
		protected System.Web.UI.WebControls.TextBox txtVE_Proceeding;
		protected System.Web.UI.WebControls.TextBox txtVE_Unit;
		protected System.Web.UI.WebControls.TextBox txtVE_ProjName;
		protected System.Web.UI.WebControls.TextBox txtVE_Address;
		protected System.Web.UI.WebControls.TextBox txtVE_ProceedingAddress;
		protected System.Web.UI.WebControls.TextBox txtVE_LinkMan;
		protected System.Web.UI.WebControls.TextBox txtVE_Tel;
		protected System.Web.UI.WebControls.TextBox txtVE_Excuse;
		protected System.Web.UI.WebControls.TextBox txtVE_AcceptMan;
		protected System.Web.UI.WebControls.TextBox txtVE_FiatNumber;
		protected System.Web.UI.WebControls.TextBox txtVE_RestoreContent;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker txtVE_AcceptTime;
		protected System.Web.UI.WebControls.Button btnInsert;
		protected System.Web.UI.WebControls.Button btnUpdate;
		protected RequiredFieldValidator RequiredFieldValidator1;
		protected RequiredFieldValidator RequiredFieldValidator2;
		protected RequiredFieldValidator RequiredFieldValidator3;
		protected RequiredFieldValidator RequiredFieldValidator4;
		protected RequiredFieldValidator RequiredFieldValidator5;
		protected RequiredFieldValidator RequiredFieldValidator6;
		protected RequiredFieldValidator RequiredFieldValidator9;
		protected RequiredFieldValidator RequiredFieldValidator10;
		protected RequiredFieldValidator RequiredFieldValidator11;
		protected RequiredFieldValidator RequiredFieldValidator12;
		protected RequiredFieldValidator RequiredFieldValidator13;
		protected RegularExpressionValidator RegularExpressionValidator1;
		protected ValidationSummary ValidationSummary1;
		protected RequiredFieldValidator RequiredFieldValidator8;
		protected RequiredFieldValidator RequiredFieldValidator7;
		/// <summary>
		/// One DAO instance per page request, used both to load the record shown for editing and to
		/// insert or update it.
		/// </summary>
		protected DataAccess.DAO_LHJ_VirescenceEaa daoVirescenceEaa = new DataAccess.DAO_LHJ_VirescenceEaa();
		/// <summary>
		/// Backs Status; as a plain field it is null again on every postback, unlike VE_ID.
		/// </summary>
		private string _Status;

		#region 页面属性

        /// <summary>
        /// Key of the record being edited, kept in ViewState so that btnUpdate_Click can reload the
        /// same record on postback; it returns an empty string until InitPageUI has stored one.
        /// </summary>
        public string VE_ID
		{
			get
			{
				if (this.ViewState["_Ve_ID"] != null)
					return this.ViewState["_Ve_ID"].ToString();
				else
					return string.Empty;
			}
			set
			{
				this.ViewState["_Ve_ID"] = value;
			}
		}

		public string Status
		{
			get { return _Status; }
			set { _Status = value; }
		}

		#endregion

		#region 事件处理

		#region 窗体初始化
		private void Page_Load(object sender, System.EventArgs e)
		{
            // Only the first request with a non-empty Status sets up the form; running InitPageUI
            // on a postback would overwrite the user's edits with the stored record.
            if (!IsPostBack && Request.QueryString["Status"] != null && Request.QueryString["Status"] != "")
            {
                // Lowercased before comparison, but only the exact values 1 and 2 are acted on;
                // any other value leaves the Visible state of both buttons untouched.
                Status = Request.QueryString["Status"].ToString().ToLower();
                InitPageUI();
            }
		}

		#endregion 窗体初始化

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
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#endregion

		#region 私有方法

		/// <summary>
		/// 初始化页面
		/// </summary>
		private void InitPageUI()
		{
			if (Status.Equals("1"))
				btnInsert.Visible = true;

            // Edit mode needs both Status 2 and a non-blank VE_ID; with Status=2 and no VE_ID,
            // neither button is made visible.
            if (Status.Equals("2") && Request.QueryString["VE_ID"] != null && Request.QueryString["VE_ID"].Trim() != string.Empty)
			{
                VE_ID = Request.QueryString["VE_ID"];
				// The loaded DTO fills the form through BindEntity.
				DTO_LHJ_VirescenceEaa dtoVirescenceEaa = daoVirescenceEaa.GetDTOLHJ_VirescenceEaaByID(this.VE_ID);
				BindEntity(dtoVirescenceEaa);
				btnUpdate.Visible = true;
			}
		}

		/// <summary>
		/// 更实体赋值
		/// </summary>
		/// <returns></returns>
		private DTO_LHJ_VirescenceEaa CreateEntity(DTO_LHJ_VirescenceEaa obj)
		{
			// Overwrites each form-backed property of obj and returns the same object, so it
			// serves both a fresh DTO on insert and the reloaded one on update, where properties
			// not on the form keep their stored values.
			obj.Title = txtVE_Title.Text;
			obj.Proceeding = txtVE_Proceeding.Text;
			obj.Unit = txtVE_Unit.Text;
			obj.ProjName = txtVE_ProjName.Text;
			obj.Address = txtVE_Address.Text;
			obj.ProceedingAddress = txtVE_ProceedingAddress.Text;
			obj.LinkMan = txtVE_LinkMan.Text;
			obj.Tel = txtVE_Tel.Text;
			obj.Excuse = txtVE_Excuse.Text;
            // DateTime.Parse uses the current culture and throws FormatException on empty or
            // unreadable text, which ends the click handler before any DAO call.
            obj.AcceptTime = DateTime.Parse(txtVE_AcceptTime.Text);
			obj.AcceptMan = txtVE_AcceptMan.Text;
			obj.FiatNumber = txtVE_FiatNumber.Text;
			obj.RestoreContent = txtVE_RestoreContent.Text;
			return obj;
		}

		/// <summary>
		/// 绑定列表数据
		/// </summary>
		private DTO_LHJ_VirescenceEaa BindEntity(DTO_LHJ_VirescenceEaa obj)
		{
			// Reverse of CreateEntity: copies the stored record into the controls.
			txtVE_Title.Text = obj.Title;
			txtVE_Proceeding.Text = obj.Proceeding;
			txtVE_Unit.Text = obj.Unit;
			txtVE_ProjName.Text = obj.ProjName;
			txtVE_Address.Text = obj.Address;
			txtVE_ProceedingAddress.Text = obj.ProceedingAddress;
			txtVE_LinkMan.Text = obj.LinkMan;
			txtVE_Tel.Text = obj.Tel;
			txtVE_Excuse.Text = obj.Excuse;
			// Shown as a short date, so any time of day is dropped and comes back as midnight once
			// CreateEntity parses it on update.
			txtVE_AcceptTime.Text = obj.AcceptTime.ToShortDateString();
			txtVE_AcceptMan.Text = obj.AcceptMan;
			txtVE_FiatNumber.Text = obj.FiatNumber;
			txtVE_RestoreContent.Text = obj.RestoreContent;
			return obj;
		}
		#endregion

		#region 按钮事件

		/// <summary>
		/// 添加
		/// </summary>
		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			// When any validator on the page fails, nothing is saved.
			if (this.Page.IsValid)
			{
				DTO_LHJ_VirescenceEaa model = new DTO_LHJ_VirescenceEaa();
				model = CreateEntity(model);
				// A positive return counts as success; zero or a negative value gets the failure
				// message, and both messages are paired with InfoList.aspx.
				int iRes = daoVirescenceEaa.InsertLHJ_VirescenceEaa(model);
				if (iRes > 0)
					AlertMessage("添加成功！", "InfoList.aspx", false);
				else
					AlertMessage("添加失败", "InfoList.aspx", false);
			}
		}

		/// <summary>
		/// 更新
		/// </summary>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			if (this.Page.IsValid)
			{
				// Reloads the stored record by the ViewState key rather than building a new DTO,
				// so the update starts from the current stored values; if null comes back, no
				// update runs and no message is shown.
				DTO_LHJ_VirescenceEaa model = daoVirescenceEaa.GetDTOLHJ_VirescenceEaaByID(VE_ID);
				if (model != null)
				{
					model = CreateEntity(model);
					int iRes = daoVirescenceEaa.UpdateLHJ_VirescenceEaa(model);
					if (iRes > 0)
						AlertMessage("更新成功！", "InfoList.aspx", false);
					else
						AlertMessage("更新失败！", "InfoList.aspx", false);
				}
            }
        }
        #endregion

    }
}
