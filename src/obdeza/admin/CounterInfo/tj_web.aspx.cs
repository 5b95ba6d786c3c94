/*
 * Records one click for the site named in the web_name query string through DAO_WEB_COUNTCLICK. It
 * does this only on a non-postback request, and an absent or empty name records nothing. It then
 * ends the response, so the page sends no markup.
 */
namespace obdeza.admin.CounterInfo
{
    using DataAccess;
    using System;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.UI.WebControls;

    public class tj_web : System.Web.UI.Page
    {
        private DAO_WEB_COUNTCLICK daoWebClickCount = new DAO_WEB_COUNTCLICK();

        private void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                this.Bind();
                base.Response.End();
            }
        }

        private void Bind()
        {
            if ((base.Request.QueryString["web_name"] != null) && (base.Request.QueryString["web_name"] != string.Empty))
            {
                string webName = base.Request.QueryString["web_name"].ToString();
                this.daoWebClickCount.RecordClickCount(webName);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.Load += new EventHandler(this.Page_Load);
        }
    }
}
