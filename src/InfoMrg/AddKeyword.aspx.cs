/*
 * Adds one keyword: the OK click copies the text box into a new keyword record, inserts it through
 * the page's keyword data-access object, and writes a script that alerts the result and, on
 * success, sends the browser to KeyAdmin.aspx.
 */
using System;using System.Collections;using System.ComponentModel;using System.Data;using System.Drawing;using System.Web;using System.Web.SessionState;using System.Web.UI;using System.Web.UI.WebControls;using System.Web.UI.HtmlControls;using DataCommon;using DataAccess;

namespace Admin.InfoMrg
{
    /// <summary>
    /// AddKeyword 的摘要说明。
    /// </summary>
    public class AddKeyword : ParentPage
    {
        protected System.Web.UI.WebControls.Button btnOk;
        protected System.Web.UI.WebControls.TextBox tbKey;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CategoryId;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        /// <summary>
        /// A new data-access object is created with each page instance, so one is used per request.
        /// </summary>
        DaoWeb_Keyword keywordDao = new DaoWeb_Keyword();

        private void Page_Load(object sender, System.EventArgs e)
        {
           
        }

        public String SkinPath
        {
            get { return Skin; }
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
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
		#endregion

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                DTOWeb_KeyWord dtoKeyword = new DTOWeb_KeyWord();

                // The text is stored exactly as typed, with no trimming.
                dtoKeyword.Keyword = this.tbKey.Text;
                
                // Insert returns an integer count, and the branch below reads a value below 1 as
                // failure.
                int ret = keywordDao.Insert(dtoKeyword);

                if(ret < 1)
                    Response.Write("<script language=javascript>alert('新增关键字失败！');</script>");
                else
                    Response.Write("<script language=javascript>alert('新增关键字成功！');location.href='KeyAdmin.aspx';</script>");
            }
            catch (Exception)
            {
                // An exception shows the same failure alert as a zero result, so the user cannot
                // tell the two apart.
                Response.Write("<script language=javascript>alert('新增关键字失败！');</script>");
            }
        }

    }
}
