/*
 * Adds or edits one record holding a name, a birth date, a sex, a phone, an email and a dropdown
 * value that is stored as Address. Status 1 in the query string shows the insert button. Status 2
 * with an ID loads that record into the controls and shows the update button. The submit handlers
 * copy the controls into a DTO via CreateEntity and pass it to the DAO. The edited key is held in
 * ViewState between requests.
 */
namespace Admin.VirescenceRjry
{
    using Beyondbit.CService.WebControls.TimeControl;
    using DataAccess;
    using DataCommon.LhjModel;
    using System;
    using System.Web.UI.WebControls;
    /// <summary>
	/// 模块设置
	/// </summary>
	public class AddInfo : ParentPage
	{
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.TextBox TextBoxlhrj_Name;
		protected System.Web.UI.WebControls.TextBox TextBoxlhrj_Tel;
		protected System.Web.UI.WebControls.TextBox TextBoxlhrj_Email;
		protected System.Web.UI.WebControls.Button btnInsert;
		protected System.Web.UI.WebControls.Button btnUpdate;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.DropDownList ddlJD;
		protected System.Web.UI.WebControls.RadioButtonList rbSex;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected Beyondbit.CService.WebControls.TimeControl.DatePicker TextBoxlhrj_BronDate;
		private string _Status;
		/// <summary>
		/// Shared by InitPageUI and both click handlers for loading and saving records.
		/// </summary>
		protected DataAccess.DAO_LHJ_RJRY daoLhjRJRY = new DataAccess.DAO_LHJ_RJRY();

		#region 页面属性
        /// <summary>
        /// Holds the ID query value of the record being edited; it is kept in ViewState so
        /// btnUpdate_Click can reload the record on postback, and it is empty until set.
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
            // Initialization runs only on a first request with a non-empty Status, so postbacks
            // keep what the user entered.
            if (!IsPostBack && Request.QueryString["Status"] != null && Request.QueryString["Status"] != "")
            {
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

            // Edit mode reads the key from the ID query parameter, which is the parameter
            // InfoList's edit links fill in.
            if (Status.Equals("2") && Request.QueryString["ID"] != null && Request.QueryString["ID"].Trim() != string.Empty)
			{
                VE_ID = Request.QueryString["ID"];
                DTO_LHJ_RJRY dtoVirescenceEaa = daoLhjRJRY.GetDTOLHJ_RJRYByID(this.VE_ID);
				// BindEntity reads the loaded DTO's properties into the controls.
				BindEntity(dtoVirescenceEaa);
				btnUpdate.Visible = true;
			}
		}

		/// <summary>
		/// 更实体赋值
		/// </summary>
		/// <returns></returns>
		private DTO_LHJ_RJRY CreateEntity(DTO_LHJ_RJRY obj)
		{
			obj.Name = TextBoxlhrj_Name.Text;
            // Convert.ToDateTime parses with the current culture, and unreadable text throws
            // FormatException before any DAO call.
            obj.BronDate = Convert.ToDateTime(TextBoxlhrj_BronDate.Text);
			// SelectedValue is an empty string when no radio item is selected.
			obj.Sex = rbSex.SelectedValue;
			obj.Tel = TextBoxlhrj_Tel.Text;
			obj.Email = TextBoxlhrj_Email.Text;
			// The dropdown's selected value is stored in the Address property.
			obj.Address = ddlJD.SelectedValue;
			return obj;
		}

		/// <summary>
		/// 绑定列表数据
		/// </summary>
		private DTO_LHJ_RJRY BindEntity(DTO_LHJ_RJRY obj)
		{
			TextBoxlhrj_Name.Text = obj.Name;
			// The short date keeps only the date part, which CreateEntity parses back on update.
			TextBoxlhrj_BronDate.Text = obj.BronDate.ToShortDateString();
			// When the list already has items, setting a value that none of them holds throws
			// ArgumentOutOfRangeException, so stored Sex and Address values must match items in
			// rbSex and ddlJD.
			rbSex.SelectedValue = obj.Sex;
			TextBoxlhrj_Tel.Text = obj.Tel;
			TextBoxlhrj_Email.Text = obj.Email;
			ddlJD.SelectedValue = obj.Address;
			return obj;
		}
		#endregion

		#region 按钮事件

		/// <summary>
		/// 添加
		/// </summary>
		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			if (this.Page.IsValid)
			{
				DTO_LHJ_RJRY model = new DTO_LHJ_RJRY();
				model = CreateEntity(model);
                // A positive result is treated as success; any other result gets the failure
                // message.
                int iRes = daoLhjRJRY.InsertLHJ_RJRY(model);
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
                // Reloads by the ViewState key, so fields not on the form keep their stored
                // values; a null result means no update and no message.
                DTO_LHJ_RJRY model = daoLhjRJRY.GetDTOLHJ_RJRYByID(VE_ID);
				if (model != null)
				{
					model = CreateEntity(model);
                    int iRes = daoLhjRJRY.UpdateLHJ_RJRY(model);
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
