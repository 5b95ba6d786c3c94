/*
 * Builds static HTML pages for content whose IDs fall in a range the user types. Button2 checks
 * the two numbers, asks DAOWeb_Content.SearchCreateHtml for that ID range, and passes the DataSet
 * to HtmlGenerate.CreateHtmlFile.
 */
namespace Admin.HtmlGenerate
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using DataAccess;
    using Common.HtmlGenerate;

    public class CreateHtmlByID : ParentPage
    {
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
        protected System.Web.UI.WebControls.Button Button5;
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker DatePicker1;
        protected Beyondbit.CService.WebControls.SelectControl.SelectButton SelectButton1;
        protected System.Web.UI.WebControls.TextBox txtStartID;
        protected System.Web.UI.WebControls.TextBox txtEndID;
        protected System.Web.UI.WebControls.Button Button2;
        DataAccess.DAOWeb_Content contentDAO = new DataAccess.DAOWeb_Content();

        protected string SkinPath
        {
            set
            {
                Skin = value;
            }
            get
            {
                return Skin;
            }
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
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
        ///		设计器支持所需的方法 - 不要使用代码编辑器修改
        ///		此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion


        private void Button2_Click(object sender, System.EventArgs e)
        {
            // Both boxes must be filled; if either is empty, the empty-number alert is shown and
            // the handler stops.
            if (txtEndID.Text != "" && txtStartID.Text != "")
            {
                // int.Parse throws on non-numeric text. A start of 10 and an end of 5 give j = -5
                // and are refused, while equal numbers give 0 and pass as a one-ID range.
                int j = int.Parse(txtEndID.Text) - int.Parse(txtStartID.Text);
                if (j < 0)
                {
                    Response.Write("<script>alert('开始编号必须小于结束编号')</script>");
                    return;
                }
            }
            else
            {
                Response.Write("<script>alert('编号不能为空')</script>");
                return;
            }
            // The IDs go on as the original text, not the parsed numbers.
            System.Data.DataSet ds = contentDAO.SearchCreateHtml("", "", "", txtStartID.Text, txtEndID.Text);
            // Only a result with more than one table is generated; otherwise the click ends with
            // no message.
            if (ds.Tables.Count > 1)
            {
                try
                {
                    HtmlGenerate html = new HtmlGenerate(ds);
                    html.CreateHtmlFile();
                    this.AlertMessage("静态页面生成成功");
                }
                catch (Exception ex)
                {
                    string errMsg = "静态页面生成失败:{0}\n";
                    errMsg = string.Format(errMsg, ex.Message);
                    this.AlertMessage(errMsg);
                }
            }
        }
    }
}
