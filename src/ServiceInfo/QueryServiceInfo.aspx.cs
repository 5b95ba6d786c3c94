/*
 * Turns the search form into a query string for VindicateServiceInfo, which builds its filter from
 * those parameters. Values are read from the posted form by field name, and only filled fields
 * become parameters.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Admin.ServiceInfo
{
	/// <summary>
	/// QueryServiceInfo 的摘要说明。
	/// </summary>
	public class QueryServiceInfo : ParentPage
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
        #endregion

        protected System.Web.UI.WebControls.DropDownList TxtInfoType;
        protected System.Web.UI.WebControls.TextBox TxtNAME;
        protected System.Web.UI.WebControls.TextBox TxtAddress;
        protected System.Web.UI.HtmlControls.HtmlInputButton Query;

        #region 页面构造

        private void Page_Load(object sender, System.EventArgs e)
		{
        }

        protected override void OnInit(EventArgs e)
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
            this.Query.ServerClick += new System.EventHandler(this.Query_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
#endregion

        private void Query_ServerClick(object sender, System.EventArgs e)
        {
            string strQuery = "";
            // Request.Form returns null when a field is not in the post.
            string strXXLB = Request.Form["TxtInfoType"];
            string strNAME = Request.Form["TxtNAME"];
            string strAddress = Request.Form["TxtAddress"];

            // The type is skipped when it is empty or equals the catch-all option text.
            if (strXXLB != "" && strXXLB != "全部")
            {
                strQuery += "&InfoType=" + Server.UrlEncode(strXXLB);
            }
            // Name and address are skipped when null or empty.
            if (strNAME != "" && strNAME != null)
            {
                strQuery += "&NAME=" + Server.UrlEncode(strNAME);
            }
            if (strAddress != "" && strAddress != null)
            {
                strQuery += "&Address=" + Server.UrlEncode(strAddress);
            }

            // TrimStart drops the leading "&" of the first parameter; for example, with only the
            // name "A B" filled and the catch-all type, strQuery "&NAME=A+B" gives
            // VindicateServiceInfo.aspx?NAME=A+B, and with nothing filled the URL ends in "?".
            Response.Redirect("VindicateServiceInfo.aspx?" + strQuery.TrimStart('&'));
            Response.End();
        }
    }
}
