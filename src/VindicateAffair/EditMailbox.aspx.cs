/*
 * Edits an existing mailbox named by the Id query value. On first load InitializeCustomer fills
 * the form from three sources: the mailbox row, its responsible-person link and its category row.
 * Page_Load then decides from the category whether to show and bind the responsible-person
 * dropdown. On save the stored mailbox is loaded with GetModel, overwritten with the form values
 * and updated. An existing responsible-person link is then updated, but no new link is created.
 * GetDeptName asks an org web service for a department name.
 */
namespace Admin.VindicateAffair
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DataAccess;
	using DataCommon;
	using Beyondbit.CService.WebControls.SelectControl;
	using obdeza.orgService;
	using System.Xml;


	/// <summary>
	/// 编辑邮箱页面类。
	/// </summary>
	public class EditMailbox : AbstractPage
	{
		#region Web Controls
		
		protected HtmlInputHidden CategoryId;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox tbName;
		protected System.Web.UI.WebControls.RequiredFieldValidator validatorName;
		protected System.Web.UI.WebControls.Label lbCategoryIsNull;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Repeater rpList;
		protected System.Web.UI.WebControls.TextBox txtDeal_time;
		protected System.Web.UI.HtmlControls.HtmlTextArea txtMemo;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		public head head1;
		protected HtmlInputHidden ownerId;
		protected HtmlInputHidden IsMailboxValid;
		protected HtmlInputHidden CreateTime;
		protected System.Web.UI.WebControls.RegularExpressionValidator orderValidator;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton sbCategory;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton sbCommonWork;
		protected System.Web.UI.WebControls.TextBox txtSequence;
		protected System.Web.UI.WebControls.RadioButtonList rbValidState;
		protected System.Web.UI.WebControls.DropDownList ddlQZInfo;
		protected System.Web.UI.HtmlControls.HtmlTableRow trQZINFO;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiQZCODE;
		#endregion

		#region Private Fields
		private DAOWeb_Mailbox mailboxDao = new DAOWeb_Mailbox();
		private DAOWeb_PubTypeDict typeDao = new DAOWeb_PubTypeDict();
		private DAOWeb_Pubattach attachDao = new DAOWeb_Pubattach();
		//信箱与负责人的对应关系表
		private DataAccess.DAO_TB_WARDEN daoWarden = new DataAccess.DAO_TB_WARDEN();
		#endregion

		#region Page Event Handlers

		/// <summary>
		/// Adds the client check() to the OK button on every request, so the client check runs
		/// before each submit.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			this.btnOk.Attributes.Add("onclick","return check();");
			if (!IsPostBack)
			{
				// Must run before the category check below, which reads sbCategory as filled from
				// the database.
				InitializeCustomer();
				//判断是否为区长信箱或书记信箱，是则显示并绑定可选择的负责人信息
				if (sbCategory.SelectedText.Equals("区长信箱") || sbCategory.SelectedValue.Equals("0"))
				{
					// This branch leaves hiQZCODE as the markup sets it, so BindQZ filters with
					// that value.
					trQZINFO.Visible = true;
					BindQZ();
				}
				else if (sbCategory.SelectedText.Equals("书记信箱"))
				{
					// Set before BindQZ, which reads it as the filter code.
					hiQZCODE.Value = "shuji";
					trQZINFO.Visible = true;
					BindQZ();
				}
				else
					trQZINFO.Visible = false;

			}
		}
		private void BindQZ()
		{
			DataAccess.DAOWeb_Subject wsdao = new DataAccess.DAOWeb_Subject();
			DataSet qzSet = wsdao.GetAllSubSubject(hiQZCODE.Value);
			Common.PublicMethod.DataBindDDL(ddlQZInfo, qzSet, "name", "id");
		}
		#endregion

		#region Web Form Designer generated code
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

		/// <summary>
		/// Does nothing and shows no message when the Id query value is missing or empty.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (Request.QueryString["Id"] != null && Request.QueryString["Id"].ToString() != "")
				{
					int mailboxId = int.Parse(Request.QueryString["Id"].ToString());
					// Fields that the form does not cover, such as the creation time, keep their
					// stored values because the loaded model is updated in place.
					DTOWeb_Mailbox mailbox = mailboxDao.GetModel(mailboxId);
					ConstructMailbox(mailbox);
					mailboxDao.Update(mailbox);
					// The link is found by the mailbox id as a string. If the dropdown value does
					// not parse, the mailbox update has already been saved when the failure alert
					// shows.
					DataCommon.DTO_TB_WARDEN wd = daoWarden.GetModel(mailboxId.ToString());
					if (wd != null)
					{
						wd.Subject_ID = int.Parse(ddlQZInfo.SelectedValue);
						daoWarden.Update(wd);
					}
					// CategoryId was filled from the query string on first load and survives the
					// postback in the hidden field.
					Response.Write("<script language=javascript>alert('更新邮箱成功！');location.href='MailboxList.aspx?categoryId=" + HttpUtility.JavaScriptStringEncode(CategoryId.Value) + "';</script>");
				}
			}
			catch (Exception)
			{
				Response.Write("<script language=javascript>alert('更新邮箱失败！');</script>");
			}			
		}

		/// <summary>
		/// Changes the given instance and returns that same object.
		/// </summary>
		private DTOWeb_Mailbox ConstructMailbox(DTOWeb_Mailbox mailbox)
		{
			int categoryId = Convert.ToInt32(sbCategory.SelectedValue);
			mailbox.MailUser = tbName.Text.Trim();
			mailbox.MailSortId = categoryId;
			mailbox.Memo = txtMemo.Value.Trim();
			mailbox.commonWork = this.sbCommonWork.SelectedValue;
			mailbox.deal_time = txtDeal_time.Text.Trim();
			mailbox.Sequence = int.Parse(txtSequence.Text);
			mailbox.IsValid = int.Parse(rbValidState.SelectedValue);
			mailbox.Dept = this.sbCommonWork.SelectedText;
			mailbox.DeptId = int.Parse(this.sbCommonWork.SelectedValue);
			return mailbox;
		}
			

		/// <summary>
		/// Returns early, leaving the selectors empty, when there is no id or no mailbox row.
		/// </summary>
		private void InitializeCustomer()
		{
			//查询信箱所属分类
			string Cid = Request.QueryString["categoryId"];
			CategoryId.Value = Cid;

			string id = Request.QueryString["id"];
			if (id == null || id == string.Empty)
				return;
			
			DataRow dataRow = GetMailboxFromDB(Convert.ToInt32(id));
			if (dataRow == null)
				return;
			
			InitializeMailbox(dataRow);

			InitializeWarden(id);
			// The mailbox's mailSortId gives the category row whose name and id fill sbCategory.
			string typeId = dataRow["mailSortId"].ToString();
			dataRow = GetMailboxCategoryFromDB(Convert.ToInt32(typeId));
			if (dataRow != null)
				InitializeMailboxCategory(dataRow);
		}

		/// <summary>
		/// Returns null when the query returns no tables or no rows, so callers can stop without an
		/// exception.
		/// </summary>
		private DataRow GetMailboxFromDB(int id)
		{
			DataSet set;
			set = mailboxDao.Select(id);
			if(set.Tables.Count==0)
				return null;
			else if (set.Tables[0].Rows.Count < 1)
				return null;

			return set.Tables[0].Rows[0];
		}

		private DataRow GetMailboxCategoryFromDB(int typeId)
		{
			DataSet set;
			set = typeDao.Select(typeId);
			if(set.Tables.Count ==0)
				return null;
			else if (set.Tables[0].Rows.Count < 1)
				return null;

			return set.Tables[0].Rows[0];
		}

		private void InitializeMailboxCategory(DataRow dr)
		{
			sbCategory.SelectedText = dr["name"].ToString();
			sbCategory.SelectedValue = dr["id"].ToString();
		}

		/// <summary>
		/// The radio list is set from the stored isValid value, so that value must match one of its
		/// items.
		/// </summary>
		private void InitializeMailbox(DataRow dataRow)
		{
			tbName.Text = dataRow["mailUser"].ToString();
			txtDeal_time.Text = dataRow["Deal_time"].ToString();
			txtMemo.Value = dataRow["Memo"].ToString();
			txtSequence.Text = dataRow["Sequence"].ToString();
			this.sbCommonWork.SelectedText = dataRow["dept"].ToString();
			this.sbCommonWork.SelectedValue = dataRow["deptid"].ToString();
			this.rbValidState.SelectedValue = dataRow["isValid"].ToString();
		}
		/// <summary>
		/// 初始化信箱对应的负责人
		/// </summary>
		/// <param name="ID"></param>
		private void InitializeWarden(string ID)
		{
			DataCommon.DTO_TB_WARDEN wd = new DataCommon.DTO_TB_WARDEN();
			wd = daoWarden.GetModel(ID);
			// Preselects the linked responsible person when a link row exists.
			if (wd != null)
				ddlQZInfo.SelectedValue = wd.Subject_ID.ToString();

		}

		#region For Debug

		/// <summary>
		/// Reads the service URL from the OrgServiceUrl app setting and loads the node the service
		/// returns into a new document. The document's XmlResolver is null, so no external
		/// resources are fetched. Returns the name attribute of the root's first child, or an empty
		/// string when the root has no children.
		/// </summary>
		public string GetDeptName(string deptCode)
		{
			//调用WebService返回Xml
			XmlDocument domOrg = new XmlDocument();
			domOrg.XmlResolver = null;
			XmlNode result;
			
			OrgService orgService = new OrgService();
			orgService.Url = System.Configuration.ConfigurationSettings.AppSettings["OrgServiceUrl"].ToString();
			
			domOrg.LoadXml(orgService.getOrgInfo(deptCode).OuterXml);
			result = domOrg.DocumentElement;
			if (result.ChildNodes.Count>0)
			{
				XmlNode orgNode = result.ChildNodes[0];
				string name = orgNode.Attributes["name"].Value;
				return name;
			}

			return "";
		}


		#endregion
}
}
