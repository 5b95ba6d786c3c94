/*
 * Collects search conditions for work orders and passes them on. Submit1_ServerClick stores a
 * SearchConnwork object in Session["SearchConnwork"] and transfers to ConnworkSLByContext.aspx,
 * which reads the conditions from there. Admin users may pick any department. For other users, the
 * department picker is locked to their own orgDn from the session.
 */
#region

using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Beyondbit.CService.WebControls.SelectControl;
using Beyondbit.CService.WebControls.TimeControl;
using Common;
using DataAccess;
using DataCommon.SearchModel;

#endregion

namespace Admin.ConnworkSL
{
    /// <summary>
    /// SearchConnworkSL 的摘要说明。
    /// </summary>
    public class SearchConnworkSL : ParentPage
    {
        protected HtmlInputCheckBox Checkbox1;
        protected DropDownList ddl_userKind;
        protected TextBox txt_workName;
        protected TextBox txtCW_APPLYINGNAME;
        protected DatePicker dpBegin;
        protected DatePicker dpEnd;
        protected RadioButtonList rbStatus;
        protected TextBox txtCW_SUBJECT;
        protected SelectButton SelectButton1;

        protected String SkinPath
        {
            get { return Skin; }
            set { Skin = value; }
        }

        protected HtmlInputButton Submit1;
        protected DropDownList DropDownList1;
        protected HtmlTableRow trSLBM;

        #region Page_Load

        private void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                DropDownListBind();
                // On the first load, a non-admin user gets a read-only picker preset to the
                // session department. Its SelectedValue later becomes commonWorkIDs, so that user
                // can only search within that department. The DeptName and orgDn session values
                // must exist for such users.
                if (IsAdmin())
                    SelectButton1.Enabled = true;
                else
                {
                    SelectButton1.Enabled = false;
                    SelectButton1.Readonly = true;
                    SelectButton1.SelectedText = Session["DeptName"].ToString();
                    SelectButton1.SelectedValue = Session["orgDn"].ToString();
                }
            }
        }

        #endregion

        private void DropDownListBind()
        {
            DAOWeb_PubTypeDict dao = new DAOWeb_PubTypeDict();
            DataSet ds = dao.Select(true);
            BindDropDownList.DataBindDropDownList(DropDownList1, ds, "name", "code");
            DropDownList1.Items.Insert(0, new ListItem("请选择", ""));
            // A mail sort code saved in the session is selected again. If there is none, the "请选择"
            // entry with an empty value stays selected.
            DropDownList1.SelectedValue = GetHttpContextItemValue("MailSortCode");
        }

        /// <summary>
        /// For admins this returns an empty string. For others it returns their session orgDn, or
        /// an empty string if that is unset, and it also hides the trSLBM row.
        /// </summary>
        public string GetTYSQCommonWorkIDs()
        {
            string strCWIDs = "";
            if (!IsAdmin())
            {
                if (Session["orgDn"] != null && Session["orgDn"].ToString() != "")
                    strCWIDs = Session["orgDn"].ToString();
                trSLBM.Visible = false;
            }
            return strCWIDs;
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
            this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        #endregion

        /// <summary>
        /// Despite its name, this reads from Session, not HttpContext.Items. It returns an empty
        /// string when the key is missing or its value is empty.
        /// </summary>
        private string GetHttpContextItemValue(String key)
        {
            string strReturn = "";
            if (Session[key] != null && Session[key].ToString() != "")
                strReturn = Session[key].ToString();
            return strReturn;
        }

        private void Submit1_ServerClick(object sender, EventArgs e)
        {
            // Any earlier search is cleared before the new condition object is stored.
            Session["SearchConnwork"] = null;
            SearchConnwork searchCondition = new SearchConnwork();
            searchCondition.commonWorkIDs = SelectButton1.SelectedValue;
            searchCondition.CW_APPLYINGNAME = txtCW_APPLYINGNAME.Text.Trim();
            searchCondition.CW_APPLYTIME.BeginDate = dpBegin.Text;
            searchCondition.CW_APPLYTIME.EndDate = dpEnd.Text;
            // rbStatus must have a selected numeric value, or Decimal.Parse throws.
            searchCondition.CW_STATUS = Decimal.Parse(rbStatus.SelectedValue);
            searchCondition.CW_SUBJECT = txtCW_SUBJECT.Text.Trim();
            searchCondition.IsGetRecordCount = true;
            searchCondition.MailSortCode = DropDownList1.SelectedValue;
            searchCondition.WD_ID = GetHttpContextItemValue("WD_ID");
            Session["SearchConnwork"] = searchCondition;
            // Server.Transfer keeps the same request, so the session object set just above is
            // ready for the target page.
            Server.Transfer("ConnworkSLByContext.aspx");
        }
    }
}
