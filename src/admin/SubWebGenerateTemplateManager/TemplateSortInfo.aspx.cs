/*
 * Adds or edits one template category, chosen by the type query value. Type "1" adds under the
 * parent named in the query, and "2" loads an existing category by TemplateSortId for editing.
 * Page_Load sets the type field on every request, including the submit postback, and CreateModel
 * and btnsubmit_ServerClick both branch on it, so they depend on Page_Load having run first. On
 * submit the code is checked for uniqueness, the model is saved through the data access object,
 * and on success the browser returns to the category list of the chosen parent.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataAccess;
using DataCommon;
using Common;

namespace Admin.admin.SubWebGenerateTemplateManager
{
    /// <summary>
    /// TemplateSortInfo 的摘要说明。
    /// </summary>
    public class TemplateSortInfo : ParentPage 
    {
        protected TextBox txt_Name;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton txt_UpperId;
        protected TextBox txt_Sequence;
        protected RegularExpressionValidator orderValidator;
        protected TextBox txt_Code;
        protected RequiredFieldValidator codeValidator;
        protected HtmlInputHidden PARENTID;
        protected HtmlInputButton btnsubmit;
        protected Label lblTitle;
        protected CheckBox cbx_ispublic;

        #region 私有成员
        DAOWeb_TB_TemplateSort dao = new DAOWeb_TB_TemplateSort();
        /// <summary>
        /// Holds the add or edit label set in Page_Load, which also prefixes the result messages.
        /// It stays empty when type is missing or is neither 1 nor 2, and then no save happens.
        /// </summary>
        private string type = string.Empty;
        #endregion

        #region 事件处理程序
        #region 页面载入

        private void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // A missing or blank type leaves the page with no mode: no fields are loaded and
                // type stays empty.
                if (Request.QueryString["type"] != null && Request.QueryString["type"].ToString().Trim() != "")
                {
                    switch (Request.QueryString["type"].ToString().Trim())
                    {
                        case "1": //新增
                            type = "新增";
                            if (this.IsPostBack) break; //上级分类只在首次载入时取自地址，回发后保留用户所选
                            // In add mode the first load must carry parentId and a non-empty
                            // ParentName. Otherwise the exception thrown below is shown as an
                            // alert by the catch.
                            if (Request.QueryString["parentId"] != null && Request.QueryString["ParentName"] != "")
                            {
                                txt_UpperId.SelectedValue = Request.QueryString["parentId"].ToString();
                                txt_UpperId.SelectedText = Request.QueryString["ParentName"].ToString();
                            }
                            else
                                throw new Exception("参数错误");
                            break;
                        case "2": //编辑
                            type = "编辑";
                            lblTitle.Text = "修改";
                            btnsubmit.Value = "修改";
                            // Edit mode needs TemplateSortId. The stored record is bound only on
                            // the first load, so the user's edits survive the submit postback.
                            if (Request.QueryString["TemplateSortId"] != null)
                            {
                                if (!this.IsPostBack)
                                {
                                    bind(Convert.ToInt32(Request.QueryString["TemplateSortId"]));
                                }
                            }
                            else
                                throw new Exception("参数错误");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                AlertMessage(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 获得上级模板分类名称
        /// </summary>
        /// <param name="UpperId"></param>
        /// <returns></returns>
        private string UpperIdName(int UpperId)
        {
            // Returns a fixed root label when UpperId is 0 and the stored name of that category
            // otherwise. It returns an empty string when the lookup finds no row or a blank name.
            string val = string.Empty;
            if (UpperId != 0)
            {
                DataSet ds = dao.GetNameByUpperId(UpperId);
                if (PublicMethod.isDSExists(ds) && ds.Tables[0].Rows[0]["Name"] != null && ds.Tables[0].Rows[0]["Name"].ToString() != "")
                    val = ds.Tables[0].Rows[0]["Name"].ToString();
            }
            else
                val = "示例网站模板管理";
            return val;
        }

        #region 绑定信息

        private void bind(int TemplateSortId)
        {
            try
            {
                // Any failure, such as a missing record, is shown in an alert and leaves the
                // remaining fields unset.
                DTOWeb_TB_TemplateSort model = dao.GetModel(TemplateSortId);
                txt_Name.Text = model.Name;
                txt_UpperId.SelectedValue = model.UpperId.ToString();
                txt_UpperId.SelectedText = UpperIdName(model.UpperId);
                txt_Code.Text = model.Code;
                txt_Sequence.Text = model.SEQUENCE.ToString();
                // IsPublic is stored as 1 or 0, and only 1 checks the box.
                cbx_ispublic.Checked = model.IsPublic == 1 ? true : false;
            }
            catch (Exception ex)
            {
                AlertMessage(ex.Message);
            }
        }
        #endregion

        #region CreateModel()方法

        private DTOWeb_TB_TemplateSort CreateModel()
        {
            // In add mode a fresh model gets the creation time and user. In edit mode the stored
            // record is reloaded, so columns not on this form keep their values. Code is not set
            // here; the submit handler sets it after its uniqueness check.
            DTOWeb_TB_TemplateSort model = new DTOWeb_TB_TemplateSort();
            switch (type)
            {
                case "新增"://添加
                    model.CreateTime = DateTime.Now;
                    // A missing _username session value throws, and the submit handler reports
                    // that as a failure.
                    model.CreateUserName = Session["_username"].ToString();
                    break;
                case "编辑"://修改
                    model = dao.GetModel(Convert.ToInt32(Request.QueryString["TemplateSortId"]));
                    model.UpdateUserName = Session["_username"].ToString();
                    model.UpdateTime = DateTime.Now;
                    break;
            }          
            model.Name = txt_Name.Text;         
            // A blank sequence saves as 0, and non-numeric text throws.
            model.SEQUENCE = Convert.ToDecimal(txt_Sequence.Text == "" ? "0" : txt_Sequence.Text);
            model.IsPublic = cbx_ispublic.Checked ? 1 : 0;
            // The parent id must be an integer string, such as "0" for the root.
            model.UpperId = int.Parse(txt_UpperId.SelectedValue);
            return model;
        }
        #endregion

        #region btnSubmit_ServerClick
        private void btnsubmit_ServerClick(object sender, System.EventArgs e)
        {
            // This stays 0 unless Add or Update runs, so an empty type reports failure. Only a
            // result of 1 counts as success.
            int flag = 0;
            try
            {
                DTOWeb_TB_TemplateSort model = CreateModel();
                switch (type)
                {
                    case "新增":
                        // 检查代号是否已存在
                        if (dao.IsExitCode(txt_Code.Text))
                        {                            
                            AlertMessage("代号已存在，请使用其他的代号！");
                            return;
                        }
                        model.Code  = txt_Code.Text;
                        flag = dao.Add(model);
                        break;
                    case "编辑":
                        //检查代号是否已存在
                        if (txt_Code.Text != model.Code)
                        {
                            if (dao.IsExitCode(txt_Code.Text))
                            {
                                AlertMessage("代号已存在，请使用其他的代号！");
                                return;
                            }
                            model.Code = txt_Code.Text;
                            flag = dao.Update(model);
                        }
                        else
                            flag = dao.Update(model);
                        break;
                } 
                // Parent id and name are URL-encoded and then escaped for a JavaScript string,
                // because the target URL is placed inside script.
                if (flag == 1)
                    this.AlertMessage(type + "模板分类成功！", "TemplateSortList.aspx?parentId=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(txt_UpperId.SelectedValue)) + "&parentName=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(txt_UpperId.SelectedText)), false);
                else
                    this.AlertMessage(type + "模板分类失败！");
            }
            catch (Exception ex)
            {
                // Exceptions from CreateModel or the data access calls end up here, with their
                // message appended.
                this.AlertMessage(type + "模板分类失败！" + ex.Message);
            }
        }
        #endregion

        #endregion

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
            this.btnsubmit.ServerClick += new System.EventHandler(this.btnsubmit_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion


    }
}
