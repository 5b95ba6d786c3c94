/*
 * Collects an optional begin and end date from two date pickers and hands them to
 * LinkxmlProcees.aspx. On submit, each non-empty picker value is parsed and rewritten as
 * yyyy-MM-dd into a DateRange, which is stored in Session["xmlDate"] before the request is
 * transferred.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebUI.Common;
using DataCommon.SearchModel;
using DateRange = DataCommon.SearchModel.DateRange;


namespace Admin.Linkxml
{
    /// <summary>
    /// LinkInfo 的摘要说明。
    /// </summary>
    public class LinkInfo : ParentPage
    {
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpBegin;
        protected Beyondbit.CService.WebControls.TimeControl.DatePicker dpEnd;
        protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;

        protected string SkinPath
        {
            // Exposes the inherited Skin value under another name.
            set { Skin = value; }
            get { return Skin; }
        }

        #region Web 窗体设计器生成的代码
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
            this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
        }


        private void Submit1_ServerClick(object sender, System.EventArgs e)
        {
            DateRange range = new DateRange();
            // An empty picker leaves that bound of the range at its DateRange default. Text that
            // Convert.ToDateTime cannot parse throws a FormatException.
            if (dpBegin.Text != "")
            {
                range.BeginDate = Convert.ToDateTime(dpBegin.Text).ToString("yyyy-MM-dd");
            }
            if (dpEnd.Text!= "")
            {
                range.EndDate = Convert.ToDateTime(dpEnd.Text).ToString("yyyy-MM-dd");
            }
            // LinkxmlProcees reads this key once and then removes it.
            Session["xmlDate"] = range;
            Server.Transfer("LinkxmlProcees.aspx");
        }
    }
}
