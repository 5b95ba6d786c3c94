/*
 * Lets the user pick a Wdid and a date range and hands them to QzztcList through session state. On
 * first load both date pickers default to today, and the button handler writes the three session
 * keys and then redirects to the list.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Beyondbit.CService.WebControls;

namespace Admin.Qzztc
{
	/// <summary>
	/// SelectList 的摘要说明。
	/// </summary>
	public class SelectList : ParentPage
	{
        #region 定义变量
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
          
		protected System.Web.UI.WebControls.Label labcongfa;
        protected System.Web.UI.WebControls.Button butcongfa;
        protected System.Web.UI.HtmlControls.HtmlInputHidden SHOW_TYPE; //是否显示
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker DPdatebegin;
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker DPdateEnd;
        protected System.Web.UI.WebControls.DropDownList ddlSelect;
        protected System.Web.UI.HtmlControls.HtmlTableCell TD1;
        #endregion


        #region 页面构造

        private void Page_Load(object sender, System.EventArgs e)
		{
            if (!IsPostBack)
            {
                // ToShortDateString formats with the server's current culture, so the text depends
                // on that setting.
                DPdatebegin.Text = System.DateTime.Now.ToShortDateString();
                DPdateEnd.Text = System.DateTime.Now.ToShortDateString();
            }
        }

        protected override void OnInit(EventArgs e)
		{

            InitializeComponent();
            base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{

            this.butcongfa.Click += new System.EventHandler(this.butcongfa_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

        #endregion	

        #region 查询


        private void butcongfa_Click(object sender, System.EventArgs e)
        {

            // All three keys are written together because QzztcList applies the filter only when
            // each is present; the dates are stored as text, not parsed here.
            Session["wdid"] = ddlSelect.SelectedValue.ToString();
            Session["begintime"] = DPdatebegin.Text.ToString();
            Session["endtime"] = DPdateEnd.Text.ToString();
            // Redirect ends this request, so nothing after it runs.
            Response.Redirect("QzztcList.aspx");
        }
        #endregion
    }
}
