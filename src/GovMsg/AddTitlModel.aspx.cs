/*
 * Lets a user add a title model record. On the first request it fills the parent dropdown from the
 * DAO's list. On a valid postback it copies the form into a DTOWeb_TB_TITLEMODEL, passes it to
 * Add, and writes a browser script chosen by Add's return value. The single DAO field serves both
 * the binding and the insert.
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
namespace Admin.GovMsg
{
    /// <summary>
    /// 添加栏目模板
    /// </summary>
    public class AddTitlModel :ParentPage
    {
        protected System.Web.UI.WebControls.TextBox txtModeName;
        protected System.Web.UI.WebControls.DropDownList ddlUpper;
        protected System.Web.UI.WebControls.TextBox txtSequence;
        protected System.Web.UI.WebControls.TextBox txtCode;
        /// <summary>
        /// One data-access object per page instance, shared by dropdownlistbind and success_Click.
        /// </summary>
        DAOWeb_TB_TITLEMODEL daotitlemode = new DAOWeb_TB_TITLEMODEL();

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

        protected System.Web.UI.WebControls.Button success;
        protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE;
        protected System.Web.UI.HtmlControls.HtmlTableCell TD1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // The items survive postbacks in ViewState, so the list is bound only once and the
            // posted selection stays intact for success_Click.
            if (!IsPostBack)
                dropdownlistbind();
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
        /// 绑定模板类型列表
        /// </summary>
        public void dropdownlistbind()
        {
            // Table 0 supplies tm_id as each item's value and tm_name as its text.
            DataSet ds = daotitlemode.insertDropDownList();
            ddlUpper.DataSource = ds.Tables[0];
            ddlUpper.DataValueField = "tm_id";
            ddlUpper.DataTextField = "tm_name";
            ddlUpper.DataBind();
        }
        /// <summary>
        /// 添加类型事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void success_Click(object sender, System.EventArgs e)
        {
            // Nothing is saved and no script is written unless every validator on the page passes.
            if (IsValid)
            {
                DTOWeb_TB_TITLEMODEL titlemode = new DTOWeb_TB_TITLEMODEL();
                titlemode.TM_NAME = txtModeName.Text;
                // The chosen tm_id becomes the new model's parent id, so the dropdown must have an
                // item with a numeric value selected.
                titlemode.TM_UPPERID = int.Parse(ddlUpper.SelectedValue);
                titlemode.TM_CODE = txtCode.Text;
                titlemode.TM_SEQUENCE = int.Parse(txtSequence.Text);
                titlemode.TM_DELETEFLAG = "1";
                int i = daotitlemode.Add(titlemode);
                // Only a return of exactly 1 counts as success, which runs GoToNextPage with a
                // message and TitleModeList.aspx on window load; any other value writes a failure
                // alert.
                if (i == 1)
                    Response.Write("<script language=javascript  for=window event=onload>GoToNextPage('添加成功！','TitleModeList.aspx');</script>");
                else
                    Response.Write("<script language=javascript>alert('添加失败！');</script>");
            }
        }
    }
}
