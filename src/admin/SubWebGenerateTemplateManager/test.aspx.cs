/*
 * Test page that, when its button is clicked, shows the text and value chosen in a category select
 * button. Page_Load does nothing. Button1_Click builds the message and passes it to the inherited
 * AlertMessage.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
namespace Admin.admin.SubWebGenerateTemplateManager
{
	/// <summary>
	/// Test 的摘要说明。
	/// </summary>
    public class Test : ParentPage
    {
       
        #region 成员变量

        protected Button Button1;
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton txt_TemplateSortId;
           
        #endregion


        #region 事件处理程序

        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
        }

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
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
        private void Button1_Click(object sender, System.EventArgs e)
        {
            // Text and value are separated by four spaces, so an empty selection shows only the
            // spaces.
            AlertMessage(txt_TemplateSortId.SelectedText + "    " + txt_TemplateSortId.SelectedValue);
        }
	}
}
