/*
 * Serves the page that adds a mailbox under a category. On first load it fills the category
 * selector from the categoryName and categoryId query values. If the category is 区长信箱 (matched by
 * text, or by id "0") or 书记信箱, it shows the trQZINFO row and binds the ddlQZInfo dropdown of
 * responsible persons through BindQZ. On the add button, the page validators must pass, then
 * IsInputValid, then ConstructMailbox builds a DTO from the form. The DTO is inserted, the new id
 * is read back with mailboxDao.GetId, and AddWarder links the chosen person to it. The page then
 * writes a script that alerts and returns to MailboxList.aspx; any exception on the way gives a
 * failure alert instead.
 */
namespace Admin.VindicateAffair
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Beyondbit.CService.WebControls.SelectControl;
	using DataAccess;
	using DataCommon;
	using Common;

	/// <summary>
	/// 添加邮箱页面类。
	/// </summary>
	public class AddMailboxWithoutFrame : AbstractPage
	{
		// 控件声明区
		#region Web Controls

		protected HtmlInputHidden CategoryId;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox tbName;
		protected System.Web.UI.WebControls.RequiredFieldValidator validatorName;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton sbCategory;
		protected System.Web.UI.WebControls.Label lbCategoryIsNull;
		protected System.Web.UI.WebControls.Button btnOk;
		protected System.Web.UI.WebControls.Repeater rpList;
		protected System.Web.UI.WebControls.TextBox txtDeal_time;
		protected System.Web.UI.HtmlControls.HtmlTextArea txtMemo;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Button BtnAdd;
		protected System.Web.UI.WebControls.RegularExpressionValidator orderValidator;
		protected Beyondbit.CService.WebControls.SelectControl.SelectButton sbCommonWork;
		protected System.Web.UI.WebControls.TextBox txtSequence;
		protected System.Web.UI.WebControls.RadioButtonList rbValidState;
		protected System.Web.UI.WebControls.DropDownList ddlQZInfo;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiQZCODE;
		protected System.Web.UI.HtmlControls.HtmlTableRow trQZINFO;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hidQZID;
		public head head1;
		#endregion

		#region Private Fields

		/// <summary>
		/// Shared by BtnAdd_Click, which calls Add and then GetId on this same instance one after
		/// the other, and uses the second result as the new mailbox's id.
		/// </summary>
		private DAOWeb_Mailbox mailboxDao = new DAOWeb_Mailbox();
		#endregion

        #region Page Event Handlers

        private void Page_Load(object sender, System.EventArgs e)
        {
            //增加前台验证
            BtnAdd.Attributes.Add("onclick", "return check();");
            if (!IsPostBack)
            {
                // Only on first load; on postback the selector keeps its posted values, so the
                // category check below runs just once per visit.
                sbCategory.SelectedText = Request.QueryString["categoryName"];
                sbCategory.SelectedValue = Request.QueryString["categoryId"];
                //判断是否为区长信箱或书记信箱，是则显示并绑定可选择的负责人信息
                DataAccess.DAOWeb_PubTypeDict typedao = new DataAccess.DAOWeb_PubTypeDict();
                // The head mailbox is matched by either its name or id "0". In this branch
                // hiQZCODE keeps whatever value the markup gives it, and BindQZ filters with that
                // value.
                if (sbCategory.SelectedText.Equals("区长信箱") || sbCategory.SelectedValue.Equals("0"))
                {
                    hidQZID.Value = "1";
                    trQZINFO.Visible = true;
                    BindQZ();
                }
                else if (sbCategory.SelectedText.Equals("书记信箱"))
                {
                    hidQZID.Value = "2";
                    // Must be set before BindQZ, because BindQZ reads hiQZCODE as its filter code.
                    hiQZCODE.Value = "shuji";
                    trQZINFO.Visible = true;
                    BindQZ();
                }
                else
                    trQZINFO.Visible = false;
            }
        }

        /// <summary>
        /// Adds a link row between the new mailbox id and the responsible person picked in
        /// ddlQZInfo. An empty selection adds nothing. A non-numeric value throws in int.Parse, and
        /// the caller's catch reports the failure.
        /// </summary>
        private void AddWarder(int cp_id)
        {
            string currentQZ = ddlQZInfo.SelectedValue;
            if (currentQZ.Trim() != "")
            {
                DataCommon.DTO_TB_WARDEN wd = new DataCommon.DTO_TB_WARDEN();
                DataAccess.DAO_TB_WARDEN wddao = new DataAccess.DAO_TB_WARDEN();
                wd.MailBox_CPID = cp_id;
                wd.Subject_ID = int.Parse(currentQZ);
                wddao.Add(wd);
            }
        }

        /// <summary>
        /// Fills ddlQZInfo with subjects returned for the code in hiQZCODE, showing the "name"
        /// column and posting the "id" column.
        /// </summary>
        private void BindQZ()
        {
            DataAccess.DAOWeb_Subject wsdao = new DataAccess.DAOWeb_Subject();
            DataSet qzSet = wsdao.GetAllSubSubject(hiQZCODE.Value);
            Common.PublicMethod.DataBindDDL(ddlQZInfo, qzSet, "name", "id");
        }

        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the Load and Click handlers are attached
        /// before the page raises those events.
        /// </summary>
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
            this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// Runs the server validators first (Page.IsValid), then the category check, then insert,
        /// link and redirect. Everything after the validators sits inside one try, so a parse or
        /// database error at any step shows only the failure alert.
        /// </summary>
        private void BtnAdd_Click(object sender, System.EventArgs e)
        {
            if (Page.IsValid)
            {
                try
                {
                    if (!IsInputValid())
                        return;

                    // Copied here so the redirect below carries the category chosen on the form.
                    CategoryId.Value = sbCategory.SelectedValue;
                    DTOWeb_Mailbox mailbox = ConstructMailbox();
                    mailboxDao.Add(mailbox);
                    // Read straight after Add; AddWarder uses this value as the new mailbox's id.
                    int cp_id = mailboxDao.GetId();
                    AddWarder(cp_id);
                    // JavaScriptStringEncode escapes the id so it fits inside the single-quoted
                    // script string.
                    Response.Write("<script language=javascript>alert('新增邮箱成功！');location.href='MailboxList.aspx?categoryId=" + HttpUtility.JavaScriptStringEncode(CategoryId.Value) + "';</script>");
                }
                catch (Exception)
                {
                    Response.Write("<script language=javascript>alert('新增邮箱失败！');</script>");
                }
            }
        }

        #region Private Methods

        /// <summary>
        /// Returns false and shows lbCategoryIsNull when no category value is selected (null or
        /// empty); otherwise it hides the label and returns true.
        /// </summary>
        private bool IsInputValid()
        {
            if (sbCategory.SelectedValue == null || sbCategory.SelectedValue == string.Empty)
            {
                lbCategoryIsNull.Visible = true;
                return false;
            }
            else
            {
                lbCategoryIsNull.Visible = false;
                return true;
            }
        }

        private DTOWeb_Mailbox ConstructMailbox()
        {
            // Convert.ToInt32 throws on a non-numeric category value; the exception reaches
            // BtnAdd_Click's catch.
            int categoryId = Convert.ToInt32(sbCategory.SelectedValue);
            string deptCode = sbCommonWork.SelectedValue;
            DTOWeb_Mailbox mailbox = new DTOWeb_Mailbox();
            mailbox.MailUser = tbName.Text.Trim();
            mailbox.Dept = sbCommonWork.SelectedText;
            // DeptId and commonWork both take sbCommonWork's value, and Dept takes its display
            // text, so the department value must be numeric.
            mailbox.DeptId = int.Parse(sbCommonWork.SelectedValue);
            mailbox.MailSortId = categoryId;
            mailbox.Memo = txtMemo.Value.Trim();
            mailbox.CreateTime = DateTime.Now;
            mailbox.commonWork = deptCode;
            // An empty or non-numeric sequence makes int.Parse throw, so the insert is not
            // attempted.
            mailbox.Sequence = int.Parse(txtSequence.Text);
            mailbox.deal_time = txtDeal_time.Text.Trim();
            // The validity flag is stored as the integer value of the selected radio item.
            mailbox.IsValid = int.Parse(rbValidState.SelectedValue);

            return mailbox;
        }

        #endregion
    }
}
