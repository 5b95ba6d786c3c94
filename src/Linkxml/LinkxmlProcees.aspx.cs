/*
 * On the first request only, calls CreateXmlFile.WriteXmlToFile once and then sends the browser
 * back to Linklist.aspx. The range comes either from Session["xmlDate"], left there by LinkInfo,
 * or from a single ixdate query value. With neither, the page redirects at once. The chosen range
 * is kept in the view-state-backed search property, and the boolean result picks the alert text.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebUI.Common;
using DataCommon.SearchModel;
using DateRange = DataCommon.SearchModel.DateRange;


namespace Admin.Linkxml
{
    /// <summary>
    /// LinkxmlProcees 的摘要说明。
    /// </summary>
    public class LinkxmlProcees : ParentPage
    {
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.TextBox TextBox1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // The session range takes priority over ixdate.
                if (Session["xmlDate"] != null)
                {
                    //查询的条件，生成xml
                    DateRange date = new DateRange();
                    date = (DateRange)Session["xmlDate"];
                    // Removing the key makes a reload fall through to ixdate or to the redirect,
                    // instead of running again on the same range.
                    Session.Remove("xmlDate");
                    this.search = date;
                    Proceed();
                }
                else
                {
                    if (Request.QueryString["ixdate"] != null
                     && Request.QueryString["ixdate"] != "")
                    {
                        //重新生成，只根据时间生成xml
                        DateRange date = new DateRange();
                        // Only TrueDate is filled here; BeginDate and EndDate keep their defaults.
                        date.TrueDate = Request.QueryString["ixdate"].ToString();
                        this.search = date;
                        Proceed();
                    }
                    else
                    {
                        Response.Redirect("Linklist.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Both branches register a script that shows an alert and then navigates to Linklist.aspx.
        /// They differ only in the message.
        /// </summary>
        private void Proceed()
        {
            if (CreateXmlFile.WriteXmlToFile(this.search))
            {
                this.Page.RegisterStartupScript("", "<script   language=JavaScript>window.alert('生成成功');window.location.href='Linklist.aspx'</script>");
            }
            else
            {
                this.Page.RegisterStartupScript("", "<script   language=JavaScript>window.alert('生成失败');window.location.href='Linklist.aspx'</script>");
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// The getter creates and stores an empty DateRange on first read, so it returns a non-null
        /// range unless view state holds another type. Because the value sits in view state,
        /// DateRange has to be serializable when the page saves its state.
        /// </summary>
        private DateRange search
        {
            get
            {
                if (this.ViewState["search"] == null)
                {
                    DateRange tempRange = new DateRange();
                    this.ViewState["search"] = tempRange;
                    return tempRange;
                }
                else
                {
                    return this.ViewState["search"] as DateRange;
                }
            }
            set
            {
                this.ViewState["search"] = value;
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
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

    }
}
