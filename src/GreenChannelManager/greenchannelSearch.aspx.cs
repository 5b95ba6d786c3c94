/*
 * Collects search criteria for green-channel work items and passes them to greenchannelList.aspx
 * through Session. On the first request it fills the procedure dropdown, limited to the session
 * orgDn for non-admins, and locks the department selector to the user's own department for
 * non-admins. Submit builds a SearchGreenchannl from the controls, stores it under
 * "greenchanelSearch" and transfers to the list page, which reads that key and removes it.
 */
using System;
using System.Data;

using Common;
namespace Admin.GreenChannelManager
{
    /// <summary>
    /// WebForm1 的摘要说明。
    /// </summary>
    public class greenchannelSearch : ParentPage
    {
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpBegin;
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpEnd;
        protected System.Web.UI.WebControls.RadioButtonList rbStatus;
        protected System.Web.UI.WebControls.DropDownList ddl_procName;
        protected System.Web.UI.WebControls.TextBox txtWO_APPLYPEOPLE;
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectButton1;
        protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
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
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                ProcDropBind();
                if (IsAdmin())
                    this.SelectButton1.Enabled = true;
                else
                {
                    this.SelectButton1.Enabled = false;
                    this.SelectButton1.Readonly = true;
                    // A non-admin needs DeptName and orgDn in Session, since ToString on a missing
                    // value throws; orgDn then becomes the DT_ID sent on submit.
                    this.SelectButton1.SelectedText = Session["DeptName"].ToString();
                    this.SelectButton1.SelectedValue = Session["orgDn"].ToString();
                }
            }
        }

        #region
        private void ProcDropBind()
        {
            DataAccess.DAOWeb_TB_WORK workDAO = new DataAccess.DAOWeb_TB_WORK();
            DataCommon.SearchModel.SearchGreenchannl search = new DataCommon.SearchModel.SearchGreenchannl();
            if (!IsAdmin())
                search.DT_ID = Session["orgDn"].ToString(); ;
            DataSet ds = workDAO.GetProcNameFromTB_WORK(search);
            PublicMethod.DataBindDDL(this.ddl_procName, ds, "pr_name", "pr_id");
            // The inserted item uses "所有" as both text and value, and Submit1_ServerClick turns
            // that value into an empty PR_ID.
            ddl_procName.Items.Insert(0, "所有");
        }
        #endregion
        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 此调用是 ASP.NET Web 窗体设计器所必需的。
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
        #endregion

        private void Submit1_ServerClick(object sender, System.EventArgs e)
        {

            DataCommon.SearchModel.SearchGreenchannl p_search = new DataCommon.SearchModel.SearchGreenchannl();
             
            p_search.DT_ID = this.SelectButton1.SelectedValue == "" ? "" : this.SelectButton1.SelectedValue; 
            p_search.PR_ID = this.ddl_procName.SelectedValue == "所有" ? "" : this.ddl_procName.SelectedValue;
            p_search.WO_APPLYPEOPLE = this.txtWO_APPLYPEOPLE.Text.Trim();
            // Both dates are passed as trimmed text and are not parsed on this page.
            p_search.APPLYTIME = this.dpBegin.Text.Trim();
            p_search.FINISHTIME = this.dpEnd.Text.Trim();

            // SelectedValue is an empty string when no status option is selected.
            p_search.WO_STATUS = this.rbStatus.SelectedValue;
             
            Session["greenchanelSearch"] = p_search;

            // Server.Transfer runs the list page within this same request, so it finds the Session
            // entry on its first load.
            Server.Transfer("greenchannelList.aspx");
        }
    }
}
