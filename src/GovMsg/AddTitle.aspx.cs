/*
 * Adds a column (title) record from a large form. The first load fills the model dropdown under a
 * blank prompt item, clears the ti_id and ti_name session entries, and defaults the publish date
 * to today. It also uses IsAdmin to decide whether ViewState["dtid"] holds "0", which means pick a
 * department, or the session's orgDn. The submit handler copies the form into a DTOWeb_TB_TITLE
 * and requires a model, a parent column and, for kind "2", an owner department. It then calls
 * DAOWeb_TB_Title.Add and reports the result through written script.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Beyondbit.CService.WebControls;
using System.Xml.XPath;
using System.Xml.Xsl;

using DataAccess;
using DataCommon;
using Common;

namespace Admin.GovMsg
{
    /// <summary>
    /// 信息栏目添加类，用于添加信息栏目
    /// </summary>
    public class AddTitle :ParentPage
    {
        protected System.Web.UI.WebControls.TextBox txtnmae;
        protected System.Web.UI.WebControls.DropDownList ddlModelList;
        protected System.Web.UI.WebControls.TextBox txtUrl;
        protected System.Web.UI.WebControls.TextBox txtCode;
        protected System.Web.UI.WebControls.TextBox txtDept;
        protected System.Web.UI.WebControls.TextBox txtSequence;
        protected System.Web.UI.WebControls.TextBox txtBorwsenum;
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpPublishtime;
        protected System.Web.UI.WebControls.RadioButtonList rblNeedautit;
        protected System.Web.UI.WebControls.RadioButtonList rblDeleteflag;
        protected System.Web.UI.WebControls.RadioButtonList rblextendvalue1;
        protected System.Web.UI.WebControls.TextBox txtExtendmemo1;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton selectTitle;
        protected System.Web.UI.WebControls.TextBox txtContent;
        /// <summary>
        /// Supplies the model list for the dropdown and the insert of the finished record.
        /// </summary>
        DAOWeb_TB_Title daowebtbtitle = new DAOWeb_TB_Title();
        DAOWeb_TB_TitleKeyWord daowebkey = new DAOWeb_TB_TitleKeyWord();
        protected System.Web.UI.WebControls.RadioButtonList rblKey;
        protected System.Web.UI.WebControls.TextBox txtkey;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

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

        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.TextBox txtDeptId;
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectDept;
        protected System.Web.UI.WebControls.Button success;

        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Called on every request, postbacks included, before any session value below is read.
            IsSession();
            if (!IsPostBack)
            {
                // The browser runs the page script's add() function when the button is clicked.
                success.Attributes.Add("onclick", "add();");
                ddlModel();
                // Clearing these keys starts a fresh load without values an earlier visit left in
                // the session.
                Session["ti_id"] = null;
                Session["ti_name"] = null;
                // The same date text later fills both TI_PUBLISHTIME and, through DateTime.Parse,
                // TI_CREATETIME.
                dpPublishtime.Text = DateTime.Now.ToShortDateString();
                if (IsAdmin() == true)
                {
                    // "0" tells success_Click to take the owner department from SelectDept instead
                    // of from ViewState.
                    this.ViewState["dtid"] = "0";
                    SelectDept.Visible = true;
                }
                else
                {
                    // Non-admins see their own department name in a disabled text box with no
                    // picker, and their orgDn is later parsed as the owner id.
                    txtDeptId.Text = Session["DeptName"].ToString();
                    this.txtDeptId.Width = 175;
                    this.txtDeptId.Enabled = false;
                    SelectDept.Visible = false;
                    this.ViewState["dtid"] = Session["orgDn"].ToString();
                }
            }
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
            this.success.Click += new System.EventHandler(this.success_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        /// <summary>
        /// 绑定栏目类型列表
        /// </summary>
        public void ddlModel()
        {
            DataSet ds = daowebtbtitle.ddlModel();
            ddlModelList.DataSource = ds.Tables[0];
            ddlModelList.DataValueField = "tm_id";
            ddlModelList.DataTextField = "tm_name";
            ddlModelList.DataBind();
            // The prompt item at index 0 has an empty value, which success_Click treats as no
            // model chosen.
            ddlModelList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择模板", ""));
        }
        /// <summary>
        /// 添加栏目按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void success_Click(object sender, System.EventArgs e)
        {
            if (IsValid)
            {
                DTOWeb_TB_TITLE daoweb = new DTOWeb_TB_TITLE();
                daoweb.TI_NAME = txtnmae.Text;
                daoweb.TI_KEY = txtkey.Text;
                // With the prompt selected, the handler alerts and returns before building the
                // rest of the record.
                if (ddlModelList.SelectedValue != "" && ddlModelList.SelectedValue != null)
                    daoweb.TM_ID = int.Parse(ddlModelList.SelectedValue);
                else
                {
                    Response.Write("<script language=javascript>alert('请选择模板')</script>");
                    return;
                }
                daoweb.TI_KEYWORDRELATION = rblKey.SelectedValue;
                daoweb.TI_URL = txtUrl.Text;
                daoweb.TI_CODE = txtCode.Text;
                daoweb.TI_PUBLISHTIME = dpPublishtime.Text;
                // For example, picking a date stores that string as the publish time and that date
                // at midnight as the create time.
                daoweb.TI_CREATETIME = DateTime.Parse(dpPublishtime.Text);
                daoweb.TI_PUBLISHDEPT = txtDept.Text;
                daoweb.TI_SEQUENCE = int.Parse(txtSequence.Text);
                daoweb.TI_BROWSENUM = int.Parse(txtBorwsenum.Text);
                daoweb.TI_NEEDAUDIT = rblNeedautit.SelectedValue;
                daoweb.TI_DELETEFLAG = rblDeleteflag.SelectedValue;
                // rblKind is read straight from the posted form, so the markup must post a field
                // of that name; its value also decides whether an owner department is set.
                daoweb.TI_KIND = Request.Form["rblKind"].ToString();
                daoweb.TI_EXTENDVALUE1 = rblextendvalue1.SelectedValue;//是否外部连接
                daoweb.TI_EXTENDMEMO1 = txtExtendmemo1.Text;
                daoweb.TI_CONTENT = txtContent.Text;
                // An empty parent column only triggers an alert; Add is never reached, so the
                // partly built record is discarded.
                if (selectTitle.SelectedText.Trim() == "")
                    Response.Write("<script language=javascript>alert('请选择上级栏目')</script>");
                else
                {
                    daoweb.TI_UPPERID = int.Parse(selectTitle.SelectedValue);
                    // Kind "2" is the only case that sets TI_OWNERDTID; for any other kind it
                    // keeps the DTO's default.
                    if (Request.Form["rblKind"].ToString() == "2")
                    {
                        // An administrator must pick a department, whose value becomes the owner
                        // id; for a non-admin, the orgDn stored in Page_Load is used directly.
                        if (this.ViewState["dtid"].ToString() == "0")
                        {
                            if ((SelectDept.SelectedText == "") || (SelectDept.SelectedText == null))
                            {
                                Response.Write("<script language=javascript>alert('请选择部门')</script>");
                                return;
                            }
                            daoweb.TI_OWNERDTID = int.Parse(SelectDept.SelectedValue);
                        }
                        else
                            daoweb.TI_OWNERDTID = int.Parse(this.ViewState["dtid"].ToString());
                    }
                    int i = daowebtbtitle.Add(daoweb);
                    // Only a return of exactly 1 is success, which passes an empty message and
                    // TitleList.aspx to GoToNextPage; any other value writes a failure alert.
                    if (i == 1)
                        Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('','TitleList.aspx');</script>");
                    else
                        Response.Write("<script language=javascript>alert('添加失败！');</script>");
                }
            }
        }


    }
}
